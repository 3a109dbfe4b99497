/*
 * Wraps a core connection object, ipw61cc, as an ASP.NET control that exposes properties, methods
 * and events for a network connection. Every setter and method forwards to obj and rethrows a core
 * ipw61cs as BribeNexIpportException. The core calls back through the ipw61d2 interface, and those
 * callbacks raise the public events with newly built argument objects. Init creates and seeds obj
 * before it runs one of several license paths, and Dispose releases the license and then obj.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;

namespace nsoftware.BribeNex {

[LicenseProvider(typeof(IpportExtraValues)),
 DefaultEvent("OnReadyToSend")]
public class Ipport: System.Web.UI.Control, nsoftware.core.ipw61d2
{
  /// <summary>
  /// The core object that every member delegates to. It stays null if the ipw61cc constructor
  /// throws the ipw61cs that Init catches.
  /// </summary>
  internal nsoftware.core.ipw61cc obj;

  /// <summary>
  /// Set only in the last branch of Init, from LicenseManager.Validate; every other path leaves it
  /// null, and MyDispose releases it.
  /// </summary>
  private License lob;

  // Use the LockContext trick to get MS.NET to surface a context
  private static readonly object licenseManagerLock = new object();

  /// <summary>
  /// HttpContext.Current is read in its own method so that GetHttpContext can catch any exception
  /// from that access and return null instead.
  /// </summary>
  private static object GetHttpContextBase() {
    Object ctxObj = HttpContext.Current;
    return ctxObj;
  }
  private static object GetHttpContext() {
    try { return GetHttpContextBase(); } catch { return null; }
  }
  private static bool FromLocalHostBase() {
    Object ctxObj = GetHttpContext();
    if (ctxObj != null) {
      try {
        HttpContext ctx = (HttpContext)ctxObj;
        String serverIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
        if (ctx.Request.UserHostAddress.Equals(serverIP)) return true;
        if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
      } catch(Exception e) {
      }
    }
    return false;
  }
  /// <summary>
  /// This outer catch means FromLocalHost never throws, so Init can use it directly as a branch
  /// condition.
  /// </summary>
  private static bool FromLocalHost() {
    try { return FromLocalHostBase(); } catch { return false; }
  }


  /// <summary>
  /// Format string for the placeholder table: {0} is the control itself through its ToString, {1}
  /// is its ID and {2} is a line of text.
  /// </summary>
  private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
                                             "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
                                             "              <tr><td>{2}</td></tr>\r\n" +
                                             "            </table>";
  /// <summary>
  /// All four constructors funnel into Init; a null container skips registration, and a null
  /// initstr selects one of the LicenseManager-based paths.
  /// </summary>
  public Ipport() {
    this.Init((IContainer) null, null);
  }
  public Ipport(IContainer container) {
    this.Init(container, null);
  }
  public Ipport(string initstr) {
    this.Init(null, initstr);
  }
  public Ipport(IContainer container, string initstr) {
    this.Init(container, initstr);
  }
  /// <summary>
  /// Registers with the container, builds obj with this as both arguments and seeds its settings,
  /// then picks a license path. An init string goes to ipw61e5.a, a local request skips licensing,
  /// a web runtime validates under a temporary license context, and any other case validates
  /// normally and keeps the license.
  /// </summary>
  private void Init(IContainer container, string initstr) {
    if (container != null) container.Add(this);

    try {
      obj = new nsoftware.core.ipw61cc(this, this);
  
      // These seeds match the DefaultValue attributes below: empty EOL, firewall host, password,
      // user and remote host; zero firewall port, firewall type, local port, remote port and
      // timeout; KeepAlive false and Linger true.
      obj.j(new byte[]{});
      obj.bg(nsoftware.core.j2cs.ipw61aa.a(""));
      obj.bb(nsoftware.core.j2cs.ipw61aa.a(""));
      obj.ar(0);
      obj.@as(0);
      obj.bc(nsoftware.core.j2cs.ipw61aa.a(""));
      obj.f(false);
      obj.i(true);
      obj.at(0);
      obj.be(nsoftware.core.j2cs.ipw61aa.a(""));
      obj.ap(0);
      obj.al(0);
    }
    catch (nsoftware.core.ipw61cs e) { }
    
    // Only one branch runs; in the local-request case nothing is validated and lob stays null.
    if (initstr != null) {
      nsoftware.core.ipw61e5.a(11, typeof(Ipport), initstr);
    } else if (FromLocalHost()) {
      // no-op
    } else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
      // Locking on typeof(LicenseManager) serializes this swap of the process-wide CurrentContext
      // with any other code that takes the same lock. An ipw61a8 context is installed and locked,
      // Validate runs against it, and the finally block unlocks it and restores the previous
      // context whether or not Validate threw.
      lock(typeof(LicenseManager)) {
        LicenseContext oldLicenseContext = LicenseManager.CurrentContext;
        try {
          LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
          LicenseManager.LockContext(licenseManagerLock);
          // The returned license is not stored, so lob stays null on this path.
          LicenseManager.Validate(typeof(Ipport), this);
        } catch (Exception e) {
          int _code = 0;
          // A failed validation is not rethrown; ipw61e5.a is called with the same arguments the
          // provider uses, and its result is ignored.
          nsoftware.core.ipw61e5.a(11, typeof(Ipport), ref _code);
        } finally { // Undo our mess so we don't screw up a contining VM
          LicenseManager.UnlockContext(licenseManagerLock);
          LicenseManager.CurrentContext = oldLicenseContext;
        }
      }
    } else {
      // LicenseManager.Validate throws a LicenseException when the provider returns no license,
      // which makes the constructor fail; otherwise the license is kept for MyDispose.
      lob = LicenseManager.Validate(typeof(Ipport), this);
    }
  }
  /// <summary>
  /// Releases the license before the core object. Dispose calls base.Dispose in a finally block, so
  /// the base control is disposed even if this throws.
  /// </summary>
  private void MyDispose() {
    if (lob != null) {
      lob.Dispose();
      lob = null;
    }
        obj.Dispose();
  }
  public override void Dispose() {
    try { MyDispose(); } finally { base.Dispose(); }
  }

  /// <summary>
  /// Writes the HTML placeholder only when there is no current HttpContext; during a live request
  /// the control emits nothing.
  /// </summary>
  protected override void Render(HtmlTextWriter output) {
    if (HttpContext.Current == null) output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
  }

  /// <summary>
  /// Each event below is raised from the matching ipw61d2 callback further down, at a time the core
  /// chooses.
  /// </summary>
  [Description("Fired immediately after a connection completes (or fails).")]
  public event OnConnectedHandler OnConnected;
  public delegate void OnConnectedHandler(object sender, IpportConnectedEventArgs e);

  [Description("Fired to indicate changes in connection state.")]
  public event OnConnectionStatusHandler OnConnectionStatus;
  public delegate void OnConnectionStatusHandler(object sender, IpportConnectionStatusEventArgs e);

  [Description("Fired when data (complete lines) comes in.")]
  public event OnDataInHandler OnDataIn;
  public delegate void OnDataInHandler(object sender, IpportDataInEventArgs e);

  [Description("Fired when a connection is closed.")]
  public event OnDisconnectedHandler OnDisconnected;
  public delegate void OnDisconnectedHandler(object sender, IpportDisconnectedEventArgs e);

  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(object sender, IpportErrorEventArgs e);

  [Description("Fired when IPPort is ready to send data.")]
  public event OnReadyToSendHandler OnReadyToSend;
  public delegate void OnReadyToSendHandler(object sender, IpportReadyToSendEventArgs e);

  /// <summary>
  /// Every callback follows one pattern: it returns at once if nobody has subscribed, copies the
  /// core values into a new argument object and converts ipw61aa strings with ipw61aa.a. Any
  /// exception a handler throws is swallowed, so it never reaches the core.
  /// </summary>
  void nsoftware.core.ipw61d2.a(int statusCode, nsoftware.core.j2cs.ipw61aa description) {
    if (OnConnected != null) {
      IpportConnectedEventArgs  e = new IpportConnectedEventArgs();
      e._StatusCode = statusCode;
      e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
      try {
        OnConnected(this, e);
      } catch (Exception ex) {}
    }
  }

  void nsoftware.core.ipw61d2.a(nsoftware.core.j2cs.ipw61aa connectionEvent, int statusCode, nsoftware.core.j2cs.ipw61aa description) {
    if (OnConnectionStatus != null) {
      IpportConnectionStatusEventArgs  e = new IpportConnectionStatusEventArgs();
      e._ConnectionEvent = nsoftware.core.j2cs.ipw61aa.a(connectionEvent);
      e._StatusCode = statusCode;
      e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
      try {
        OnConnectionStatus(this, e);
      } catch (Exception ex) {}
    }
  }

  /// <summary>
  /// The received array is assigned by reference with no conversion, and the EOL flag passes
  /// through unchanged.
  /// </summary>
  void nsoftware.core.ipw61d2.a(byte[] text, bool EOL) {
    if (OnDataIn != null) {
      IpportDataInEventArgs  e = new IpportDataInEventArgs();
      e._TextB = text;
      e._EOL = EOL;
      try {
        OnDataIn(this, e);
      } catch (Exception ex) {}
    }
  }

  void nsoftware.core.ipw61d2.b(int statusCode, nsoftware.core.j2cs.ipw61aa description) {
    if (OnDisconnected != null) {
      IpportDisconnectedEventArgs  e = new IpportDisconnectedEventArgs();
      e._StatusCode = statusCode;
      e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
      try {
        OnDisconnected(this, e);
      } catch (Exception ex) {}
    }
  }

  void nsoftware.core.ipw61d2.c(int errorCode, nsoftware.core.j2cs.ipw61aa description) {
    if (OnError != null) {
      IpportErrorEventArgs  e = new IpportErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
      try {
        OnError(this, e);
      } catch (Exception ex) {}
    }
  }

  /// <summary>
  /// Carries no data; the argument object only fills the handler signature.
  /// </summary>
  void nsoftware.core.ipw61d2.a() {
    if (OnReadyToSend != null) {
      IpportReadyToSendEventArgs  e = new IpportReadyToSendEventArgs();
      try {
        OnReadyToSend(this, e);
      } catch (Exception ex) {}
    }
  }

  /// <summary>
  /// Always reads as an empty string and ignores writes. Its Editor attribute makes the property
  /// grid open AboutIpportTypeEditor for it.
  /// </summary>
  [ParenthesizePropertyNameAttribute(true),
   Editor(typeof(AboutIpportTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  public string About {
    get { string ret = ""; return ret;}
    set {}
  }
  
  [Browsable(false),
   DefaultValue(true),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("Enables or disables data reception (the DataIn event)."),
   Category("IPPort")]
  public bool AcceptData {
    get
    {
      // Getters call obj without a try block, so an ipw61cs thrown by a read reaches the caller
      // unwrapped.
      bool retval = obj.cb();
      return retval;
    }
    set
    {
      // Core exceptions are rethrown as BribeNexIpportException. Any other exception passes through
      // unchanged.
      try
      {
        obj.g(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(false),
   DefaultValue(0),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("The number of bytes actually sent after an assignment to DataToSend ."),
   Category("IPPort")]
  public int BytesSent {
    // There is no setter, so this only reports what obj.cj returns.
    get
    {
      int retval = obj.cj();
      return retval;
    }
  }

  [Browsable(false),
   DefaultValue(false),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("Triggers a connection or disconnection."),
   Category("IPPort")]
  public bool Connected {
    // Reads obj.bs and writes obj.e, while Connect and Disconnect use different core calls, obj.c
    // and obj.aj.
    get
    {
      bool retval = obj.bs();
      return retval;
    }
    set
    {
      try
      {
        obj.e(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  /// <summary>
  /// Write-only: there is no getter. DataToSend converts a string with ipw61i.a and hands it to the
  /// same obj.h.
  /// </summary>
  [Browsable(false),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("A string of data to be sent to the remote host."),
   Category("IPPort")]
  public byte[] DataToSendB {
    set
    {
      try
      {
        obj.h(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(false),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("A string of data to be sent to the remote host.")]
  public string DataToSend {
    set
    {
      try
      {
        obj.h(nsoftware.core.j2cs.ipw61i.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }
  /// <summary>
  /// Passes the array with an offset and a length to obj.c, so a caller can supply part of a
  /// buffer; for example, offset 2 and length 3 cover indexes 2 to 4.
  /// </summary>
  public void SetDataToSend(byte[] value, int offset, int length)
  {
    try
    {
      obj.c(value, offset, length);
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  

  [Browsable(false),
   Description("Used to break the incoming data stream into chunks separated by EOL."),
   Category("IPPort")]
  public byte[] EOLB {
    // EOLB and EOL share one core value, with EOL converting through ipw61i.a in both directions,
    // so setting either one changes what the other reads.
    get
    {
      byte[] retval = obj.ci();
      return retval;
    }
    set
    {
      try
      {
        obj.j(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Description("Used to break the incoming data stream into chunks separated by EOL."),
   Browsable(true)]
  public string EOL {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61i.a(obj.ci());
      return retval;
    }
    set
    {
      try
      {
        obj.j(nsoftware.core.j2cs.ipw61i.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }
  /// <summary>
  /// Like SetDataToSend, this passes a buffer with an offset and a length to the core, here to the
  /// three-argument obj.f.
  /// </summary>
  public void SetEOL(byte[] value, int offset, int length)
  {
    try
    {
      obj.f(value, offset, length);
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  

  /// <summary>
  /// The firewall strings convert through ipw61aa.a on both get and set, and Init seeds all
  /// firewall settings to match their DefaultValue attributes.
  /// </summary>
  [Browsable(true),
   Description("Name or IP address of firewall (optional)."),
   DefaultValue(""),
   Category("Firewall")]
  public string FirewallHost {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cl());
      return retval;
    }
    set
    {
      try
      {
        obj.bg(nsoftware.core.j2cs.ipw61aa.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   Description("A password if authentication is to be used when connecting through the firewall."),
   DefaultValue(""),
   Category("Firewall")]
  public string FirewallPassword {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cv());
      return retval;
    }
    set
    {
      try
      {
        obj.bb(nsoftware.core.j2cs.ipw61aa.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   Description("Port of the firewall to connect to."),
   DefaultValue(0),
   Category("Firewall")]
  public int FirewallPort {
    get
    {
      int retval = obj.cq();
      return retval;
    }
    set
    {
      try
      {
        obj.ar(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  /// <summary>
  /// A plain cast in both directions, so an int from the core that no IpportFirewallTypes member
  /// names still comes back as that number.
  /// </summary>
  [Browsable(true),
   Description("Determines the type of firewall to connect through."),
   DefaultValue(0),
   Category("Firewall")]
  public IpportFirewallTypes FirewallType {
    get
    {
      IpportFirewallTypes retval = (IpportFirewallTypes)obj.cm();
      return retval;
    }
    set
    {
      try
      {
        obj.@as((int)value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   Description("A user name if authentication is to be used connecting through a firewall."),
   DefaultValue(""),
   Category("Firewall")]
  public string FirewallUser {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cc());
      return retval;
    }
    set
    {
      try
      {
        obj.bc(nsoftware.core.j2cs.ipw61aa.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(false),
   Description("When True, KEEPALIVE packets are enabled (for long connections)."),
   Category("IPPort")]
  public bool KeepAlive {
    get
    {
      bool retval = obj.br();
      return retval;
    }
    set
    {
      try
      {
        obj.f(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(true),
   Description("When set to True, connections are terminated gracefully."),
   Category("IPPort")]
  public bool Linger {
    get
    {
      bool retval = obj.ck();
      return retval;
    }
    set
    {
      try
      {
        obj.i(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  /// <summary>
  /// Unlike the other string settings, LocalHost is not seeded in Init, so its first read returns
  /// whatever obj.cd holds.
  /// </summary>
  [Browsable(true),
   DefaultValue(""),
   Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Category("IPPort")]
  public string LocalHost {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cd());
      return retval;
    }
    set
    {
      try
      {
        obj.ba(nsoftware.core.j2cs.ipw61aa.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(0),
   Description("The TCP port in the local host where IPPort binds."),
   Category("IPPort")]
  public int LocalPort {
    get
    {
      int retval = obj.co();
      return retval;
    }
    set
    {
      try
      {
        obj.at(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(""),
   Description("The address of the remote host.  Domain names are resolved to IP addresses."),
   Category("IPPort")]
  public string RemoteHost {
    get
    {
      string retval = nsoftware.core.j2cs.ipw61aa.a(obj.bt());
      return retval;
    }
    set
    {
      try
      {
        obj.be(nsoftware.core.j2cs.ipw61aa.a(value));
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(0),
   Description("The TCP port in the remote host."),
   Category("IPPort")]
  public int RemotePort {
    get
    {
      int retval = obj.bq();
      return retval;
    }
    set
    {
      try
      {
        obj.ap(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  /// <summary>
  /// Writes through obj.j(bool), an overload separate from the obj.j(byte[]) that EOLB uses.
  /// </summary>
  [Browsable(false),
   DefaultValue(false),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
   Description("Special mode for line-oriented protocols."),
   Category("IPPort")]
  public bool SingleLineMode {
    get
    {
      bool retval = obj.cu();
      return retval;
    }
    set
    {
      try
      {
        obj.j(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }

  [Browsable(true),
   DefaultValue(0),
   Description("A timeout for the component."),
   Category("IPPort")]
  public int Timeout {
    get
    {
      int retval = obj.cy();
      return retval;
    }
    set
    {
      try
      {
        obj.al(value);
      }
      catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
    }
  }
  /// <summary>
  /// Passes the configuration string to obj.bi and returns its reply converted back with ipw61aa.a.
  /// </summary>
  public string Config(string configurationString)
  {
    try
    {
      return nsoftware.core.j2cs.ipw61aa.a(obj.bi(nsoftware.core.j2cs.ipw61aa.a(configurationString)));
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  /// <summary>
  /// Hands host and port straight to obj.c; this method does not assign RemoteHost or RemotePort.
  /// </summary>
  public void Connect(string host, int port)
  {
    try
    {
      obj.c(nsoftware.core.j2cs.ipw61aa.a(host), port);
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  
  /// <summary>Terminates the connection.</summary>
  public void Disconnect()
  {
    try
    {
      obj.aj();
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  public void DoEvents()
  {
    try
    {
      obj.cx();
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  /// <summary>
  /// Returns the text from obj.cs converted with ipw61aa.a.
  /// </summary>
  public string GetLine()
  {
    try
    {
      return nsoftware.core.j2cs.ipw61aa.a(obj.cs());
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  /// <summary>Sends a block of data.</summary>
  /// <param name="text">A byte array containing the data to send.</param>
  public void Send(byte[] text)
  {
    try
    {
      // Uses the one-argument obj.c(byte[]), a different overload from the buffer-slice form that
      // SetDataToSend calls.
      obj.c(text);
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  /// <summary>
  /// Converts text with ipw61aa.a, not the ipw61i.a that DataToSend uses, before passing it to
  /// obj.bd.
  /// </summary>
  public void SendLine(string text)
  {
    try
    {
      obj.bd(nsoftware.core.j2cs.ipw61aa.a(text));
    }
    catch(nsoftware.core.ipw61cs e) { throw new BribeNexIpportException(e); }
  }
  

}// class Ipport

  

} // namespace
