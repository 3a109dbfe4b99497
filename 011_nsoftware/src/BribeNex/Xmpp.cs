/*
 * Wraps an XmppClient engine as an ASP.NET control. Public properties and methods convert strings
 * with ipw61aa.a, call the engine and rethrow any ipw61cs as BribeNexXmppException. The engine
 * calls back through the ipw61cr interface methods, which copy their arguments into event-args
 * objects and raise the matching public events. The constructor builds the engine and the five
 * indexer objects that share it, sets starting values, and then runs a license check whose path
 * depends on an init string, the request's address and whether an HTTP context exists. Dispose
 * releases any stored license and then the engine.
 */
namespace nsoftware.BribeNex {
  using System;
  using System.ComponentModel;
  using System.Web.UI;
  using System.Web;
  using System.Net;
  using nsoftware.core;
  using nsoftware.core.j2cs;
  using ipw61aa = nsoftware.core.j2cs.ipw61aa;

  /// <summary>
  /// LicenseProvider ties every LicenseManager.Validate call on this type to XmppExtraValues.
  /// DefaultEvent makes OnSync the event a designer wires up by default.
  /// </summary>
  [LicenseProvider(typeof(XmppExtraValues))]
  [DefaultEvent("OnSync")]
  public class Xmpp : System.Web.UI.Control, ipw61cr {
    #region "Event Hook Maintenance and Firing, Event and Exception Structures, Internal Methods"
    /// <summary>
    /// The one engine for this control. It is created in the constructor and handed to all five
    /// indexers, so reads and writes through the indexers and through this control touch the same
    /// state.
    /// </summary>
    internal XmppClient obj;
    /// <summary>
    /// Key passed to LicenseManager.LockContext and UnlockContext. While the context is locked,
    /// setting LicenseManager.CurrentContext without this key fails. Because the field is static,
    /// every instance shares the same key.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Placeholder {0} gets the control's ToString text, {1} its ID and {2} a fixed notice. Braces
    /// in any added markup must be doubled, or String.Format will throw.
    /// </summary>
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

    /// <summary>
    /// Returns the current request's HttpContext as an object, or null when the code runs outside a
    /// request.
    /// </summary>
    private static object GetHttpContextBase() {
      object result = System.Web.HttpContext.Current;
      return result;
    }

    /// <summary>
    /// Turns any exception raised while reading the context into null, so callers only ever have to
    /// test for null.
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      }
      catch {
        return null;
      }
    }
    private static bool FromLocalHostBase() {
      object httpContext = GetHttpContext();
      if (httpContext != null) {
        try {
          System.Web.HttpContext context = (System.Web.HttpContext) httpContext;
          string hostIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();

          if (context.Request.UserHostAddress.Equals(hostIP)) return true;
          if (context.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
        } catch (Exception) { }
      }
      return false;
    }
    /// <summary>
    /// A second catch layer, so nothing raised on the way ever escapes and the result falls back to
    /// false.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch {}
      return false;
    }

    #region "User Control Constructor"
    /// <summary>
    /// The parameterless, container and init-string constructors all forward to the full
    /// constructor, passing null for whatever they lack.
    /// </summary>
    public Xmpp() : this(null, null) {}
    public Xmpp(System.ComponentModel.IContainer container) : this(container, null) {}
    public Xmpp(string initstr) : this (null, initstr) {}
    /// <summary>
    /// The order is: join the container, build the engine and indexers, set defaults, then license.
    /// The license step runs last, so it sees a fully built control.
    /// </summary>
    public Xmpp(System.ComponentModel.IContainer container, string initstr) {
      String initInfo = initstr;
      // IContainer.Add makes the container dispose this control when the container itself is
      // disposed.
      if (container != null) container.Add(this);
      // An ipw61cs thrown anywhere in this block is caught and ignored, so construction always
      // goes on to the license step.
      try {
        obj = new XmppClient(this, this);
        this.BuddyGroup = new BuddyGroupIndexer(obj);
        this.BuddyId = new BuddyIdIndexer(obj);
        this.BuddySubscription = new BuddySubscriptionIndexer(obj);
        this.UserInfoFields = new UserInfoFieldsIndexer(obj);
        this.UserInfoValues = new UserInfoValuesIndexer(obj);
    
        ((ipw61cc)obj).e(false);
        // These five calls are the ones the FirewallHost, FirewallPassword, FirewallPort,
        // FirewallType and FirewallUser setters make. They start empty or zero, matching those
        // properties' DefaultValue attributes.
        obj.bg(ipw61aa.a(""));
        obj.bb(ipw61aa.a(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(ipw61aa.a(""));
        // The IMPort setter's call. 5222 matches that property's DefaultValue.
        obj.SetServerPort(5222);
        obj.SetServer(ipw61aa.a(""));
        obj.SetMessageOtherData(ipw61aa.a(""));
        obj.SetPassword(ipw61aa.a(""));
        // This matches Resource's DefaultValue attribute, so the designer treats the starting
        // value as unchanged.
        obj.SetResource(ipw61aa.a("IP*Works! XMPP Agent"));
        // The Timeout setter's call. 60 matches Timeout's DefaultValue.
        obj.al(60);
        obj.SetUser(ipw61aa.a(""));
      }
      catch (ipw61cs noException) {}
    
      // Only one license path runs. With an init string, ipw61e5.a receives it. Otherwise a local
      // request skips validation. A non-local request with an HTTP context at runtime is validated
      // under a substituted context. Every remaining case uses the default LicenseManager context.
      if (initInfo != null)
        ipw61e5.a(70, typeof(Xmpp), initInfo);
      else if (!FromLocalHost()) { 
        // Both conditions must hold. With no HTTP context, or outside runtime usage mode, control
        // falls to the plain Validate in the else branch.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // Locking on the LicenseManager type object serializes this context swap with any other
          // code in the process that locks the same object.
          lock (typeof(LicenseManager)) {
            // The current context is saved so the finally block can put it back whether or not
            // validation succeeds.
            LicenseContext savedContext = LicenseManager.CurrentContext;
            try {
              // The context is replaced before it is locked. Once it is locked, setting it would
              // require this key.
              LicenseManager.CurrentContext = new ipw61a8();
              LicenseManager.LockContext(licenseManagerLock);
              // The License this Validate returns is not kept, so lob stays null on this path.
              LicenseManager.Validate(typeof(Xmpp), this);
            } catch (Exception ) {
              // A failed validation does not propagate. The exception is caught and ipw61e5.a is
              // called with a zeroed int by reference instead.
              int tmp = 0;
              ipw61e5.a(70, typeof(Xmpp), ref tmp);
            } finally {
              // The context must be unlocked before it is restored. Restoring it while it is still
              // locked would throw, leaving the substituted context in place.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = savedContext;
            }
          }
        } else {
          // LicenseManager.Validate throws LicenseException when no license can be granted, and
          // that exception escapes the constructor. On success the License is kept in lob so
          // MyDispose can release it.
          lob = System.ComponentModel.LicenseManager.Validate(typeof(Xmpp), this);
        }
      }
    }
    #endregion

    #region "Class Destructor"
    /// <summary>
    /// lob is set to null after disposal, so a second call skips it. The engine is disposed every
    /// time.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    /// <summary>
    /// The finally block makes Control.Dispose run even if releasing the license or the engine
    /// throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally {
        base.Dispose();
      }
    }
    #endregion

    #region "ASPX Content Attribute Rendering"
    /// <summary>
    /// Output is written only when no HTTP context exists. While serving a request the control
    /// renders nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }
    #endregion

    #region "Runtime/Design-Time Licensing"
    /// <summary>
    /// Set only by the non-web Validate branch of the constructor. It stays null on every other
    /// path.
    /// </summary>
    private System.ComponentModel.License lob;
    #endregion
    #endregion

    #region "Events"
    #region "T rampolines"
    /// <summary>
    /// Every callback here follows one pattern. With no subscribers nothing happens. Otherwise an
    /// args object is filled and the event raised inside a catch-all, so a handler's exception
    /// never reaches the engine. Because the single try wraps the whole multicast call, a throwing
    /// handler also stops the handlers after it.
    /// </summary>
    void ipw61cr.a(int buddyIdx) {
      if (OnBuddyUpdate != null) {
        XmppBuddyUpdateEventArgs e = new XmppBuddyUpdateEventArgs();
        e._BuddyIdx = buddyIdx;
        try {
          OnBuddyUpdate(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// Overloads of ipw61cr.a are told apart by signature. This one, taking a status code and a
    /// description, raises OnConnected.
    /// </summary>
    void ipw61cr.a(int statusCode, ipw61aa description) {
      if (OnConnected != null) {
        XmppConnectedEventArgs e = new XmppConnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnConnected(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// ipw61cr.a with an event name, a code and a description raises OnConnectionStatus. Each
    /// ipw61aa argument is turned back into a string before the handler sees it.
    /// </summary>
    void ipw61cr.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
      if (OnConnectionStatus != null) {
        XmppConnectionStatusEventArgs e = new XmppConnectionStatusEventArgs();
        e._ConnectionEvent = ipw61aa.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnConnectionStatus(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// ipw61cr.b carries the same two values as the connected callback but raises OnDisconnected.
    /// </summary>
    void ipw61cr.b(int statusCode, ipw61aa description) {
      if (OnDisconnected != null) {
        XmppDisconnectedEventArgs e = new XmppDisconnectedEventArgs();
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          OnDisconnected(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// ipw61cr.c raises OnError. The handler gets the engine's error code unchanged.
    /// </summary>
    void ipw61cr.c(int errorCode, ipw61aa description) {
      if (OnError != null) {
        XmppErrorEventArgs e = new XmppErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ipw61aa.a(description);
        try {
          OnError(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// ipw61cr.a with a single ipw61aa argument raises OnIQ.
    /// </summary>
    void ipw61cr.a(ipw61aa iq) {
      if (OnIQ != null) {
        XmppIQEventArgs e = new XmppIQEventArgs();
        e._Iq = ipw61aa.a(iq);
        try {
          OnIQ(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// The five-string overload raises OnMessageIn. Each part is converted separately, so the
    /// handler gets the sender, domain, resource and both message bodies as separate strings.
    /// </summary>
    void ipw61cr.a(ipw61aa from, ipw61aa domain, ipw61aa resource, ipw61aa messageText, ipw61aa messageHTML) {
      if (OnMessageIn != null) {
        XmppMessageInEventArgs e = new XmppMessageInEventArgs();
        e._From = ipw61aa.a(from);
        e._Domain = ipw61aa.a(domain);
        e._Resource = ipw61aa.a(resource);
        e._MessageText = ipw61aa.a(messageText);
        e._MessageHTML = ipw61aa.a(messageHTML);
        try {
          OnMessageIn(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// ipw61cr.d raises OnPITrail. The direction integer passes through without interpretation.
    /// </summary>
    void ipw61cr.d(int direction, ipw61aa pi) {
      if (OnPITrail != null) {
        XmppPITrailEventArgs e = new XmppPITrailEventArgs();
        e._Direction = direction;
        e._Pi = ipw61aa.a(pi);
        try {
          OnPITrail(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// Availability is passed as a raw int here, while the Presence property casts the engine's
    /// value to XmppPresences.
    /// </summary>
    void ipw61cr.a(ipw61aa user, ipw61aa domain, ipw61aa resource, int availability, ipw61aa status) {
      if (OnPresence != null) {
        XmppPresenceEventArgs e = new XmppPresenceEventArgs();
        e._User = ipw61aa.a(user);
        e._Domain = ipw61aa.a(domain);
        e._Resource = ipw61aa.a(resource);
        e._Availability = availability;
        e._Status = ipw61aa.a(status);
        try {
          OnPresence(this, e);
        }
        catch {}
      }
      return;
    }
    /// <summary>
    /// accept is a one-element array used as an in/out flag. The handler sees accept[0] in
    /// e._Accept, and whatever the args hold afterwards is written back, even if the handler threw.
    /// With no subscribers, accept[0] keeps the engine's value.
    /// </summary>
    void ipw61cr.a(ipw61aa from, ipw61aa domain, bool[] accept) {
      if (OnSubscriptionRequest != null) {
        XmppSubscriptionRequestEventArgs e = new XmppSubscriptionRequestEventArgs();
        e._From = ipw61aa.a(from);
        e._Domain = ipw61aa.a(domain);
        e._Accept = accept[0];
        try {
          OnSubscriptionRequest(this, e);
        }
        catch {}
        accept[0] = e._Accept;
      }
      return;
    }
    /// <summary>
    /// The parameterless ipw61cr.a raises OnSync with an empty args object.
    /// </summary>
    void ipw61cr.a() {
      if (OnSync != null) {
        XmppSyncEventArgs e = new XmppSyncEventArgs();
        try {
          OnSync(this, e);
        }
        catch {}
      }
      return;
    }
    #endregion
    #region "OnBuddyUpdate Event"
    /// <summary>
    /// Each event is a plain field-like multicast event. Handlers run in subscription order, each
    /// receiving this control as sender.
    /// </summary>
    [Description("This event is fired whenever a roster entry is updated.")]
    public event OnBuddyUpdateHandler OnBuddyUpdate;
    public delegate void OnBuddyUpdateHandler(object sender, XmppBuddyUpdateEventArgs e);
    #endregion

    #region "OnConnected Event"
    [Description("This event is fired when a connection to the IM Server is completed.")]
    public event OnConnectedHandler OnConnected;
    public delegate void OnConnectedHandler(object sender, XmppConnectedEventArgs e);
    #endregion

    #region "OnConnectionStatus Event"
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus;
    public delegate void OnConnectionStatusHandler(object sender, XmppConnectionStatusEventArgs e);
    #endregion

    #region "OnDisconnected Event"
    [Description("This event is fired when the chat service connection is lost.")]
    public event OnDisconnectedHandler OnDisconnected;
    public delegate void OnDisconnectedHandler(object sender, XmppDisconnectedEventArgs e);
    #endregion

    #region "OnError Event"
    [Description("This event is fired when the server sends a protocol error message.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, XmppErrorEventArgs e);
    #endregion

    #region "OnIQ Event"
    [Description("This event is fired for IQ messages not normally supported by the component.")]
    public event OnIQHandler OnIQ;
    public delegate void OnIQHandler(object sender, XmppIQEventArgs e);
    #endregion

    #region "OnMessageIn Event"
    [Description("This event is fired upon receipt of a message.")]
    public event OnMessageInHandler OnMessageIn;
    public delegate void OnMessageInHandler(object sender, XmppMessageInEventArgs e);
    #endregion

    #region "OnPITrail Event"
    [Description("This event is fired for all protocol messages.")]
    public event OnPITrailHandler OnPITrail;
    public delegate void OnPITrailHandler(object sender, XmppPITrailEventArgs e);
    #endregion

    #region "OnPresence Event"
    [Description("This event is fired when the presence of a subscribed entity changes.")]
    public event OnPresenceHandler OnPresence;
    public delegate void OnPresenceHandler(object sender, XmppPresenceEventArgs e);
    #endregion

    #region "OnSubscriptionRequest Event"
    [Description("This event fires when a subscription request is received.")]
    public event OnSubscriptionRequestHandler OnSubscriptionRequest;
    public delegate void OnSubscriptionRequestHandler(object sender, XmppSubscriptionRequestEventArgs e);
    #endregion

    #region "OnSync Event"
    [Description("This event fires upon a complete information synchronization with the server.")]
    public event OnSyncHandler OnSync;
    public delegate void OnSyncHandler(object sender, XmppSyncEventArgs e);
    #endregion
    #endregion

    #region "Runtime-only Properties"
    /// <summary>
    /// Computed by the engine on each read. Like the other getters here, it has no try block, so
    /// engine exceptions are not wrapped the way the setters wrap them.
    /// </summary>
    [Description("This is the number of buddies in the buddy list.")]
    [Category("XMPP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [DefaultValue(0)]
    public int BuddyCount { 
      get {
        int retval = obj.GetBuddyCount();
        return retval; 
      }

    }

    /// <summary>
    /// The setter accepts any BuddyGroupIndexer, including one taken from another Xmpp control.
    /// Reads and writes then go to that control's engine.
    /// </summary>
    private BuddyGroupIndexer _BuddyGroup;
    public BuddyGroupIndexer BuddyGroup {
      get { return _BuddyGroup; }
      set { _BuddyGroup = value; }
    }

    /// <summary>
    /// Read-only indexer over buddy IDs. The property setter only swaps the indexer object, not
    /// buddy data.
    /// </summary>
    private BuddyIdIndexer _BuddyId;
    public BuddyIdIndexer BuddyId {
      get { return _BuddyId; }
      set { _BuddyId = value; }
    }

    /// <summary>
    /// Replacing this indexer works as for BuddyGroup. The indexer itself has no setter.
    /// </summary>
    private BuddySubscriptionIndexer _BuddySubscription;
    public BuddySubscriptionIndexer BuddySubscription {
      get { return _BuddySubscription; }
      set { _BuddySubscription = value; }
    }

    [Description("This indicates the component's login status.")]
    [DefaultValue(false)]
    [Browsable(true)]
    [Category("XMPP")]
    public bool Connected { 
      get {
        bool retval = obj.bs();
        return retval; 
      }
      // Setting this property to true or false drives connection and disconnection through the
      // engine. Engine failures surface as BribeNexXmppException, as they do in every other setter
      // and method here.
      set  {
        try {
          ((ipw61cc)obj).e(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// The getter reads obj.cl and the setter writes obj.bg. Both convert between string and
    /// ipw61aa.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [Category("Firewall")]
    [Description("Name or IP address of firewall (optional).")]
    public string FirewallHost { 
      get {
        String retval = ipw61aa.a(obj.cl());
        return retval; 
      }
      set  {
        try {
          obj.bg(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Read through obj.cv and written through obj.bb.
    /// </summary>
    [DefaultValue("")]
    [Description("A password if authentication is to be used when connecting through the firewall.")]
    [Category("Firewall")]
    [Browsable(true)]
    public string FirewallPassword { 
      get {
        String retval = ipw61aa.a(obj.cv());
        return retval; 
      }
      set  {
        try {
          obj.bb(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Read through obj.cq and written through obj.ar, with the int passed unchanged.
    /// </summary>
    [Browsable(true)]
    [Description("Port of the firewall to connect to.")]
    [DefaultValue(0)]
    [Category("Firewall")]
    public int FirewallPort { 
      get {
        int retval = obj.cq();
        return retval; 
      }
      set  {
        try {
          obj.ar(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Enum casts are not checked, so an engine value with no named XmppFirewallTypes member still
    /// comes back as that number cast to the enum.
    /// </summary>
    [Description("Determines the type of firewall to connect through.")]
    [Category("Firewall")]
    [DefaultValue(0)]
    [Browsable(true)]
    public XmppFirewallTypes FirewallType { 
      get {
        XmppFirewallTypes retval = (XmppFirewallTypes)obj.cm();
        return retval; 
      }
      set  {
        try {
          obj.@as((int)value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Read through obj.cc and written through obj.bc.
    /// </summary>
    [Description("A user name if authentication is to be used connecting through a firewall.")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue("")]
    public string FirewallUser { 
      get {
        String retval = ipw61aa.a(obj.cc());
        return retval; 
      }
      set  {
        try {
          obj.bc(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Maps onto the engine's server port, which the constructor sets to 5222.
    /// </summary>
    [Category("XMPP")]
    [Description("The server port for XMPP (default 5222).")]
    [Browsable(true)]
    [DefaultValue(5222)]
    public int IMPort { 
      get {
        int retval = obj.GetServerPort();
        return retval; 
      }
      set  {
        try {
          obj.SetServerPort(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Maps onto the engine's Server value, which the constructor sets to empty.
    /// </summary>
    [DefaultValue("")]
    [Browsable(true)]
    [Category("XMPP")]
    [Description("This is the instant messaging server.")]
    public string IMServer { 
      get {
        String retval = ipw61aa.a(obj.GetServer());
        return retval; 
      }
      set  {
        try {
          obj.SetServer(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// This and the other Message* properties are marked Hidden, so the designer does not persist
    /// them into page markup. They hold per-message values, not configuration.
    /// </summary>
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the HTML version of the current message.")]
    [Category("XMPP")]
    [Browsable(false)]
    public string MessageHTML { 
      get {
        String retval = ipw61aa.a(obj.GetMessageHTML());
        return retval; 
      }
      set  {
        try {
          obj.SetMessageHTML(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    [Category("XMPP")]
    [Browsable(false)]
    [Description("This is the subject of the current message.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("")]
    public string MessageSubject { 
      get {
        String retval = ipw61aa.a(obj.GetMessageSubject());
        return retval; 
      }
      set  {
        try {
          obj.SetMessageSubject(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    [Category("XMPP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the plain text of the current message.")]
    [DefaultValue("")]
    public string MessageText { 
      get {
        String retval = ipw61aa.a(obj.GetMessageText());
        return retval; 
      }
      set  {
        try {
          obj.SetMessageText(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the thread name of the current message.")]
    [DefaultValue("")]
    [Category("XMPP")]
    public string MessageThread { 
      get {
        String retval = ipw61aa.a(obj.GetMessageThread());
        return retval; 
      }
      set  {
        try {
          obj.SetMessageThread(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Cast between XmppMessageTypes and int in each direction, so an unnamed number round-trips as
    /// a raw enum value.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the type of the current message.")]
    [Browsable(false)]
    [DefaultValue(0)]
    [Category("XMPP")]
    public XmppMessageTypes MessageType { 
      get {
        XmppMessageTypes retval = (XmppMessageTypes)obj.GetMessageType();
        return retval; 
      }
      set  {
        try {
          obj.SetMessageType((int)value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Maps onto the engine's message other-data value and, unlike the other message fields, is
    /// browsable and cleared by the constructor.
    /// </summary>
    [Browsable(true)]
    [Category("XMPP")]
    [Description("This properties contains extra data elements for the current message.")]
    [DefaultValue("")]
    public string OtherData { 
      get {
        String retval = ipw61aa.a(obj.GetMessageOtherData());
        return retval; 
      }
      set  {
        try {
          obj.SetMessageOtherData(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Held on the engine as entered. Connect also takes a user and password of its own.
    /// </summary>
    [Category("XMPP")]
    [Description("This is the user's password.")]
    [Browsable(true)]
    [DefaultValue("")]
    public string Password { 
      get {
        String retval = ipw61aa.a(obj.GetPassword());
        return retval; 
      }
      set  {
        try {
          obj.SetPassword(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// The int from GetPresence is cast straight to XmppPresences. ChangePresence below takes a raw
    /// int code instead of this enum.
    /// </summary>
    [Browsable(false)]
    [Category("XMPP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the availability of the this entity.")]
    [DefaultValue(0)]
    public XmppPresences Presence { 
      get {
        XmppPresences retval = (XmppPresences)obj.GetPresence();
        return retval; 
      }
      set  {
        try {
          obj.SetPresence((int)value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Stored on the engine. The constructor seeds it with the same text as its DefaultValue.
    /// </summary>
    [Browsable(true)]
    [Category("XMPP")]
    [Description("This is the resource for the current session.")]
    [DefaultValue("IP*Works! XMPP Agent")]
    public string Resource { 
      get {
        String retval = ipw61aa.a(obj.GetResource());
        return retval; 
      }
      set  {
        try {
          obj.SetResource(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Converted through ipw61aa like the other strings. The constructor does not set this value.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue("Available for chat")]
    [Description("Description of the availability of this entity.")]
    [Category("XMPP")]
    public string Status { 
      get {
        String retval = ipw61aa.a(obj.GetStatus());
        return retval; 
      }
      set  {
        try {
          obj.SetStatus(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Read through obj.cy and written through obj.al. The constructor writes 60 through the same
    /// setter call.
    /// </summary>
    [Browsable(true)]
    [Category("XMPP")]
    [DefaultValue(60)]
    [Description("A timeout for the component.")]
    public int Timeout { 
      get {
        int retval = obj.cy();
        return retval; 
      }
      set  {
        try {
          obj.al(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    [Browsable(true)]
    [Description("The user portion of this entity's Jabber ID.")]
    [Category("XMPP")]
    [DefaultValue("")]
    public string User { 
      get {
        String retval = ipw61aa.a(obj.GetUser());
        return retval; 
      }
      set  {
        try {
          obj.SetUser(ipw61aa.a(value));
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Writable, unlike BuddyCount. The engine decides which indexes the UserInfoFields and
    /// UserInfoValues indexers accept.
    /// </summary>
    [Category("XMPP")]
    [Browsable(false)]
    [Description("This is the current number of named registration fields.")]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int UserInfoCount { 
      get {
        int retval = obj.GetUserInfoCount();
        return retval; 
      }
      set  {
        try {
          obj.SetUserInfoCount(value);
        }
        catch(ipw61cs e) {
          throw new BribeNexXmppException(e);
        }
      }
    }

    /// <summary>
    /// Exposes registration field names by index, backed by the same engine as UserInfoValues.
    /// </summary>
    private UserInfoFieldsIndexer _UserInfoFields;
    public UserInfoFieldsIndexer UserInfoFields {
      get { return _UserInfoFields; }
      set { _UserInfoFields = value; }
    }

    private UserInfoValuesIndexer _UserInfoValues;
    public UserInfoValuesIndexer UserInfoValues {
      get { return _UserInfoValues; }
      set { _UserInfoValues = value; }
    }

    /// <summary>
    /// Each indexer class takes its engine as object and casts it. Passing anything but an
    /// XmppClient throws InvalidCastException at construction. Index checks happen in the engine,
    /// and failures surface as BribeNexXmppException.
    /// </summary>
    public class BuddyGroupIndexer {
      private XmppClient obj;
      internal BuddyGroupIndexer(object obj) {
        this.obj = (XmppClient) obj;
      }

      public string this[int index] {
        get {
          try {
            return ipw61aa.a(obj.GetBuddyGroup(index));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
        set {
          try {
            obj.SetBuddyGroup(index, ipw61aa.a(value));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
      }
    }

    /// <summary>
    /// Read-only. There is no way to set a buddy's ID by index.
    /// </summary>
    public class BuddyIdIndexer {
      private XmppClient obj;
      internal BuddyIdIndexer(object obj) {
        this.obj = (XmppClient) obj;
      }

      public string this[int index] {
        get {
          try {
            return ipw61aa.a(obj.GetBuddyId(index));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
      }
    }

    /// <summary>
    /// Returns the engine's int cast to XmppBuddySubscriptions, without validating the value.
    /// </summary>
    public class BuddySubscriptionIndexer {
      private XmppClient obj;
      internal BuddySubscriptionIndexer(object obj) {
        this.obj = (XmppClient) obj;
      }

      public XmppBuddySubscriptions this[int index] {
        get {
          try {
            return (XmppBuddySubscriptions)obj.GetBuddySubscription(index);
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
      }
    }

    /// <summary>
    /// The setter replaces the field name at an existing index, while the control's
    /// SetUserInfoField method goes through AddUserInfoField.
    /// </summary>
    public class UserInfoFieldsIndexer {
      private XmppClient obj;
      internal UserInfoFieldsIndexer(object obj) {
        this.obj = (XmppClient) obj;
      }

      public string this[int index] {
        get {
          try {
            return ipw61aa.a(obj.GetUserInfoField(index));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
        set {
          try {
            obj.SetUserInfoField(index, ipw61aa.a(value));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
      }
    }

    /// <summary>
    /// Pairs with UserInfoFieldsIndexer, holding the value at the same index as the field name.
    /// </summary>
    public class UserInfoValuesIndexer {
      private XmppClient obj;
      internal UserInfoValuesIndexer(object obj) {
        this.obj = (XmppClient) obj;
      }

      public string this[int index] {
        get {
          try {
            return ipw61aa.a(obj.GetUserInfoValue(index));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
        set {
          try {
            obj.SetUserInfoValue(index, ipw61aa.a(value));
          }
          catch(ipw61cs e) {
            throw new BribeNexXmppException(e);
          }
        }
      }
    }

    #endregion

    #region "Methods"
    /// <summary>
    /// Passes the configuration string to obj.bi and returns the engine's reply, converted back to
    /// a string.
    /// </summary>
    public string Config(string configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }
    /// <summary>
    /// Forwards to AddBuddy, with groups passed as one string.
    /// </summary>
    public void Add(string jabberId, string name, string groups) {
      try {
        obj.AddBuddy(ipw61aa.a(jabberId), ipw61aa.a(name), ipw61aa.a(groups));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Calls the engine's DenySubscription for the given ID.
    /// </summary>
    public void Cancel(string jabberId) {
      try {
        obj.DenySubscription(ipw61aa.a(jabberId));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// The code goes to the engine as an int, unlike the Presence setter, which converts from
    /// XmppPresences.
    /// </summary>
    public void ChangePresence(int presenceCode, string status) {
      try {
        obj.ChangePresence(presenceCode, ipw61aa.a(status));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Takes its own user and password for the engine's Connect call, apart from the User and
    /// Password properties.
    /// </summary>
    public void Connect(string user, string password) {
      try {
        obj.Connect(ipw61aa.a(user), ipw61aa.a(password));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void Disconnect() {
      try {
        obj.Disconnect();
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards to obj.cx. Like every method here, it rethrows an ipw61cs as BribeNexXmppException.
    /// </summary>
    public void DoEvents() {
      try {
        obj.cx();
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void ProbePresence(string jabberId) {
      try {
        obj.ProbePresence(ipw61aa.a(jabberId));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards the given server name to the engine's QueryRegister.
    /// </summary>
    public void QueryRegister(string XMPPServer) {
      try {
        obj.QueryRegister(ipw61aa.a(XMPPServer));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards the given server name to the engine's Register.
    /// </summary>
    public void Register(string XMPPServer) {
      try {
        obj.Register(ipw61aa.a(XMPPServer));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards to RemoveBuddy with the ID, the name and a single group string.
    /// </summary>
    public void Remove(string jabberId, string name, string group) {
      try {
        obj.RemoveBuddy(ipw61aa.a(jabberId), ipw61aa.a(name), ipw61aa.a(group));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void RetrieveRoster() {
      try {
        obj.RetrieveRoster();
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void SendCommand(string command) {
      try {
        obj.SendCommand(ipw61aa.a(command));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void SendMessage(string jabberId) {
      try {
        obj.SendMessage(ipw61aa.a(jabberId));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Goes through the engine's AddUserInfoField, not the index-based setter behind the
    /// UserInfoFields indexer.
    /// </summary>
    public void SetUserInfoField(string field, string value) {
      try {
        obj.AddUserInfoField(ipw61aa.a(field), ipw61aa.a(value));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards the given ID to the engine's Subscribe.
    /// </summary>
    public void SubscribeTo(string jabberId) {
      try {
        obj.Subscribe(ipw61aa.a(jabberId));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    public void Unregister() {
      try {
        obj.Unregister();
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    /// <summary>
    /// Forwards the given ID to the engine's Unsubscribe.
    /// </summary>
    public void UnsubscribeTo(string jabberId) {
      try {
        obj.Unsubscribe(ipw61aa.a(jabberId));
      }
      catch(ipw61cs e) {
        throw new BribeNexXmppException(e);
      }
    }

    #endregion

    #region "ASPX Property Editors"
    /// <summary>
    /// ParenthesizePropertyName shows this property in parentheses at the top of the property grid,
    /// and the Editor attribute opens AboutXmppTypeEditor from it. The getter always returns an
    /// empty string and the setter ignores its value.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Editor(typeof(AboutXmppTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About {
      get {
        string AAbout = "";
        return AAbout;
      }

      set {}
    }
    #endregion
  }
}
