/*
 * Runs an XMPP client session on top of the connection handling inherited from ipw61cc. Login, or
 * Connect around it, opens the connection, sends the stream header and waits for the server's
 * stream start and features. It then authenticates through the jabber:iq:auth exchange or SASL,
 * binds a resource, opens a session, fetches the roster and announces presence. Every outgoing
 * stanza is built as text and leaves through Send; incoming bytes enter through the override b,
 * and OnElement loads each received element into xmlDoc and dispatches it to ProcessFeatures,
 * ProcessPresence, ProcessMessage or ProcessIq. SendAndWait arms waitingForResponse, waitElement,
 * waitNamespace and lastId, then spins c0() until OnElement clears the flag or bs() turns false,
 * and callers afterwards read the reply still held in xmlDoc.
 */
using System;
using System.Security.Cryptography;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core {
internal class XmppClient : ipw61cc {
    /// <summary>
    /// Authentication choices index AuthMechanismNames and SaslMechanismNames in parallel; Login
    /// runs AuthenticatePlaintext for 0 and tries SASL for the others.
    /// </summary>
    private const int AuthPlaintext = 0;
    private const int AuthSaslPlain = 1;
    private const int AuthSaslDigestMd5 = 2;
    /// <summary>
    /// Presence values index PresenceShowValues and PresenceDescriptions; ProcessPresence starts
    /// from 0 for type 'unavailable' and 1 for anything else before a &lt;show&gt; child can
    /// override it.
    /// </summary>
    private const int PresenceOffline = 0;
    private const int PresenceChat = 1;
    /// <summary>
    /// Subscription values are positions in SubscriptionNames; ParseRosterItem maps the
    /// subscription attribute onto them, and UpdateBuddy treats SubscriptionRemove as deleting the
    /// roster entry.
    /// </summary>
    internal const int SubscriptionNone = 0;
    internal const int SubscriptionTo = 1;
    internal const int SubscriptionFrom = 2;
    internal const int SubscriptionBoth = 3;
    internal const int SubscriptionRemove = 4;
    /// <summary>
    /// Position 0 of MessageTypeNames, used by ProcessMessage when the type attribute matches no
    /// known name.
    /// </summary>
    private const int MessageTypeNormal = 0;
    /// <summary>
    /// Every Send passes its data through outgoingParser and then calls a() on it; incomingParser,
    /// unlike this one, is built with this client as owner.
    /// </summary>
    private ipw61by outgoingParser;
    private ipw61by incomingParser;
    /// <summary>
    /// Holds the most recently received element, reloaded by OnElement; the Process and Parse
    /// methods all move through it with l(), so a step into a child is followed by l("..") before
    /// the next sibling is visited.
    /// </summary>
    private ipw61du xmlDoc;
    /// <summary>
    /// streamOpen becomes true once the header is sent, streamStarted once OnStreamStart has read
    /// the server's header; OpenStream waits on the second.
    /// </summary>
    private bool streamOpen;
    private bool streamStarted;
    /// <summary>
    /// Namespace URIs assigned in the static constructor and compared against element namespaces by
    /// IsElement and OnElement.
    /// </summary>
    private static nsoftware.core.j2cs.ipw61aa NsStreams;
    private static nsoftware.core.j2cs.ipw61aa NsTls;
    private static nsoftware.core.j2cs.ipw61aa NsSasl;
    private static nsoftware.core.j2cs.ipw61aa NsBind;
    private static nsoftware.core.j2cs.ipw61aa NsSession;
    private static nsoftware.core.j2cs.ipw61aa NsJabberStreams;
    private static nsoftware.core.j2cs.ipw61aa NsIqAuth;
    private static nsoftware.core.j2cs.ipw61aa NsIqRegister;
    private static nsoftware.core.j2cs.ipw61aa NsIqRoster;
    /// <summary>
    /// Set to 1 only when the server's stream header carries version '1.0'; ProcessFeatures ignores
    /// the features element below that.
    /// </summary>
    private int streamVersion;
    /// <summary>
    /// Filled by ProcessFeatures, read by Login to decide which negotiation steps to run, and
    /// returned to false by Reset for each new stream.
    /// </summary>
    private bool bindOffered;
    private bool sessionOffered;
    private bool saslMechanismOffered;
    /// <summary>
    /// GetUser reads jid.b, GetResource reads jid.d, and GetDomain falls back to jid.c; GetJid
    /// returns jid.bbc.
    /// </summary>
    private ipw61ag jid;
    /// <summary>
    /// When domain.d() is positive this value wins over jid.c and the server in GetDomain.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa domain;
    private nsoftware.core.j2cs.ipw61aa password;
    /// <summary>
    /// Taken from the id attribute of the server's stream header; ComputeDigest combines it with
    /// the password, so the digest differs per stream.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa streamId;
    private static nsoftware.core.j2cs.ipw61aa[] PresenceShowValues;
    private static nsoftware.core.j2cs.ipw61aa[] PresenceDescriptions;
    private int authMechanism;
    private static nsoftware.core.j2cs.ipw61aa[] AuthMechanismNames;
    private static nsoftware.core.j2cs.ipw61aa[] SaslMechanismNames;
    private int presence;
    private nsoftware.core.j2cs.ipw61aa status;
    /// <summary>
    /// Parallel arrays kept the same length by SetUserInfoCount and addressed 1-based by the
    /// accessors; ParseRegisterFields fills them and Register sends them.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa[] userInfoFields;
    private nsoftware.core.j2cs.ipw61aa[] userInfoValues;
    /// <summary>
    /// Replaced wholesale when a roster result arrives and edited entry by entry by UpdateBuddy for
    /// roster set pushes.
    /// </summary>
    private ipw61bt[] buddies;
    internal static nsoftware.core.j2cs.ipw61aa[] SubscriptionNames;
    /// <summary>
    /// On sending, raw markup appended inside &lt;message&gt; after the body; on receiving,
    /// ProcessMessage collects every unrecognised child element here before firing the event.
    /// </summary>
    private nsoftware.core.j2cs.ipw61b messageOtherData;
    private nsoftware.core.j2cs.ipw61aa messageThread;
    private nsoftware.core.j2cs.ipw61aa messageSubject;
    private nsoftware.core.j2cs.ipw61aa messageText;
    private nsoftware.core.j2cs.ipw61aa messageHTML;
    private static nsoftware.core.j2cs.ipw61aa[] MessageTypeNames;
    private int messageType;
    /// <summary>
    /// Advanced by NextId and set back to 0 by Reset, so request ids restart with every new stream.
    /// </summary>
    private int idCounter;
    /// <summary>
    /// The id handed out by the latest NextId call; IsResponseComplete compares incoming iq ids
    /// against it.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa lastId;
    /// <summary>
    /// Set to each received element's text in OnElement and reset to ipw61ez.r by every Send, so
    /// after a send it holds only a reply that arrived since then.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa lastXml;
    /// <summary>
    /// Set by ProcessFeatures, or directly by OnStreamStart for a header without version '1.0';
    /// Login and AuthenticateSasl spin c0() until it is true.
    /// </summary>
    private bool featuresReceived;
    /// <summary>
    /// Armed by ExpectResponse and cleared in OnElement; when waitElement and waitNamespace are
    /// both ipw61ez.r the wait is judged by IsResponseComplete instead of by name.
    /// </summary>
    private bool waitingForResponse;
    private nsoftware.core.j2cs.ipw61aa waitElement;
    private nsoftware.core.j2cs.ipw61aa waitNamespace;
    /// <summary>
    /// When true, ProcessPresence still fires FireSubscriptionRequest but sends neither acceptance
    /// nor denial.
    /// </summary>
    private bool ignoreSubscriptionRequests;
    /// <summary>
    /// True when the owner is ipw61ec; ProcessFeatures throws 'TLS required.' if the server marks
    /// TLS as required and this is false.
    /// </summary>
    private bool tlsCapable;
    /// <summary>
    /// The owner when it is ipw61cr, otherwise null; each Fire method checks it and drops
    /// exceptions thrown by the handler.
    /// </summary>
    private ipw61cr eventSink;

    public XmppClient(object owner, object context) : base(owner, context) {
        streamOpen = false; streamStarted = false; streamVersion = 0; bindOffered = false; sessionOffered = false; saslMechanismOffered = false;
        jid = new ipw61ag(ipw61ez.r, ipw61ez.r, ipw61ez.r);
        domain = ipw61ez.r; password = ipw61ez.r; streamId = ipw61ez.r;
        // Status starts as the description for PresenceChat, 'Available for Chat.', which Login
        // announces unless changed.
        authMechanism = AuthPlaintext; presence = PresenceChat; status = PresenceDescriptions[PresenceChat];
        userInfoFields = new nsoftware.core.j2cs.ipw61aa[0]; userInfoValues = new nsoftware.core.j2cs.ipw61aa[0]; buddies = new ipw61bt[0];
        messageOtherData = new nsoftware.core.j2cs.ipw61b();
        messageThread = ipw61ez.r; messageSubject = ipw61ez.r; messageText = ipw61ez.r; messageHTML = ipw61ez.r;
        messageType = MessageTypeNormal; idCounter = 0; lastId = ipw61ez.r; lastXml = ipw61ez.r;
        featuresReceived = false; waitingForResponse = false; waitElement = ipw61ez.r; waitNamespace = ipw61ez.r;
        ignoreSubscriptionRequests = false; tlsCapable = false; eventSink = null;
        // Without an ipw61cr owner, every event raised by the Fire methods is silently skipped.
        if (owner is ipw61cr) { eventSink = (ipw61cr)owner; }
        tlsCapable = owner is ipw61ec;
        base.ag.m(nsoftware.core.j2cs.ipw61aa.a("utf-8"));
        base.ag.p(nsoftware.core.j2cs.ipw61aa.a("utf-8"));
        // The parsers and xmlDoc are created before Reset runs below, because Reset calls methods
        // on all three.
        outgoingParser = new ipw61by(null, context);
        incomingParser = new ipw61by(this, context);
        xmlDoc = new ipw61du(null, context);
        // Any ipw61cs raised by the default settings below is swallowed, so construction itself
        // does not fail on them.
        try {
            Reset();
            SetResource(nsoftware.core.j2cs.ipw61aa.a("IP*Works! XMPP Agent"));
            base.i(true);
            al(20);
            SetServer(nsoftware.core.j2cs.ipw61aa.a("jabber.com"));
        } catch (ipw61cs) { }
    }

    public int GetUserInfoCount() { int count = userInfoFields.Length; return count; }
    /// <summary>
    /// Negative counts are ignored; growing keeps existing pairs and leaves new slots null, which
    /// the getters report as ipw61ez.r, while shrinking keeps only the first count pairs, so going
    /// from 3 to 1 keeps pair 1.
    /// </summary>
    public void SetUserInfoCount(int count) {
        if (count < 0) { return; }
        nsoftware.core.j2cs.ipw61aa[] oldFields = userInfoFields;
        userInfoFields = new nsoftware.core.j2cs.ipw61aa[count];
        nsoftware.core.j2cs.ipw61aa[] oldValues = userInfoValues;
        userInfoValues = new nsoftware.core.j2cs.ipw61aa[count];
        for (int i = 0; i < oldFields.Length && i < count; i++) { userInfoFields[i] = oldFields[i]; userInfoValues[i] = oldValues[i]; }
    }
    /// <summary>
    /// Accessors take 1-based indexes and subtract one; an index larger than the array length
    /// throws 607, so with 2 fields index 3 fails and index 2 reads slot 1.
    /// </summary>
    private void CheckUserInfoIndex(int index) { if (index > userInfoFields.Length) { throw new ipw61af(607); } }
    public nsoftware.core.j2cs.ipw61aa GetUserInfoField(int index) {
        CheckUserInfoIndex(index);
        index = index - 1;
        nsoftware.core.j2cs.ipw61aa field = userInfoFields[index] == null ? ipw61ez.r : userInfoFields[index];
        return field;
    }
    public void SetUserInfoField(int index, nsoftware.core.j2cs.ipw61aa field) { CheckUserInfoIndex(index); userInfoFields[index - 1] = field; }
    public nsoftware.core.j2cs.ipw61aa GetUserInfoValue(int index) {
        CheckUserInfoIndex(index);
        index = index - 1;
        nsoftware.core.j2cs.ipw61aa value = userInfoValues[index] == null ? ipw61ez.r : userInfoValues[index];
        return value;
    }
    public void SetUserInfoValue(int index, nsoftware.core.j2cs.ipw61aa value) { CheckUserInfoIndex(index); userInfoValues[index - 1] = value; }

    public nsoftware.core.j2cs.ipw61aa GetLoginUser() {
        nsoftware.core.j2cs.ipw61aa user = GetUser();
        if (!GetServer().e(nsoftware.core.j2cs.ipw61aa.a(GetDomain()))) {
            user = nsoftware.core.j2cs.ipw61aa.a(user, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("@"), GetDomain()));
        }
        return user;
    }
    public nsoftware.core.j2cs.ipw61aa GetUser() { nsoftware.core.j2cs.ipw61aa user = jid.b; return user; }
    public void SetUser(nsoftware.core.j2cs.ipw61aa user) {
        // Changing the user throws 604 when bs() is true; otherwise the jid is rebuilt with the
        // current domain and resource.
        if (bs()) { throw new ipw61af(604); }
        SetJid(user, GetDomain(), GetResource());
    }
    /// <summary>
    /// Precedence is the explicit domain field, then jid.c, then the server, each taken only when
    /// its d() is positive.
    /// </summary>
    public nsoftware.core.j2cs.ipw61aa GetDomain() {
        nsoftware.core.j2cs.ipw61aa result;
        if (domain.d() > 0) { result = domain; }
        else if (jid.c.d() > 0) { result = jid.c; }
        else { result = GetServer(); }
        return result;
    }
    public void SetDomain(nsoftware.core.j2cs.ipw61aa value) { domain = value != null ? value : ipw61ez.r; }
    public nsoftware.core.j2cs.ipw61aa GetPassword() { nsoftware.core.j2cs.ipw61aa value = password; return value; }
    public void SetPassword(nsoftware.core.j2cs.ipw61aa value) { password = value; }
    public nsoftware.core.j2cs.ipw61aa GetResource() { nsoftware.core.j2cs.ipw61aa value = jid.d; return value; }
    public void SetResource(nsoftware.core.j2cs.ipw61aa resource) {
        // Like SetUser, refused with 605 when bs() is true.
        if (bs()) { throw new ipw61af(605); }
        SetJid(GetUser(), GetDomain(), resource);
    }
    /// <summary>
    /// Builds a fresh ipw61ag from the given id and GetDomain() and returns its bbc; every outgoing
    /// to= and jid= attribute goes through this.
    /// </summary>
    public nsoftware.core.j2cs.ipw61aa QualifyJid(nsoftware.core.j2cs.ipw61aa id) { nsoftware.core.j2cs.ipw61aa full = new ipw61ag(id, GetDomain()).bbc; return full; }
    public nsoftware.core.j2cs.ipw61aa GetJid() { nsoftware.core.j2cs.ipw61aa full = jid.bbc; return full; }
    /// <summary>
    /// jid.a() runs first and the three parts are then set; ProcessIq calls this with the
    /// server-bound jid and ipw61ez.r for the other two parts.
    /// </summary>
    public void SetJid(nsoftware.core.j2cs.ipw61aa user, nsoftware.core.j2cs.ipw61aa userDomain, nsoftware.core.j2cs.ipw61aa resource) { jid.a(); jid.a(user, userDomain, resource); }
    public int GetPresence() { int value = presence; return value; }
    /// <summary>
    /// The presence stanza goes out at once only when bs() is true; otherwise the value waits for
    /// Login's ChangePresence call.
    /// </summary>
    public void SetPresence(int value) { presence = value; if (bs()) { SendPresence(); } }
    public nsoftware.core.j2cs.ipw61aa GetStatus() { nsoftware.core.j2cs.ipw61aa value = status; return value; }
    public void SetStatus(nsoftware.core.j2cs.ipw61aa value) { status = value; if (bs()) { SendPresence(); } }
    public int GetAuthMechanism() { int value = authMechanism; return value; }
    public void SetAuthMechanism(int value) {
        // Values of 3 or more throw 202; the accepted values index AuthMechanismNames and
        // SaslMechanismNames.
        if (value >= 3) { throw new ipw61af(202, nsoftware.core.j2cs.ipw61aa.a("AuthMechanism must be a value between 0 and 2.")); }
        authMechanism = value;
    }
    public nsoftware.core.j2cs.ipw61aa GetServer() { nsoftware.core.j2cs.ipw61aa value = bt(); return value; }
    public void SetServer(nsoftware.core.j2cs.ipw61aa value) { be(value); }
    public int GetServerPort() { int value = bq(); return value; }
    public void SetServerPort(int value) { ap(value); }
    public nsoftware.core.j2cs.ipw61aa GetMessageOtherData() { nsoftware.core.j2cs.ipw61aa value = messageOtherData.b(); return value; }
    /// <summary>
    /// Takes the lock on ah, the object Connect, OpenStream, Disconnect and SendMessage also lock,
    /// then calls b(0) and appends the new value, with null replaced by ipw61ez.r.
    /// </summary>
    public void SetMessageOtherData(nsoftware.core.j2cs.ipw61aa value) {
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        try { messageOtherData.b(0); messageOtherData.a(nsoftware.core.j2cs.ipw61aa.a(value == null ? ipw61ez.r : value)); }
        finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public nsoftware.core.j2cs.ipw61aa GetMessageThread() { nsoftware.core.j2cs.ipw61aa value = messageThread; return value; }
    public void SetMessageThread(nsoftware.core.j2cs.ipw61aa value) {
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        try { messageThread = value; }
        finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public nsoftware.core.j2cs.ipw61aa GetMessageSubject() { nsoftware.core.j2cs.ipw61aa value = messageSubject; return value; }
    public void SetMessageSubject(nsoftware.core.j2cs.ipw61aa value) {
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        try { messageSubject = value; }
        finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public int GetMessageType() { int value = messageType; return value; }
    public void SetMessageType(int value) {
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        try { messageType = value; }
        finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public nsoftware.core.j2cs.ipw61aa GetMessageText() { nsoftware.core.j2cs.ipw61aa value = messageText; return value; }
    public void SetMessageText(nsoftware.core.j2cs.ipw61aa value) { messageText = value; }
    public nsoftware.core.j2cs.ipw61aa GetMessageHTML() { nsoftware.core.j2cs.ipw61aa value = messageHTML; return value; }
    public void SetMessageHTML(nsoftware.core.j2cs.ipw61aa value) { messageHTML = value; }
    /// <summary>
    /// Returns the last received element text, which the next Send resets.
    /// </summary>
    public nsoftware.core.j2cs.ipw61aa GetMessageXML() { nsoftware.core.j2cs.ipw61aa value = lastXml; return value; }

    public int GetBuddyCount() { int count = buddies.Length; return count; }
    /// <summary>
    /// Same 1-based rule as CheckUserInfoIndex, against the buddies array.
    /// </summary>
    private void CheckBuddyIndex(int index) { if (index > buddies.Length) { throw new ipw61af(607); } }
    public nsoftware.core.j2cs.ipw61aa GetBuddyId(int index) { CheckBuddyIndex(index); nsoftware.core.j2cs.ipw61aa value = buddies[index - 1].bbb; return value; }
    public nsoftware.core.j2cs.ipw61aa GetBuddyGroup(int index) { CheckBuddyIndex(index); nsoftware.core.j2cs.ipw61aa value = buddies[index - 1].d; return value; }
    /// <summary>
    /// The local entry is not changed; the call goes through AddBuddy, which sends the new group
    /// together with the buddy's existing groups to the server.
    /// </summary>
    public void SetBuddyGroup(int index, nsoftware.core.j2cs.ipw61aa group) {
        CheckBuddyIndex(index);
        AddBuddy(buddies[index - 1].bbb, buddies[index - 1].b, group);
    }
    public nsoftware.core.j2cs.ipw61aa GetBuddyRealName(int index) { CheckBuddyIndex(index); nsoftware.core.j2cs.ipw61aa value = buddies[index - 1].b; return value; }
    public int GetBuddySubscription(int index) { CheckBuddyIndex(index); int value = buddies[index - 1].c; return value; }
    public nsoftware.core.j2cs.ipw61aa GetBuddyAsk(int index) { CheckBuddyIndex(index); nsoftware.core.j2cs.ipw61aa value = buddies[index - 1].e; return value; }

    /// <summary>
    /// For each recognised name, when config.a() holds the current value is returned; otherwise the
    /// value from config.h(), or config.g() for the boolean, is stored and ipw61ez.r is returned.
    /// Unrecognised names go to base.p.
    /// </summary>
    protected internal override nsoftware.core.j2cs.ipw61aa p(ipw61y config) {
        if (config.a(nsoftware.core.j2cs.ipw61aa.a("MessageXML"))) {
            if (config.a()) { return GetMessageXML(); }
        } else if (config.a(nsoftware.core.j2cs.ipw61aa.a("Domain"))) {
            if (config.a()) { return GetDomain(); }
            SetDomain(config.h());
        } else if (config.a(nsoftware.core.j2cs.ipw61aa.a("BuddyRealName"))) {
            // BuddyRealName can only be read; the other branch throws 202, and the index comes
            // from config.e().
            if (!config.a()) { throw new ipw61cs(202); }
            return GetBuddyRealName(config.e());
        } else if (config.a(nsoftware.core.j2cs.ipw61aa.a("IgnoreSubscriptionRequests"))) {
            // string.Concat formats the bool, so the setting reads back as 'True' or 'False'.
            if (config.a()) { return nsoftware.core.j2cs.ipw61aa.a(string.Concat(nsoftware.core.j2cs.ipw61aa.a(ipw61ez.r), ignoreSubscriptionRequests)); }
            ignoreSubscriptionRequests = config.g();
        } else if (config.a(nsoftware.core.j2cs.ipw61aa.a("AuthMechanism"))) {
            if (config.a()) { return AuthMechanismNames[GetAuthMechanism()]; }
            nsoftware.core.j2cs.ipw61aa value = config.h();
            // The given name must match one of the three AuthMechanismNames entries, for example
            // 'SASL/PLAIN' selects 1; no match throws 202.
            for (int i = 0; i < 3; i++) {
                if (value.e(nsoftware.core.j2cs.ipw61aa.a(AuthMechanismNames[i]))) { SetAuthMechanism(i); return ipw61ez.r; }
            }
            throw new ipw61cs(202, nsoftware.core.j2cs.ipw61aa.a("Invalid AuthMechanism value."));
        } else {
            return base.p(config);
        }
        return ipw61ez.r;
    }

    public void Connect(nsoftware.core.j2cs.ipw61aa user, nsoftware.core.j2cs.ipw61aa userPassword) {
        // jid.c is set to "" first so that GetDomain, called inside SetUser, falls back to the
        // domain field or the server rather than a domain left on jid from an earlier session.
        jid.c = nsoftware.core.j2cs.ipw61aa.a("");
        SetUser(user);
        SetPassword(userPassword);
        bv();
        try {
            object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
            try { Login(); }
            finally { System.Threading.Monitor.Exit(syncRoot); }
        } finally {
            // This finally runs whether Login returns or throws, calling Disconnect whenever c1()
            // is non-null.
            if (c1() != null) { Disconnect(); }
        }
    }
    /// <summary>
    /// Called at the start of Login and again after SASL success, because each new stream has its
    /// own id, features and request numbering.
    /// </summary>
    private void Reset() {
        incomingParser.a(); incomingParser.e(false); incomingParser.f(true);
        outgoingParser.a(); outgoingParser.e(false); outgoingParser.f(true);
        xmlDoc.a(); xmlDoc.e(true);
        streamId = ipw61ez.r; streamVersion = 0; bindOffered = false; sessionOffered = false; saslMechanismOffered = false;
        featuresReceived = false; idCounter = 0; lastId = ipw61ez.r; lastXml = ipw61ez.r; waitingForResponse = false;
        streamOpen = false; streamStarted = false;
    }
    /// <summary>
    /// Steps run in a fixed order: connect, send the stream header and wait for the server's, wait
    /// for features, authenticate, bind, open a session, fetch the roster, then announce presence;
    /// each step after OpenStream depends on flags ProcessFeatures set.
    /// </summary>
    public void Login() {
        Reset();
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Connecting to server."));
        c(GetServer(), GetServerPort());
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Opening XML streams."));
        OpenStream();
        while (!featuresReceived) { c0(); }
        // Plaintext uses the jabber:iq:auth exchange whatever the features listed; the SASL path
        // runs only when ProcessFeatures found the chosen mechanism among those offered.
        if (authMechanism == AuthPlaintext) { AuthenticatePlaintext(); }
        else if (saslMechanismOffered) { AuthenticateSasl(); }
        if (bindOffered) { FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Binding resource.")); BindResource(); }
        if (sessionOffered) { FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Initiating IM session.")); StartSession(); }
        RetrieveRoster();
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Setting status to 'available'."));
        // A bare <presence/> goes out first, and ChangePresence then sends a second presence
        // carrying the stored show value and status text.
        Send(nsoftware.core.j2cs.ipw61aa.a("<presence/>"));
        ChangePresence(presence, status);
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Login complete."));
    }
    public void Disconnect() {
        // The closing exchange runs only when the stream header was sent and bs() is true:
        // unavailable presence, stream end tag, base.aj(), then c0() until bs() turns false. The
        // flags below are reset in every case.
        if (streamOpen && bs()) {
            object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
            try {
                bv();
                Send(nsoftware.core.j2cs.ipw61aa.a("<presence type='unavailable'/>"));
                CloseStream();
                base.aj();
                while (bs()) { c0(); }
            } finally { System.Threading.Monitor.Exit(syncRoot); }
        }
        streamOpen = streamStarted = false;
    }
    public void OpenStream() {
        nsoftware.core.j2cs.ipw61aa header = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<?xml version='1.0'?><stream:stream to='"), GetDomain()), nsoftware.core.j2cs.ipw61aa.a("'")), nsoftware.core.j2cs.ipw61aa.a(" xmlns='jabber:client'")), nsoftware.core.j2cs.ipw61aa.a(" xmlns:stream='")), NsJabberStreams), nsoftware.core.j2cs.ipw61aa.a("'")), nsoftware.core.j2cs.ipw61aa.a(" version='1.0'>"));
        Send(header);
        streamOpen = true;
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        // Spins c0() until OnStreamStart sets streamStarted, so callers can rely on streamId and
        // streamVersion being read when this returns.
        try { while (!streamStarted) { c0(); } }
        finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public void CloseStream() {
        outgoingParser.f(false);
        incomingParser.f(false);
        // The end tag is written only when bs() is true and the header was sent; streamOpen is
        // reset either way.
        if (bs() && streamOpen) { Send(nsoftware.core.j2cs.ipw61aa.a("</stream:stream>")); }
        streamOpen = false;
    }
    public void QueryRegister(nsoftware.core.j2cs.ipw61aa server) {
        // When bs() is false the method connects to the given server and opens a stream itself,
        // without authenticating, and disconnects again afterwards.
        bool connectHere = !bs();
        if (connectHere) { c(server, GetServerPort()); OpenStream(); }
        // The arrays are emptied before the query so that ParseRegisterFields, reached through
        // ProcessIq while SendIq waits, refills them from the reply alone.
        userInfoFields = new nsoftware.core.j2cs.ipw61aa[0];
        userInfoValues = new nsoftware.core.j2cs.ipw61aa[0];
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='get' to='"), server), nsoftware.core.j2cs.ipw61aa.a("' id='")), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='")), NsIqRegister), nsoftware.core.j2cs.ipw61aa.a("'/>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
        if (connectHere) { Disconnect(); }
    }
    /// <summary>
    /// Walks the children of /iq/query; each child other than 'instructions' adds one field/value
    /// pair, so a reply with instructions, username and password children yields 2 entries. Any
    /// ipw61cs raised inside becomes 606.
    /// </summary>
    private void ParseRegisterFields() {
        try {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/iq/query"));
            for (int count = xmlDoc.r(), i = 1; i <= count; i++) {
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("/iq/query/[", i, "]")));
                nsoftware.core.j2cs.ipw61aa name = xmlDoc.al();
                if (!name.e("instructions")) {
                    SetUserInfoCount(GetUserInfoCount() + 1);
                    SetUserInfoField(GetUserInfoCount(), name);
                    SetUserInfoValue(GetUserInfoCount(), xmlDoc.v());
                }
            }
        } catch (ipw61cs) {
            throw new ipw61af(606);
        }
    }
    /// <summary>
    /// A field already present, by field.e on its name, only gets its value replaced; a new name
    /// grows both arrays by one and goes last.
    /// </summary>
    public void AddUserInfoField(nsoftware.core.j2cs.ipw61aa field, nsoftware.core.j2cs.ipw61aa value) {
        for (int i = 1; i <= GetUserInfoCount(); i++) {
            if (field.e(nsoftware.core.j2cs.ipw61aa.a(GetUserInfoField(i)))) { SetUserInfoValue(i, value); return; }
        }
        SetUserInfoCount(GetUserInfoCount() + 1);
        SetUserInfoField(GetUserInfoCount(), field);
        SetUserInfoValue(GetUserInfoCount(), value);
    }
    public void Register(nsoftware.core.j2cs.ipw61aa server) {
        bool connectHere = !bs();
        if (connectHere) { c(server, GetServerPort()); OpenStream(); }
        nsoftware.core.j2cs.ipw61b fields = new nsoftware.core.j2cs.ipw61b();
        nsoftware.core.j2cs.ipw61aa field, value;
        // Each pair becomes <field>value</field> inside the register query, in the order of the
        // 1-based arrays.
        for (int i = 1; i <= GetUserInfoCount(); i++) {
            field = GetUserInfoField(i);
            value = GetUserInfoValue(i);
            fields.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<"), field), nsoftware.core.j2cs.ipw61aa.a(">")), value), nsoftware.core.j2cs.ipw61aa.a("</")), field), nsoftware.core.j2cs.ipw61aa.a(">"))));
        }
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='set' to='"), server), nsoftware.core.j2cs.ipw61aa.a("' id='")), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='jabber:iq:register'>")), fields.b()), nsoftware.core.j2cs.ipw61aa.a("</query>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
        if (connectHere) { Disconnect(); }
    }
    /// <summary>
    /// Sends a register query holding &lt;remove/&gt; to GetServer() and waits for the matching iq.
    /// </summary>
    public void Unregister() {
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='set' to='"), GetServer()), nsoftware.core.j2cs.ipw61aa.a("' id='")), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='jabber:iq:register'>")), nsoftware.core.j2cs.ipw61aa.a("<remove/>")), nsoftware.core.j2cs.ipw61aa.a("</query>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
    }
    /// <summary>
    /// Two round trips: a get naming the user asks which fields the server wants, then a set
    /// answers each field listed in that reply, read from xmlDoc after the first SendIq returns.
    /// </summary>
    public void AuthenticatePlaintext() {
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='get' id='"), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='")), NsIqAuth), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<username>")), GetUser()), nsoftware.core.j2cs.ipw61aa.a("</username>")), nsoftware.core.j2cs.ipw61aa.a("</query>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
        xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/iq/query/"));
        int count = xmlDoc.r();
        nsoftware.core.j2cs.ipw61b reply = new nsoftware.core.j2cs.ipw61b();
        // NextId is called again here, so lastId now refers to this second request and SendIq
        // below waits for its reply.
        reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='set' id='"), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>"))));
        reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<query xmlns='"), NsIqAuth), nsoftware.core.j2cs.ipw61aa.a("'>"))));
        // Evaluated once before the loop; when true, the password element is left out of the reply
        // below and only the digest is sent.
        bool digestOffered = xmlDoc.j(nsoftware.core.j2cs.ipw61aa.a("digest"));
        for (int i = 1; i <= count; i++) {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", i, "]")));
            // Known fields are filled from local values: resource from GetResource, or an empty
            // element when its d() is 0; username from GetUser; digest from ComputeDigest.
            if (IsElement(nsoftware.core.j2cs.ipw61aa.a("resource"))) {
                if (GetResource().d() > 0) {
                    reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<resource>"), GetResource()), nsoftware.core.j2cs.ipw61aa.a("</resource>"))));
                } else {
                    reply.a("<resource/>");
                }
            } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("username"))) {
                reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<username>"), GetUser()), nsoftware.core.j2cs.ipw61aa.a("</username>"))));
            } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("digest"))) {
                reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<digest>"), ComputeDigest()), nsoftware.core.j2cs.ipw61aa.a("</digest>"))));
            } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("password")) && authMechanism == AuthPlaintext) {
                if (!digestOffered) {
                    reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<password>"), EscapeXml(GetPassword())), nsoftware.core.j2cs.ipw61aa.a("</password>"))));
                }
            } else if (xmlDoc.v().d() > 0) {
                nsoftware.core.j2cs.ipw61aa name = xmlDoc.al();
                reply.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<"), name), nsoftware.core.j2cs.ipw61aa.a(">")), xmlDoc.v()), nsoftware.core.j2cs.ipw61aa.a("</")), name), nsoftware.core.j2cs.ipw61aa.a(">"))));
            }
            // Steps back up after each child so the '[i]' path on the next pass resolves from the
            // same element.
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
        }
        reply.a("</query>");
        reply.a("</iq>");
        SendIq(reply.b());
    }
    /// <summary>
    /// The resource element is included only when GetResource().d() is positive; ProcessIq takes
    /// the jid from the bind result and stores it with SetJid.
    /// </summary>
    public void BindResource() {
        nsoftware.core.j2cs.ipw61aa head = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='set' id='"), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>"));
        nsoftware.core.j2cs.ipw61aa bind = ipw61ez.r;
        nsoftware.core.j2cs.ipw61aa resource = GetResource();
        if (resource.d() > 0) {
            bind = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(""), NsBind), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<resource>")), resource), nsoftware.core.j2cs.ipw61aa.a("</resource>")), nsoftware.core.j2cs.ipw61aa.a("</bind>"));
        } else {
            bind = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(""), NsBind), nsoftware.core.j2cs.ipw61aa.a("'/>"));
        }
        nsoftware.core.j2cs.ipw61aa tail = nsoftware.core.j2cs.ipw61aa.a("</iq>");
        SendIq(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(head, bind), tail));
    }
    public void StartSession() {
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq type='set' id ='"), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<session xmlns='")), NsSession), nsoftware.core.j2cs.ipw61aa.a("'/>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
    }
    /// <summary>
    /// The result reaches ProcessRoster through ProcessIq, which replaces buddies and fires
    /// FireSync before SendIq returns.
    /// </summary>
    public void RetrieveRoster() {
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("Retrieving roster (buddy list)."));
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq id='"), NextId()), nsoftware.core.j2cs.ipw61aa.a("' type='get'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='")), NsIqRoster), nsoftware.core.j2cs.ipw61aa.a("'/>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
    }
    public void SendMessage(nsoftware.core.j2cs.ipw61aa to) {
        object syncRoot; System.Threading.Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
        try {
            // When bs() is false on entry, the message is composed first, then Connect logs in
            // with the stored user and password, and after sending one c0() call runs before
            // Disconnect.
            bool connectHere = !bs();
            nsoftware.core.j2cs.ipw61aa toAttribute = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" to='"), QualifyJid(to)), nsoftware.core.j2cs.ipw61aa.a("'"));
            nsoftware.core.j2cs.ipw61aa fromAttribute = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" from='"), GetJid()), nsoftware.core.j2cs.ipw61aa.a("'"));
            nsoftware.core.j2cs.ipw61aa typeAttribute = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" type='"), MessageTypeNames[messageType]), nsoftware.core.j2cs.ipw61aa.a("'"));
            nsoftware.core.j2cs.ipw61aa thread = nsoftware.core.j2cs.ipw61aa.a("");
            nsoftware.core.j2cs.ipw61aa subject = nsoftware.core.j2cs.ipw61aa.a("");
            nsoftware.core.j2cs.ipw61aa body = nsoftware.core.j2cs.ipw61aa.a("");
            // Thread is inserted as stored, while subject and text pass through EscapeXml, so text
            // 'a<b' becomes <body>a&lt;b</body>.
            if (messageThread.d() > 0) {
                thread = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<thread>"), messageThread), nsoftware.core.j2cs.ipw61aa.a("</thread>"));
            }
            if (messageSubject.d() > 0) {
                subject = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<subject>"), EscapeXml(messageSubject)), nsoftware.core.j2cs.ipw61aa.a("</subject>"));
            }
            if (messageText.d() > 0) {
                body = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<body>"), EscapeXml(messageText)), nsoftware.core.j2cs.ipw61aa.a("</body>"));
            }
            // HTML markup is appended raw after the body; with no text an empty <body/> is placed
            // first so the message still has a body element.
            if (messageHTML.d() > 0) {
                if (body.d() == 0) {
                    body = nsoftware.core.j2cs.ipw61aa.a("<body/>");
                }
                body = nsoftware.core.j2cs.ipw61aa.a(body, nsoftware.core.j2cs.ipw61aa.a(messageHTML, nsoftware.core.j2cs.ipw61aa.a("")));
            }
            nsoftware.core.j2cs.ipw61aa message = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<message"), toAttribute), fromAttribute), typeAttribute), nsoftware.core.j2cs.ipw61aa.a(">")), thread), subject), body), messageOtherData.b()), nsoftware.core.j2cs.ipw61aa.a("</message>"));
            // The draft fields are reset before the send, so they are empty afterwards whether or
            // not the send succeeds, and each message uses only values set since the previous one.
            messageText = messageHTML = messageSubject = messageThread = nsoftware.core.j2cs.ipw61aa.a("");
            messageOtherData.b(0);
            if (connectHere) { Connect(GetUser(), GetPassword()); }
            Send(message);
            if (connectHere) { c0(); Disconnect(); }
        } finally { System.Threading.Monitor.Exit(syncRoot); }
    }
    public void SendCommand(nsoftware.core.j2cs.ipw61aa command) { Send(command); }
    /// <summary>
    /// After the 'subscribed' answer a plain presence goes to the same jid, so the new subscriber
    /// receives a presence stanza right away.
    /// </summary>
    public void AcceptSubscription(nsoftware.core.j2cs.ipw61aa id) {
        id = QualifyJid(id);
        Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence to='"), id), nsoftware.core.j2cs.ipw61aa.a("' type='subscribed'/>")));
        Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence to='"), id), nsoftware.core.j2cs.ipw61aa.a("'/>")));
    }
    public void DenySubscription(nsoftware.core.j2cs.ipw61aa id) { Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence to='"), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("' type='unsubscribed'/>"))); }
    public void Subscribe(nsoftware.core.j2cs.ipw61aa id) { Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence to='"), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("' type='subscribe'/>"))); }
    public void Unsubscribe(nsoftware.core.j2cs.ipw61aa id) { Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence to='"), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("' type='unsubscribe'/>"))); }
    /// <summary>
    /// Each value tokens.d() returns while tokens.f() holds is wrapped in
    /// &lt;group&gt;...&lt;/group&gt;; the name attribute is left out when name.d() is 0, and the
    /// item goes out as a roster set.
    /// </summary>
    private void SendRosterItem(nsoftware.core.j2cs.ipw61aa id, nsoftware.core.j2cs.ipw61aa name, nsoftware.core.j2cs.ipw61aa groups) {
        nsoftware.core.j2cs.ipw61b groupElements = new nsoftware.core.j2cs.ipw61b();
        if (groups.d() > 0) {
            nsoftware.core.j2cs.ipw61h tokens = new nsoftware.core.j2cs.ipw61h(groups, nsoftware.core.j2cs.ipw61aa.a(","));
            while (tokens.f()) {
                groupElements.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<group>"), tokens.d()), nsoftware.core.j2cs.ipw61aa.a("</group>"))));
            }
        }
        nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq from='"), GetJid()), nsoftware.core.j2cs.ipw61aa.a("' type='set' id='")), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='jabber:iq:roster'>")), nsoftware.core.j2cs.ipw61aa.a("<item jid='")), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("'")), name.d() > 0 ? nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" name='"), name), nsoftware.core.j2cs.ipw61aa.a("'")) : ipw61ez.r), nsoftware.core.j2cs.ipw61aa.a(">")), groupElements.b()), nsoftware.core.j2cs.ipw61aa.a("</item>")), nsoftware.core.j2cs.ipw61aa.a("</query>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
        SendIq(request);
    }
    /// <summary>
    /// When a buddy matches id, each of its current groups for which groups.f(existing) is negative
    /// is appended after a comma, so a buddy in 'Work' given 'Friends' is sent as 'Friends,Work'.
    /// </summary>
    public void AddBuddy(nsoftware.core.j2cs.ipw61aa id, nsoftware.core.j2cs.ipw61aa name, nsoftware.core.j2cs.ipw61aa groups) {
        ipw61bt buddy = null;
        for (int i = 0; i < buddies.Length; i++) {
            if (buddies[i].a((object)id)) { buddy = buddies[i]; break; }
        }
        if (buddy != null) {
            nsoftware.core.j2cs.ipw61h tokens = new nsoftware.core.j2cs.ipw61h(buddy.d, nsoftware.core.j2cs.ipw61aa.a(","));
            nsoftware.core.j2cs.ipw61aa existing = nsoftware.core.j2cs.ipw61aa.a("");
            while (tokens.f()) {
                existing = tokens.d();
                if (groups.f(nsoftware.core.j2cs.ipw61aa.a(existing)) < 0) {
                    groups = nsoftware.core.j2cs.ipw61aa.a(groups, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(","), existing));
                }
            }
        }
        SendRosterItem(id, name, groups);
    }
    /// <summary>
    /// Returns without sending when no buddy matches. With groups, the item is resent keeping only
    /// current groups not named; without groups, the whole item is sent with subscription='remove'.
    /// The local array is edited only by UpdateBuddy when a roster set arrives.
    /// </summary>
    public void RemoveBuddy(nsoftware.core.j2cs.ipw61aa id, nsoftware.core.j2cs.ipw61aa name, nsoftware.core.j2cs.ipw61aa groups) {
        ipw61bt buddy = null;
        int index = 0;
        for (; index < buddies.Length; index++) {
            if ((buddy = buddies[index]).a((object)id)) { break; }
        }
        if (buddy == null || index == buddies.Length) { return; }
        if (groups.d() > 0) {
            nsoftware.core.j2cs.ipw61b remaining = new nsoftware.core.j2cs.ipw61b();
            nsoftware.core.j2cs.ipw61h tokens = new nsoftware.core.j2cs.ipw61h(buddy.d, nsoftware.core.j2cs.ipw61aa.a(","));
            nsoftware.core.j2cs.ipw61aa existing = nsoftware.core.j2cs.ipw61aa.a("");
            while (tokens.f()) {
                existing = tokens.d();
                if (groups.f(nsoftware.core.j2cs.ipw61aa.a(existing)) == -1) {
                    // A comma is added only when tokens.f() still holds after the current value,
                    // so the kept list has no trailing separator.
                    remaining.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(existing, nsoftware.core.j2cs.ipw61aa.a(tokens.f() ? "," : ""))));
                }
            }
            SendRosterItem(id, name, remaining.b());
        } else {
            nsoftware.core.j2cs.ipw61aa request = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq from ='"), GetJid()), nsoftware.core.j2cs.ipw61aa.a("' type='set' id='")), NextId()), nsoftware.core.j2cs.ipw61aa.a("'>")), nsoftware.core.j2cs.ipw61aa.a("<query xmlns='jabber:iq:roster'>")), nsoftware.core.j2cs.ipw61aa.a("<item jid='")), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("' subscription='remove'/>")), nsoftware.core.j2cs.ipw61aa.a("</query>")), nsoftware.core.j2cs.ipw61aa.a("</iq>"));
            SendIq(request);
        }
    }
    /// <summary>
    /// Stores both values and sends presence whether or not bs() is true, unlike SetPresence and
    /// SetStatus.
    /// </summary>
    public void ChangePresence(int value, nsoftware.core.j2cs.ipw61aa statusText) { presence = value; status = statusText; SendPresence(); }
    public void ProbePresence(nsoftware.core.j2cs.ipw61aa id) { Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence type='probe' to='"), QualifyJid(id)), nsoftware.core.j2cs.ipw61aa.a("'/>"))); }
    private void ExpectResponse(nsoftware.core.j2cs.ipw61aa element, nsoftware.core.j2cs.ipw61aa ns) {
        waitElement = element; waitNamespace = ns; waitingForResponse = true;
    }
    /// <summary>
    /// A received element ends an unnamed wait unless it is an iq for which lastId.e(its id) fails
    /// and whose type is not 'result'; so an iq with type 'result' ends the wait whatever its id,
    /// as does any element that is not an iq.
    /// </summary>
    private bool IsResponseComplete() {
        xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/"));
        bool complete;
        if (IsElement(nsoftware.core.j2cs.ipw61aa.a("iq")) && !lastId.e(nsoftware.core.j2cs.ipw61aa.a(xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("id"))))) {
            complete = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("type")).e("result");
        } else { complete = true; }
        return complete;
    }
    /// <summary>
    /// Only an iq of type 'error' leads anywhere, to ThrowServerError; other types and other
    /// elements return quietly.
    /// </summary>
    private void CheckIqError() {
        xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/"));
        if (IsElement(nsoftware.core.j2cs.ipw61aa.a("iq"))) {
            nsoftware.core.j2cs.ipw61aa type = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("type"));
            if (type.e("result")) { return; }
            if (type.e("error")) { ThrowServerError(); }
        }
    }
    /// <summary>
    /// Each call advances idCounter and stores the derived id in lastId, so only the most recent
    /// request is tracked; Reset restarting the counter means ids repeat across streams.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa NextId() {
        byte[] counter = ipw61em.c(idCounter = idCounter + 1);
        nsoftware.core.j2cs.ipw61aa id = lastId = ipw61em.c(ipw61em.a(8, counter));
        return id;
    }
    private void SendAndWait(nsoftware.core.j2cs.ipw61aa request, nsoftware.core.j2cs.ipw61aa element, nsoftware.core.j2cs.ipw61aa ns) {
        // The wait is armed before Send so the flags are in place before any reply is handled.
        ExpectResponse(element, ns);
        Send(request);
        while (waitingForResponse && bs()) { c0(); }
        // When bs() turns false before the reply, a stream:error at the current element gives 600
        // with its first child's name, an iq error in lastXml is raised through CheckIqError, and
        // otherwise 600 'Server disconnected.' is thrown.
        if (!bs()) {
            if (IsElement(nsoftware.core.j2cs.ipw61aa.a("stream:error"))) {
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("[1]"));
                throw new ipw61af(600, xmlDoc.al());
            }
            if (lastXml.d() > 0) { CheckIqError(); }
            throw new ipw61af(600, nsoftware.core.j2cs.ipw61aa.a("Server disconnected."));
        }
    }
    /// <summary>
    /// Unnamed wait: completion is decided per element by IsResponseComplete against lastId.
    /// </summary>
    private void SendIq(nsoftware.core.j2cs.ipw61aa request) { SendAndWait(request, ipw61ez.r, ipw61ez.r); }
    private void Send(nsoftware.core.j2cs.ipw61aa data) {
        // Data passes through outgoingParser.o before anything is written, and outgoingParser.a()
        // runs in finally whether o returns or throws; direction 0 in FirePITrail marks outgoing
        // data.
        base.g(null);
        try { outgoingParser.o(data); }
        finally { outgoingParser.a(); }
        FirePITrail(0, data);
        lastXml = ipw61ez.r;
        base.h(base.ag.l(data));
    }
    private void SendPresence() {
        // presence indexes PresenceShowValues, so presence 2 with status 'Away.' sends
        // <presence><show>away</show><status>Away.</status></presence>; the status text is
        // escaped.
        Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<presence><show>"), PresenceShowValues[presence]), nsoftware.core.j2cs.ipw61aa.a("</show>")), nsoftware.core.j2cs.ipw61aa.a("<status>")), EscapeXml(status)), nsoftware.core.j2cs.ipw61aa.a("</status>")), nsoftware.core.j2cs.ipw61aa.a("</presence>")));
    }
    /// <summary>
    /// Always ends by throwing. The error child's code attribute is parsed with int.Parse and
    /// folded into the message, so &lt;error code='401'&gt;Not Authorized&lt;/error&gt; gives 600
    /// with '401: Not Authorized'; a text child, when present, supplies the message instead.
    /// </summary>
    private void ThrowServerError() {
        int code = 600;
        nsoftware.core.j2cs.ipw61aa message = nsoftware.core.j2cs.ipw61aa.a("Unspecified error from server.");
        try {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("error"));
            nsoftware.core.j2cs.ipw61aa codeText = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("code"));
            if (codeText.d() > 0) { code = int.Parse(nsoftware.core.j2cs.ipw61aa.a(codeText)); }
            if (xmlDoc.j(nsoftware.core.j2cs.ipw61aa.a("text"))) { xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("text")); }
            message = xmlDoc.v();
        } catch (ipw61cs ex) {
            throw new ipw61af(606, ex.a());
        }
        throw new ipw61af(600, nsoftware.core.j2cs.ipw61aa.a(string.Concat(code, nsoftware.core.j2cs.ipw61aa.a(message.d() > 0 ? nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(": "), message) : ipw61ez.r))));
    }
    private void ProcessFeatures() {
        // Features are read only for version 1 streams; featuresReceived is set at the end in any
        // case so the wait loops in Login and AuthenticateSasl stop.
        if (streamVersion >= 1) {
            for (int i = 1; i <= xmlDoc.r(); i++) {
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", i, "]")));
                if (IsElement(nsoftware.core.j2cs.ipw61aa.a("mechanisms"), NsSasl)) {
                    // SaslMechanismNames[authMechanism] is searched among the mechanism children;
                    // the inner loop stops at the first child whose text matches by c().
                    nsoftware.core.j2cs.ipw61aa mechanism = SaslMechanismNames[authMechanism];
                    if (mechanism.d() > 0) {
                        for (int j = 1; j <= xmlDoc.r() && !saslMechanismOffered; j++) {
                            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", j, "]")));
                            if (xmlDoc.v().c(nsoftware.core.j2cs.ipw61aa.a(mechanism))) { saslMechanismOffered = true; }
                            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
                        }
                    }
                } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("bind"), NsBind)) {
                    bindOffered = true;
                } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("session"), NsSession)) {
                    sessionOffered = true;
                } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a(""), NsTls) && xmlDoc.j(nsoftware.core.j2cs.ipw61aa.a("required")) && !tlsCapable) {
                    throw new ipw61af(600, nsoftware.core.j2cs.ipw61aa.a("TLS required."));
                }
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
            }
        }
        featuresReceived = true;
    }
    private bool IsElement(nsoftware.core.j2cs.ipw61aa name) { bool result = IsElement(name, ipw61ez.r); return result; }
    /// <summary>
    /// With a namespace given, the element must have xmlDoc.ad() positive and its first xmlDoc.d(1)
    /// matching before its name is compared by c(); without one only the name counts.
    /// </summary>
    private bool IsElement(nsoftware.core.j2cs.ipw61aa name, nsoftware.core.j2cs.ipw61aa ns) {
        if (ns.d() > 0) {
            if (xmlDoc.ad() <= 0 || !xmlDoc.d(1).c(nsoftware.core.j2cs.ipw61aa.a(ns))) { return false; }
        }
        return xmlDoc.al().c(nsoftware.core.j2cs.ipw61aa.a(name));
    }
    private void AuthenticateSaslPlain() {
        // The credential is a '\0', the login user, another '\0', then the password, so the part
        // before the first separator is left empty; it is passed through ipw61em.a(1, ...) before
        // sending.
        nsoftware.core.j2cs.ipw61aa credentials = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(string.Concat('\0', nsoftware.core.j2cs.ipw61aa.a(GetLoginUser()), '\0')), password);
        // The wait ends when an element named 'success' in the SASL namespace arrives or bs()
        // turns false; AuthenticateSasl then checks which one is in xmlDoc.
        SendAndWait(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(""), NsSasl), nsoftware.core.j2cs.ipw61aa.a("' mechanism='")), SaslMechanismNames[authMechanism]), nsoftware.core.j2cs.ipw61aa.a("'>")), ipw61em.a(1, credentials)), nsoftware.core.j2cs.ipw61aa.a("</auth>")), nsoftware.core.j2cs.ipw61aa.a("success"), NsSasl);
    }
    private void AuthenticateSaslDigestMd5() {
        // SendIq's unnamed wait ends on the first element that is not an iq, so xmlDoc then holds
        // the server's first SASL reply, which the challenge check below reads.
        SendIq(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(""), NsSasl), nsoftware.core.j2cs.ipw61aa.a("' mechanism='")), SaslMechanismNames[authMechanism]), nsoftware.core.j2cs.ipw61aa.a("'/>")));
        nsoftware.core.j2cs.ipw61aa responseStart = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<response xmlns='"), NsSasl), nsoftware.core.j2cs.ipw61aa.a("'>"));
        nsoftware.core.j2cs.ipw61aa responseEnd = nsoftware.core.j2cs.ipw61aa.a("</response>");
        nsoftware.core.j2cs.ipw61aa challenge;
        nsoftware.core.j2cs.ipw61aa response = ipw61ez.r;
        if (IsElement(nsoftware.core.j2cs.ipw61aa.a("challenge"), NsSasl)) {
            challenge = ipw61em.b(1, xmlDoc.v());
            SendIq(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(responseStart, response), responseEnd));
        }
    }
    /// <summary>
    /// After the mechanism-specific exchange the current root of xmlDoc decides the outcome:
    /// 'success' in the SASL namespace restarts the stream, anything else disconnects and throws.
    /// </summary>
    private void AuthenticateSasl() {
        FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("Authenticating using SASL/"), SaslMechanismNames[authMechanism]), nsoftware.core.j2cs.ipw61aa.a(".")));
        switch (authMechanism) {
            case AuthSaslPlain: AuthenticateSaslPlain(); break;
            case AuthSaslDigestMd5: AuthenticateSaslDigestMd5(); break;
        }
        if (IsElement(nsoftware.core.j2cs.ipw61aa.a("success"), NsSasl)) {
            FirePITrail(2, nsoftware.core.j2cs.ipw61aa.a("SASL negotiation succeeded. Reopening XML streams."));
            // After success the stream is reset and reopened, and Login's later steps then use the
            // bind and session flags from the new features.
            Reset();
            OpenStream();
            while (!featuresReceived) { c0(); }
        } else {
            // Read before Disconnect, whose c0() loop can let further elements replace the
            // contents of xmlDoc; errors from Disconnect are discarded so the SASL error is what
            // surfaces.
            bool failed = IsElement(nsoftware.core.j2cs.ipw61aa.a("failure"), NsSasl);
            try { Disconnect(); } catch (ipw61cs) { }
            if (failed) { throw new ipw61af(600, nsoftware.core.j2cs.ipw61aa.a("SASL authentication failed.")); }
            throw new ipw61af(600, nsoftware.core.j2cs.ipw61aa.a("Invalid server response during SASL negotiation."));
        }
    }
    private void ProcessPresence() {
        nsoftware.core.j2cs.ipw61aa from = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("from"));
        nsoftware.core.j2cs.ipw61aa type = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("type"));
        if (type.e("error")) {
            ThrowServerError();
        } else if (type.e("subscribe")) {
            // accept[0] starts false, so with no handler, or one that leaves it unset, the request
            // is denied unless ignoreSubscriptionRequests is set.
            bool[] accept = new bool[1];
            FireSubscriptionRequest(from, accept);
            if (ignoreSubscriptionRequests) { return; }
            if (accept[0]) { AcceptSubscription(from); }
            else { DenySubscription(from); }
        } else {
            int presenceValue = type.e("unavailable") ? PresenceOffline : PresenceChat;
            nsoftware.core.j2cs.ipw61aa statusText = ipw61ez.r;
            for (int count = xmlDoc.r(), i = 1; i <= count; i++) {
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", i, "]")));
                if (xmlDoc.al().e("show")) {
                    for (int j = 0; j < PresenceShowValues.Length; j++) {
                        if (PresenceShowValues[j].e(nsoftware.core.j2cs.ipw61aa.a(xmlDoc.v()))) {
                            presenceValue = j;
                            // The default description is used only when no status text was found
                            // yet, so a status child seen earlier is kept and one seen later
                            // overwrites it.
                            if (statusText.d() == 0) { statusText = PresenceDescriptions[j]; }
                        }
                    }
                } else if (xmlDoc.al().e("status")) {
                    statusText = xmlDoc.v();
                }
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
            }
            if (statusText.d() == 0) { statusText = PresenceDescriptions[presenceValue]; }
            FirePresence(from, presenceValue, statusText);
        }
    }
    private void ProcessMessage() {
        // The user's outgoing draft fields are saved because the incoming subject, thread, type
        // and extra elements are placed in those same fields for the handler to read during
        // FireMessageIn, then restored after it.
        nsoftware.core.j2cs.ipw61aa savedOtherData = GetMessageOtherData();
        nsoftware.core.j2cs.ipw61aa savedSubject = GetMessageSubject();
        nsoftware.core.j2cs.ipw61aa savedThread = GetMessageThread();
        int savedType = GetMessageType();
        nsoftware.core.j2cs.ipw61aa from = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("from"));
        nsoftware.core.j2cs.ipw61aa type = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("type"));
        messageType = MessageTypeNormal;
        for (int i = 0; i < MessageTypeNames.Length; i++) {
            if (type.e(nsoftware.core.j2cs.ipw61aa.a(MessageTypeNames[i]))) { messageType = i; }
        }
        nsoftware.core.j2cs.ipw61aa text = nsoftware.core.j2cs.ipw61aa.a("");
        nsoftware.core.j2cs.ipw61aa html = nsoftware.core.j2cs.ipw61aa.a("");
        messageSubject = messageThread = nsoftware.core.j2cs.ipw61aa.a("");
        messageOtherData.b(0);
        for (int count = xmlDoc.r(), i = 1; i <= count; i++) {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("/message/[", i, "]")));
            nsoftware.core.j2cs.ipw61aa name = xmlDoc.al();
            if (name.e("body")) { text = xmlDoc.v(); }
            else if (name.e("thread")) { messageThread = xmlDoc.v(); }
            else if (name.e("html")) {
                // The HTML part is cut from incomingParser.d.b() from the first '<html' through
                // the end of the following '</html>', so the markup reaches the handler as
                // received rather than rebuilt from xmlDoc.
                nsoftware.core.j2cs.ipw61aa raw = incomingParser.d.b();
                int start = raw.f("<html");
                int end = raw.b("</html>", start) + "</html>".Length;
                html = nsoftware.core.j2cs.ipw61aa.a(raw.a(start, end));
            }
            else if (name.e("subject")) { messageSubject = xmlDoc.v(); }
            else { messageOtherData.a(nsoftware.core.j2cs.ipw61aa.a(SerializeElement())); }
        }
        FireMessageIn(from, text, html);
        SetMessageOtherData(savedOtherData);
        SetMessageSubject(savedSubject);
        SetMessageThread(savedThread);
        SetMessageType(savedType);
    }
    private void ProcessIq() {
        // The raw iq is reported before any processing, so handlers see even iqs that then throw
        // as errors.
        FireIQ(lastXml);
        nsoftware.core.j2cs.ipw61aa id = nsoftware.core.j2cs.ipw61aa.a("");
        nsoftware.core.j2cs.ipw61aa type = nsoftware.core.j2cs.ipw61aa.a("");
        id = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("id"));
        type = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("type"));
        if (type.e("error")) { ThrowServerError(); }
        try {
            // Only the first child is examined: a roster query goes to ProcessRoster, a register
            // query to ParseRegisterFields, and a bind result supplies the bound jid passed to
            // SetJid.
            if (xmlDoc.r() > 0) {
                xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("[1]"));
                if (IsElement(nsoftware.core.j2cs.ipw61aa.a("query")) && xmlDoc.ad() > 0) {
                    if (xmlDoc.d(1).c(nsoftware.core.j2cs.ipw61aa.a(NsIqRoster))) { ProcessRoster(type); }
                    else if (xmlDoc.d(1).c(nsoftware.core.j2cs.ipw61aa.a(NsIqRegister))) { ParseRegisterFields(); }
                } else if (IsElement(nsoftware.core.j2cs.ipw61aa.a("bind"), NsBind)) {
                    xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("jid"));
                    SetJid(xmlDoc.v(), ipw61ez.r, ipw61ez.r);
                }
            }
        } catch (System.Exception) {
            // If handling throws, a set iq carrying an id is answered with type 'error' and
            // nothing else happens; other types are dropped without reply.
            if (type.e("set") && id.d() > 0) {
                Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq from='"), GetJid()), nsoftware.core.j2cs.ipw61aa.a("' to='")), bt()), nsoftware.core.j2cs.ipw61aa.a("' id='")), id), nsoftware.core.j2cs.ipw61aa.a("' type='error'/>")));
            }
            return;
        }
        if (type.e("result")) { return; }
        else if (type.e("set") && id.d() > 0) {
            Send(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<iq from='"), GetJid()), nsoftware.core.j2cs.ipw61aa.a("' to='")), bt()), nsoftware.core.j2cs.ipw61aa.a("' id='")), id), nsoftware.core.j2cs.ipw61aa.a("' type='result'/>")));
        }
    }
    /// <summary>
    /// A 'result' replaces buddies with one entry per item, in order; a 'set' passes each item to
    /// UpdateBuddy. FireSync runs after either.
    /// </summary>
    private void ProcessRoster(nsoftware.core.j2cs.ipw61aa type) {
        ipw61bt buddy;
        int count = xmlDoc.r();
        if (type.e("result")) { buddies = new ipw61bt[count]; }
        for (int i = 1; i <= count; i++) {
            buddy = ParseRosterItem(i);
            if (type.e("result")) { buddies[i - 1] = buddy; }
            else if (type.e("set")) { UpdateBuddy(buddy); }
        }
        FireSync();
    }
    /// <summary>
    /// Every child of the query must be an item and every child of an item a group, else 606;
    /// 'item' with groups Work and Friends ends with buddy.d holding 'Work,Friends'.
    /// </summary>
    private ipw61bt ParseRosterItem(int index) {
        ipw61bt buddy = new ipw61bt();
        xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", index, "]")));
        if (!IsElement(nsoftware.core.j2cs.ipw61aa.a("item"))) { throw new ipw61af(606); }
        buddy.bbb = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("jid"));
        buddy.b = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("name"));
        buddy.e = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("ask"));
        nsoftware.core.j2cs.ipw61aa subscription = xmlDoc.n(nsoftware.core.j2cs.ipw61aa.a("subscription"));
        // The subscription attribute is compared with each SubscriptionNames entry, and a match
        // stores its position, so 'both' gives 3.
        for (int i = 0; i < SubscriptionNames.Length; i++) {
            if (subscription.e(nsoftware.core.j2cs.ipw61aa.a(SubscriptionNames[i]))) { buddy.c = i; }
        }
        for (int count = xmlDoc.r(), i = 1; i <= count; i++) {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat("[", i, "]")));
            if (!IsElement(nsoftware.core.j2cs.ipw61aa.a("group"))) { throw new ipw61af(606); }
            buddy.d = nsoftware.core.j2cs.ipw61aa.a(buddy.d, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(i > 1 ? "," : ""), xmlDoc.v()));
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
        }
        xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(".."));
        return buddy;
    }
    /// <summary>
    /// Finds the entry by buddies[index].a(buddy). Without remove, an unknown buddy is appended,
    /// growing the array by one, and a known one replaced; FireBuddyUpdate receives the 1-based
    /// position.
    /// </summary>
    private void UpdateBuddy(ipw61bt buddy) {
        int index = 0;
        for (; index < buddies.Length; index++) {
            if (buddies[index].a((object)buddy)) { break; }
        }
        if (buddy.c != SubscriptionRemove) {
            if (index == buddies.Length) {
                ipw61bt[] grown = new ipw61bt[index + 1];
                nsoftware.core.j2cs.ipw61c.a(buddies, 0, grown, 0, index);
                buddies = grown;
            }
            buddies[index] = buddy;
            FireBuddyUpdate(index + 1);
        } else {
            // On remove, an unknown buddy is ignored; a known one is stored and announced first so
            // handlers can still read it, then dropped: removing position 1 of 3 keeps entries 0
            // and 2.
            if (index == buddies.Length) { return; }
            buddies[index] = buddy;
            FireBuddyUpdate(index + 1);
            ipw61bt[] shrunk = new ipw61bt[buddies.Length - 1];
            nsoftware.core.j2cs.ipw61c.a(buddies, 0, shrunk, 0, index);
            nsoftware.core.j2cs.ipw61c.a(buddies, index + 1, shrunk, index, buddies.Length - index - 1);
            buddies = shrunk;
        }
    }
    /// <summary>
    /// Recursive: the path saved on entry is passed back to l() at the end, so each call leaves the
    /// cursor where it started and the caller's loop can continue.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa SerializeElement() {
        nsoftware.core.j2cs.ipw61b attributes = new nsoftware.core.j2cs.ipw61b();
        nsoftware.core.j2cs.ipw61b children = new nsoftware.core.j2cs.ipw61b();
        nsoftware.core.j2cs.ipw61aa path = xmlDoc.u();
        nsoftware.core.j2cs.ipw61aa name = xmlDoc.al();
        nsoftware.core.j2cs.ipw61aa text = xmlDoc.v();
        nsoftware.core.j2cs.ipw61aa ns = xmlDoc.ae();
        if (ns.d() > 0) {
            ns = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(""), ns), nsoftware.core.j2cs.ipw61aa.a("'"));
        }
        // Attributes come out as name='value' from xmlDoc.h(i) and xmlDoc.b(i), in index order
        // starting at 1.
        for (int i = 1; i <= xmlDoc.p(); i++) {
            attributes.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(" "), xmlDoc.h(i)), nsoftware.core.j2cs.ipw61aa.a("='")), xmlDoc.b(i)), nsoftware.core.j2cs.ipw61aa.a("'"))));
        }
        for (int count = xmlDoc.r(), i = 1; i <= count; i++) {
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a(string.Concat(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(path, nsoftware.core.j2cs.ipw61aa.a("/["))), i, "]")));
            children.a(nsoftware.core.j2cs.ipw61aa.a(SerializeElement()));
        }
        // Child markup comes before the element's text; when the content's d() is 0 the tag is
        // written self-closing with no end tag.
        nsoftware.core.j2cs.ipw61aa content = nsoftware.core.j2cs.ipw61aa.a(children.b(), text);
        nsoftware.core.j2cs.ipw61aa open = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("<"), name), ns), attributes.b()), nsoftware.core.j2cs.ipw61aa.a(content.d() > 0 ? ">" : "/>"));
        nsoftware.core.j2cs.ipw61aa close = content.d() > 0 ? nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("</"), name), nsoftware.core.j2cs.ipw61aa.a(">")) : ipw61ez.r;
        xmlDoc.l(path);
        nsoftware.core.j2cs.ipw61aa element = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(open, content), close);
        return element;
    }
    /// <summary>
    /// The result depends only on streamId and password, passed through ipw61em.a(7, ...) and
    /// ipw61em.a(8, ...), so it differs for every stream the server opens.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa ComputeDigest() {
        byte[] data = ipw61em.c(nsoftware.core.j2cs.ipw61aa.a(streamId, password));
        data = ipw61em.a(7, data);
        data = ipw61em.a(8, data);
        nsoftware.core.j2cs.ipw61aa digest = ipw61em.c(data);
        return digest;
    }
    /// <summary>
    /// Received bytes go through base.ag.l and into incomingParser.o; an ipw61cs from parsing is
    /// passed to g only when c1() is null.
    /// </summary>
    public override void b(byte[] data, bool flag) {
        try { incomingParser.o(base.ag.l(data)); }
        catch (ipw61cs ex) { if (c1() == null) { g(ex); } }
    }
    public void OnStreamStart(nsoftware.core.j2cs.ipw61aa data) {
        FirePITrail(1, data);
        try {
            // streamStarted is set only after id and version are read, so OpenStream's loop
            // returns with both recorded; a header without version '1.0' sets featuresReceived at
            // once so Login does not wait for a features element.
            streamId = incomingParser.n(nsoftware.core.j2cs.ipw61aa.a("id"));
            nsoftware.core.j2cs.ipw61aa version = incomingParser.n(nsoftware.core.j2cs.ipw61aa.a("version"));
            if (version.c("1.0")) { streamVersion = 1; } else { featuresReceived = true; }
            streamStarted = true;
        } catch (ipw61cs) { }
    }
    public void OnStreamEnd(nsoftware.core.j2cs.ipw61aa data) {
        FirePITrail(1, data);
        streamStarted = false;
        // When the server ends its stream and bs() is still true, Disconnect is called; an ipw61cs
        // from it is stored in fp only if fp is null, so the first one is kept.
        try { if (bs()) { Disconnect(); } }
        catch (ipw61cs ex) { if (fp == null) { fp = ex; } }
    }
    public void OnElement(nsoftware.core.j2cs.ipw61aa data) {
        try {
            // lastXml is set before parsing so SendAndWait and ProcessIq can use the raw text;
            // direction 1 in FirePITrail marks received data.
            lastXml = data;
            FirePITrail(1, data);
            xmlDoc.a();
            xmlDoc.o(data);
            xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/"));
            nsoftware.core.j2cs.ipw61aa name = xmlDoc.al();
            nsoftware.core.j2cs.ipw61aa qualifiedName = xmlDoc.ak();
            nsoftware.core.j2cs.ipw61aa ns = xmlDoc.ae();
            // When the root carries no namespace of its own, the first value from xmlDoc.d(1) is
            // used when xmlDoc.ad() is positive.
            if (ns.d() == 0 && xmlDoc.ad() > 0) { ns = xmlDoc.d(1); }
            // A stream:error always throws 600; only in the streams namespace does the message
            // name its first child, as 'Server-defined error: <name>.'.
            if (name.e("stream:error")) {
                nsoftware.core.j2cs.ipw61aa message = nsoftware.core.j2cs.ipw61aa.a("Protocol error.");
                if (ns.e(nsoftware.core.j2cs.ipw61aa.a(NsStreams))) {
                    xmlDoc.l(nsoftware.core.j2cs.ipw61aa.a("/stream:error/[1]"));
                    message = nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a("Server-defined error: "), xmlDoc.al()), nsoftware.core.j2cs.ipw61aa.a("."));
                }
                throw new ipw61af(600, message);
            }
            if (name.e("stream:features")) { ProcessFeatures(); }
            else if (name.e("presence")) { ProcessPresence(); }
            else if (name.e("message")) { ProcessMessage(); }
            else if (name.e("iq")) { ProcessIq(); }
            else if (qualifiedName.e("stream:stream")) { throw new ipw61af(606); }
            // The wait is checked after dispatch, so roster, register and bind results are already
            // stored when SendAndWait returns. A named wait ends only on an element whose
            // namespace matches waitNamespace and whose name equals waitElement.
            if (waitingForResponse) {
                if (waitElement.d() > 0 || waitNamespace.d() > 0) {
                    if (waitNamespace.e(nsoftware.core.j2cs.ipw61aa.a(ns))) {
                        waitingForResponse = !waitElement.e(nsoftware.core.j2cs.ipw61aa.a(name));
                    }
                } else {
                    waitingForResponse = !IsResponseComplete();
                }
            }
        } catch (ipw61cs ex) {
            g(ex);
        }
    }
    /// <summary>
    /// The index is 1-based, matching the buddy accessors.
    /// </summary>
    public void FireBuddyUpdate(int index) {
        if (eventSink != null) { try { eventSink.a(index); } catch (System.Exception) { } }
    }
    public override void a(nsoftware.core.j2cs.ipw61aa value, int code, nsoftware.core.j2cs.ipw61aa description, nsoftware.core.j2cs.ipw61aa extra) {
        if (eventSink != null) { try { eventSink.a(value, code, description); } catch (System.Exception) { } }
    }
    public override void d(int code, nsoftware.core.j2cs.ipw61aa description) {
        if (eventSink != null) { try { eventSink.a(code, description); } catch (System.Exception) { } }
    }
    /// <summary>
    /// Besides forwarding, both stream flags are reset, so a later Disconnect skips the closing
    /// exchange.
    /// </summary>
    public override void b(int code, nsoftware.core.j2cs.ipw61aa description) {
        if (eventSink != null) { try { eventSink.b(code, description); } catch (System.Exception) { } }
        streamOpen = streamStarted = false;
    }
    public override void j(int code, nsoftware.core.j2cs.ipw61aa description) {
        if (eventSink != null) { try { eventSink.c(code, description); } catch (System.Exception) { } }
    }
    /// <summary>
    /// The sender jid is split by ipw61ag, and sender.b, sender.c and sender.d, the same fields
    /// GetUser, GetDomain and GetResource read from jid, are passed with the text and HTML.
    /// </summary>
    public void FireMessageIn(nsoftware.core.j2cs.ipw61aa from, nsoftware.core.j2cs.ipw61aa text, nsoftware.core.j2cs.ipw61aa html) {
        if (eventSink != null) {
            try {
                ipw61ag sender = new ipw61ag(from);
                eventSink.a(sender.b, sender.c, sender.d, text, html);
            } catch (System.Exception) { }
        }
    }
    /// <summary>
    /// Direction is 0 for data written by Send, 1 for data received, and 2 for progress text from
    /// Login and the negotiation steps.
    /// </summary>
    public void FirePITrail(int direction, nsoftware.core.j2cs.ipw61aa data) {
        if (eventSink != null) { try { eventSink.d(direction, data); } catch (System.Exception) { } }
    }
    public void FireIQ(nsoftware.core.j2cs.ipw61aa xml) {
        if (eventSink != null) { try { eventSink.a(xml); } catch (System.Exception) { } }
    }
    public void FireSync() {
        if (eventSink != null) { try { eventSink.a(); } catch (System.Exception) { } }
    }
    public void FirePresence(nsoftware.core.j2cs.ipw61aa from, int presenceValue, nsoftware.core.j2cs.ipw61aa statusText) {
        if (eventSink != null) {
            try {
                ipw61ag sender = new ipw61ag(from);
                eventSink.a(sender.b, sender.c, sender.d, presenceValue, statusText);
            } catch (System.Exception) { }
        }
    }
    /// <summary>
    /// The handler answers through accept[0]; only sender.b and sender.c are passed, leaving out
    /// sender.d.
    /// </summary>
    public void FireSubscriptionRequest(nsoftware.core.j2cs.ipw61aa from, bool[] accept) {
        if (eventSink != null) {
            try {
                ipw61ag sender = new ipw61ag(from);
                eventSink.a(sender.b, sender.c, accept);
            } catch (System.Exception) { }
        }
    }
    /// <summary>
    /// Replaces the five XML special characters and copies every other character unchanged; 'Tom
    /// &amp; 'Jerry'' becomes 'Tom &amp;amp; &amp;apos;Jerry&amp;apos;'.
    /// </summary>
    private nsoftware.core.j2cs.ipw61aa EscapeXml(nsoftware.core.j2cs.ipw61aa value) {
        nsoftware.core.j2cs.ipw61b escaped = new nsoftware.core.j2cs.ipw61b();
        for (int i = 0; i < value.d(); i++) {
            char ch = value.b(i);
            switch (ch) {
                case '<': escaped.a("&lt;"); continue;
                case '>': escaped.a("&gt;"); continue;
                case '\'': escaped.a("&apos;"); continue;
                case '"': escaped.a("&quot;"); continue;
                case '&': escaped.a("&amp;"); continue;
            }
            escaped.a(ch);
        }
        nsoftware.core.j2cs.ipw61aa result = escaped.b();
        return result;
    }
    static XmppClient() {
        NsStreams = nsoftware.core.j2cs.ipw61aa.a("urn:ietf:params:xml:ns:xmpp-streams");
        NsTls = nsoftware.core.j2cs.ipw61aa.a("urn:ietf:params:xml:ns:xmpp-tls");
        NsSasl = nsoftware.core.j2cs.ipw61aa.a("urn:ietf:params:xml:ns:xmpp-sasl");
        NsBind = nsoftware.core.j2cs.ipw61aa.a("urn:ietf:params:xml:ns:xmpp-bind");
        NsSession = nsoftware.core.j2cs.ipw61aa.a("urn:ietf:params:xml:ns:xmpp-session");
        NsJabberStreams = nsoftware.core.j2cs.ipw61aa.a("http://etherx.jabber.org/streams");
        NsIqAuth = nsoftware.core.j2cs.ipw61aa.a("jabber:iq:auth");
        NsIqRegister = nsoftware.core.j2cs.ipw61aa.a("jabber:iq:register");
        NsIqRoster = nsoftware.core.j2cs.ipw61aa.a("jabber:iq:roster");
        // Positions 0 'offline' and 1 'chat' line up with PresenceOffline and PresenceChat, and
        // PresenceDescriptions below has the same order.
        PresenceShowValues = new nsoftware.core.j2cs.ipw61aa[] { nsoftware.core.j2cs.ipw61aa.a("offline"), nsoftware.core.j2cs.ipw61aa.a("chat"), nsoftware.core.j2cs.ipw61aa.a("away"), nsoftware.core.j2cs.ipw61aa.a("xa"), nsoftware.core.j2cs.ipw61aa.a("dnd") };
        PresenceDescriptions = new nsoftware.core.j2cs.ipw61aa[] { nsoftware.core.j2cs.ipw61aa.a("Offline."), nsoftware.core.j2cs.ipw61aa.a("Available for Chat."), nsoftware.core.j2cs.ipw61aa.a("Away."), nsoftware.core.j2cs.ipw61aa.a("Extended Away."), nsoftware.core.j2cs.ipw61aa.a("Do Not Disturb.") };
        AuthMechanismNames = new nsoftware.core.j2cs.ipw61aa[] { nsoftware.core.j2cs.ipw61aa.a("Plaintext"), nsoftware.core.j2cs.ipw61aa.a("SASL/PLAIN"), nsoftware.core.j2cs.ipw61aa.a("SASL/DIGEST-MD5") };
        // Parallel to AuthMechanismNames; entry 0 is ipw61ez.r, paired with AuthPlaintext, while
        // entries 1 and 2 are the names ProcessFeatures searches for and the SASL methods send.
        SaslMechanismNames = new nsoftware.core.j2cs.ipw61aa[] { ipw61ez.r, nsoftware.core.j2cs.ipw61aa.a("PLAIN"), nsoftware.core.j2cs.ipw61aa.a("DIGEST-MD5") };
        // Order matches the Subscription constants, so 'remove' is position 4, SubscriptionRemove.
        SubscriptionNames = new nsoftware.core.j2cs.ipw61aa[] { nsoftware.core.j2cs.ipw61aa.a("none"), nsoftware.core.j2cs.ipw61aa.a("to"), nsoftware.core.j2cs.ipw61aa.a("from"), nsoftware.core.j2cs.ipw61aa.a("both"), nsoftware.core.j2cs.ipw61aa.a("remove") };
        MessageTypeNames = new nsoftware.core.j2cs.ipw61aa[] { nsoftware.core.j2cs.ipw61aa.a("normal"), nsoftware.core.j2cs.ipw61aa.a("chat"), nsoftware.core.j2cs.ipw61aa.a("groupchat"), nsoftware.core.j2cs.ipw61aa.a("headline"), nsoftware.core.j2cs.ipw61aa.a("error") };
    }
}
}
