/*
 * Wraps an ipw61c9 instance as an ASP.NET control that exposes mail settings, operations and
 * events. Every property and method forwards to the field obj, passing strings through ipw61aa.a
 * on the way in and out. Setters and methods rethrow ipw61cs as BribeNexSmtpException. The class
 * also implements ipw61cp and hands itself to ipw61c9's constructor, and its explicit callback
 * members wrap their arguments in event-args objects to raise the public events. The constructor
 * creates obj, pushes initial values through the same calls the setters use, then runs a license
 * check whose path depends on the init string, the caller's address and the hosting context;
 * Dispose releases the license and obj.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
  /// <summary>
  /// LicenseManager.Validate in the constructor consults the SmtpExtraValues provider named here,
  /// and a designer picks OnTransfer as the default event.
  /// </summary>
  [DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(SmtpExtraValues))]
  public class Smtp : System.Web.UI.Control, ipw61cp {
    /// <summary>
    /// All property getters, setters and methods forward to this object. Its ipw61cs exceptions are
    /// rethrown as BribeNexSmtpException so that callers see one exception type.
    /// </summary>
    internal ipw61c9 obj;

    /// <summary>
    /// Holds the License from LicenseManager.Validate on the non-web path only. It stays null when
    /// an init string is given, when the request is local or when the HTTP-context branch runs, and
    /// MyDispose disposes it only when set.
    /// </summary>
    private License lob;
    
    /// <summary>
    /// Key for LicenseManager.LockContext and UnlockContext; UnlockContext only succeeds with the
    /// same object. Being static and private, one key is shared by every Smtp instance and is not
    /// reachable from other classes.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    
    /// <summary>
    /// Each public delegate type is paired with a private field holding the multicast list behind
    /// the matching event; the ipw61cp callbacks read these fields directly.
    /// </summary>
    public delegate void OnConnectionStatusHandler(object sender, SmtpConnectionStatusEventArgs e);
    private OnConnectionStatusHandler connectionStatusHandler;
    public delegate void OnEndTransferHandler(object sender, SmtpEndTransferEventArgs e);
    private OnEndTransferHandler endTransferHandler;
    public delegate void OnErrorHandler(object sender, SmtpErrorEventArgs e);
    private OnErrorHandler errorHandler;
    public delegate void OnExpandHandler(object sender, SmtpExpandEventArgs e);
    private OnExpandHandler expandHandler;
    public delegate void OnPITrailHandler(object sender, SmtpPITrailEventArgs e);
    private OnPITrailHandler piTrailHandler;
    public delegate void OnStartTransferHandler(object sender, SmtpStartTransferEventArgs e);
    private OnStartTransferHandler startTransferHandler;
    public delegate void OnTransferHandler(object sender, SmtpTransferEventArgs e);
    private OnTransferHandler transferHandler;

    /// <summary>
    /// Composite format used by Render: {0} receives the control's ToString result, {1} its ID and
    /// {2} a fixed line of text.
    /// </summary>
    private static String aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

	  /// <summary>
	  /// Returns HttpContext.Current, which is null outside a request, typed as Object so callers
	  /// cast only where they need request data.
	  /// </summary>
	  private static Object GetHttpContextBase() {
      Object ctx = System.Web.HttpContext.Current;
		  return ctx;
	  }

	  /// <summary>
	  /// Any exception while reading the context becomes null, so callers treat a failure the same
	  /// as running outside a request.
	  /// </summary>
	  private static Object GetHttpContext() {
	    try {
		    return GetHttpContextBase();
	    } catch {
		    return null;
	    }
    }

	  private static bool FromLocalHostBase() {
		  Object ctx = GetHttpContext();
		  if (ctx != null) {
			  try {
				  System.Web.HttpContext httpCtx = (System.Web.HttpContext) ctx;
				  String hostAddr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
				  if (httpCtx.Request.UserHostAddress.Equals(hostAddr))
					  return true;
				  if (httpCtx.Request.UserHostAddress.StartsWith("127.0.0."))
					  return true;
			  } catch (Exception) {

			  }
		  }
		  return false;
	  }

	  /// <summary>
	  /// Outer guard around FromLocalHostBase: anything that still escapes yields false, so this
	  /// step never makes the constructor throw.
	  /// </summary>
	  private static bool FromLocalHost() {
		  try {
			  return FromLocalHostBase();
		  } catch {
			  return false;
		  }
	  }

    /// <summary>
    /// The three shorter constructors delegate to the two-argument one, passing null for the
    /// omitted container or init string.
    /// </summary>
    public Smtp() : this(null, null) {}

    public Smtp(System.ComponentModel.IContainer container) : this(container, null) {}

    public Smtp(String initstr) : this(null, initstr) {}

    public Smtp(System.ComponentModel.IContainer container, String initstr) {
      String lic = initstr;
      // Adding to the container means disposing that container also disposes this control.
      if (container != null)
        container.Add(this);

      // An ipw61cs from any initialising call ends the sequence early. The catch discards it, so
      // the object is still built and the license check still runs, with later values left to obj.
      try {
        // obj receives this instance twice; Smtp implements ipw61cp, and the callbacks below raise
        // its public events.
        obj = new ipw61c9(this, this);
        // Each call matches a property setter: ao is AuthMechanism, aa BCc, ah Cc, y(String)
        // DeliveryNotificationTo, bg, bb, ar, @as and bc the Firewall properties, q(String) From,
        // m Importance, r(String) MailServer, d MessageText, o Priority, v ReadReceiptTo,
        // t(String) ReplyTo, ae(String) SendTo, l Sensitivity, u(String) Subject and al Timeout.
        obj.ao(0);
        obj.aa(ipw61aa.a(""));
        obj.ah(ipw61aa.a(""));
        obj.y(ipw61aa.a(""));
        obj.bg(ipw61aa.a(""));
        obj.bb(ipw61aa.a(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(ipw61aa.a(""));
        obj.q(ipw61aa.a(""));
        obj.m(0);
        obj.r(ipw61aa.a(""));
        obj.d(ipw61aa.a(""));
        obj.o(0);
        obj.v(ipw61aa.a(""));
        obj.t(ipw61aa.a(""));
        obj.ae(ipw61aa.a(""));
        obj.l(0);
        obj.u(ipw61aa.a(""));
        // Timeout starts at 60, matching its DefaultValue attribute, so a designer sees the
        // initial value as the default and does not serialize it.
        obj.al(60);
      } catch (ipw61cs) {}

      // A supplied init string skips LicenseManager; it goes to ipw61e5.a together with the type
      // and the constant 23.
      if (lic != null) {
        ipw61e5.a(23, typeof(Smtp), lic);
      } else {
        // A request from this machine returns here before any license check, leaving lob null.
        if (FromLocalHost())
          return;		
        // Inside a web request at run time, validation runs under a temporarily replaced license
        // context. Otherwise, at design time or outside a request, Validate runs in the current
        // context, its License is kept in lob, and a refusal throws LicenseException out of the
        // constructor.
        if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // Locking the LicenseManager type stops two constructors that take this lock from
          // interleaving their save, replace and restore of the process-wide CurrentContext.
          lock(typeof(LicenseManager)) {
            // Saved so the finally block can put it back whatever happens.
            LicenseContext currCtx = LicenseManager.CurrentContext;
            try {
              // The replacement must be set before LockContext, because once the context is
              // locked, assigning CurrentContext throws until the same key unlocks it.
              LicenseManager.CurrentContext = new ipw61a8();
              LicenseManager.LockContext(licenseManagerLock);
              // The License returned here is discarded, so lob stays null on this path.
              LicenseManager.Validate(typeof(Smtp), this);
            } catch (Exception) {
              // A failed validation is not rethrown; ipw61e5.a instead receives 23, the type and i
              // by reference.
              int i = 0;
              ipw61e5.a(23, typeof(Smtp), ref i);
            } finally {
              // Unlocking comes before restoring currCtx: the setter throws while the context is
              // locked, so the reverse order would fail and leave the lock held.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = currCtx;
            }
          }
        } else
          lob = LicenseManager.Validate(typeof(Smtp), this);
      }
    }

    /// <summary>
    /// Disposes and clears lob first, so a repeated call does not dispose the license twice; obj is
    /// then disposed but never set to null.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    /// <summary>
    /// base.Dispose sits in finally so Control's own cleanup still runs when MyDispose throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Output appears only when HttpContext.Current is null, as on a design surface; during a
    /// request the control writes nothing to the page.
    /// </summary>
    protected override void Render(System.Web.UI.HtmlTextWriter output) {
      if (System.Web.HttpContext.Current == null)
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Sample Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
    }

    /// <summary>
    /// The getter returns a new string each time and the setter discards its value, so the
    /// property's only effect is the AboutSmtpTypeEditor attached by the Editor attribute.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Editor(typeof(AboutSmtpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public String About {
      get { String s = ""; return s; }
      set { }
    }
    
    /// <summary>
    /// Synchronized accessors lock on this instance, so concurrent add and remove calls on the same
    /// handler field cannot lose a subscriber; every event below follows this pattern.
    /// </summary>
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { connectionStatusHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { connectionStatusHandler -= value; }
    }
    
    [Description("Fired when the message text completes transferring.")]
    public event OnEndTransferHandler OnEndTransfer { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { endTransferHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { endTransferHandler -= value; }
    }
    
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { errorHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    
    [Description("Fired for every email address returned by the server when the Expand method is called.")]
    public event OnExpandHandler OnExpand { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { expandHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { expandHandler -= value; }
    }
    
    [Description("Traces the commands sent to the mail server, and the respective replies.")]
    public event OnPITrailHandler OnPITrail { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { piTrailHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { piTrailHandler -= value; }
    }
    
    [Description("Fired when the message text starts transferring.")]
    public event OnStartTransferHandler OnStartTransfer { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { startTransferHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { startTransferHandler -= value; }
    }
    
    [Description("Fired while the message text gets transferred to MailServer .")]
    public event OnTransferHandler OnTransfer { 
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { transferHandler += value; } 
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { transferHandler -= value; }
    }
    
    /// <summary>
    /// The overloads differ only by parameter list: a(ipw61aa, int, ipw61aa) raises
    /// OnConnectionStatus, a() OnEndTransfer, a(int, ipw61aa) OnError, a(ipw61aa) OnExpand, b(int,
    /// ipw61aa) OnPITrail, b() OnStartTransfer and a(long) OnTransfer. Each builds its args only
    /// when a subscriber exists, and passes ipw61aa arguments through ipw61aa.a into String fields.
    /// </summary>
    void ipw61cp.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
      if (connectionStatusHandler != null) {
        SmtpConnectionStatusEventArgs e = new SmtpConnectionStatusEventArgs();
        e._ConnectionEvent = ipw61aa.a(connectionEvent);
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        // An exception thrown by a subscriber is caught and dropped here, so it never propagates
        // back to whoever invoked the callback; every callback below does the same.
        try {
          connectionStatusHandler(this, e);
        } catch { }     
      }
    }

    void ipw61cp.a() {
      if (endTransferHandler != null) {
        SmtpEndTransferEventArgs e = new SmtpEndTransferEventArgs();
        try {
          endTransferHandler(this, e);
        } catch { }     
      }
    }

    void ipw61cp.a(int errorcode, ipw61aa description) {
      if (errorHandler != null) {
        SmtpErrorEventArgs e = new SmtpErrorEventArgs();
        e._ErrorCode = errorcode;
        e._Description = ipw61aa.a(description);
        try {
          errorHandler(this, e);
        } catch { }     
      }
    }

    void ipw61cp.a(ipw61aa address) {
      if (expandHandler != null) {
        SmtpExpandEventArgs e = new SmtpExpandEventArgs();
        e._Address = ipw61aa.a(address);
        try {
          expandHandler(this, e);
        } catch { }     
      }
    }

    /// <summary>
    /// direction is copied unchanged into the args, with no check on its value.
    /// </summary>
    void ipw61cp.b(int direction, ipw61aa message) {
      if (piTrailHandler != null) {
        SmtpPITrailEventArgs e = new SmtpPITrailEventArgs();
        e._Direction = direction;
        e._Message = ipw61aa.a(message);
        try {
          piTrailHandler(this, e);
        } catch { }     
      }
    }

    void ipw61cp.b() {
      if (startTransferHandler != null) {
        SmtpStartTransferEventArgs e = new SmtpStartTransferEventArgs();
        try {
          startTransferHandler(this, e);
        } catch { }     
      }
    }

    /// <summary>
    /// The count goes into the args as a long, unscaled and unchecked.
    /// </summary>
    void ipw61cp.a(long bytestransferred) {
      if (transferHandler != null) {
        SmtpTransferEventArgs e = new SmtpTransferEventArgs();
        e._BytesTransferred = bytestransferred;
        try {
          transferHandler(this, e);
        } catch { }     
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(true)]
    [Description("A switch allowing the component to use ESMTP features (SMTP extensions).")]
    public bool AllowExtensions {
      // Getters call obj directly, so an exception from a getter reaches the caller as thrown;
      // only setters and methods translate ipw61cs.
      get { bool retVal = obj.af(); return retVal; }
      set {
        try { obj.b(value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(("") )]
    [Description("A file to append to MessageText when sending mail.")]
    public String AttachedFile {
      // The constructor makes no initial call for AttachedFile, so its starting value comes from
      // obj.
      get { String retVal = ipw61aa.a(obj.b7()); return retVal; }
      set {
        try { obj.a9(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(SmtpAuthMechanisms.amUndefined)]
    [Category("SMTP")]
    [Description("The authentication mechanism to be used when connecting to the mail server.")]
    public SmtpAuthMechanisms AuthMechanism {
      // The int from obj is cast without a range check, so a number the enum does not define comes
      // back as an unnamed SmtpAuthMechanisms value; the other enum properties behave alike.
      get { SmtpAuthMechanisms retVal = (SmtpAuthMechanisms) obj.b5(); return retVal; }
      set {
        try { obj.ao((int) value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("A comma separated list of addresses for blind carbon copies (optional).")]
    public String BCc {
      // The comma-separated list is handed on as one string; nothing here splits or checks the
      // addresses.
      get { String retVal = ipw61aa.a(obj.ar()); return retVal; }
      set {
        try { obj.aa(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("A comma separated list of addresses for carbon copies (optional).")]
    public String Cc {
      get { String retVal = ipw61aa.a(obj.ag()); return retVal; }
      set {
        try { obj.ah(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(("") )]
    [Description("Can be used to send additional commands directly to the server.")]
    public String Command {
      // Write-only: with no getter, the command sent cannot be read back through this class;
      // LastReply is a separate read-only property.
      set {
        try { obj.w(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(false)]
    [Description("Shows whether the component is connected.")]
    public bool Connected {
      // Unlike Idle, Connected can also be assigned; the setter uses obj.e(bool), a different
      // overload from the obj.e(String) behind OtherHeaders.
      get { bool retVal = obj.bs(); return retVal; }
      set {
        try { obj.e(value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("Email address to send a delivery notification to.")]
    public String DeliveryNotificationTo {
      get { String retVal = ipw61aa.a(obj.av()); return retVal; }
      set {
        try { obj.y(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("Firewall")]
    [Description("Name or IP address of firewall (optional).")]
    public String FirewallHost {
      get { String retVal = ipw61aa.a(obj.cl()); return retVal; }
      set {
        try { obj.bg(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("Firewall")]
    [Description("A password if authentication is to be used when connecting through the firewall.")]
    public String FirewallPassword {
      get { String retVal = ipw61aa.a(obj.cv()); return retVal; }
      set {
        try { obj.bb(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(0)]
    [Category("Firewall")]
    [Description("Port of the firewall to connect to.")]
    public int FirewallPort {
      get { int retVal = obj.cq(); return retVal; }
      set {
        try { obj.ar(value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(SmtpFirewallTypes.fwNone)]
    [Category("Firewall")]
    [Description("Determines the type of firewall to connect through.")]
    public SmtpFirewallTypes FirewallType {
      get { SmtpFirewallTypes retVal = (SmtpFirewallTypes) obj.cm(); return retVal; }
      set {
        try { obj.@as((int) value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("Firewall")]
    [Description("A user name if authentication is to be used connecting through a firewall.")]
    public String FirewallUser {
      get { String retVal = ipw61aa.a(obj.cc()); return retVal; }
      set {
        try { obj.bc(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("The email address of the sender (required).")]
    public String From {
      get { String retVal = ipw61aa.a(obj.ab()); return retVal; }
      set {
        try { obj.q(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(true)]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The current status of the component.")]
    public bool Idle {
      // Read-only; DefaultValue(true) only informs the designer, since this class never assigns
      // it.
      get { bool retVal = obj.r(); return retVal; }
    }

    [Browsable(true)]
    [DefaultValue(SmtpImportances.imDefault)]
    [Category("SMTP")]
    [Description("Importance of the mail message (optional).")]
    public SmtpImportances Importance {
      get { SmtpImportances retVal = (SmtpImportances) obj.ac(); return retVal; }
      set {
        try { obj.m((int) value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The last reply from the server.")]
    public String LastReply {
      get { String retVal = ipw61aa.a(obj.b6()); return retVal; }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public String LocalHost {
      get { String retVal = ipw61aa.a(obj.cd()); return retVal; }
      set {
        // LocalHost, like MailPort, MessageDate, MessageId, OtherHeaders, Password and User, gets
        // no initial call in the constructor.
        try { obj.ba(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(false)]
    [DefaultValue(25)]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The server port for SMTP (default 25).")]
    public int MailPort {
      get { int retVal = obj.aq(); return retVal; }
      set {
        // obj.q is overloaded: this int form backs MailPort, while q(String) is what From's setter
        // and the constructor use.
        try { obj.q(value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("The name or address of a mail server (mail relay).")]
    public String MailServer {
      get { String retVal = ipw61aa.a(obj.al()); return retVal; }
      set {
        try { obj.r(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(false)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The Date of the mail message (optional).")]
    public String MessageDate {
      get { String retVal = ipw61aa.a(obj.an()); return retVal; }
      set {
        try { obj.z(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(("") )]
    [Description("The full headers of the message.")]
    public String MessageHeaders {
      // Read-only; the string is returned from obj.u() as is, not assembled from the properties of
      // this class.
      get { String retVal = ipw61aa.a(obj.u()); return retVal; }
    }

    [Browsable(false)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("The MessageId for the message.")]
    public String MessageId {
      get { String retVal = ipw61aa.a(obj.aa()); return retVal; }
      set {
        try { obj.aj(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("The full text of the message to send (without headers).")]
    public String MessageText {
      get { String retVal = ipw61aa.a(obj.m()); return retVal; }
      set {
        try { obj.d(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(false)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("An RFC 822 compliant string consisting of extra headers.")]
    public String OtherHeaders {
      get { String retVal = ipw61aa.a(obj.h()); return retVal; }
      set {
        try { obj.e(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(false)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("A login password to login with in the MailServer .")]
    public String Password {
      get { String retVal = ipw61aa.a(obj.z()); return retVal; }
      set {
        try { obj.af(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(SmtpPriorities.prNonurgent)]
    [Category("SMTP")]
    [Description("Priority of the mail message (optional).")]
    public SmtpPriorities Priority {
      get { SmtpPriorities retVal = (SmtpPriorities) obj.au(); return retVal; }
      set {
        try { obj.o((int) value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("Email address to send a read receipt to.")]
    public String ReadReceiptTo {
      get { String retVal = ipw61aa.a(obj.x()); return retVal; }
      set {
        try { obj.v(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("A mail address to reply to (optional).")]
    public String ReplyTo {
      get { String retVal = ipw61aa.a(obj.ak()); return retVal; }
      set {
        try { obj.t(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("A comma separated list of addresses for destinations (required).")]
    public String SendTo {
      get { String retVal = ipw61aa.a(obj.ao()); return retVal; }
      set {
        try { obj.ae(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(SmtpSensitivities.seNone)]
    [Category("SMTP")]
    [Description("Sensitivity of the mail message (optional).")]
    public SmtpSensitivities Sensitivity {
      get { SmtpSensitivities retVal = (SmtpSensitivities) obj.@as(); return retVal; }
      set {
        try { obj.l((int) value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(("") )]
    [Category("SMTP")]
    [Description("The subject of the mail message (optional).")]
    public String Subject {
      get { String retVal = ipw61aa.a(obj.am()); return retVal; }
      set {
        try { obj.u(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Browsable(true)]
    [DefaultValue(60)]
    [Category("SMTP")]
    [Description("A timeout for the component.")]
    public int Timeout {
      // Read through obj.cy() but written through obj.al(int), the same call the constructor makes
      // with 60.
      get { int retVal = obj.cy(); return retVal; }
      set {
        try { obj.al(value); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }

    [Category("SMTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DefaultValue(("") )]
    [Description("A user id to login as in the MailServer .")]
    public String User {
      get { String retVal = ipw61aa.a(obj.at()); return retVal; }
      set {
        try { obj.ad(ipw61aa.a(value)); }
        catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
      }
    }
    /// <summary>
    /// Passes a configuration string to obj and returns obj's reply. Bad input surfaces as
    /// BribeNexSmtpException.
    /// </summary>
    public String Config(String configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString))); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void Connect() {
      // Connect and Disconnect use the no-argument obj.ae() and obj.aj(); the String overloads of
      // those names back SendTo and MessageId.
      try { obj.ae(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void Disconnect() {
      try { obj.aj(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void DoEvents() {
      // Takes no arguments and returns nothing; like the others, an ipw61cs becomes
      // BribeNexSmtpException.
      try { obj.cx(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void Expand(String emailAddress) {
      // The address goes to obj.ab(String); the no-argument ab() is From's getter. OnExpand is the
      // event described as carrying the returned addresses.
      try { obj.ab(ipw61aa.a(emailAddress)); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    /// <summary>
    /// Forwards to obj.n to stop an operation that is in progress. Like every method here, failures
    /// become BribeNexSmtpException.
    /// </summary>
    public void Interrupt() {
      try { obj.n(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void ProcessQueue(String queueDir) {
      try { obj.ag(ipw61aa.a(queueDir)); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public String Queue(String queueDir) {
      // Queue returns obj's String reply passed through ipw61aa.a, while ProcessQueue returns
      // nothing; both take the directory as a String.
      try { return ipw61aa.a(obj.s(ipw61aa.a(queueDir))); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void ResetHeaders() {
      // ResetHeaders uses the no-argument obj.w(), while Command's setter uses w(String).
      try { obj.w(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void Send() {
      // Send and the three SendToTerminal methods each forward to a different no-argument call: g,
      // y, t and ai. y and t also have String overloads, used by DeliveryNotificationTo and
      // ReplyTo.
      try { obj.g(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void SendToTerminalAndEmail() {
      try { obj.y(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void SendToTerminalOnly() {
      try { obj.t(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void SendToTerminalOrEmail() {
      try { obj.ai(); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

    public void Verify(String emailAddress) {
      // The address goes to obj.ac(String); the no-argument ac() is Importance's getter.
      try { obj.ac(ipw61aa.a(emailAddress)); }
      catch (ipw61cs e) { throw new BribeNexSmtpException(e); }
    }

  }
}
