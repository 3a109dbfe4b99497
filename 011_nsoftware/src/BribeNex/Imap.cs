/*
 * Exposes an ASP.NET control whose properties, methods and indexers mostly forward to one ipw61cy
 * instance held in obj. Strings are converted with StringUtils, and ipw61cs thrown by setters,
 * methods and indexers is rethrown as BribeNexImapException. The component implements ipw61r and
 * passes itself to ipw61cy's constructor; its explicit ipw61r methods turn callback data into
 * event args, raise the public On* events and swallow handler exceptions. Construction runs in a
 * fixed order: obj and the three recipient indexers are created and given starting settings, then
 * one license path is chosen from the init string, local-host origin and HttpContext. Dispose
 * releases any held License, then obj, then the base Control.
 */
namespace nsoftware.BribeNex {
  using System;
  using nsoftware.core;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Web;
  using System.Web.UI;
  using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
  using System.Runtime.CompilerServices;
  using nsoftware.BribeNex;

  /// <summary>
  /// LicenseManager.Validate, called in the constructor, finds Imap's provider through the
  /// LicenseProvider attribute. DefaultEvent makes OnTransfer the event a designer wires up by
  /// default.
  /// </summary>
  [LicenseProvider(typeof(ImapExtraValues))]
  [DefaultEvent("OnTransfer")]
  public class Imap : Control, nsoftware.core.ipw61r {
    /// <summary>
    /// The single ipw61cy behind nearly every member. It is created in the constructor and shared
    /// with the three recipient indexers, which keep their own reference to it, and MyDispose
    /// disposes it.
    /// </summary>
    internal ipw61cy obj;
    /// <summary>
    /// Set only on the constructor's last branch, from LicenseManager.Validate. The init-string,
    /// local-host and HttpContext paths leave it null, so MyDispose then has nothing to release.
    /// </summary>
    private License lob = null;

    #region Internal Helpers

    /// <summary>
    /// Converts strings at the boundary. fromJava wraps outgoing values for obj, and toJava unwraps
    /// every string value that obj or a callback hands back; each delegates to the ipw61aa.a
    /// overload picked by argument type.
    /// </summary>
    private static class StringUtils {
      internal static ipw61aa fromJava(string value) {
        return ipw61aa.a(value);
      }

      internal static string toJava(ipw61aa value) {
        return ipw61aa.a(value);
      }
    }

    /// <summary>
    /// Kept as a separate method so that GetHttpContext can wrap the access and turn any exception
    /// into null. The context is returned typed as object.
    /// </summary>
    private static object GetHttpContextBase(){
      System.Web.HttpContext httpContext = System.Web.HttpContext.Current;
      return httpContext;
    }

    /// <summary>
    /// Returns null both when there is no current request and when reaching the context throws.
    /// Callers only test for null or cast the result back.
    /// </summary>
    private static object GetHttpContext()
    {
      try {
        return GetHttpContextBase();
      }
      catch {}

      // Utility method to get the current HttpContext in an easy way
      return null;
    }

    private static bool FromLocalHostBase(){
      // Utility function to check if we are calling from the local machine.
      // This method works only when HttpContext.Current != NULL and as
      // such should rarely be used to test localhost condition

      object httpContext = GetHttpContext();
      if (httpContext != null) {
        try {
          System.Web.HttpContext context = (System.Web.HttpContext)httpContext;
          // Resolves the machine's own host name and compares only AddressList[0]. An empty list
          // raises IndexOutOfRangeException, which the catch below absorbs, giving false.
          string LocalIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (context.Request.UserHostAddress.Equals(LocalIP))
            return true;
          if (context.Request.UserHostAddress.StartsWith("127.0.0."))
            return true;
        }
        catch (Exception){}
      }
      // Reached with no HttpContext, after any exception, or when neither comparison matched.
      return false;
    }

    /// <summary>
    /// Turns any exception escaping FromLocalHostBase into false, so this check alone never makes
    /// the constructor fail.
    /// </summary>
    private static bool FromLocalHost(){
      try {
        return FromLocalHostBase();
      }
      catch {}
      return false;
    }

    #endregion

    #region Constructors and Destructors

    /// <summary>
    ///   <para>Creates a new instance of this object.</para>
    /// </summary>
    public Imap() : this(null, null) {}

    /// <summary>
    ///   <para>Creates a new instance of this object.</para>
    /// </summary>
    public Imap(IContainer container) : this(container, null) {}

    /// <summary>
    ///   <para>Creates a new instance of this object.</para>
    /// </summary>
    public Imap(string initstr) : this(null, initstr) {}

    /// <summary>
    ///   <para>Creates a new instance of this object.</para>
    /// </summary>
    public Imap(IContainer container, string initstr) {
      string _initstr = initstr;
      // The container holds this instance before obj exists, so the instance stays registered even
      // if a later step throws.
      if (container != null) container.Add(this);

      // An ipw61cs raised by any setup call stops the remaining calls but is not rethrown, so the
      // license check below still runs.
      try {
        // this is passed twice because the component itself implements ipw61r, whose explicit
        // methods below raise the public events. obj must exist before the indexers, which capture
        // it.
        obj = new ipw61cy(this, this);
        // Each indexer stores this obj reference now, so assigning obj again later would not reach
        // them.
        _MessageBCc = new MessageBCcIndexer(obj);
        _MessageCc = new MessageCcIndexer(obj);
        _MessageTo = new MessageToIndexer(obj);
        // Starting values go through the same obj members the property setters use: ao for
        // AuthMechanism, bg/bb/ar/@as/bc for the firewall settings, ak for LocalFile, y for
        // Mailbox, l for MailServer, n for MessageSet, t for Password, z for SearchCriteria, u for
        // SortCriteria, al for Timeout and p for User. Each value matches that property's
        // DefaultValueAttribute, such as "Inbox" and 60, so a designer treats a fresh instance as
        // unchanged. MailPort and LocalHost are not set here.
        obj.ao(0);
        obj.bg(StringUtils.fromJava(""));
        obj.bb(StringUtils.fromJava(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(StringUtils.fromJava(""));
        obj.ak(StringUtils.fromJava(""));
        obj.y(StringUtils.fromJava("Inbox"));
        obj.l(StringUtils.fromJava(""));
        obj.n(StringUtils.fromJava(""));
        obj.t(StringUtils.fromJava(""));
        obj.z(StringUtils.fromJava(""));
        obj.u(StringUtils.fromJava(""));
        obj.al(60);
        obj.p(StringUtils.fromJava(""));
      } catch (ipw61cs ex) {
      }

      // With an init string, LicenseManager is not called. The string goes to ipw61e5.a together
      // with 31 and the Imap type, and lob stays null.
      if (_initstr!=null) {
        nsoftware.core.ipw61e5.a(31, typeof(Imap), _initstr);
      }
      else{
        // A request from the local machine, as judged by FromLocalHostBase, returns here before
        // any license check. Without an HttpContext this test is always false.
        if (FromLocalHost())
          return;

        // The context-swap path runs only inside a web request at runtime. At design time, or with
        // no current request, the plain Validate in the else branch is used.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
        {
          // LicenseManager.CurrentContext is process-wide, so this section is serialized on the
          // LicenseManager type and the saved context is put back in finally. Without the restore,
          // later validations anywhere in the process would run against ipw61a8.
          lock (typeof(System.ComponentModel.LicenseManager))
          {
            System.ComponentModel.LicenseContext saveContext = System.ComponentModel.LicenseManager.CurrentContext;
            try
            {
              // The context is replaced first. LockContext with licenseManagerLock then keeps
              // anyone else from changing it until UnlockContext is called with the same object.
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              // The License returned here is discarded, so lob stays null on this path.
              System.ComponentModel.LicenseManager.Validate(typeof(Imap), this);
            }
            catch (Exception)
            {
              // A failed validation is not rethrown. Instead ipw61e5.a is called with 31, the Imap
              // type and a zero passed by ref.
              int int0 = 0;
              ipw61e5.a(31, typeof(Imap), ref int0);
            }
            finally 
            {
              // Unlocking has to come before the restore: while the context is locked, assigning
              // CurrentContext throws InvalidOperationException.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = saveContext;
            }
          }
        }
        else
        {
          // Validate throws LicenseException when no license is granted, and that exception leaves
          // the constructor. On success the License is kept so MyDispose can release it.
          lob = System.ComponentModel.LicenseManager.Validate(typeof(Imap),this);
        }
      }
    }

    /// <summary>
    /// Cleans up resources, including runtime licens
    /// </summary>
    private void MyDispose() {
      // lob is released before obj and then nulled, so a second Dispose skips it; obj.Dispose
      // still runs on every call.
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    /// <summary>
    /// finally makes sure the base Control.Dispose runs even when MyDispose throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose(); 
      } finally {
        base.Dispose();
      }
    }

    #endregion

    #region Component Overrides
    /// <summary>
    /// Used only as the key for LockContext and UnlockContext in the constructor. It is static, so
    /// every Imap instance locks with the same object.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    // ASP .NET
    protected override void Render(HtmlTextWriter output) {
      // Output is written only when there is no current request, as during design-time rendering.
      // Inside a live request the control renders nothing.
      if (HttpContext.Current == null)
        output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
    }
    /// <summary>
    /// A verbatim string with doubled quotes. {0} receives the component's ToString, {1} its ID,
    /// and {2} the text Render passes in. Any literal brace added here must be doubled, or
    /// string.Format throws FormatException.
    /// </summary>
    private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

    #endregion

    #region About

    /// <summary>
    ///  Displays the About dialog, which shows the component and licensing information.
    /// </summary>
    [Editor(typeof(AboutImapTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      // Always returns an empty string. The Editor attribute supplies AboutImapTypeEditor as the
      // designer UI for this property.
      get {
        string about = "";
        return about;
      }
      // Assigned values are discarded, so there is nothing for designer serialization to store.
      set {}
    }
    #endregion

    #region Events

    #region ConnectionStatus

    public delegate void OnConnectionStatusHandler(object sender, ImapConnectionStatusEventArgs e);

    /// <summary>
    /// Fired to indicate changes in connection state.
    /// </summary>
    [DescriptionAttribute("Fired to indicate changes in connection state.")]
      public event OnConnectionStatusHandler OnConnectionStatus;

    /// <summary>
    /// These explicit ipw61r methods raise the public events. Each builds its args only when a
    /// handler is attached, converts ipw61aa values with toJava, and swallows anything the handler
    /// throws so nothing propagates back to the caller.
    /// </summary>
    void nsoftware.core.ipw61r.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
      if (OnConnectionStatus != null) {
        ImapConnectionStatusEventArgs e = new ImapConnectionStatusEventArgs();
        e._ConnectionEvent = StringUtils.toJava(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = StringUtils.toJava(description);

        try {
          OnConnectionStatus(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region EndTransfer

    public delegate void OnEndTransferHandler(object sender, ImapEndTransferEventArgs e);

    /// <summary>
    /// Fired when the message or the part data finishes transferring.
    /// </summary>
    [DescriptionAttribute("Fired when the message or the part data finishes transferring.")]
      public event OnEndTransferHandler OnEndTransfer;

    /// <summary>
    /// The parameterless a() raises OnEndTransfer, while the parameterless b() raises
    /// OnStartTransfer. The callbacks differ only by name and signature, so swapping them would
    /// send events to the wrong handlers.
    /// </summary>
    void nsoftware.core.ipw61r.a() {
      if (OnEndTransfer != null) {
        ImapEndTransferEventArgs e = new ImapEndTransferEventArgs();

        try {
          OnEndTransfer(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region Error

    public delegate void OnErrorHandler(object sender, ImapErrorEventArgs e);

    /// <summary>
    /// Information about errors during data delivery.
    /// </summary>
    [DescriptionAttribute("Information about errors during data delivery.")]
      public event OnErrorHandler OnError;

    /// <summary>
    /// a(int, ipw61aa) feeds OnError, while b(int, ipw61aa), which has the same shape, feeds
    /// OnPITrail.
    /// </summary>
    void nsoftware.core.ipw61r.a(int errorCode, ipw61aa description) {
      if (OnError != null) {
        ImapErrorEventArgs e = new ImapErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = StringUtils.toJava(description);

        try {
          OnError(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region MailboxACL

    public delegate void OnMailboxACLHandler(object sender, ImapMailboxACLEventArgs e);

    /// <summary>
    /// Fires for each set of access control rights returned by the server
    /// </summary>
    [DescriptionAttribute("Fires for each set of access control rights returned by the server")]
      public event OnMailboxACLHandler OnMailboxACL;

    /// <summary>
    /// a with three ipw61aa values maps to OnMailboxACL; the same shape under the name b maps to
    /// OnMailboxList.
    /// </summary>
    void nsoftware.core.ipw61r.a(ipw61aa mailbox, ipw61aa user, ipw61aa rights) {
      if (OnMailboxACL != null) {
        ImapMailboxACLEventArgs e = new ImapMailboxACLEventArgs();
        e._Mailbox = StringUtils.toJava(mailbox);
        e._User = StringUtils.toJava(user);
        e._Rights = StringUtils.toJava(rights);

        try {
          OnMailboxACL(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region MailboxList

    public delegate void OnMailboxListHandler(object sender, ImapMailboxListEventArgs e);

    /// <summary>
    /// Fired for each mailbox received through the ListMailboxes and ListSubscribedMailboxes methods.
    /// </summary>
    [DescriptionAttribute("Fired for each mailbox received through the ListMailboxes and ListSubscribedMailboxes methods.")]
      public event OnMailboxListHandler OnMailboxList;

    /// <summary>
    /// Mailbox, separator and flags are copied in the order received. An a/b mix-up with the ACL
    /// callback would put user names into Separator.
    /// </summary>
    void nsoftware.core.ipw61r.b(ipw61aa mailbox, ipw61aa separator, ipw61aa flags) {
      if (OnMailboxList != null) {
        ImapMailboxListEventArgs e = new ImapMailboxListEventArgs();
        e._Mailbox = StringUtils.toJava(mailbox);
        e._Separator = StringUtils.toJava(separator);
        e._Flags = StringUtils.toJava(flags);

        try {
          OnMailboxList(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region MessageInfo

    public delegate void OnMessageInfoHandler(object sender, ImapMessageInfoEventArgs e);

    /// <summary>
    /// Fired with information for the message(s) retrieved by the server.
    /// </summary>
    [DescriptionAttribute("Fired with information for the message(s) retrieved by the server.")]
      public event OnMessageInfoHandler OnMessageInfo;

    /// <summary>
    /// size is copied as an int without conversion; only the string values go through toJava.
    /// </summary>
    void nsoftware.core.ipw61r.a(ipw61aa messageId, ipw61aa subject, ipw61aa messageDate, ipw61aa from, ipw61aa flags, int size) {
      if (OnMessageInfo != null) {
        ImapMessageInfoEventArgs e = new ImapMessageInfoEventArgs();
        e._MessageId = StringUtils.toJava(messageId);
        e._Subject = StringUtils.toJava(subject);
        e._MessageDate = StringUtils.toJava(messageDate);
        e._From = StringUtils.toJava(from);
        e._Flags = StringUtils.toJava(flags);
        e._Size = size;

        try {
          OnMessageInfo(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region MessagePart

    public delegate void OnMessagePartHandler(object sender, ImapMessagePartEventArgs e);

    /// <summary>
    /// Fired for each message part when FetchMessageInfo is called.
    /// </summary>
    [DescriptionAttribute("Fired for each message part when FetchMessageInfo is called.")]
      public event OnMessagePartHandler OnMessagePart;

    /// <summary>
    /// Seven values in a fixed order. size is second here but last in the MessageInfo callback, so
    /// argument order has to be matched per callback.
    /// </summary>
    void nsoftware.core.ipw61r.a(ipw61aa partId, int size, ipw61aa contentType, ipw61aa filename, ipw61aa contentEncoding, ipw61aa parameters, ipw61aa multipartMode) {
      if (OnMessagePart != null) {
        ImapMessagePartEventArgs e = new ImapMessagePartEventArgs();
        e._PartId = StringUtils.toJava(partId);
        e._Size = size;
        e._ContentType = StringUtils.toJava(contentType);
        e._Filename = StringUtils.toJava(filename);
        e._ContentEncoding = StringUtils.toJava(contentEncoding);
        e._Parameters = StringUtils.toJava(parameters);
        e._MultipartMode = StringUtils.toJava(multipartMode);

        try {
          OnMessagePart(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region PITrail

    public delegate void OnPITrailHandler(object sender, ImapPITrailEventArgs e);

    /// <summary>
    /// Traces the commands sent to the mail server, and the respective replies.
    /// </summary>
    [DescriptionAttribute("Traces the commands sent to the mail server, and the respective replies.")]
      public event OnPITrailHandler OnPITrail;

    /// <summary>
    /// direction is copied as the raw int from obj; this wrapper gives its values no meaning.
    /// </summary>
    void nsoftware.core.ipw61r.b(int direction, ipw61aa message) {
      if (OnPITrail != null) {
        ImapPITrailEventArgs e = new ImapPITrailEventArgs();
        e._Direction = direction;
        e._Message = StringUtils.toJava(message);

        try {
          OnPITrail(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region StartTransfer

    public delegate void OnStartTransferHandler(object sender, ImapStartTransferEventArgs e);

    /// <summary>
    /// Fired when the message or the part data starts transferring.
    /// </summary>
    [DescriptionAttribute("Fired when the message or the part data starts transferring.")]
      public event OnStartTransferHandler OnStartTransfer;

    void nsoftware.core.ipw61r.b() {
      if (OnStartTransfer != null) {
        ImapStartTransferEventArgs e = new ImapStartTransferEventArgs();

        try {
          OnStartTransfer(this, e);
        }
        catch {}
      }
    }

    #endregion

    #region Transfer

    public delegate void OnTransferHandler(object sender, ImapTransferEventArgs e);

    /// <summary>
    /// Fired while the message gets transferred from the MailServer .
    /// </summary>
    [DescriptionAttribute("Fired while the message gets transferred from the MailServer .")]
      public event OnTransferHandler OnTransfer;

    /// <summary>
    /// The only callback with a long. bytesTransferred is copied unchanged, so a count such as
    /// 3,000,000,000 keeps its value instead of overflowing an int.
    /// </summary>
    void nsoftware.core.ipw61r.a(long bytesTransferred, ipw61aa text) {
      if (OnTransfer != null) {
        ImapTransferEventArgs e = new ImapTransferEventArgs();
        e._BytesTransferred = bytesTransferred;
        e._Text = StringUtils.toJava(text);

        try {
          OnTransfer(this, e);
        }
        catch {}
      }
    }

    #endregion

    #endregion

    #region Properties

    #region Runtime

    #endregion
    #region Configuration

    #region AuthMechanism

    [DescriptionAttribute("The authentication mechanism to be used when connecting to the mail server.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute(0)]
    public ImapAuthMechanisms AuthMechanism {
      // Getters have no try/catch, so whatever obj throws here passes through unwrapped. The int
      // is cast to ImapAuthMechanisms without a range check, so a number outside the enum's
      // members comes back as that raw value.
      get {
        ImapAuthMechanisms retVal = (ImapAuthMechanisms) obj.b5();
        return retVal;
      }
      // Sends the enum as its int through ao, the same member the constructor calls with 0. The
      // parameterless ao() is SubscribeMailbox instead.
      set {
        try {
          // Every setter wraps ipw61cs in BribeNexImapException. Callers only ever see the public
          // exception type, with the original as its source.
          obj.ao((int)value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Command

    [DescriptionAttribute("Can be used to send additional commands directly to the server.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string Command {
      // Write-only, so reading Command does not compile. Each assignment goes to obj.k
      // immediately.
      set {
        try {
          obj.k(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Connected

    [DescriptionAttribute("Shows whether the component is connected.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(false)]
    public bool Connected {
      // Reads obj.bs on every access; nothing is cached in this class.
      get {
        bool retVal = obj.bs();
        return retVal;
      }
      // Unlike the other setters, this one reaches obj through an explicit cast to ipw61cc and
      // calls e on it. That cast throws InvalidCastException if obj is not an ipw61cc.
      set {
        try {
          ((ipw61cc)obj).e(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region EndByte

    [DescriptionAttribute("The byte index of the position where the transfer should end.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(0)]
    public int EndByte {
      // Read through aa and written through g. No check against StartByte happens here.
      get {
        int retVal = obj.aa();
        return retVal;
      }
      set {
        try {
          obj.g(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Firewall

      #region FirewallHost

    [DescriptionAttribute("Name or IP address of firewall (optional).")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Firewall")]
    [DefaultValueAttribute("")]
    public string FirewallHost {
      // Read through cl and written through bg(string). The parameterless bg() is a different
      // member, read by MessageDeliveryTime, so overloads must be matched by signature.
      get {
        string retVal = StringUtils.toJava(obj.cl());
        return retVal;
      }
      set {
        try {
          obj.bg(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

      #endregion

      #region FirewallPassword

    [DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Firewall")]
    [DefaultValueAttribute("")]
    public string FirewallPassword {
      // Read through cv and written through bb(string). The parameterless bb() is GetMailboxACL.
      get {
        string retVal = StringUtils.toJava(obj.cv());
        return retVal;
      }
      set {
        try {
          obj.bb(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

      #endregion

      #region FirewallPort

    [DescriptionAttribute("Port of the firewall to connect to.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Firewall")]
    [DefaultValueAttribute(0)]
    public int FirewallPort {
      // ar(int) sets the port, while the parameterless ar() returns the PartId string.
      get {
        int retVal = obj.cq();
        return retVal;
      }
      set {
        try {
          obj.ar(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

      #endregion

      #region FirewallType

    [DescriptionAttribute("Determines the type of firewall to connect through.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Firewall")]
    [DefaultValueAttribute(0)]
    public ImapFirewallTypes FirewallType {
      // The same unchecked enum cast as AuthMechanism. @as(int) sets this value, while the
      // parameterless @as() returns PeekMode's bool.
      get {
        ImapFirewallTypes retVal = (ImapFirewallTypes) obj.cm();
        return retVal;
      }
      set {
        try {
          obj.@as((int)value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

      #endregion

      #region FirewallUser

    [DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("Firewall")]
    [DefaultValueAttribute("")]
    public string FirewallUser {
      // Written through bc(string); the parameterless bc() is SelectMailbox.
      get {
        string retVal = StringUtils.toJava(obj.cc());
        return retVal;
      }
      set {
        try {
          obj.bc(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

      #endregion

    #endregion

    #region Idle
  
    [DescriptionAttribute("The current status of the component.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(true)]
    public bool Idle {
      // Read-only, taken from obj.bz on each access. The DefaultValue of true only guides the
      // designer.
      get {
        bool retVal = obj.bz();
        return retVal;
      }
    }

    #endregion

    #region LastReply

    [DescriptionAttribute("The last reply from the server.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string LastReply {
      // Read-only; the text is whatever obj.b6 returns and is not stored here.
      get {
        string retVal = StringUtils.toJava(obj.b6());
        return retVal;
      }
    }

    #endregion

    #region LocalFile

    [DescriptionAttribute("The path to a local file for downloading the message body.  If the file exists, it is overwritten (optional).")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string LocalFile {
      // ak(string) sets the path, while the parameterless ak() runs FetchMessageHeaders.
      get {
        string retVal = StringUtils.toJava(obj.bp());
        return retVal;
      }
      set {
        try {
          obj.ak(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region LocalHost

    [DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string LocalHost {
      // The constructor does not set this, so its first value is whatever obj.cd reports.
      // ba(string) writes it, while ba() reads MessageFlags.
      get {
        string retVal = StringUtils.toJava(obj.cd());
        return retVal;
      }
      set {
        try {
          obj.ba(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Mailbox

    [DescriptionAttribute("Name of the mailbox selected on the server.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("Inbox")]
    public string Mailbox {
      // The constructor seeds "Inbox" through y, matching the DefaultValue. The parameterless y()
      // is FetchMessageText.
      get {
        string retVal = StringUtils.toJava(obj.a4());
        return retVal;
      }
      set {
        try {
          obj.y(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MailboxFlags

    [DescriptionAttribute("Defined flags in the selected mailbox.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MailboxFlags {
      // Read-only, through be.
      get {
        string retVal = StringUtils.toJava(obj.be());
        return retVal;
      }
    }

    #endregion
    #region MailPort

    [DescriptionAttribute("The port of the IMAP server (default is 143).")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(143)]
    public int MailPort {
      // The constructor never calls d, so the 143 in DefaultValue is only a designer hint; the
      // initial value is whatever b0 reports.
      get {
        int retVal = obj.b0();
        return retVal;
      }
      set {
        try {
          obj.d(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MailServer

    [DescriptionAttribute("The name or address of the mail server (IMAP server).")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string MailServer {
      // bi() returns the server name, while bi(string) is the call Config uses and returns a
      // different string.
      get {
        string retVal = StringUtils.toJava(obj.bi());
        return retVal;
      }
      set {
        try {
          obj.l(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MessageBCC

    /// <summary>
    /// Created once in the constructor. The public setter accepts any replacement, including null,
    /// with no check.
    /// </summary>
    private MessageBCcIndexer _MessageBCc;
    public MessageBCcIndexer MessageBCc
    {
      get { return _MessageBCc; }
      set { _MessageBCc = value; }
    }

    #endregion

    #region MessageCC

    /// <summary>
    /// Same pattern as MessageBCc, holding the indexer built in the constructor.
    /// </summary>
    private MessageCcIndexer _MessageCc;
    public MessageCcIndexer MessageCc
    {
      get { return _MessageCc; }
      set { _MessageCc = value; }
    }

    #endregion

    #region MessageContentEncoding

    [DescriptionAttribute("The ContentEncoding of the selected message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageContentEncoding {
      // Read-only, through a3.
      get {
        string retVal = StringUtils.toJava(obj.a3());
        return retVal;
      }
    }

    #endregion

    #region MessageContentType

    [DescriptionAttribute("The ContentType of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageContentType {
      // Read-only, through bj.
      get {
        string retVal = StringUtils.toJava(obj.bj());
        return retVal;
      }
    }

    #endregion

    #region MessageCount

    [DescriptionAttribute("The total number of messages on the Mailbox .")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(0)]
    public int MessageCount {
      // Read through p(); p(string) is the User setter instead.
      get {
        int retVal = obj.p();
        return retVal;
      }
    }

    #endregion

    #region MessageDate

    [DescriptionAttribute("The time the message was created.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageDate {
      get {
        string retVal = StringUtils.toJava(obj.bh());
        return retVal;
      }
    }

    #endregion

    #region MessageDeliveryTime

    [DescriptionAttribute("The time the message was delivered to the mail server.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageDeliveryTime {
      get {
        // Read through the parameterless bg(); bg(string) sets FirewallHost.
        string retVal = StringUtils.toJava(obj.bg());
        return retVal;
      }
    }

    #endregion

    #region MessageFlags

    [DescriptionAttribute("Contains the flags of the current message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageFlags {
      // Read through ba() and written through r(string). The parameterless r() is the StartByte
      // getter.
      get {
        string retVal = StringUtils.toJava(obj.ba());
        return retVal;
      }
      set {
        try {
          obj.r(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MessageFrom

    [DescriptionAttribute("The address of the author of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageFrom {
      get {
        string retVal = StringUtils.toJava(obj.ah());
        return retVal;
      }
    }

    #endregion

    #region MessageHeaders

    [DescriptionAttribute("RFC822-encoded headers of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageHeaders {
      // Read through bn and written through j, with text converted in both directions.
      get {
        string retVal = StringUtils.toJava(obj.bn());
        return retVal;
      }
      set {
        try {
          obj.j(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MessageId

    [DescriptionAttribute("The message id of the current message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageId {
      get {
        // Read-only, through ag.
        string retVal = StringUtils.toJava(obj.ag());
        return retVal;
      }
    }

    #endregion

    #region MessageInReplyTo

    [DescriptionAttribute("The unique message ID of the message this one is in reply to.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageInReplyTo {
      get {
        // Read through the parameterless v(); v(string) renames the mailbox.
        string retVal = StringUtils.toJava(obj.v());
        return retVal;
      }
    }

    #endregion

    #region MessageNetId

    [DescriptionAttribute("The globally unique id of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageNetId {
      get {
        // Read-only, through af.
        string retVal = StringUtils.toJava(obj.af());
        return retVal;
      }
    }

    #endregion

    #region MessageReplyTo

    [DescriptionAttribute("Email address(s) where replies to the message should be sent.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageReplyTo {
      get {
        string retVal = StringUtils.toJava(obj.ay());
        return retVal;
      }
    }

    #endregion

    #region MessageSender

    [DescriptionAttribute("The address of the sender of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageSender {
      get {
        string retVal = StringUtils.toJava(obj.a6());
        return retVal;
      }
    }

    #endregion

    #region MessageSet

    [DescriptionAttribute("The set of messages to operate on.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string MessageSet {
      // Seeded by the constructor through n. The parameterless n() is AppendToMailbox.
      get {
        string retVal = StringUtils.toJava(obj.q());
        return retVal;
      }
      set {
        try {
          obj.n(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MessageSize

    [DescriptionAttribute("The size of the selected message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(0)]
    public int MessageSize {
      get {
        // Read-only int, through bd.
        int retVal = obj.bd();
        return retVal;
      }
    }

    #endregion

    #region MessageSubject

    [DescriptionAttribute("The subject of the message.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageSubject {
      get {
        string retVal = StringUtils.toJava(obj.at());
        return retVal;
      }
    }

    #endregion

    #region MessageText

    [DescriptionAttribute("The body of the retrieved message")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string MessageText {
      get {
        // Read through the parameterless x(); x(string) is what LocalizeDate calls.
        string retVal = StringUtils.toJava(obj.x());
        return retVal;
      }
      set {
        try {
          obj.o(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region MessageTo

    private MessageToIndexer _MessageTo;
    /// <summary>
    /// Same pattern as MessageBCc, returning the indexer built in the constructor.
    /// </summary>
    public MessageToIndexer MessageTo
    {
      get { return _MessageTo; }
      set { _MessageTo = value; }
    }

    #endregion

    #region PartId

    [DescriptionAttribute("The PartId of the part to retrieve.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute("")]
    public string PartId {
      get {
        // ar() returns this string, while ar(int) sets FirewallPort.
        string retVal = StringUtils.toJava(obj.ar());
        return retVal;
      }
      set {
        try {
          obj.w(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Password

    [DescriptionAttribute("The password used to authenticate to the MailServer .")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string Password {
      // Read through z() but written through t. z(string) is the SearchCriteria setter, so the
      // names do not pair up.
      get {
        string retVal = StringUtils.toJava(obj.z());
        return retVal;
      }
      set {
        try {
          obj.t(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region PeekMode

    [DescriptionAttribute("When set to True, the message Seen flag is not changed during reading.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(false)]
    public bool PeekMode {
      // Read through @as() and written through b(bool). b is also overloaded for the MessageBCc
      // index and for SetMailboxACL.
      get {
        bool retVal = obj.@as();
        return retVal;
      }
      set {
        try {
          obj.b(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region RecentMessageCount

    [DescriptionAttribute("Number of new messages on the Mailbox .")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(0)]
    public int RecentMessageCount {
      // Read-only, through ai.
      get {
        int retVal = obj.ai();
        return retVal;
      }
    }

    #endregion

    #region SearchCriteria

    [DescriptionAttribute("Search criteria to use for search operations.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string SearchCriteria {
      // Read through a2 and written through z(string).
      get {
        string retVal = StringUtils.toJava(obj.a2());
        return retVal;
      }
      set {
        try {
          obj.z(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region SortCriteria

    [DescriptionAttribute("Sort criteria to use for message retrieval operations.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string SortCriteria {
      // Written through u(string); the parameterless u() is FetchMessageInfo.
      get {
        string retVal = StringUtils.toJava(obj.a8());
        return retVal;
      }
      set {
        try {
          obj.u(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region StartByte

    [DescriptionAttribute("The byte index of the position where the transfer should start.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(0)]
    public int StartByte {
      // Read through r() and written through c(int). UIDMode's setter calls c with a bool, so only
      // the argument type decides which setting changes; changing either property's type would
      // silently redirect the call.
      get {
        int retVal = obj.r();
        return retVal;
      }
      set {
        try {
          obj.c(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region Timeout

    [DescriptionAttribute("A timeout for the component.")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute(60)]
    public int Timeout {
      // The constructor seeds 60 through al(60). The parameterless al() is MoveToMailbox.
      get {
        int retVal = obj.cy();
        return retVal;
      }
      set {
        try {
          obj.al(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion

    #region UIDMode

    [DescriptionAttribute("If true, permanent message id-s are used instead of the default temporary id-s.")]
    [BrowsableAttribute(false)]
    [CategoryAttribute("IMAP")]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [DefaultValueAttribute(false)]
    public bool UIDMode {
      // Written through c(bool); StartByte uses c(int).
      get {
        bool retVal = obj.a7();
        return retVal;
      }
      set {
        try {
          obj.c(value);
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion
    #region User

    [DescriptionAttribute("The user name used to authenticate to the MailServer .")]
    [BrowsableAttribute(true)]
    [CategoryAttribute("IMAP")]
    [DefaultValueAttribute("")]
    public string User {
      // Read through aw and written through p(string). The parameterless p() is MessageCount.
      get {
        string retVal = StringUtils.toJava(obj.aw());
        return retVal;
      }
      set {
        try {
          obj.p(StringUtils.fromJava(value));
        }
        catch (ipw61cs ex) {
          throw new BribeNexImapException(ex);
        }
      }
    }

    #endregion
    #endregion

    #endregion

    #region Methods

    /// <summary>
    ///   <para>Stores or retrieves values from the control's configuration.</para>
    /// </summary>
    public string Config(string configurationString) {
      // One string both reads and writes settings. Whatever obj returns is handed back converted,
      // and failures surface as BribeNexImapException.
      try {
        // For example, a string such as "Name=Value" or "Name" is passed unchanged; this wrapper
        // neither splits nor checks it.
        return StringUtils.toJava(obj.bi(StringUtils.fromJava(configurationString)));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Adds one or more flags to a message( s ).</para>
    /// </summary>
    public void AddMessageFlags(string flags)  {
      // Flags arrive as one string and go to m as is. Only ipw61cs is wrapped here; other
      // exception types pass through unchanged, as in every method below.
      try {
        obj.m(StringUtils.fromJava(flags));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Appends a new message to the end of the selected mailbox.</para>
    /// </summary>
    public void AppendToMailbox()  {
      // With no arguments, the call works from state already held by obj. The parameterless n()
      // shares its name with the MessageSet setter.
      try {
        obj.n();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }


    /// <summary>
    ///   <para>Issues a checkpoint to the selected mailbox.</para>
    /// </summary>
    public void CheckMailbox()  {
      try {
        // Forwards to bf with no arguments.
        obj.bf();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Closes the selected mailbox.</para>
    /// </summary>
    public void CloseMailbox()  {
      try {
        // Forwards to b1 with no arguments.
        obj.b1();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Connects to an IMAP mail server.</para>
    /// </summary>
    public void Connect()  {
      try {
        // Forwards to bo with no arguments.
        obj.bo();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Copies a copy of a selected message to the mailbox specified in the MailboxTo parameter.</para>
    /// </summary>
    public void CopyToMailbox()  {
      try {
        // The parameterless w() is this copy; w(string) sets PartId.
        obj.w();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Creates a new mailbox with the specified name.</para>
    /// </summary>
    public void CreateMailbox()  {
      try {
        // Forwards to a1 with no arguments.
        obj.a1();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Deletes a selected message from the mailbox.</para>
    /// </summary>
    public void DeleteFromMailbox()  {
      try {
        // Forwards to au with no arguments.
        obj.au();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Deletes a mailbox with the specified name.</para>
    /// </summary>
    public void DeleteMailbox()  {
      try {
        // Forwards to bk with no arguments.
        obj.bk();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Removes the access control rights for the specified user.</para>
    /// </summary>
    public void DeleteMailboxACL(string user)  {
      try {
        // The user name is converted and passed to s.
        obj.s(StringUtils.fromJava(user));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Disconnects from the Mail Server (see Connect).</para>
    /// </summary>
    public void Disconnect()  {
      try {
        // Forwards to aj with no arguments.
        obj.aj();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Processes events from the internal message queue.</para>
    /// </summary>
    public void DoEvents()  {
      try {
        // Forwards to cx. Whatever cx raises as ipw61cs reaches the caller as
        // BribeNexImapException.
        obj.cx();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Opens the selected mailbox in a read-only mode.</para>
    /// </summary>
    public void ExamineMailbox()  {
      try {
        // Forwards to an with no arguments.
        obj.an();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Permanently removes all messages that have the deleted flag set from the currently selected mailbox.</para>
    /// </summary>
    public void ExpungeMailbox()  {
      try {
        // Forwards to ax with no arguments.
        obj.ax();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Retrieves the header of a message.</para>
    /// </summary>
    public void FetchMessageHeaders()  {
      try {
        // The parameterless ak() runs here, while ak(string) sets LocalFile.
        obj.ak();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Retrieves information about a message without actually fetching it.</para>
    /// </summary>
    public void FetchMessageInfo()  {
      try {
        // The parameterless u() runs here, while u(string) sets SortCriteria.
        obj.u();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Downloads a message part from the server.</para>
    /// </summary>
    public void FetchMessagePart()  {
      try {
        // Forwards to a9 with no arguments.
        obj.a9();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Downloads the message body from the server.</para>
    /// </summary>
    public void FetchMessageText()  {
      try {
        // The parameterless y() runs here, while y(string) sets Mailbox.
        obj.y();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Gets the access control rights for the selected mailbox.</para>
    /// </summary>
    public void GetMailboxACL()  {
      try {
        // The parameterless bb() runs here, while bb(string) sets FirewallPassword.
        obj.bb();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Interrupts the current action.</para>
    /// </summary>
    public void Interrupt()  {
      try {
        // Forwards to bl; like the other methods, it carries no state of its own.
        obj.bl();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Lists the existing mailboxes on the server.</para>
    /// </summary>
    public void ListMailboxes()  {
      try {
        // Forwards to ab with no arguments.
        obj.ab();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Lists the mailboxes to which we are subscribed.</para>
    /// </summary>
    public void ListSubscribedMailboxes()  {
      try {
        // Forwards to a0 with no arguments.
        obj.a0();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Converts the given date/time string to local time, depending on the client's environment.</para>
    /// </summary>
    public string LocalizeDate(string dateTime) {
      try {
        // Returns obj's result converted back to a string. x(string) is used here, while x() reads
        // MessageText.
        return StringUtils.toJava(obj.x(StringUtils.fromJava(dateTime)));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Moves a selected message to the mailbox specified in MailboxTo parameter.</para>
    /// </summary>
    public void MoveToMailbox()  {
      try {
        // The parameterless al() runs here, while al(int) sets Timeout.
        obj.al();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Pings the server.</para>
    /// </summary>
    public void Noop()  {
      try {
        // Forwards to az with no arguments.
        obj.az();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Changes the name of the currently selected mailbox.</para>
    /// </summary>
    public void RenameMailbox(string newName)  {
      try {
        // The new name goes to v(string), while v() reads MessageInReplyTo.
        obj.v(StringUtils.fromJava(newName));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Clears the flags of messages.</para>
    /// </summary>
    public void ResetMessageFlags()  {
      try {
        // The summary matches UnsetMessageFlags, but this method calls aq and that one calls ae,
        // so the two are separate operations in obj.
        obj.aq();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Searches the selected mailbox to find messages matching the search criteria.</para>
    /// </summary>
    public void SearchMailbox()  {
      try {
        // The parameterless t() runs here, while t(string) sets Password.
        obj.t();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Selects a mailbox to work with.</para>
    /// </summary>
    public void SelectMailbox()  {
      try {
        // The parameterless bc() runs here, while bc(string) sets FirewallUser.
        obj.bc();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Sets the access control rights to the selected mailbox.</para>
    /// </summary>
    public void SetMailboxACL(string user, string rights)  {
      try {
        // Argument order is user first, then rights, both converted before b is called.
        obj.b(StringUtils.fromJava(user), StringUtils.fromJava(rights));
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Adds the selected mailbox to the list of subscribed mailboxes.</para>
    /// </summary>
    public void SubscribeMailbox()  {
      try {
        // The parameterless ao() runs here, while ao(int) sets AuthMechanism.
        obj.ao();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Clears the flags of messages .</para>
    /// </summary>
    public void UnsetMessageFlags()  {
      try {
        // Calls ae, which is separate from ResetMessageFlags' aq.
        obj.ae();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    /// <summary>
    ///   <para>Removes the selected mailbox from the list of subscribed mailboxes.</para>
    /// </summary>
    public void UnsubscribeMailbox()  {
      try {
        // Forwards to av with no arguments.
        obj.av();
      }
      catch (ipw61cs ex) {
        throw new BribeNexImapException(ex);
      }
    }

    #endregion
    #region Indexers


      /// <summary>
      /// The indexer is read-only. Index validation and range are left to obj, and errors surface
      /// as BribeNexImapException.
      /// </summary>
      public class MessageBCcIndexer {
        private ipw61cy obj;
        /// <summary>
        /// Takes object and casts it, so anything but an ipw61cy throws InvalidCastException here.
        /// The constructor is internal, so only this assembly creates these.
        /// </summary>
        internal MessageBCcIndexer(object obj) {
          this.obj = (ipw61cy)obj;
        }
        public string this[int index] {
          get {
            try {
              // The index goes straight to b(int). b is also PeekMode's bool setter and
              // SetMailboxACL's two-string call.
              return StringUtils.toJava(obj.b(index));
            }
            catch (ipw61cs ex) {
              throw new BribeNexImapException(ex);
            }
          }
        }
      }

      /// <summary>
      /// Same shape as MessageBCcIndexer, reading through e(int) instead.
      /// </summary>
      public class MessageCcIndexer {
        private ipw61cy obj;
        internal MessageCcIndexer(object obj) {
          this.obj = (ipw61cy)obj;
        }
        public string this[int index] {
          get {
            try {
              // Calls e(int) on obj directly; the Connected setter calls e(bool) through a cast to
              // ipw61cc.
              return StringUtils.toJava(obj.e(index));
            }
            catch (ipw61cs ex) {
              throw new BribeNexImapException(ex);
            }
          }
        }
      }

      /// <summary>
      /// Same shape as the other two indexers, reading through f(int).
      /// </summary>
      public class MessageToIndexer {
        private ipw61cy obj;
        internal MessageToIndexer(object obj) {
          this.obj = (ipw61cy)obj;
        }
        public string this[int index] {
          get {
            try {
              // The index is passed to f unchecked, and the result is converted with toJava.
              return StringUtils.toJava(obj.f(index));
            }
            catch (ipw61cs ex) {
              throw new BribeNexImapException(ex);
            }
          }
        }
      }

    #endregion
  }
}
