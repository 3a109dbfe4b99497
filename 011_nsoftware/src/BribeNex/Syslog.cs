/*
 * A web Control that wraps a syslog engine object (obj). The constructor sets the engine's
 * defaults first and then runs the license checks. Properties and methods forward to obj and
 * rethrow its ipw61cs errors as BribeNexSyslogException. The engine calls back through the ipw61cw
 * interface, and those callbacks copy their arguments into event-arg objects and raise OnError or
 * OnPacketIn.
 */
namespace nsoftware.BribeNex {
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

[DefaultEvent("OnPacketIn")]
[LicenseProvider(typeof(SyslogExtraValues))]
public class Syslog : Control, ipw61cw {
  /// <summary>
  /// Private token for LicenseManager.LockContext and UnlockContext, held while the global license
  /// context is swapped.
  /// </summary>
  private static readonly object licenseManagerLock = new object();

  internal ipw61dd obj;
  private License licenseObj;

  public Syslog() : this(null, null) {}
  public Syslog(System.ComponentModel.IContainer container) : this(container, null) {}
  public Syslog(String initstr) : this(null, initstr) {}
  /// <summary>
  /// The license path is chosen in order: an init string returns at once, then a request from the
  /// local host skips all checks, then an HTTP run-time context validates under a temporary
  /// context, and otherwise Validate runs directly.
  /// </summary>
  public Syslog(System.ComponentModel.IContainer container, String initstr) {
    String initvalue = initstr;
    if (container != null) container.Add(this);
    try {
      obj = new ipw61dd(this, this);
      obj.ak(514);
      obj.f(ipw61aa.a("255.255.255.255"));
      obj.ag(514);
    } catch(ipw61cs) {
    }

    if (initvalue != null) {
      // The init string goes to ipw61e5 with 62, and no LicenseManager check follows.
      ipw61e5.a(62, typeof(Syslog), initvalue);
      return;
    }

    if (FromLocalHost()) return;

    if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      // Locking typeof(LicenseManager) stops parallel constructors from interleaving their swaps
      // of the process-wide CurrentContext.
      lock(typeof(LicenseManager)) {
        LicenseContext origcontext = LicenseManager.CurrentContext;
        try {
          try {
            LicenseManager.CurrentContext = new ipw61a8();
            LicenseManager.LockContext(licenseManagerLock);
            LicenseManager.Validate(typeof(Syslog), this);
          }
          catch (Exception) {
            int runmode = 0;
            // A validation failure is not rethrown here; ipw61e5 is called with a runmode instead.
            ipw61e5.a(62, typeof(Syslog), ref runmode);
          }
        }
        finally {
          // The context is unlocked and restored in finally, so the original context is back even
          // when Validate throws.
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = origcontext;
        }
      }
      return;
    }

    // Only this path keeps the returned license for MyDispose; the HTTP path never assigns
    // licenseObj.
    licenseObj = LicenseManager.Validate(typeof(Syslog), this);  // will throw if no license found
  }

  private void MyDispose() {
    if (licenseObj != null) {
      licenseObj.Dispose();
      licenseObj = null;
    }
    obj.Dispose();
  }

  /// <summary>
  /// base.Dispose still runs if MyDispose throws.
  /// </summary>
  public override void Dispose() {
    try {
      MyDispose();
    } finally {
      base.Dispose();
    }
  }

  /// <summary>
  /// Placeholders: {0} is the control, {1} is its ID, and {2} is the HTML line passed in by Render.
  /// </summary>
  private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

  protected override void Render(HtmlTextWriter output)
  {
    // Output is written only when there is no HttpContext, so at run time the control renders
    // nothing.
    if (HttpContext.Current == null)  // rendered at design time
    {
      output.Write(String.Format(aspxRenderTemplate, this, this.ID, @"IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www." + "vendor.example" + "</a>."));
    }
  }

  [DescriptionAttribute("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(Object sender, SyslogErrorEventArgs e);

  [DescriptionAttribute("Fires whenever a system log packet is received.")]
  public event OnPacketInHandler OnPacketIn;
  public delegate void OnPacketInHandler(Object sender, SyslogPacketInEventArgs e);

  [EditorAttribute(typeof(AboutSyslogTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [ParenthesizePropertyNameAttribute(true)]
  public String About{ get{return "";} set{} }


  //************************************************************************
  static object GetHttpContextBase() { return HttpContext.Current; }
  /// <summary>
  /// Any exception from reading HttpContext.Current is treated as no context.
  /// </summary>
  static object GetHttpContext() { try { return GetHttpContextBase(); } catch { return null; } }
  static bool FromLocalHostBase() { 
    object context = GetHttpContext();
    if (context != null) {
      try {
        HttpContext ctx = (HttpContext) context;
        string addr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
        if (ctx.Request.UserHostAddress.Equals(addr)) return true;
        if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
      }
      catch (Exception) {
      }
    }
    return false;
  }
  /// <summary>
  /// Any failure counts as not local, so licensing still runs.
  /// </summary>
  static bool FromLocalHost() { try { return FromLocalHostBase(); } catch { return false; } }
  //************************************************************************

  void ipw61cw.a(int errorCode, ipw61aa description) {
    // No event object is built unless a handler is attached.
    if(OnError != null) {
      EventArgs ea = null;
      ea = new SyslogErrorEventArgs();
      ((SyslogErrorEventArgs)ea)._ErrorCode = errorCode;
      ((SyslogErrorEventArgs)ea)._Description = ipw61aa.a(description);
      // Exceptions from the handler are swallowed and do not reach the engine that raised the
      // callback.
      try {
        OnError(this, (SyslogErrorEventArgs)ea);
      }
      catch {
      }
    }
  }

  /// <summary>
  /// Every ipw61aa argument is converted to a string, while the packet bytes are stored as the same
  /// array reference.
  /// </summary>
  void ipw61cw.a(int facilityCode, ipw61aa facility, int severityCode, ipw61aa severity, ipw61aa timestamp, ipw61aa hostname, ipw61aa message, bool conforms, byte[] packet, ipw61aa sourceAddress, int sourcePort) { // received packet

    if(OnPacketIn != null) {
      EventArgs ea = null;
      ea = new SyslogPacketInEventArgs();
      ((SyslogPacketInEventArgs)ea)._FacilityCode = facilityCode;
      ((SyslogPacketInEventArgs)ea)._Facility = ipw61aa.a(facility);
      ((SyslogPacketInEventArgs)ea)._SeverityCode = severityCode;
      ((SyslogPacketInEventArgs)ea)._Severity = ipw61aa.a(severity);
      ((SyslogPacketInEventArgs)ea)._Timestamp = ipw61aa.a(timestamp);
      ((SyslogPacketInEventArgs)ea)._Hostname = ipw61aa.a(hostname);
      ((SyslogPacketInEventArgs)ea)._Message = ipw61aa.a(message);
      ((SyslogPacketInEventArgs)ea)._Conforms = conforms;
      ((SyslogPacketInEventArgs)ea)._PacketB = packet;
      ((SyslogPacketInEventArgs)ea)._SourceAddress = ipw61aa.a(sourceAddress);
      ((SyslogPacketInEventArgs)ea)._SourcePort = sourcePort;
      try {
        OnPacketIn(this, (SyslogPacketInEventArgs)ea);
      }
      catch {
      }
    }
  }

  [BrowsableAttribute(true)]
  [CategoryAttribute("SysLog")]
  [DescriptionAttribute("Enables or disables sending and receiving of data.")]
  [DefaultValue(false)]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  public bool Active {
    get {
      return obj.z();
    }
    set {
      try {
        // Errors from the inner ipw61dd object surface as BribeNexSyslogException here and in every
        // other member that wraps them.
        obj.c(value);
      } catch(ipw61cs e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }

  [BrowsableAttribute(true)]
  [CategoryAttribute("SysLog")]
  [DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  [DefaultValue("")]
  [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
  public String LocalHost {
    get {
      return obj.a5();
    }
    set {
      try {
        // Unlike the RemoteHost setter, this one passes the raw string without converting it
        // through ipw61aa.a.
        obj.c(value);
      } catch(ipw61cs e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }

  [BrowsableAttribute(true)]
  [CategoryAttribute("SysLog")]
  [DescriptionAttribute("The port in the local host where Syslog binds.")]
  [DefaultValue(514)]
  public int LocalPort {
    get {
      return obj.be();
    }
    set {
      try {
        obj.ak(value);
      } catch(ipw61cs e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }

  [BrowsableAttribute(true)]
  [CategoryAttribute("SysLog")]
  [DescriptionAttribute("Sets a specific host for outgoing log packets.")]
  [DefaultValue("255.255.255.255")]
  public String RemoteHost {
    get {
      return obj.bb();
    }
    set {
      try {
        obj.f(ipw61aa.a(value));
      } catch(ipw61cs e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }

  [BrowsableAttribute(true)]
  [CategoryAttribute("SysLog")]
  [DescriptionAttribute("Sets a specific port for outgoing log packets.")]
  [DefaultValue(514)]
  public int RemotePort {
    get {
      return obj.bd();
    }
    set {
      try {
        obj.ag(value);
      } catch(ipw61cs e) {
        throw new BribeNexSyslogException(e);
      }
    }
  }

  public String Config(String configurationString) {
    try {
      // The string is converted into ipw61aa for the engine, and the result is converted back.
      return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
    } catch(ipw61cs e) {
      throw new BribeNexSyslogException(e);
    }
  }

  public void DoEvents() {
    try {
      obj.cx();
    } catch(ipw61cs e) {
      throw new BribeNexSyslogException(e);
    }
  }

  public void SendPacket(int facility, int severity, String message) {
    try {
      // Facility and severity are passed through unchecked; any range check is left to the engine.
      obj.a(facility, severity, ipw61aa.a(message));
    } catch(ipw61cs e) {
      throw new BribeNexSyslogException(e);
    }
  }
}
}
