using System;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;

namespace nsoftware.BribeNex {
  /// Resolves domain names for email addresses and returns the IP of a mail exchanger (server).
  [DefaultEvent("OnResponse"), 
   LicenseProvider(typeof(MxExtraValues))]
  public class Mx : System.Web.UI.Control, nsoftware.core.ipw61q {
    /// <summary>
    /// Token passed to LicenseManager.LockContext, so while validation runs under a substituted
    /// context only this class can change or unlock that context.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    internal nsoftware.core.ipw61p obj;
    private System.ComponentModel.License lob;

    // Workaround for partially-trusted hosts
    private static object GetHttpContextBase() {
      Object hpt = System.Web.HttpContext.Current;
      return hpt;
    }
    // Workaround for partially-trusted hosts
    private static object GetHttpContext() {
      // Any failure while reading the context gives null, which the constructor treats as having
      // no web request.
      try { return GetHttpContextBase(); }
      catch  { return null; }
    }
    private static bool FromLocalHostBase() {
      Object context = GetHttpContext();
      if (context != null) 
        try {
          HttpContext hc = (HttpContext) context;
          String ip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (hc.Request.UserHostAddress.Equals(ip)) return true;
          if (hc.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
        } catch (Exception ex) {}
      return false;
    }
    private static bool FromLocalHost()  { // Work around for partially trusted hosts that cant access context.
      try { return FromLocalHostBase();  }
      catch { return false; }
    }

    /// <summary>
    /// {0} is the control itself, {1} its ID and {2} the caption; Render fills it in only when
    /// there is no HttpContext.
    /// </summary>
    static string aspxRenderTemplate = 
            @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

    public Mx() : this(null, null) {}
    public Mx(System.ComponentModel.IContainer container) : this(container, null) {}
    public Mx(string initstr) : this(null, initstr) {}

    /// <summary>
    /// Order matters: the engine is created and configured before the licence is checked. With an
    /// initstr the string goes straight to ipw61e5.a; a request from this machine skips the check;
    /// anything else goes through LicenseManager.Validate.
    /// </summary>
    public Mx(System.ComponentModel.IContainer container, string initstr) {
      String initstr2 = initstr; 
      if (container != null)
        container.Add(this);
      try {
        obj = new nsoftware.core.ipw61p(this, this);
        // 60 matches the DefaultValue declared on Timeout.
        obj.al(60);
      }  catch (ipw61cs)  {
        // as this is an unlicensed control, setting an unlicensed property
        // throws an exception.  Do not handle.
      }
      if (initstr2 != null)
            ipw61e5.a(29, typeof(Mx), initstr2); 
      else if (FromLocalHost()) ; // allow control to be constructed from Local Host, for Designer support
      else { 
        // The context swap runs only during a live request at Runtime; at design time or outside a
        // request the plain Validate below runs and its licence is kept in lob for Dispose.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          // Locking on the LicenseManager type serialises every constructor that does this swap,
          // so two instances cannot interleave setting and restoring CurrentContext.
          lock (typeof(System.ComponentModel.LicenseManager)) { // locked in case a license needs to be shown.
            // Saved so the finally block can restore it even when Validate throws.
            System.ComponentModel.LicenseContext currentContext = System.ComponentModel.LicenseManager.CurrentContext;
            try {
              // CurrentContext must be assigned before LockContext; once it is locked, assigning
              // it throws until UnlockContext is called with the same object.
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.Validate(typeof(Mx), this); 
            } catch (Exception ex) {
              // On failure the constructor returns early with lob still null; the finally block
              // still unlocks and restores the context.
              int zzCode = 0;
              ipw61e5.a(29, typeof(Mx), ref zzCode);
              return;
            }
            finally {
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = currentContext;
            }
          }
        }
        else lob = System.ComponentModel.LicenseManager.Validate(typeof(Mx), this);
      }
    }

    /// <summary>
    /// About always reads as empty and ignores writes; it exists so the property grid can open the
    /// about box through AboutMxTypeEditor.
    /// </summary>
    [EditorAttribute(typeof(AboutMxTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      get {
        string aboutStr = "";
        return aboutStr;
      }
      set { }
    }

    /// <summary>
    /// The licence is released and cleared first, then the engine.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      
      obj.Dispose();
    }

    /// <summary>
    /// The finally block makes base.Dispose run even if releasing the licence or the engine throws.
    /// </summary>
    public override void Dispose() {
        try {
          MyDispose();
        }
        finally {
          base.Dispose();
        }
    }

    /// <summary>
    /// Writes only when there is no HttpContext, which gives the design surface a placeholder;
    /// during a live request the control renders nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null)
        output.Write(String.Format(aspxRenderTemplate, this, ID,
                    "IP*Works! V6 from nsoftware - <a href='http://www.nsoftware.example/'>www.nsoftware.example</a>."));
    }

    /// Information about errors during data delivery.
    [Description("Information about errors during data delivery.")] public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, MxErrorEventArgs e);
    /// <summary>
    /// Called by the engine. The event args are built only when a handler is attached, and any
    /// exception a handler throws is discarded so it never returns to the engine.
    /// </summary>
    void nsoftware.core.ipw61q.a(int errorCode, ipw61aa description) {
      if (OnError != null) 
      {
        MxErrorEventArgs e = new MxErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ipw61aa.a(description);
        try { OnError(this, e); }
        catch (Exception ex) { }
      }
    }

    /// Fired for each MailServer accepting email for the domain. 
    [Description("Fired for each MailServer accepting email for the domain.")] public event OnResponseHandler OnResponse;
    public delegate void OnResponseHandler(object sender, MxResponseEventArgs e);
    /// <summary>
    /// Called once for each mail server found; the same rules apply: no args without a handler, and
    /// handler exceptions are discarded.
    /// </summary>
    void nsoftware.core.ipw61q.a(int requestId, ipw61aa domain, ipw61aa mailServer, int precedence, int timeToLive, int statusCode, ipw61aa description, bool authoritative) {
      if (OnResponse != null) 
      {
        MxResponseEventArgs e = new MxResponseEventArgs();
        e._RequestId = requestId;
        e._Domain = ipw61aa.a(domain);
        e._MailServer = ipw61aa.a(mailServer);
        e._Precedence = precedence;
        e._TimeToLive = timeToLive;
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        e._Authoritative = authoritative;
        try { OnResponse(this, e); }
        catch (Exception ex) { }
      }
    }

    /// The port where the DNS server is listening. 
    [Category("MX"), DefaultValue(53), Description("The port where the DNS server is listening."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public int DNSPort {
      get {
        int retVal = obj.v();
        return retVal;
      }
      // Engine errors of type ipw61cs are rethrown as BribeNexMxException; other exception types
      // pass through unchanged. Every setter and method below follows this rule.
      set {
        try {
          obj.o(value);
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }
    /// The address of the DNS Server. 
    [Category("MX"), DefaultValue(""), Description("The address of the DNS Server."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public string DNSServer {
      get {
        string retVal = ipw61aa.a(obj.p());
        return retVal;
      }
      set {
        try {
          obj.a(ipw61aa.a(value));
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }
    /// Triggers a request to the DNSServer for the supplied email address. 
    [Category("MX"), DefaultValue(""), Description("Triggers a request to the DNSServer for the supplied email address."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
    public string EmailAddress {
      get {
        string retVal = ipw61aa.a(obj.q());
        return retVal;
      }
      set {
        try {
          obj.d(ipw61aa.a(value));
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }
    /// The current status of the component.  
    [Category("MX"), DefaultValue(true), Browsable(true), Description("The current status of the component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Idle {
      // No setter, so Idle is read-only.
      get {
        bool retVal = obj.x();
        return retVal;
      }
    }
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted. 
    [Category("MX"), DefaultValue(""), Browsable(true), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        // Unlike the other string properties, LocalHost passes its value to and from the engine
        // without the ipw61aa conversion.
        string retVal =  obj.a5();
        return retVal;
      }
      set {
        try {
          obj.c(value);
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }
    /// Mail server with lowest precedence value (lowest cost to reach). 
    [Category("MX"), DefaultValue(""), Browsable(true), Description("Mail server with lowest precedence value (lowest cost to reach)."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string MailServer {
      get {
        string retVal = ipw61aa.a(obj.u());
        return retVal;
      }
    }
    /// Identifies each request. 
    [Category("MX"), DefaultValue(0), Browsable(false), Description("Identifies each request."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int RequestId {
      get {
        int retVal = obj.w();
        return retVal;
      }
      set {
        try {
          obj.p(value);
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }
    /// Status of the request: empty while in progress, 'OK' or error message upon completion. 
    [Category("MX"), DefaultValue(""), Browsable(true), Description("Status of the request: empty while in progress, 'OK' or error message upon completion."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Status {
      get {
        string retVal = ipw61aa.a(obj.a());
        return retVal;
      }
    }
    /// A timeout for the component. 
    [Category("MX"), DefaultValue(60), Browsable(true), Description("A timeout for the component.")]
    public int Timeout {
      get {
        int retVal = obj.cy();
        return retVal;
      }
      set {
        try {
          obj.al(value);
        } catch (ipw61cs e) {
          throw new BribeNexMxException(e);
        }
      }
    }

    /// Set or retrieve a configuration setting. 
    public string Config(string configurationString) {
      // The setting is converted before the call and the engine's reply after it.
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      } catch (ipw61cs e) {
        throw new BribeNexMxException(e);
      }
    }

    /// This method processes events from the internal message queue. 
    public void DoEvents() {
      try {
        obj.cx();
      } catch (ipw61cs e) {
        throw new BribeNexMxException(e);
      }
    }

    /// Interrupt the current method. 
    public void Interrupt() {
      try {
        obj.b();
      } catch (ipw61cs e) {
        throw new BribeNexMxException(e);
      }
    }

    /// Triggers a request to the DNSServer for the supplied email address. 
    public void Resolve(string emailAddress) {
      try {
        obj.e(ipw61aa.a(emailAddress));
      } catch (ipw61cs e) {
        throw new BribeNexMxException(e);
      }
    }

  }
}
