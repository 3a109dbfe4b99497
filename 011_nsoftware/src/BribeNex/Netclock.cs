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
using nsoftware.BribeNex;
using System.Drawing.Design;


namespace nsoftware.BribeNex {
  /// Uses the network time protocol to synchronize the system clock with one on the internet.
  [DefaultEvent("OnError"), 
   LicenseProvider(typeof(NetclockExtraValues))]
  public class Netclock : System.Web.UI.Control, ipw61ej {
    public delegate void OnErrorHandler(object sender, NetclockErrorEventArgs e);

    /// <summary>
    /// Token for LicenseManager.LockContext, so only this class can unlock the context it
    /// substitutes.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    static string aspxRenderTemplate = 
            @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

    internal ipw61dt obj;
    private System.ComponentModel.License lob;

    // Workaround for partially-trusted hosts
    private static object GetHttpContextBase() {
      Object hpt = System.Web.HttpContext.Current;
      return hpt;
    }
    // Workaround for partially-trusted hosts
    private static object GetHttpContext() {
      try { return GetHttpContextBase(); }
      catch  { return null; }
    }
    /// <summary>
    /// True only when the client address equals the first address resolved for this host name or
    /// starts with "127.0.0."; any failure gives false.
    /// </summary>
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

    public Netclock() : this(null, null) {}
    public Netclock(System.ComponentModel.IContainer container) : this(container, null) {}
    public Netclock(string initstr) : this(null, initstr) {}

    /// <summary>
    /// The engine is configured first (timeout 60, then the default time server), and the licence
    /// is checked after that. An initstr goes straight to ipw61e5.a, a request from this machine
    /// skips the check, and anything else goes through Validate.
    /// </summary>
    public Netclock(System.ComponentModel.IContainer container, string initstr) {
      String initstr2 = initstr; 
      if (container != null)
        container.Add(this);
      try {
        obj = new ipw61dt(this, this);
        obj.al(60);
        // Same address as the DefaultValue declared on TimeServer.
        obj.a(ipw61aa.a("128.118.25.3"));
      }  catch (ipw61cs)  {
        // as this is an unlicensed control, setting an unlicensed property
        // throws an exception.  Do not handle.
      }
      if (initstr2 != null)
            ipw61e5.a(43, typeof(Netclock), initstr2); 
      else if (FromLocalHost()) ; // allow control to be constructed from Local Host, for Designer support
      else { 
        // The substituted context is used only during a live request at Runtime; otherwise the
        // plain Validate below runs and its licence is kept in lob.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          // Serialises every constructor that swaps CurrentContext, so one instance cannot restore
          // another's saved context.
          lock (typeof(System.ComponentModel.LicenseManager)) { // locked in case a license needs to be shown.
            System.ComponentModel.LicenseContext currentContext = System.ComponentModel.LicenseManager.CurrentContext;
            try {
              // Must come before LockContext, because assigning CurrentContext while it is locked
              // throws.
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.Validate(typeof(Netclock), this); 
            } catch (Exception ex) {
              // On failure the constructor returns with lob null; the finally block still unlocks
              // and restores the saved context.
              int zzCode = 0;
              ipw61e5.a(43, typeof(Netclock), ref zzCode);
              return;
            }
            finally {
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = currentContext;
            }
          }
        }
        else lob = System.ComponentModel.LicenseManager.Validate(typeof(Netclock), this);
      }
    }

    /// <summary>
    /// Always empty and ignores writes; it exists only to open AboutNetclockTypeEditor in the
    /// property grid.
    /// </summary>
    [EditorAttribute(typeof(AboutNetclockTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      get {
        string aboutStr = "";
        return aboutStr;
      }
      set { }
    }

    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      
      obj.Dispose();
    }

    /// <summary>
    /// base.Dispose runs even if MyDispose throws.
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
    /// Placeholder only when there is no HttpContext; a live request renders nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null)
        output.Write(String.Format(aspxRenderTemplate, this, ID,
                    "IP*Works! V6 from nsoftware - <a href='http://www.nsoftware.example/'>www.nsoftware.example</a>."));
    }

    /// Information about errors during data delivery.
    [Description("Information about errors during data delivery.")] public event OnErrorHandler OnError;
    /// <summary>
    /// Called by the engine. The args are built only when a handler is attached, and handler
    /// exceptions are discarded.
    /// </summary>
    void ipw61ej.a(int errorCode, ipw61aa description) {
      if (OnError != null) 
      {
        NetclockErrorEventArgs e = new NetclockErrorEventArgs();
        e._ErrorCode = errorCode;
        e._Description = ipw61aa.a(description);
        try { OnError(this, e); }
        catch (Exception ex) { }
      }
    }

    /// The current status of the component.  
    [Category("NetClock"), DefaultValue(true), Browsable(true), Description("The current status of the component."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Idle {
      get {
        bool retVal = obj.a();
        return retVal;
      }
    }
    /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted. 
    [Category("NetClock"), DefaultValue(""), Browsable(true), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        string retVal =  obj.a5() ;
        return retVal;
      }
      set {
        try {
          // Engine errors of type ipw61cs become BribeNexNetclockException; other exceptions pass
          // through. Every setter and method below does the same.
          obj.c(value);
        } catch (ipw61cs e) {
          throw new BribeNexNetclockException(e);
        }
      }
    }
    /// The time returned by the <code>TimeServer</code> converted to local time. 
    [Category("NetClock"), DefaultValue(""), Browsable(true), Description("The time returned by the TimeServer converted to local time."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalTime {
      get {
        string retVal = ipw61aa.a(obj.g());
        return retVal;
      }
    }
    /// The time returned by the <code>TimeServer</code> . 
    [Category("NetClock"), DefaultValue(""), Browsable(true), Description("The time returned by the TimeServer ."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ServerTime {
      get {
        string retVal = ipw61aa.a(obj.d());
        return retVal;
      }
    }
    /// A timeout for the component. 
    [Category("NetClock"), DefaultValue(60), Browsable(true), Description("A timeout for the component.")]
    public int Timeout {
      get {
        int retVal = obj.cy();
        return retVal;
      }
      set {
        try {
          obj.al(value);
        } catch (ipw61cs e) {
          throw new BribeNexNetclockException(e);
        }
      }
    }
    /// The UDP port where the remote Time server is listening. 
    [Category("NetClock"), DefaultValue(37), Browsable(false), Description("The UDP port where the remote Time server is listening."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int TimePort {
      get {
        int retVal = obj.b();
        return retVal;
      }
      set {
        try {
          // This c call takes an int, so it is a different overload from the string one used by
          // LocalHost.
          obj.c(value);
        } catch (ipw61cs e) {
          throw new BribeNexNetclockException(e);
        }
      }
    }
    /// The time server to request the time from. 
    [Category("NetClock"), DefaultValue("128.118.25.3"), Browsable(true), Description("The time server to request the time from.")]
    public string TimeServer {
      get {
        string retVal = ipw61aa.a(obj.c());
        return retVal;
      }
      set {
        try {
          obj.a(ipw61aa.a(value));
        } catch (ipw61cs e) {
          throw new BribeNexNetclockException(e);
        }
      }
    }

    /// <exclude/>
    public string Config(string configurationString) {
      try {
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      } catch (ipw61cs e) {
        throw new BribeNexNetclockException(e);
      }
    }

    /// This method processes events from the internal message queue. 
    public void DoEvents() {
      try {
        obj.cx();
      } catch (ipw61cs e) {
        throw new BribeNexNetclockException(e);
      }
    }

    /// Sends a request to the specified <code>TimeServer</code>. 
    public void GetAndSetTime() {
      try {
        obj.k();
      } catch (ipw61cs e) {
        throw new BribeNexNetclockException(e);
      }
    }

    /// Sends a request to the specified <code>TimeServer</code>. 
    public void GetTime() {
      try {
        obj.j();
      } catch (ipw61cs e) {
        throw new BribeNexNetclockException(e);
      }
    }

    /// Interrupt the current method. 
    public void Interrupt() {
      try {
        obj.l();
      } catch (ipw61cs e) {
        throw new BribeNexNetclockException(e);
      }
    }

  }
}
