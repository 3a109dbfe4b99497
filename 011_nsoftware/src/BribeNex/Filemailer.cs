/*
 * The Filemailer control sends mail with file attachments by forwarding each property and method
 * to one inner ipw61c7 object, converting strings through ipw61aa and rethrowing ipw61cs as
 * BribeNexFilemailerException. The constructor builds the inner object and the Attachments indexer
 * over it, then resets the message, recipient and firewall settings to empty or zero and the
 * timeout to 60. It then validates a license through FilemailerExtraValues, choosing the same
 * paths as the other controls based on the init string, local-host requests and the HTTP context.
 * The inner object reports progress through six ipw61bx callbacks, which raise the matching events
 * and swallow handler exceptions.
 */
using System;
using System.ComponentModel;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using nsoftware.core;

namespace nsoftware.BribeNex {
      [System.ComponentModel.DefaultEventAttribute("OnTransfer")]
      [System.ComponentModel.LicenseProviderAttribute(typeof(FilemailerExtraValues))]
public class Filemailer :System.Web.UI.Control, ipw61bx  {
   /// <summary>
   /// The single inner object. The Attachments indexer holds a reference to this same instance, so
   /// both see the same attachment list.
   /// </summary>
   internal ipw61c7 obj;
   /// <summary>
   /// Set only on the non-web validation path; MyDispose releases it.
   /// </summary>
   private System.ComponentModel.License lob;
   /// <summary>
   /// Key that guards the temporary license context between LockContext and UnlockContext.
   /// </summary>
   private static readonly Object licenseManagerLock = new Object();
   /// <summary>
   /// Reads HttpContext.Current on its own so the caller can catch any failure of that access.
   /// </summary>
   private static object GetHttpContextBase() {
    object httpcontext = System.Web.HttpContext.Current;
    return httpcontext;
   }
   /// <summary>
   /// Yields null when there is no current context or reading it throws.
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
    Object httpcontextObj = GetHttpContext();
    if (httpcontextObj != null) {
    try {
     System.Web.HttpContext httpcontext = (System.Web.HttpContext)httpcontextObj;
     // Only the first address of the host is compared; other addresses of the same machine do not
     // count as local.
     string sHostAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
     if (httpcontext.Request.UserHostAddress.Equals(sHostAddress)) return true;
     if (httpcontext.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
    }
    catch(Exception) {}
    }
    return false;
   }
   /// <summary>
   /// Keeps every exception from the local-host test inside this method and reports false instead.
   /// </summary>
   private static bool FromLocalHost() {
     try {
      return FromLocalHostBase();
     } catch {
      return false;
     }
   }
/// <summary>
/// The shorter constructors pass null for the missing container or init string and run the full
/// constructor.
/// </summary>
public Filemailer() :this(null, null) {}
public Filemailer(System.ComponentModel.IContainer container) :this(container, null) {}
public Filemailer(string initstr) :this(null, initstr) {}
public Filemailer(System.ComponentModel.IContainer container, string initstr) {
 string initstr0 = initstr;
 // Registering with the container lets the container dispose the control along with its other
 // components.
 if (container != null) container.Add(this);
 // Any ipw61cs during this setup is swallowed. If it happens before obj is assigned, obj stays
 // null and later members will fail on it.
 try {
   obj = new ipw61c7(this, this);
   Attachments = new AttachmentsIndexer(obj);
   // The property setters call the same members, which shows that this block sets AttachmentCount,
   // AuthMechanism, FirewallPort, FirewallType, Importance, Priority and Sensitivity to 0. It
   // empties BCc, Cc, DeliveryNotificationTo, FirewallHost, FirewallPassword, FirewallUser, From,
   // MailServer, MessageText, ReadReceiptTo, ReplyTo, SendTo and Subject, and sets Timeout to 60.
   // LocalHost, MailPort, MessageDate, MessageId, OtherHeaders, Password and User are left as the
   // inner object has them.
   obj.d(0);
   obj.ao(0);
   obj.aa(ipw61aa.a(""));
   obj.ah(ipw61aa.a(""));
   obj.y(ipw61aa.a(""));
   obj.bg(ipw61aa.a(""));
   obj.bb(ipw61aa.a(""));
   obj.ar(0);
   // The @ prefix is needed because "as" is a C# keyword; the same prefix appears wherever this
   // member is called.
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
   obj.al(60);
  }
  catch (ipw61cs e) { }
   // With an init string, ipw61e5.a receives it and LicenseManager is not consulted.
   if (initstr0 != null) {
    ipw61e5.a(45, typeof(Filemailer), (string)initstr0);
   } else {
    // The if has no braces, so the else below binds to the inner HTTP-context test. A local-host
    // request therefore does nothing at all; only a remote request outside a runtime web context
    // keeps the result of Validate in lob.
    if (!FromLocalHost())
     if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
      // Serializes constructors so two instances cannot swap LicenseManager.CurrentContext at the
      // same time.
      lock(typeof(System.ComponentModel.LicenseManager)) {
      System.ComponentModel.LicenseContext licenseContext =
       System.ComponentModel.LicenseManager.CurrentContext;
      try {
      // The context is replaced before locking because the CurrentContext setter refuses to change
      // a locked context.
      System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
      System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
      System.ComponentModel.LicenseManager.Validate(typeof(Filemailer), this);
      }
      catch(System.Exception) {
       int __unused=0;
      ipw61e5.a(45, typeof(Filemailer), ref __unused);
      }
      finally {
      // The unlock must come before restoring the saved context, or the restore would throw; the
      // finally block runs both even after a failure.
      System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
      System.ComponentModel.LicenseManager.CurrentContext = licenseContext;
      }
      }
     }
     else
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Filemailer), this);
   }
}
   /// <summary>
   /// In the template, {0} is the control formatted through ToString, {1} is its ID and {2} is the
   /// caption. Doubled quotes are literal quotes in the verbatim string.
   /// </summary>
   private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
/// <summary>
/// Disposes and nulls the license so a repeat call skips it. The inner object is disposed on every
/// call.
/// </summary>
private void MyDispose() {
   if (lob != null) { lob.Dispose(); lob = null; }
obj.Dispose();
}
/// <summary>
/// About reads as an empty string and discards writes; it exists only to carry the design-time
/// editor.
/// </summary>
[System.ComponentModel.ParenthesizePropertyNameAttribute(true)]
[System.ComponentModel.EditorAttribute(typeof(AboutFilemailerTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
public string About {
   set {}
   get { return ""; } 
}
/// <summary>
/// The finally block ensures base.Dispose runs even if disposing the inner object throws.
/// </summary>
public override void Dispose() {
 try {
    MyDispose();
 } finally {
 base.Dispose();
 }
}
/// <summary>
/// Writes the info table only when there is no HttpContext. Inside a live request the control
/// renders nothing.
/// </summary>
protected override void Render(System.Web.UI.HtmlTextWriter output) {
  if (System.Web.HttpContext.Current == null) {
  output.Write(String.Format(aspxRenderTemplate,this,ID,"IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
 }
}
	////////////////////////////////////////////////////////////////////////// 
	// Properties. 
	////////////////////////////////////////////////////////////////////////// 
    /**
    * The number of file attachments to the message.
    */
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DescriptionAttribute("The number of file attachments to the message.")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public int AttachmentCount  { 
        // Read through a(), written through d(int), the same member the constructor calls with 0.
        get {
      int __ret =  obj.a();
      return __ret;
  } 
  set{
  try {
      obj.d(value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /// <summary>
    /// Gives indexed read and write access to single attachments on the shared inner object,
    /// converting strings to and from ipw61aa in both directions.
    /// </summary>
    public class AttachmentsIndexer {
     private ipw61c7 obj;
     internal AttachmentsIndexer(Object obj) {
      this.obj = (ipw61c7)obj;
     }
    /// <summary>
    /// Range checking on index is left to the core object, and its errors come back as
    /// BribeNexFilemailerException.
    /// </summary>
    public string this [int index] { 
    get {
      try {
      return ipw61aa.a(obj.b(index));
    }
    catch(ipw61cs e) { 
        throw new BribeNexFilemailerException(e);
    }
  } 
  set { 
    try {
      // Writes the attachment at the given index through c(index, value). Whether this changes
      // AttachmentCount is up to the inner object.
      obj.c(index, ipw61aa.a(value));
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    }
  }
 }
}
	/// <summary>
	/// Filled once by the constructor. The public setter can swap the wrapper, but any wrapper
	/// built from obj still reaches the same attachments.
	/// </summary>
	private AttachmentsIndexer _Attachments;
    /**
    * The attachments of the message, by index.
    */
    public AttachmentsIndexer Attachments {
        get {return _Attachments;}
        set{ _Attachments = value;}
    }
    /**
    * The authentication mechanism to be used when connecting to the mail server.
    */
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.DescriptionAttribute("The authentication mechanism to be used when connecting to the mail server.")]
        public FilemailerAuthMechanisms AuthMechanism  { 
        get {
      // The int from the inner object is cast to the enum without a check, so unknown values come
      // through as bare numbers.
      FilemailerAuthMechanisms __ret = (FilemailerAuthMechanisms)obj.b5();
      return __ret;
  } 
  set{
  try {
      obj.ao((int)value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A comma separated list of addresses for blind carbon copies (optional).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DescriptionAttribute("A comma separated list of addresses for blind carbon copies (optional).")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string BCc  { 
        get {
      string __ret =  ipw61aa.a(obj.ar());
      return __ret;
  } 
  set{
  try {
      // The list is passed through as one string; any splitting on commas is left to the inner
      // object.
      obj.aa(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A comma separated list of addresses for carbon copies (optional).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.DescriptionAttribute("A comma separated list of addresses for carbon copies (optional).")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string Cc  { 
        get {
      string __ret =  ipw61aa.a(obj.ag());
      return __ret;
  } 
  set{
  try {
      obj.ah(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Can be used to send additional commands directly to the server.
    */
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DescriptionAttribute("Can be used to send additional commands directly to the server.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DefaultValueAttribute("")]
        public string Command  { 
       
  // Write-only: there is no getter, so code that reads Command will not compile.
  set{
  try {
      obj.w(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Shows whether the component is connected.
    */
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DescriptionAttribute("Shows whether the component is connected.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Connected  { 
        get {
      // Connected is writable as well as readable. The bool goes to obj.e, and the inner object
      // decides what a write does.
      bool __ret = (bool)obj.bs();
      return __ret;
  } 
  set{
  try {
      obj.e(value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Email address to send a delivery notification to.
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.DescriptionAttribute("Email address to send a delivery notification to.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string DeliveryNotificationTo  { 
        get {
      string __ret =  ipw61aa.a(obj.av());
      return __ret;
  } 
  set{
  try {
      obj.y(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Name or IP address of firewall (optional).
    */
    [System.ComponentModel.CategoryAttribute("Firewall")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.DescriptionAttribute("Name or IP address of firewall (optional).")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string FirewallHost  { 
        get {
      string __ret =  ipw61aa.a(obj.cl());
      return __ret;
  } 
  set{
  try {
      // Stored as given after string conversion; the constructor starts it empty.
      obj.bg(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A password if authentication is to be used when connecting through the firewall.
    */
    [System.ComponentModel.CategoryAttribute("Firewall")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string FirewallPassword  { 
        get {
      string __ret =  ipw61aa.a(obj.cv());
      return __ret;
  } 
  set{
  try {
      obj.bb(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Port of the firewall to connect to.
    */
    [System.ComponentModel.CategoryAttribute("Firewall")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("Port of the firewall to connect to.")]
    [System.ComponentModel.DefaultValueAttribute(0)]
        public int FirewallPort  { 
        get {
      int __ret =  obj.cq();
      return __ret;
  } 
  set{
  try {
      // The constructor starts the firewall port at 0, not at any protocol default.
      obj.ar(value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Determines the type of firewall to connect through.
    */
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.CategoryAttribute("Firewall")]
    [System.ComponentModel.DescriptionAttribute("Determines the type of firewall to connect through.")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public FilemailerFirewallTypes FirewallType  { 
        get {
      FilemailerFirewallTypes __ret = (FilemailerFirewallTypes)obj.cm();
      return __ret;
  } 
  set{
  try {
      // Unchecked enum-to-int cast; any int value of the enum reaches the inner object.
      obj.@as((int)value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A user name if authentication is to be used connecting through a firewall.
    */
    [System.ComponentModel.DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")]
    [System.ComponentModel.CategoryAttribute("Firewall")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute("")]
        public string FirewallUser  { 
        get {
      string __ret =  ipw61aa.a(obj.cc());
      return __ret;
  } 
  set{
  try {
      obj.bc(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The email address of the sender (required).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("The email address of the sender (required).")]
        public string From  { 
        get {
      string __ret =  ipw61aa.a(obj.ab());
      return __ret;
  } 
  set{
  try {
      obj.q(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The current status of the component.
    */
    [System.ComponentModel.DefaultValueAttribute(true)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DescriptionAttribute("The current status of the component.")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
        public bool Idle  { 
        get {
      // Read-only; it reflects the inner object's state.
      bool __ret = (bool)obj.r();
      return __ret;
  } 
  }

    /**
    * Importance of the mail message (optional).
    */
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DescriptionAttribute("Importance of the mail message (optional).")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public FilemailerImportances Importance  { 
        get {
      // Unchecked int-to-enum cast, as with the other enum properties.
      FilemailerImportances __ret = (FilemailerImportances)obj.ac();
      return __ret;
  } 
  set{
  try {
      obj.m((int)value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The last reply from the server.
    */
    [System.ComponentModel.DescriptionAttribute("The last reply from the server.")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public string LastReply  { 
        get {
      // Read-only text of the server's last reply, converted to a .NET string.
      string __ret =  ipw61aa.a(obj.b6());
      return __ret;
  } 
  }

    /**
    * The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
    */
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute("")]
        public string LocalHost  { 
        get {
      string __ret =  ipw61aa.a(obj.cd());
      return __ret;
  } 
  set{
  try {
      // Not reset by the constructor, so it starts with whatever the inner object holds.
      obj.ba(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The server port for SMTP (default 25).
    */
    [System.ComponentModel.DefaultValueAttribute(25)]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DescriptionAttribute("The server port for SMTP (default 25).")]
        public int MailPort  { 
        get {
      // The constructor does not set this port, so the starting value comes from the inner object
      // rather than from the DefaultValue attribute.
      int __ret =  obj.aq();
      return __ret;
  } 
  set{
  try {
      obj.q(value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The name or address of a mail server (mail relay).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DescriptionAttribute("The name or address of a mail server (mail relay).")]
        public string MailServer  { 
        get {
      string __ret =  ipw61aa.a(obj.al());
      return __ret;
  } 
  set{
  try {
      // The constructor empties this, so a server must be assigned before anything can be sent.
      obj.r(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The Date of the mail message (optional).
    */
    [System.ComponentModel.DescriptionAttribute("The Date of the mail message (optional).")]
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
        public string MessageDate  { 
        get {
      string __ret =  ipw61aa.a(obj.an());
      return __ret;
  } 
  set{
  try {
      // Not touched by the constructor; it starts as the inner object has it.
      obj.z(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The MessageId for the message.
    */
    [System.ComponentModel.DescriptionAttribute("The MessageId for the message.")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.BrowsableAttribute(false)]
        public string MessageId  { 
        get {
      string __ret =  ipw61aa.a(obj.aa());
      return __ret;
  } 
  set{
  try {
      // Read through aa() but written through aj(string). The aa(string) overload belongs to BCc,
      // so the two member names must not be mixed up.
      obj.aj(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The full text of the message to send (without headers).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("The full text of the message to send (without headers).")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
        public string MessageText  { 
        get {
      string __ret =  ipw61aa.a(obj.m());
      return __ret;
  } 
  set{
  try {
      // d(string) stores the message text, while d(int) sets AttachmentCount. The argument type
      // alone picks the overload.
      obj.d(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * An RFC 822 compliant string consisting of extra headers.
    */
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DescriptionAttribute("An RFC 822 compliant string consisting of extra headers.")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
        public string OtherHeaders  { 
        get {
      string __ret =  ipw61aa.a(obj.h());
      return __ret;
  } 
  set{
  try {
      // e(string) stores the extra headers, while e(bool) is the Connected setter; the overloads
      // differ only by argument type.
      obj.e(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A login password to login with in the MailServer .
    */
    [System.ComponentModel.DescriptionAttribute("A login password to login with in the MailServer .")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public string Password  { 
        get {
      string __ret =  ipw61aa.a(obj.z());
      return __ret;
  } 
  set{
  try {
      // Not reset by the constructor. The value is passed to the inner object after string
      // conversion, with no other handling here.
      obj.af(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Priority of the mail message (optional).
    */
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DefaultValueAttribute(0)]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("Priority of the mail message (optional).")]
        public FilemailerPriorities Priority  { 
        get {
      FilemailerPriorities __ret = (FilemailerPriorities)obj.au();
      return __ret;
  } 
  set{
  try {
      // o(int) stores Priority; the constructor uses it to start Priority at 0.
      obj.o((int)value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Email address to send a read receipt to.
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("Email address to send a read receipt to.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
        public string ReadReceiptTo  { 
        get {
      string __ret =  ipw61aa.a(obj.x());
      return __ret;
  } 
  set{
  try {
      // v(string) writes the read-receipt address, and x() reads it back.
      obj.v(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A mail address to reply to (optional).
    */
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("A mail address to reply to (optional).")]
        public string ReplyTo  { 
        get {
      string __ret =  ipw61aa.a(obj.ak());
      return __ret;
  } 
  set{
  try {
      // t(string) stores ReplyTo; the constructor calls it with an empty string.
      obj.t(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A comma separated list of addresses for destinations (required).
    */
    [System.ComponentModel.DescriptionAttribute("A comma separated list of addresses for destinations (required).")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(true)]
        public string SendTo  { 
        get {
      string __ret =  ipw61aa.a(obj.ao());
      return __ret;
  } 
  set{
  try {
      // ae(string) stores the recipients, while ae() with no arguments is Connect. The parameter
      // list decides which one runs.
      obj.ae(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * Sensitivity of the mail message (optional).
    */
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DescriptionAttribute("Sensitivity of the mail message (optional).")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute(0)]
        public FilemailerSensitivities Sensitivity  { 
        get {
      // The getter also uses the @ prefix. This parameterless @as() is a different overload from
      // the @as(int) used by FirewallType.
      FilemailerSensitivities __ret = (FilemailerSensitivities)obj.@as();
      return __ret;
  } 
  set{
  try {
      obj.l((int)value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * The subject of the mail message (optional).
    */
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DescriptionAttribute("The subject of the mail message (optional).")]
        public string Subject  { 
        get {
      string __ret =  ipw61aa.a(obj.am());
      return __ret;
  } 
  set{
  try {
      // u(string) stores the subject; the constructor empties it.
      obj.u(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A timeout for the component.
    */
    [System.ComponentModel.DescriptionAttribute("A timeout for the component.")]
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute(60)]
        public int Timeout  { 
        get {
          // Unlike the other getters, this one also wraps core errors in
          // BribeNexFilemailerException.
          try {
      int __ret =  obj.cy();
      return __ret;
    }
    catch (ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    }
  } 
  set{
  try {
      // al is the same member the constructor calls with 60.
      obj.al(value);
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    /**
    * A user id to login as in the MailServer .
    */
    [System.ComponentModel.CategoryAttribute("FileMailer")]
    [System.ComponentModel.DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    [System.ComponentModel.DefaultValueAttribute("")]
    [System.ComponentModel.BrowsableAttribute(false)]
    [System.ComponentModel.DescriptionAttribute("A user id to login as in the MailServer .")]
        public string User  { 
        get {
      // Not reset by the constructor; the stored user name is returned converted to a .NET string.
      string __ret =  ipw61aa.a(obj.at());
      return __ret;
  } 
  set{
  try {
      obj.ad(ipw61aa.a(value));
  }
  catch(ipw61cs e) { 
    throw new BribeNexFilemailerException(e);
  }
  } 
  }

    ////////////////////////////////////////////////////////////////////////// 
    // Methods. 
    ////////////////////////////////////////////////////////////////////////// 

    /**
    * Sets or retrieves a configuration setting.
    */
    public string Config(string configurationString)  {
        try {
      // Hands the configuration string to bi and returns its reply converted back to a .NET
      // string.
      return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    /**
    * This method attaches the specified file to a message.
    */
    public void AddAttachment(string fileName)  {
        try {
      // Passes the file name to a(string); the parameterless a() is the AttachmentCount getter.
      obj.a(ipw61aa.a(fileName));
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    /// <summary>
    /// Each method below hands the call to the core object and rethrows ipw61cs as
    /// BribeNexFilemailerException, so callers only see that one exception type.
    /// </summary>
    public void Connect()  {
        try {
      // Calls the parameterless ae(); ae(string) is the SendTo setter.
      obj.ae();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    /**
    * Disconnect from the Mail Server.
    */
    public void Disconnect()  {
        try {
      // Calls aj(); aj(string) with an argument is the MessageId setter.
      obj.aj();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    public void DoEvents()  {
        try {
      // Forwards to cx, the same member name the Dns control uses for DoEvents.
      obj.cx();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    /**
    * Stops whatever operation is going on.
    */
    public void Interrupt()  {
        try {
      // Forwards to n(); errors surface as BribeNexFilemailerException.
      obj.n();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    /**
    * Used to process queued messages.
    */
    public void ProcessQueue(string queueDir)  {
        try {
      // The queue directory is converted to ipw61aa before the call to ag.
      obj.ag(ipw61aa.a(queueDir));
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    public string Queue(string queueDir)  {
        try {
      // Returns the string produced by s for the given directory, converted back to a .NET string.
      return ipw61aa.a(obj.s(ipw61aa.a(queueDir)));
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    public void ResetHeaders()  {
        try {
      // w() with no arguments; w(string) is the Command setter.
      obj.w();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

    public void Send()  {
        try {
      // Calls g() on the inner object, which does the sending with the properties set above.
      obj.g();
    }
    catch(ipw61cs e) { 
      throw new BribeNexFilemailerException(e);
    } 
  }

   //##############################################################################
   //External Object Iface                                        
   //##############################################################################
public delegate void OnConnectionStatusHandler(object sender, FilemailerConnectionStatusEventArgs e);
/// <summary>
/// These are field-like events, so add and remove use the thread-safe accessors the compiler
/// generates, and a null field means no subscribers.
/// </summary>
[System.ComponentModel.DescriptionAttribute("Fired to indicate changes in connection state.")]
public event OnConnectionStatusHandler OnConnectionStatus;
public delegate void OnEndTransferHandler(object sender, FilemailerEndTransferEventArgs e);
[System.ComponentModel.DescriptionAttribute("Fired when the message text completes transferring.")]
public event OnEndTransferHandler OnEndTransfer;
public delegate void OnErrorHandler(object sender, FilemailerErrorEventArgs e);
[System.ComponentModel.DescriptionAttribute("Information about errors during data delivery.")]
public event OnErrorHandler OnError;
public delegate void OnPITrailHandler(object sender, FilemailerPITrailEventArgs e);
[System.ComponentModel.DescriptionAttribute("Traces the commands sent to the mail server, and the respective replies.")]
public event OnPITrailHandler OnPITrail;
public delegate void OnStartTransferHandler(object sender, FilemailerStartTransferEventArgs e);
[System.ComponentModel.DescriptionAttribute("Fired when the message text starts transferring.")]
public event OnStartTransferHandler OnStartTransfer;
public delegate void OnTransferHandler(object sender, FilemailerTransferEventArgs e);
[System.ComponentModel.DescriptionAttribute("Fired while the message text gets transferred to MailServer .")]
public event OnTransferHandler OnTransfer;

  /// <summary>
  /// Callback from the inner object for a change in connection state. It converts both strings,
  /// raises OnConnectionStatus and swallows handler exceptions so they never reach the inner
  /// object.
  /// </summary>
  void ipw61bx.a(ipw61aa connectionEvent,  int statusCode, ipw61aa description){
	if (OnConnectionStatus != null) {
	FilemailerConnectionStatusEventArgs e = new FilemailerConnectionStatusEventArgs();
		e._ConnectionEvent = ipw61aa.a(connectionEvent);
		e._StatusCode = statusCode;
		e._Description = ipw61aa.a(description);

	try {
	OnConnectionStatus(this, e);
	}catch {
	}
	}

}

  /// <summary>
  /// End-of-transfer callback. The event args carry no data and handler exceptions are swallowed.
  /// </summary>
  void ipw61bx.a(){
	if (OnEndTransfer != null) {
	FilemailerEndTransferEventArgs e = new FilemailerEndTransferEventArgs();
		try {
	OnEndTransfer(this, e);
	}catch {
	}
	}

}

  /// <summary>
  /// Error callback. It copies the code and converted description into the args before raising
  /// OnError, and ignores any handler exception.
  /// </summary>
  void ipw61bx.a(int errorCode,  ipw61aa description){
	if (OnError != null) {
	FilemailerErrorEventArgs e = new FilemailerErrorEventArgs();
		e._ErrorCode = errorCode;
		e._Description = ipw61aa.a(description);

	try {
	OnError(this, e);
	}catch {
	}
	}

}

  /// <summary>
  /// Protocol-trace callback. The direction is passed through as the raw int and the message is
  /// converted to a .NET string.
  /// </summary>
  void ipw61bx.b(int direction,  ipw61aa message){
	if (OnPITrail != null) {
	FilemailerPITrailEventArgs e = new FilemailerPITrailEventArgs();
		e._Direction = direction;
		e._Message = ipw61aa.a(message);

	try {
	OnPITrail(this, e);
	}catch {
	}
	}

}

  /// <summary>
  /// Start-of-transfer callback with empty args; handler exceptions are swallowed.
  /// </summary>
  void ipw61bx.b(){
	if (OnStartTransfer != null) {
	FilemailerStartTransferEventArgs e = new FilemailerStartTransferEventArgs();
		try {
	OnStartTransfer(this, e);
	}catch {
	}
	}

}

  /// <summary>
  /// Progress callback. The byte count stays a long all the way into the event args.
  /// </summary>
  void ipw61bx.a(long bytesTransferred){
	if (OnTransfer != null) {
	FilemailerTransferEventArgs e = new FilemailerTransferEventArgs();
		e._BytesTransferred = bytesTransferred;

	try {
	OnTransfer(this, e);
	}catch {
	}
	}

}

}

}
