using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61f = nsoftware.core.ipw61f;

namespace nsoftware.BribeNex {
  /// <summary>
  ///   The IPInfo TWA allows the user to obtain the needed host configuration.
  /// </summary>
  [LicenseProviderAttribute(typeof(IpinfoExtraValues))]
  [DefaultEvent("OnRequestComplete")]
  public class Ipinfo : System.Web.UI.Control, nsoftware.core.ipw61bw {
    internal ipw61f obj;
    
    /**
     * A PUBLIC KEY is required in the constructor when using a TRIAL version.
     */
    private static readonly object licenseManagerLock = new object(); //synchronization object

    private System.ComponentModel.License lob = null;
    
    
    private static object GetHttpContextBase() {
      return System.Web.HttpContext.Current;
    }
    
    private static object GetHttpContext() {
      try {
        // Reading HttpContext.Current can throw outside an ASP.NET host, so any failure is treated
        // the same as having no request context.
        return GetHttpContextBase();
      }
      catch {
        return null;
      }
    }
    
    /// <summary>
    /// True only when the current request comes from this machine: either its client address equals
    /// the first resolved address of the local host name, or it is in 127.0.0.x.
    /// </summary>
    private static bool FromLocalHostBase() {
      object httpContext = GetHttpContext();
      if (httpContext != null) {
        try {
          System.Web.HttpContext context = (System.Web.HttpContext)httpContext;
          // Only the first entry of the address list is compared, so a request from another local
          // address of a multihomed machine does not match here.
          string s = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (context.Request.UserHostAddress.Equals(s)) {
            return true;
          }
          else {
            // Loopback is checked by text prefix, so only IPv4 loopback addresses in the 127.0.0.x
            // range match.
            if (context.Request.UserHostAddress.StartsWith("127.0.0.")) {
              return true;
            }
          }
        }
        catch (System.Exception) {
        }
      }
      return false;
    }
    /// <summary>
    /// Any failure, including name resolution, counts as "not local" so that the licence check
    /// below still runs.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      }
      catch {
        return false;
      }
    }
    

    /**
     * Class Constructors
     */
    
    public Ipinfo() : this(null, null) {
    }

    public Ipinfo(System.ComponentModel.IContainer container) : this(container, null) {
    }

    public Ipinfo(string initstr) : this(null, initstr) {
    }

    /// <summary>
    /// Order matters: the instance joins the container first, then the core object is created and
    /// given its defaults, and only then is the licence checked.
    /// </summary>
    public Ipinfo(System.ComponentModel.IContainer container, string initstr) {
      if (container != null) {
        container.Add(this);
      }
      string newpublicKey = initstr;
      try {
        // The core object gets this instance both as its owner and as the event sink; the ipw61bw
        // members below receive its callbacks.
        obj = new ipw61f(this ,this);
        // These starting values match the DefaultValue attributes of the properties set through
        // the same calls: AdapterIndex 1, PendingRequests 0, ServiceName "", ServicePort 0 and
        // ServiceProtocol "".
        obj.d(1);
        obj.b(0);
        obj.a("");
        obj.a(0);
        obj.e("");
      }
      catch (ipw61cs) { }
      if (newpublicKey != null) {
        // When a key is passed to the constructor it is registered directly, and LicenseManager is
        // not consulted.
        ipw61e5.a(15 , typeof(Ipinfo) , newpublicKey);
      }
      else {
        // Requests from the local machine return before any licence validation, so no licence
        // object is held for them.
        if (FromLocalHost()) {
          return;
        }
        // At run time inside a web request, validation runs under a temporary licence context
        // instead of the caller's.
        if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
          // LicenseManager.CurrentContext is process-wide, so the swap and restore are serialized
          // across all threads that construct this control.
          lock (typeof(System.ComponentModel.LicenseManager)) {
            // The caller's context is saved so it can be put back whatever happens during
            // validation.
            System.ComponentModel.LicenseContext savecontext = System.ComponentModel.LicenseManager.CurrentContext;
            try {
              System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
              // Locking the context keeps other code from replacing it while Validate runs; only
              // the same lock object can unlock it.
              System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.Validate(typeof(Ipinfo),this);
            }
            catch (System.Exception) {
              // A failed validation is not rethrown; the core registry call with t = 0 runs
              // instead and construction continues.
              int t = 0;
              ipw61e5.a(15 , typeof(Ipinfo) , ref t);
            }
            finally {
              // Unlock must come before restoring: LicenseManager refuses to change CurrentContext
              // while it is locked, so reversing these two lines would throw inside finally.
              System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
              System.ComponentModel.LicenseManager.CurrentContext = savecontext;
            }           
          }
        } else {
          // At design time, or with no request context, Validate throws when no licence is
          // granted, so construction fails. The granted licence is kept so Dispose can release it.
          lob = System.ComponentModel.LicenseManager.Validate(typeof(Ipinfo),this);
        }
      }
    }
    
    // helper function
    private void MyDispose() {
      // The licence is released and cleared first, so a repeated dispose does not dispose it
      // twice.
      if (lob != null) {
        lob.Dispose();
        lob = null;
      }
      obj.Dispose();
    }

    public override void Dispose() {
      try {
        MyDispose();
      }
      finally {
        // Base disposal runs even if releasing the licence or the core object throws.
        base.Dispose();
      }
    }

    /// <summary>
    /// Placeholders: {0} is the control itself (its ToString), {1} its ID, {2} the message text.
    /// </summary>
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

    protected override void Render(System.Web.UI.HtmlTextWriter output) {
      // Markup is written only when there is no HttpContext, that is in a designer. At run time
      // the control renders nothing.
      if (System.Web.HttpContext.Current == null) {
        output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from /n software - <a href='http://www.nsoftware.com/'>www.nsoftware.com</a>."));
      }
    }
    
    [DescriptionAttribute("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    [DescriptionAttribute("Fired after an asynchronous request completes.")]
    public event OnRequestCompleteHandler OnRequestComplete;

    /// <summary>
    /// Callback from the core for errors. Event arguments are built only when someone is
    /// subscribed.
    /// </summary>
    void ipw61bw.a(int errorCode , ipw61aa description) {
      if (OnError != null) {
        IpinfoErrorEventArgs e = new IpinfoErrorEventArgs();
        e._ErrorCode = errorCode;
        // The core text type is converted to a .NET string before it is exposed to handlers.
        e._Description = ipw61aa.a(description);
        try {
          // Exceptions from handlers are swallowed so they never propagate back into the core that
          // raised the callback.
          OnError(this , e);
        }
        catch { }
      }
    }

    /// <summary>
    /// Callback from the core when an asynchronous request finishes; it follows the same pattern as
    /// the error callback.
    /// </summary>
    void ipw61bw.a(int requestId , int statusCode , ipw61aa description) {
      if (OnRequestComplete != null) {
        IpinfoRequestCompleteEventArgs e = new IpinfoRequestCompleteEventArgs();
        e._RequestId = requestId;
        e._StatusCode = statusCode;
        e._Description = ipw61aa.a(description);
        try {
          // As with OnError, a throwing handler cannot disturb the core.
          OnRequestComplete(this , e);
        }
        catch { }
      }
    }


    /**
     * Properties
     */
    /// <summary>
    ///   The number of adapters in the system.
    /// </summary>
    [DescriptionAttribute("The number of adapters in the system.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public int AdapterCount { get {
      // Getters call the core directly and do not convert its exceptions; only setters and methods
      // wrap them in BribeNexIpinfoException.
      int retVal = obj.aa();
      return retVal;
    }
    }

    /// <summary>
    ///   The description of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The description of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterDescription { get {
      // Every Adapter* value reflects whichever adapter AdapterIndex currently selects, so set
      // AdapterIndex before reading them.
      string retVal = obj.n();
      return retVal;
    }
    }

    /// <summary>
    ///   The system index of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The system index of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public int AdapterDeviceIndex { get {
      int retVal = obj.al();
      return retVal;
    }
    }

    /// <summary>
    ///   Shows whether or not the adapter identified by AdapterIndex has DHCP Enabled.
    /// </summary>
    [DescriptionAttribute("Shows whether or not the adapter identified by AdapterIndex has DHCP Enabled.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public bool AdapterDHCPEnabled { get {
      bool retVal = obj.a();
      return retVal;
    }
    }

    /// <summary>
    ///   The DHCP server of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The DHCP server of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterDHCPServer { get {
      string retVal = obj.ad();
      return retVal;
    }
    }

    /// <summary>
    ///   The default gateway of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The default gateway of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterGateway { get {
      string retVal = obj.r();
      return retVal;
    }
    }

    /// <summary>
    ///   Sets the current adapter.
    /// </summary>
    [DescriptionAttribute("Sets the current adapter.")]
    [BrowsableAttribute(true), DefaultValue(1), CategoryAttribute("IPInfo")]
    public int AdapterIndex { get {
        // Changing this selects the adapter that all Adapter* properties report on. The
        // constructor sets it to 1.
        int retval = obj.j();
        return retval;
      }set {
      try {
        // A rejected index surfaces as BribeNexIpinfoException rather than the core exception type.
        obj.d(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   The IP address of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The IP address of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterIPAddress { get {
      string retVal = obj.ah();
      return retVal;
    }
    }

    /// <summary>
    ///   The expiration date and time of the lease obtained by the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The expiration date and time of the lease obtained by the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterLeaseExpires { get {
      string retVal = obj.ab();
      return retVal;
    }
    }

    /// <summary>
    ///   The date and time of when the current lease was obtained by the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The date and time of when the current lease was obtained by the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterLeaseObtained { get {
      string retVal = obj.u();
      return retVal;
    }
    }

    /// <summary>
    ///   The name of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The name of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterName { get {
      string retVal = obj.ae();
      return retVal;
    }
    }

    /// <summary>
    ///   Other IP addresses leased by the adapter specified by AdapterIndex , if any.
    /// </summary>
    [DescriptionAttribute("Other IP addresses leased by the adapter specified by AdapterIndex , if any.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterOtherIPAddresses { get {
      string retVal = obj.d();
      return retVal;
    }
    }

    /// <summary>
    ///   The physical address of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The physical address of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterPhysicalAddress { get {
      string retVal = obj.am();
      return retVal;
    }
    }

    /// <summary>
    ///   The primary WINS server of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The primary WINS server of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterPrimaryWINSServer { get {
      string retVal = obj.aq();
      return retVal;
    }
    }

    /// <summary>
    ///   The secondary WINS server of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The secondary WINS server of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterSecondaryWINSServer { get {
      string retVal = obj.an();
      return retVal;
    }
    }

    /// <summary>
    ///   The subnet of the adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The subnet of the adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterSubnetMask { get {
      string retVal = obj.ao();
      return retVal;
    }
    }

    /// <summary>
    ///   The type of adapter identified by AdapterIndex .
    /// </summary>
    [DescriptionAttribute("The type of adapter identified by AdapterIndex .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string AdapterType { get {
      string retVal = obj.z();
      return retVal;
    }
    }

    /// <summary>
    ///   Shows whether or not the adapter identified by AdapterIndex uses WINS.
    /// </summary>
    [DescriptionAttribute("Shows whether or not the adapter identified by AdapterIndex uses WINS.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public bool AdapterUsesWINS { get {
      bool retVal = obj.ak();
      return retVal;
    }
    }

    /// <summary>
    ///   Shows whether the adapter can act as an ARP proxy.
    /// </summary>
    [DescriptionAttribute("Shows whether the adapter can act as an ARP proxy.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public bool ARPProxy { get {
      bool retVal = obj.b();
      return retVal;
    }
    }

    /// <summary>
    ///   The DHCP Scope of the DHCP server.
    /// </summary>
    [DescriptionAttribute("The DHCP Scope of the DHCP server.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string DHCPScope { get {
      string retVal = obj.av();
      return retVal;
    }
    }

    /// <summary>
    ///   Shows whether or not the adapter identified by LocalHost has DNS Enabled.
    /// </summary>
    [DescriptionAttribute("Shows whether or not the adapter identified by LocalHost has DNS Enabled.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public bool DNSEnabled { get {
      bool retVal = obj.ai();
      return retVal;
    }
    }

    /// <summary>
    ///   The DNS server for the adapter specified by LocalHost .
    /// </summary>
    [DescriptionAttribute("The DNS server for the adapter specified by LocalHost .")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string DNSServer { get {
      string retVal = obj.aw();
      return retVal;
    }
    }

    /// <summary>
    ///   The current network domain on which the system resides.
    /// </summary>
    [DescriptionAttribute("The current network domain on which the system resides.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string DomainName { get {
      string retVal = obj.@as();
      return retVal;
    }
    }

    /// <summary>
    ///   An Internet Address in dotted format.  When set, it initiates a search for the corresponding host name.
    /// </summary>
    [DescriptionAttribute("An Internet Address in dotted format.  When set, it initiates a search for the corresponding host name.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string HostAddress { get {
        string retval = obj.x();
        return retval;
      }set {
      try {
        // This uses the string overload; the int overload of the same core name is the
        // PendingRequests setter.
        obj.b(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   Other names corresponding to the host with name HostName.
    /// </summary>
    [DescriptionAttribute("Other names corresponding to the host with name HostName.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string HostAliases { get {
      string retVal = obj.at();
      return retVal;
    }
    }

    /// <summary>
    ///   The Domain Name of an Internet host.  When set, it initiates a search for the corresponding address(es).
    /// </summary>
    [DescriptionAttribute("The Domain Name of an Internet host.  When set, it initiates a search for the corresponding address(es).")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string HostName { get {
        string retval = obj.m();
        return retval;
      }set {
      try {
        // Setting this starts a lookup, so the related values such as HostAddress, HostAliases and
        // OtherAddresses may change afterwards.
        obj.f(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   The name of the local host.
    /// </summary>
    [DescriptionAttribute("The name of the local host.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string LocalHost { get {
      string retVal = obj.ag();
      return retVal;
    }
    }

    /// <summary>
    ///   The type of node for the system.
    /// </summary>
    [DescriptionAttribute("The type of node for the system.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string NodeType { get {
      string retVal = obj.af();
      return retVal;
    }
    }

    /// <summary>
    ///   Other addresses for the host identified by HostName (for multihomed hosts).
    /// </summary>
    [DescriptionAttribute("Other addresses for the host identified by HostName (for multihomed hosts).")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string OtherAddresses { get {
      string retVal = obj.ar();
      return retVal;
    }
    }

    /// <summary>
    ///   Other DNS servers configured for the adapter.
    /// </summary>
    [DescriptionAttribute("Other DNS servers configured for the adapter.")]
    [BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string OtherDNSServers { get {
      string retVal = obj.c();
      return retVal;
    }
    }

    /// <summary>
    ///   The number of requests awaiting for completion.
    /// </summary>
    [DescriptionAttribute("The number of requests awaiting for completion.")]
    [BrowsableAttribute(true), DefaultValue(0), CategoryAttribute("IPInfo")]
    public int PendingRequests { get {
        int retval = obj.ax();
        return retval;
      }set {
      try {
        // Shares the core name used by the HostAddress setter but takes an int, so the overloads
        // must not be confused when editing.
        obj.b(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   The handle of the last request.
    /// </summary>
    [DescriptionAttribute("The handle of the last request.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public int RequestId { get {
      int retVal = obj.g();
      return retVal;
    }
    }

    /// <summary>
    ///   Shows whether routing is enabled on the adapter.
    /// </summary>
    [DescriptionAttribute("Shows whether routing is enabled on the adapter.")]
    [BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(0), CategoryAttribute("IPInfo")]
    public bool RoutingEnabled { get {
      bool retVal = obj.aj();
      return retVal;
    }
    }

    /// <summary>
    ///   Other names by which the service specified by ServiceName / ServicePort is known.
    /// </summary>
    [DescriptionAttribute("Other names by which the service specified by ServiceName / ServicePort is known.")]
    [BrowsableAttribute(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string ServiceAliases { get {
      string retVal = obj.au();
      return retVal;
    }
    }

    /// <summary>
    ///   A name for a service.  When set, it initiates a search for the corresponding port number and protocol.
    /// </summary>
    [DescriptionAttribute("A name for a service.  When set, it initiates a search for the corresponding port number and protocol.")]
    [BrowsableAttribute(true), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string ServiceName { get {
        string retval = obj.q();
        return retval;
      }set {
      try {
        // Setting a service name starts a lookup that can update ServicePort and ServiceProtocol.
        obj.a(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   A port number for a service.  When set, it initiates a search for the corresponding service name and protocol.
    /// </summary>
    [DescriptionAttribute("A port number for a service.  When set, it initiates a search for the corresponding service name and protocol.")]
    [BrowsableAttribute(true), DefaultValue(0), CategoryAttribute("IPInfo")]
    public int ServicePort { get {
        int retval = obj.s();
        return retval;
      }set {
      try {
        // Setting a port starts the reverse lookup, which can update ServiceName and
        // ServiceProtocol.
        obj.a(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /// <summary>
    ///   The protocol of the service specified by ServiceName / ServicePort .
    /// </summary>
    [DescriptionAttribute("The protocol of the service specified by ServiceName / ServicePort .")]
    [BrowsableAttribute(true), DefaultValue(""), CategoryAttribute("IPInfo")]
    public string ServiceProtocol { get {
        string retval = obj.l();
        return retval;
      }set {
      try {
        obj.e(value);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }
    }

    /**
     * Methods
     */
    /// <summary>
    ///   Sets a configuration setting to the specified value.
    /// </summary>
    public string Config(string configurationString ) {
      try {
        // The setting string is converted to the core text type and the result converted back, so
        // callers only deal with .NET strings.
        return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Releases the current DHCP lease.
    /// </summary>
    public void DHCPRelease() {
      try {
        obj.ac();
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Renews the current DHCP lease.
    /// </summary>
    public void DHCPRenew() {
      try {
        obj.k();
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Processes events from the internal message queue.
    /// </summary>
    public void DoEvents() {
      try {
        // Asynchronous results and their OnRequestComplete events are delivered through this queue
        // processing.
        obj.cx();
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Gets the MAC address of the destination host.
    /// </summary>
    public string GetMAC(string IPAddress ) {
      try {
        // Core failures, such as an address that cannot be reached, surface as
        // BribeNexIpinfoException.
        return obj.d(IPAddress);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Resets the TWA's input attributes to their default settings.
    /// </summary>
    public void Reset() {
      try {
        obj.y();
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Resolves the network address for the specified host.
    /// </summary>
    public string ResolveAddress(string hostAddress ) {
      try {
        return obj.c(hostAddress);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /// <summary>
    ///   Resolves the host name for the specified network address.
    /// </summary>
    public string ResolveName(string hostName ) {
      try {
        return obj.g(hostName);
      }
      catch (ipw61cs e) { throw new BribeNexIpinfoException(e); }
    }

    /**
     * Events
     */
    public delegate void OnErrorHandler(object sender, IpinfoErrorEventArgs e);

    public delegate void OnRequestCompleteHandler(object sender, IpinfoRequestCompleteEventArgs e);

    /// <summary>
    ///   Shows additional information regarding licensing for this component.
    /// </summary>
    [ParenthesizePropertyNameAttribute(true), EditorAttribute(typeof(AboutIpinfoTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About{
      get {
        // Always empty, and the setter ignores its value; the property exists so the designer can
        // open AboutIpinfoTypeEditor.
        return "";
      }
      set { }
    }

  }

  /// <summary>
  /// Licence provider named by the attribute on Ipinfo; LicenseManager.Validate calls GetLicense.
  /// </summary>
  internal class IpinfoExtraValues : LicenseProvider {

    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance , bool allowExceptions) {
      int t = 0;
      ipw61et lic = null;
      // With no context there is nothing to read or save, so null is returned, which Validate
      // treats as no licence.
      if (context == null) return lic;
      if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime) {
        // At run time the key saved into the context at build time is preferred.
        string publicKey = context.GetSavedLicenseKey(type, null);
        // With no entry assembly, as in an ASP.NET host, there may be no saved key, so the key is
        // fetched from the core registry instead.
        if (publicKey == null && (System.Reflection.Assembly.GetEntryAssembly() == null)) {
          publicKey = ipw61e5.a(15 , type , ref t);
        }
        if (publicKey != null) {
          // The key is passed with a trailing '\0' before conversion to the core form.
          lic = new ipw61et(ipw61em.c(ipw61aa.a(publicKey + '\0')));
        }
        // The outcome is registered with the core even when lic is null.
        ipw61e5.a(15 , type , lic);
        if (lic != null) return lic;
      }
      // Reached at design time, or at run time when no key was found. A key that can be fetched is
      // saved into the context so later run-time checks can read it.
      if (lic == null) {
        string s = null;
        try {
          s = ipw61e5.a(15 , type , ref t);
        } catch (Exception) {}
        if (s != null) {
          context.SetSavedLicenseKey(type , s);
        }
      }
      // This path always returns a non-null licence built from null, so Validate does not throw
      // here.
      return new ipw61et(null);
    }
  }
  [System.Runtime.InteropServices.ComVisible(false)]
  public class AboutIpinfoTypeEditor : System.Drawing.Design.UITypeEditor{
    /// <summary>
    /// Opens the licensing dialog. The property value is always reset to empty.
    /// </summary>
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value) {
      int t = 0;
      string desktopKey = null;
      try {
        desktopKey = ipw61e5.a(15 , null , ref t , ref desktopKey , false);
      } catch (Exception) {}
      // A non-zero t from the first call selects a different key lookup.
      if (t != 0) {
        desktopKey = ipw61e5.a(t);
      }
      ipw61dj a = new ipw61dj(desktopKey);
      a.ShowDialog();
      return "";
    }
    public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
      // The modal editor is offered only when a component instance is being edited; otherwise the
      // base style applies.
      if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal;
      return base.GetEditStyle(context);
    }
  }
}
