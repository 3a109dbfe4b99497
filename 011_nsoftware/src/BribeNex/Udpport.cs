using System;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
  /// <summary>   <p>The Udpport component sends data to and receives data from hosts on the Internet using the User Datagram Protocol (UDP).</p>
  /// <p>To send data to a remote host, set RemoteHost and RemotePort appropriately and call the Send method or set the DataToSend property. To receive data sent from a remote host, AcceptData must be set to true and OnDataIn must be handled.</p>
  /// </summary>
  [LicenseProvider(typeof(UdpportExtraValues))]
  [DefaultEvent("OnReadyToSend")]
  public class Udpport : System.Web.UI.Control, ipw61bk {

    /// <summary> A dynamically allocated object that provides access to unmanaged BribeNex classes (advanced).</summary>
    internal ipw61ao obj;

    System.ComponentModel.License lob = null;

    private static readonly object licenseManagerLock = new object();



    #region Runtime detection

    /// <summary>
    /// Kept as a separate method so that reading HttpContext.Current is isolated from its callers.
    /// </summary>
    static private object GetHttpContextBase()
    {
      object context = System.Web.HttpContext.Current;
      return context;
    }

    /// <summary>
    /// Returns null both when there is no current request and when reading the context throws.
    /// </summary>
    static private object GetHttpContext()
    {
      try
      {
        return GetHttpContextBase();
      }
      catch 
      {
        return null;
      }
    }

    /// <summary>
    /// Returns true only when an HTTP request is in progress and its client address equals this
    /// host's first address or starts with "127.0.0.".
    /// </summary>
    static bool FromLocalHostBase()
    {
      // on some systems the HttpContext.Current property introduces a LinkDemand by default which breaks certian licensing designer scenarios, this isolates it
      System.Object httpCtx = GetHttpContext();
      if (httpCtx != null)
      {
        try 
        {
          System.Web.HttpContext hc = (System.Web.HttpContext)httpCtx;
          // Only the first resolved address of this machine is compared, so a request arriving on
          // another local interface does not match here and falls through to the loopback check.
          String thishost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (hc.Request.UserHostAddress.Equals(thishost))
            return true;
          // Any 127.0.0.x client counts as local; other loopback forms, such as IPv6 "::1", do not
          // match this prefix.
          if (hc.Request.UserHostAddress.StartsWith("127.0.0."))
            return true;
        }
        catch (Exception)
        {
        }
      }
      return false;
    }

    /// <summary>
    /// Any exception from the check, including one raised while the inner method is prepared for
    /// its first call, makes the request count as non-local.
    /// </summary>
    static bool FromLocalHost()
    {
      // on some systems the HttpContext.Current property introduces a LinkDemand by default which breaks certain licensing designer scenarios. This function is a wrapper for the call to FromLocalHostBase()
      try
      {
        return FromLocalHostBase();
      }
      catch 
      {
        return false;
      }

    }

    #endregion


    /// <summary> Creates a new instance of Udpport with default initialization.</summary>
    public Udpport() : this((System.ComponentModel.IContainer)null, null) {}


    /// <summary> Creates a new instance of Udpport with the given container.</summary>
    /// <param name="container"> An object implementing System.ComponentModel.IContainer that represents the container for the component.</param>
    public Udpport(System.ComponentModel.IContainer container) : this(container, null) {}

    /// <summary> Creates a new instance of Udpport with the given InitString.</summary>
    /// <param name="initstr"> An initialization string sent to the control designer.</param>
    public Udpport(string initstr) : this(null, initstr) {}

    /// <summary> Creates a new instance of Udpport with the given container and InitString.</summary>
    /// <param name="container"> An object implementing System.ComponentModel.IContainer that represents the container for the component.</param>
    /// <param name="initstr"> An initialization string sent to the control designer.</param>
    public Udpport(System.ComponentModel.IContainer container, string initstr)
    {
      // Constructor order matters: the inner object and its defaults are set up before any licence
      // step runs, so a licence failure still leaves a usable obj for Dispose.
      string init = initstr;
      if (container != null)
        container.Add(this);
      try {
          // Failures while building or initialising obj are swallowed, which leaves obj null or
          // partly initialised; property access and Dispose then depend on that outcome.
          obj  = new ipw61ao(this, this);
          // The local port, remote port and time-to-live start at 0 and the remote host starts
          // empty, matching the DefaultValue attributes on those properties.
          obj.ak(0);
          obj.f(nsoftware.core.j2cs.ipw61aa.a(""));
          obj.ag(0);
          obj.aj(0);
      }
      catch (ipw61cs) {
      }
      // When an init string is given it is passed on and no LicenseManager validation runs in this
      // constructor.
      if (init != null) {
        ipw61e5.a(13, typeof(Udpport), init);
        return;
      }
      else if (FromLocalHost()) {
        return;
      }
      else if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // The lock on the LicenseManager type keeps other threads from swapping CurrentContext
        // while it is temporarily replaced here; the finally block below always restores the saved
        // context.
        lock(typeof(System.ComponentModel.LicenseManager)) {
          System.ComponentModel.LicenseContext ctx = System.ComponentModel.LicenseManager.CurrentContext;
          try {
            // A custom context is installed only for this Validate call and is locked with a
            // private object so no other caller can replace it meanwhile.
            System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
            System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
            System.ComponentModel.LicenseManager.Validate(typeof(Udpport), this);
          }
          catch (Exception) {
            int errorCode = 0;
            ipw61e5.a(13, typeof(Udpport), ref errorCode);
          }
          finally {
             System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
             System.ComponentModel.LicenseManager.CurrentContext = ctx;
          }
        }
      }
      else {
        // The licence returned here is kept in lob so that Dispose can release it.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Udpport), this);
      }
      return;
    }

    /// <summary>
    /// lob is cleared after disposal so a second call does not dispose it again; obj is disposed
    /// every time and is not null-checked.
    /// </summary>
    private void MyDispose() {
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    ///<summary>
    ///      Cleans up class resources.
    ///      Overrides Control.Dispose().
    ///      </summary>
    public override void Dispose()
    {
      // base.Dispose runs in finally so the control is disposed even if releasing the licence or
      // obj throws.
      try {  MyDispose(); }
      finally 
      {
        base.Dispose();
      }
    }
    
    /// <summary>
    /// Placeholders: {0} is the control itself via ToString, {1} is its ID and {2} is the footer
    /// text.
    /// </summary>
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;"
      + "border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n"
      + "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n"
      + "              <tr><td>{2}</td></tr>\r\n"
      + "            </table>";

    protected override void Render(System.Web.UI.HtmlTextWriter output) 
    {
      // Outside a request, as on a design surface, a placeholder box is drawn; during a real
      // request nothing is rendered.
      if (System.Web.HttpContext.Current == null) { // only when testing at designtime
        output.Write(string.Format(aspxRenderTemplate,  this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }
    
    


    /// <summary> Displays an About box narrative in the properties window.</summary>
    [EditorAttribute(typeof(AboutUdpportTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), ParenthesizePropertyName(true)]
    public string About { 
      // The value is always empty and writes are ignored; the property exists only to host the
      // About editor in the property grid.
      get { return ""; } 
      
      set { } 
    }
    

    /// <summary> Handler for the OnDataIn event.</summary>
    public delegate void OnDataInHandler(object sender, UdpportDataInEventArgs e);

    /// <summary> Handler for the OnError event.</summary>
    public delegate void OnErrorHandler(object sender, UdpportErrorEventArgs e);

    /// <summary> Handler for the OnReadyToSend event.</summary>
    public delegate void OnReadyToSendHandler(object sender, UdpportReadyToSendEventArgs e);

    /// <summary> Fired when data is received.</summary>
    [DescriptionAttribute("Fired when data is received.")]
    public event OnDataInHandler OnDataIn;

    /// <summary> Information about errors during data delivery.</summary>
    [DescriptionAttribute("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;

    /// <summary> Fired when the component is ready to send data.</summary>
    [DescriptionAttribute("Fired when the component is ready to send data.")]
    public event OnReadyToSendHandler OnReadyToSend;
    
    /// <summary>
    /// No event args are built when no handler is attached. Exceptions thrown by handlers are
    /// swallowed so they never reach the caller that raised the event.
    /// </summary>
    void ipw61bk.a(byte[] datagram, nsoftware.core.j2cs.ipw61aa sourceAddress, int sourcePort) {
      if (OnDataIn == null)
        return;
      UdpportDataInEventArgs e = new UdpportDataInEventArgs();
      e._DatagramB = datagram;
      // The source address is converted from the internal string type before the handler sees it.
      e._SourceAddress = nsoftware.core.j2cs.ipw61aa.a(sourceAddress);
      e._SourcePort = sourcePort;
      try
      {
        OnDataIn(this, e);
      } catch {}
    }

    /// <summary>
    /// Same pattern as DataIn: skip when nobody listens and swallow handler exceptions.
    /// </summary>
    void ipw61bk.a(int errorCode, nsoftware.core.j2cs.ipw61aa description) {
      if (OnError == null)
        return;
      UdpportErrorEventArgs e = new UdpportErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
      try
      {
        OnError(this, e);
      } catch {}
    }

    /// <summary>
    /// The ReadyToSend args carry no data; the event only signals that sending may proceed.
    /// </summary>
    void ipw61bk.a() {
      if (OnReadyToSend == null)
        return;
      UdpportReadyToSendEventArgs e = new UdpportReadyToSendEventArgs();
      try
      {
        OnReadyToSend(this, e);
      } catch {}
    }
    /// <summary> If set to True, the component accepts incoming data (the component will fire a DataIn event when data is available).  </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("UDPPort"), DefaultValue(true), DescriptionAttribute("Enables or disables data reception (the DataIn event).")]
    public bool AcceptData { 
      get {
        bool ret = obj.a4();
        return ret;
      } 
      set {
        try {
          // Failures from the inner object are rethrown as BribeNexUdpportException; every setter
          // and method below follows the same rule.
          obj.i(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>Enables or disables sending and receiving of data.  </summary>
    ///<remarks>
    ///      This property is not available at design time.
    ///</remarks>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("UDPPort"), DefaultValue(false)]
    [DescriptionAttribute("Enables or disables sending and receiving of data.")]
    public bool Active { 
      get {
        bool ret = obj.z();
        return ret;
      } 
      set {
        try {
          obj.c(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>[Write-only] Allows data to be sent from type byte[].  </summary>
    /// <remarks>
    /// This property is not available at design time.
    ///</remarks>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("UDPPort")]
    [DescriptionAttribute("A string of data to be sent to the remote host.  Write-only property.")]
    [Browsable(false)]
      public byte[] DataToSendB {
      set {
        try {
          // Writing this property hands the bytes to the inner object for sending; there is no
          // getter.
          obj.a(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
      /// <summary>[Write-only] Allows convenient string data to be sent.  </summary>
      /// <remarks>
      /// This property is not available at design time.
    ///</remarks>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [DescriptionAttribute("A string of data to be sent to the remote host.  Write-only property.")]
      public string DataToSend {
      set {
        try {
          // The string is converted to bytes before it is handed to the same setter as
          // DataToSendB.
          obj.a(nsoftware.core.j2cs.ipw61i.a(value));
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }


    /// <summary>Sets a chunk of data of type byte[] to be sent.  </summary>
    public void SetDataToSend(byte[] value, int offset, int length) {
      try {
        // offset and length pick a slice of value; checking that they lie inside the array is left
        // to the inner object.
        obj.c(value, offset, length);
      }
      catch (ipw61cs e) {
        throw new BribeNexUdpportException(e);
      }
    }
    
    /// <summary>If set to True, forces the socket to send data directly to interface (no routing).  </summary>
    [Browsable(false), DefaultValue(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("UDPPort")]
    [DescriptionAttribute("If set to True, forces the socket to send data directly to interface (no routing).")]
    public bool DontRoute { 
      get {
        bool ret = obj.a8();
        return ret;
      } 
      set {
        try {
          obj.g(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.  </summary>
    ///<remarks> Primarily used in multihomed systems.
    ///<p> When blank (the default), the component will select an IP interface and bind to it automatically.</p>
    ///</remarks>
    [Browsable(true), DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("UDPPort")]
    [DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost { 
      get {
        string ret = obj.a5();
        return ret;
      } 
      set {
        try {
          obj.c(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>The UDP port in the local host where UDPPort binds.  </summary>
    [Browsable(true), DefaultValue(0), Category("UDPPort")]
    [DescriptionAttribute("The UDP port in the local host where UDPPort binds.")]
    public int LocalPort { 
      get {
        int ret = obj.be();
        return ret;
      } 
      set {
        try {
          obj.ak(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>The address of the remote host.  Domain names are resolved to IP addresses.  </summary>
    ///<remarks>
    ///This is the IP address or domain name of the remote host to communicate with.
    ///</remarks>
    [Browsable(true), DefaultValue(""), Category("UDPPort")]
    [DescriptionAttribute("The address of the remote host.  Domain names are resolved to IP addresses.")]
    public string RemoteHost { 
      get {
        string ret = obj.bb();
        return ret;
      } 
      set {
        try {
          // The host string is converted to the internal string type on the way in, and the getter
          // returns a plain string.
          obj.f(nsoftware.core.j2cs.ipw61aa.a(value));
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>The UDP port in the remote host.  </summary>
    ///<remarks>
    ///This property indicates the port number on the remote host to communicate with.
    ///</remarks>
    [Browsable(true), DefaultValue(0), Category("UDPPort")]
    [DescriptionAttribute("The UDP port in the remote host.")]
    public int RemotePort { 
      get {
        int ret = obj.bd();
        return ret;
      } 
      set {
        try {
          obj.ag(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary>The maximum number of subnets that a datagram can traverse.  </summary>
    [DefaultValue(0), Category("UDPPort"), Browsable(true)]
    [DescriptionAttribute("The maximum number of subnets that a datagram can traverse.")]
    public int TimeToLive { 
      get {
        int ret = obj.bi();
        return ret;
      } 
      set {
        try {
          // The default of 0 is passed through unchanged; a range check, if any, belongs to the
          // inner object.
          obj.aj(value);
        }
        catch (ipw61cs e) {
          throw new BribeNexUdpportException(e);
        }
      }
    }
    
    /// <summary> Performs a configuration. </summary>
    public string Config(string configurationString) {
      try {
        // Both the argument and the result go through the internal string conversion.
        return nsoftware.core.j2cs.ipw61aa.a(obj.bi(nsoftware.core.j2cs.ipw61aa.a(configurationString)));
      }
      catch (ipw61cs e) {
        throw new BribeNexUdpportException(e);
      }
    }

    /// <summary> This method processes events that are queued. </summary>
    public void DoEvents() {
      try {
        obj.cx();
      }
      catch (ipw61cs e) {
        throw new BribeNexUdpportException(e);
      }
    }
    /// <summary> Sends the specified data to RemoteHost. </summary>
    public void Send(byte[] text) {
      try {
        obj.h(text);
      }
      catch (ipw61cs e) {
        throw new BribeNexUdpportException(e);
      }
    }

  }

  /// <summary>
  /// Licence provider named by the LicenseProvider attribute on Udpport.
  /// </summary>
  internal class UdpportExtraValues : System.ComponentModel.LicenseProvider {
    public override System.ComponentModel.License 
      GetLicense(System.ComponentModel.LicenseContext context, Type type, Object instance, bool allowExceptions) {
      int errorCode = 0;
      ipw61et license = null;
      // With no context it returns null rather than a licence object.
      if (context == null) {
        return license;
      }
      else if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        string licenseKey = context.GetSavedLicenseKey(type, null);
        // The saved key is missing and there is no entry assembly, which is the case when the code
        // is hosted rather than started from an executable, so the key is fetched another way.
        if (licenseKey == null && System.Reflection.Assembly.GetEntryAssembly() == null) {
          licenseKey = ipw61e5.a( 13, type, ref errorCode);
        }
        if (licenseKey != null)
        license = new ipw61et(ipw61em.c(nsoftware.core.j2cs.ipw61aa.a(licenseKey + '\0')));
        ipw61e5.a(13, type, license);
        if (license != null) {
          return license; 
        }
      }

      // This part runs at design time, or when no run-time licence was produced; a key it finds is
      // saved into the context so that it can be embedded for later run-time use.
      if (license == null) {
        string key = null;
        try {
          key = ipw61e5.a( 13, type, ref errorCode );
        }
        catch (Exception) {}
        if (key != null) {
          context.SetSavedLicenseKey(type, key);
        }
      }
      // Whenever this point is reached, a licence object built from null is returned, never null.
      return new ipw61et(null);
    }
  }

}
