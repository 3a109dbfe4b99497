/*
 * Wraps a single ipw61cl instance as an ASP.NET control that exposes SMPP settings, recipient
 * indexers, message calls and five events. Property setters and public methods convert strings
 * through CoreString.a, forward to obj and rethrow ipw61cs as BribeNexSmppException. The
 * constructor first applies each setting's default through obj. It then validates a license
 * through LicenseManager (with SmppExtraValues as provider) or hands over an init string. Smpp
 * implements ipw61aa itself, and those methods wrap their arguments in the event-args classes
 * declared at the top before raising the matching event. Dispose releases the license before obj.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Runtime.CompilerServices;
using nsoftware.core;
using CoreString = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {

  /// <include file='doc1/iSmpp_SmppErrorEventArgs.xml' path='doc/iSmpp_SmppErrorEventArgs/class/*' />
  [Serializable]
  public class SmppErrorEventArgs : EventArgs {

    /// <summary>
    /// Filled by ipw61aa.c just before OnError is raised; handlers read it through ErrorCode.
    /// </summary>
    internal int _ErrorCode;
    /// <include file='doc1/iSmpp_SmppErrorEventArgs.xml' path='doc/iSmpp_SmppErrorEventArgs/errorcode/*' />
    public int ErrorCode { get {
      return _ErrorCode;
    }
    }

    internal string _Description;
    /// <include file='doc1/iSmpp_SmppErrorEventArgs.xml' path='doc/iSmpp_SmppErrorEventArgs/description/*' />
    public string Description { get {
      return _Description;
    }
    }

  }
  /// <include file='doc1/iSmpp_SmppConnectedEventArgs.xml' path='doc/iSmpp_SmppConnectedEventArgs/class/*' />
  [Serializable]
  public class SmppConnectedEventArgs : EventArgs {

    /// <summary>
    /// Filled, with _Description, by the two-argument ipw61aa.a just before OnConnected is raised.
    /// </summary>
    internal int _StatusCode;
    /// <include file='doc1/iSmpp_SmppConnectedEventArgs.xml' path='doc/iSmpp_SmppConnectedEventArgs/statuscode/*' />
    public int StatusCode { get {
      return _StatusCode;
    }
    }

    internal string _Description;
    /// <include file='doc1/iSmpp_SmppConnectedEventArgs.xml' path='doc/iSmpp_SmppConnectedEventArgs/description/*' />
    public string Description { get {
      return _Description;
    }
    }

  }
  /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/class/*' />
  [Serializable]
  public class SmppConnectionStatusEventArgs : EventArgs {

    /// <summary>
    /// Filled from the three-argument ipw61aa.a callback, already converted from CoreString, before
    /// OnConnectionStatus fires.
    /// </summary>
    internal string _ConnectionEvent;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/connectionevent/*' />
    public string ConnectionEvent { get {
      return _ConnectionEvent;
    }
    }

    internal int _StatusCode;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/statuscode/*' />
    public int StatusCode { get {
      return _StatusCode;
    }
    }

    internal string _Description;
    /// <include file='doc1/iSmpp_SmppConnectionStatusEventArgs.xml' path='doc/iSmpp_SmppConnectionStatusEventArgs/description/*' />
    public string Description { get {
      return _Description;
    }
    }

  }
  /// <include file='doc1/iSmpp_SmppDisconnectedEventArgs.xml' path='doc/iSmpp_SmppDisconnectedEventArgs/class/*' />
  [Serializable]
  public class SmppDisconnectedEventArgs : EventArgs {

    /// <summary>
    /// Filled, with _Description, by ipw61aa.b just before OnDisconnected fires.
    /// </summary>
    internal int _StatusCode;
    /// <include file='doc1/iSmpp_SmppDisconnectedEventArgs.xml' path='doc/iSmpp_SmppDisconnectedEventArgs/statuscode/*' />
    public int StatusCode { get {
      return _StatusCode;
    }
    }

    internal string _Description;
    /// <include file='doc1/iSmpp_SmppDisconnectedEventArgs.xml' path='doc/iSmpp_SmppDisconnectedEventArgs/description/*' />
    public string Description { get {
      return _Description;
    }
    }

  }
  /// <include file='doc1/iSmpp_SmppPITrailEventArgs.xml' path='doc/iSmpp_SmppPITrailEventArgs/class/*' />
  [Serializable]
  public class SmppPITrailEventArgs : EventArgs {

    /// <summary>
    /// Copied unchanged from the int passed to ipw61aa.a(int, byte[]); this class gives it no
    /// further meaning.
    /// </summary>
    internal int _Direction;
    /// <include file='doc1/iSmpp_SmppPITrailEventArgs.xml' path='doc/iSmpp_SmppPITrailEventArgs/direction/*' />
    public int Direction { get {
      return _Direction;
    }
    }

	/// <summary>
	/// Raw PDU bytes as handed to the callback, kept so that PDU can decode them only when someone
	/// reads it.
	/// </summary>
	internal byte[] _PDUB;
    /// <summary>
    /// Cache for the decoded PDU text; null means it has not been decoded yet.
    /// </summary>
    private string _PDU = null;
    /// <summary>The PDU sent or received.</summary>
    public string PDU {
      get {
        // On first read, decodes the whole array with the system default ANSI code page and caches
        // the result, so later reads return the same string; bytes with no mapping in that code
        // page may not round-trip.
        if (_PDU == null) _PDU = System.Text.Encoding.Default.GetString(_PDUB, 0, _PDUB.Length);
        return _PDU;
      }
    }

  }
  /// <include file='doc1/iSmpp.xml' path='doc/iSmpp/class/*' />
  [DefaultEvent("OnPITrail")]
  [LicenseProvider(typeof(SmppExtraValues))]
  public class Smpp : Control, ipw61aa {
    /// <summary>
    /// The one ipw61cl instance that every property, method and indexer forwards to; it is created
    /// in the constructor with this control passed in.
    /// </summary>
    internal ipw61cl obj = null;

    /// <summary>
    /// License returned by LicenseManager.Validate on the non-request path; MyDispose releases it.
    /// </summary>
    private License lob = null;


    /// <include file='doc1/iSmpp_OnConnected.xml' path='doc/iSmpp_OnConnected/def/*' />
    public delegate void OnConnectedHandler(object sender, SmppConnectedEventArgs e);
    /// <include file='doc1/iSmpp_OnConnected.xml' path='doc/iSmpp_OnConnected/remarks/*' />
    [Description("This event is fired after a successful bind operation.")]
    public event OnConnectedHandler OnConnected {
      // Synchronized locks on this instance, so subscribing and unsubscribing from several threads
      // on the same control cannot lose a handler; the four other events use the same accessors.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onConnected += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onConnected -= value; }
    }
    
    /// <include file='doc1/iSmpp_OnConnectionStatus.xml' path='doc/iSmpp_OnConnectionStatus/def/*' />
    public delegate void OnConnectionStatusHandler(object sender, SmppConnectionStatusEventArgs e);
    /// <include file='doc1/iSmpp_OnConnectionStatus.xml' path='doc/iSmpp_OnConnectionStatus/remarks/*' />
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onConnectionStatus += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onConnectionStatus -= value; }
    }
    
    /// <include file='doc1/iSmpp_OnDisconnected.xml' path='doc/iSmpp_OnDisconnected/def/*' />
    public delegate void OnDisconnectedHandler(object sender, SmppDisconnectedEventArgs e);
    /// <include file='doc1/iSmpp_OnDisconnected.xml' path='doc/iSmpp_OnDisconnected/remarks/*' />
    [Description("This event is fired when connection to the SMS service is lost.")]
    public event OnDisconnectedHandler OnDisconnected {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onDisconnected += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onDisconnected -= value; }
    }
    
    /// <include file='doc1/iSmpp_OnError.xml' path='doc/iSmpp_OnError/def/*' />
    public delegate void OnErrorHandler(object sender, SmppErrorEventArgs e);
    /// <include file='doc1/iSmpp_OnError.xml' path='doc/iSmpp_OnError/remarks/*' />
    [Description("This event is fired when the server detects an error.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onError += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onError -= value; }
    }
    
    /// <include file='doc1/iSmpp_OnPITrail.xml' path='doc/iSmpp_OnPITrail/def/*' />
    public delegate void OnPITrailHandler(object sender, SmppPITrailEventArgs e);
    /// <include file='doc1/iSmpp_OnPITrail.xml' path='doc/iSmpp_OnPITrail/remarks/*' />
    [Description("This event is fired once for each PDU sent between the client and server.")]
    public event OnPITrailHandler OnPITrail {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onPITrail += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onPITrail -= value; }
    }
    
    #region *Param Indexers
    
    /// <summary>
    /// Keeps no state beyond the shared obj, so each read or write of an address goes to obj at
    /// once by index.
    /// </summary>
    public class RecipientAddressIndexer {
      private ipw61cl obj = null;
      internal RecipientAddressIndexer(object obj) {
        this.obj = (ipw61cl)obj;
      }
      /// <include file='doc1/iSmpp.xml' path='doc/iSmpp/remarks_recipientaddress/*' />
      public string this[int index] {
        get {
          try {
            // An index that obj rejects surfaces as BribeNexSmppException rather than as the core
            // exception type.
            return CoreString.a(obj.l(index));
          }
          catch (ipw61cs _ex) {
            throw new BribeNexSmppException(_ex);
          }
        }
        // Converts the string to CoreString and passes both index and value to obj; any range
        // checking happens there and surfaces as BribeNexSmppException.
        set {
          try {
            obj.c(index, CoreString.a(value));
          }
          catch (ipw61cs _ex) {
            throw new BribeNexSmppException(_ex);
          }
        }
      }
    }
    /// <summary>
    /// Created once in the constructor and bound to obj; the public setter lets a caller swap in
    /// another indexer, and indexing then goes through that one.
    /// </summary>
    private RecipientAddressIndexer _RecipientAddress = null;
    public RecipientAddressIndexer RecipientAddress {
      get { return _RecipientAddress; }
      set { _RecipientAddress = value; }
    }
    
    /// <summary>
    /// Same pattern as RecipientAddressIndexer for recipient types, converting between
    /// SmppRecipientTypes and the int that obj takes and returns.
    /// </summary>
    public class RecipientTypeIndexer {
      private ipw61cl obj = null;
      internal RecipientTypeIndexer(object obj) {
        this.obj = (ipw61cl)obj;
      }
      /// <include file='doc1/iSmpp.xml' path='doc/iSmpp/remarks_recipienttype/*' />
      public SmppRecipientTypes this[int index] {
        get {
          try {
            // Casting an int to an enum never fails, so a number with no named member comes back
            // as that raw value.
            return (SmppRecipientTypes)obj.c(index);
          }
          catch (ipw61cs _ex) {
            throw new BribeNexSmppException(_ex);
          }
        }
        set {
          try {
            obj.a(index, (int)value);
          }
          catch (ipw61cs _ex) {
            throw new BribeNexSmppException(_ex);
          }
        }
      }
    }
    private RecipientTypeIndexer _RecipientType = null;
    public RecipientTypeIndexer RecipientType {
      get { return _RecipientType; }
      set { _RecipientType = value; }
    }
    
    #endregion
    
    /// <summary>
    /// Each shorter constructor chains to the four-argument one, which does all the setup.
    /// </summary>
    public Smpp() : this(null, null) {
    }

    public Smpp(IContainer container) : this(container, null) {
    }

    public Smpp(string initstr) : this(null, initstr) {
    }

    public Smpp(IContainer container, string initstr) {
      string _initstr = initstr;
      // Adding the control to the container first means the container disposes it together with
      // its other components.
      if (container != null) container.Add(this);
      try {
        obj = new ipw61cl(this, (object)this);
        // The indexers are built only after obj exists because each captures obj at construction;
        // building them earlier would bind them to null.
        RecipientAddress = new RecipientAddressIndexer(obj);
        RecipientType = new RecipientTypeIndexer(obj);
        // Each call below is the one the matching setter uses: bg FirewallHost, bb
        // FirewallPassword, ar FirewallPort, as FirewallType, bc FirewallUser, j
        // MessageExpiration, t MessagePriority, h Password, a Recipient, i(string)
        // ScheduledDelivery, i(int) ServiceType, r SMPPPort, f SMPPServer, e SMPPVersion, b
        // SystemType, al Timeout, d UserId. The values match each property's DefaultValue
        // attribute, such as 2775 and 60.
        obj.bg(CoreString.a(""));
        obj.bb(CoreString.a(""));
        obj.ar(0);
        // The @ prefix is needed because "as" is a C# keyword used here as a method name.
        obj.@as(0);
        obj.bc(CoreString.a(""));
        obj.j(CoreString.a(""));
        obj.t(0);
        obj.h(CoreString.a(""));
        obj.a(CoreString.a(""));
        obj.i(CoreString.a(""));
        obj.i(0);
        obj.r(2775);
        obj.f(CoreString.a(""));
        obj.e(0);
        obj.b(CoreString.a(""));
        obj.al(60);
        obj.d(CoreString.a(""));
      }
      catch (ipw61cs _ex) {
      }
      // A supplied init string goes to ipw61e5.a instead, so none of the LicenseManager checks
      // below run.
      if (_initstr != null) {
        ipw61e5.a(71, typeof(Smpp), _initstr);
      }
      else {
        // Returns before any license check when the request comes from this host's first resolved
        // address or from a 127.0.0. address.
        if (FromLocalHost()) return;
      // Inside a live request at run time, validation runs under a temporary ipw61a8 context.
      // Otherwise, including at design time, plain Validate runs and its License is kept in lob.
      if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // CurrentContext is process-wide, so locking on the LicenseManager type keeps two
          // controls built at the same moment from swapping contexts under each other.
          lock(typeof(LicenseManager)) {
            LicenseContext ctx = LicenseManager.CurrentContext;
            try {
              LicenseManager.CurrentContext = new ipw61a8();
              // While the context is locked with licenseManagerLock, no other code can replace
              // CurrentContext until Validate finishes; only the same object can unlock it.
              LicenseManager.LockContext(licenseManagerLock);
              LicenseManager.Validate(typeof(Smpp), this);
            }
            catch (Exception _exx) {
              // A validation failure here is not rethrown; ret goes to ipw61e5.a by reference and
              // construction completes.
              int ret = 0;
              ipw61e5.a(71, typeof(Smpp), ref ret);
            }
            finally {
              // Unlocking must come before restoring ctx, because setting CurrentContext while it
              // is locked throws InvalidOperationException.
              LicenseManager.UnlockContext(licenseManagerLock);
              LicenseManager.CurrentContext = ctx;
            }
          }
      }
      else {
        // Validate throws LicenseException when the provider yields no license, so construction
        // fails at this line.
        lob = LicenseManager.Validate(typeof(Smpp), this);
      }
      }
    }
    
    /// <summary>
    /// Releases the license before obj, and sets lob to null so that a second call skips it.
    /// </summary>
    private void MyDispose() {
          if (lob != null) {
            lob.Dispose();
            lob = null;
          }
        
      obj.Dispose();
    }
    /// <summary>
    /// The finally block makes base.Dispose run even when releasing the license or obj throws.
    /// </summary>
    public override void Dispose() {
      try {
        MyDispose();
      } finally {
        base.Dispose();
      }
    }

    /// <summary>
    /// Writes the boxed notice only when HttpContext.Current is null, that is, outside a request,
    /// as when a designer renders the control; during a request nothing is written.
    /// </summary>
    protected override void Render(HtmlTextWriter output) {
      if (HttpContext.Current == null) {
        // In the template, {0} receives the control's ToString, {1} its ID and {2} the fixed
        // notice text.
        output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
      }
    }

    /// <summary>
    /// Static so that every Smpp instance locks and unlocks LicenseManager with the same key
    /// object.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// About always reads as an empty string and ignores writes. It carries AboutSmppTypeEditor, so
    /// the property grid offers a modal edit button, and ParenthesizePropertyName shows its name in
    /// parentheses.
    /// </summary>
    [EditorAttribute(typeof(AboutSmppTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      get {
        string _ret = "";
        return _ret;
      }
      
      set {}
    }



    /// <summary>
    /// Format template for Render with three placeholders; the inline styles draw a raised box in
    /// button colours.
    /// </summary>
    private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
                                              "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
                                              "              <tr><td>{2}</td></tr>\r\n" +
                                              "            </table>";

    /// <summary>
    /// Holds the HttpContext.Current access in its own method, so that GetHttpContext can catch
    /// whatever that access throws.
    /// </summary>
    private static object GetHttpContextBase() {
      object currContext = HttpContext.Current;
      return currContext;
    }
    /// <summary>
    /// Any exception while reading the context becomes null, and callers treat null as "not in a
    /// request".
    /// </summary>
    private static object GetHttpContext() {
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    private static bool FromLocalHostBase() {
      object _context = GetHttpContext();
      if (_context != null) {
        try {
          HttpContext httpContext = (HttpContext)_context;
          string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          // The comparison is an exact string match, so the same address written in another form
          // does not match.
          if (httpContext.Request.UserHostAddress.Equals(localIP)) return true;
          if (httpContext.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
        }
        catch (Exception) {}

      }
      return false;
    }
    private static bool FromLocalHost() {
      // FromLocalHostBase accesses httpContext directly, this must be surrounded by a try-catch. //
      try {
        return FromLocalHostBase();
      } catch {
        return false;
      }
    }

    /// <include file='doc1/iSmpp_OnConnected.xml' path='doc/iSmpp_OnConnected/def/*' />
    private OnConnectedHandler onConnected = null;
    /// <include file='doc1/iSmpp_OnConnectionStatus.xml' path='doc/iSmpp_OnConnectionStatus/def/*' />
    private OnConnectionStatusHandler onConnectionStatus = null;
    /// <include file='doc1/iSmpp_OnDisconnected.xml' path='doc/iSmpp_OnDisconnected/def/*' />
    private OnDisconnectedHandler onDisconnected = null;
    /// <include file='doc1/iSmpp_OnError.xml' path='doc/iSmpp_OnError/def/*' />
    private OnErrorHandler onError = null;
    /// <include file='doc1/iSmpp_OnPITrail.xml' path='doc/iSmpp_OnPITrail/def/*' />
    private OnPITrailHandler onPITrail = null;
    
    /// <summary>
    /// Each ipw61aa method checks for subscribers, builds a fresh args object with converted
    /// strings and invokes the delegate. An exception from a handler is caught and dropped, so it
    /// never leaves the method, and the handlers after it in the chain do not run.
    /// </summary>
    void ipw61aa.a(int statusCode, CoreString description) {
      if (onConnected != null) {
        SmppConnectedEventArgs _e = new SmppConnectedEventArgs();
        _e._StatusCode = statusCode;
        _e._Description = CoreString.a(description);
        try {
          onConnected(this, _e);
          
        } catch { }
      }
    }
    /// <summary>
    /// This three-argument overload raises OnConnectionStatus. The two-argument a raises
    /// OnConnected and b raises OnDisconnected, so only the method name separates those two.
    /// </summary>
    void ipw61aa.a(CoreString connectionEvent, int statusCode, CoreString description) {
      if (onConnectionStatus != null) {
        SmppConnectionStatusEventArgs _e = new SmppConnectionStatusEventArgs();
        _e._ConnectionEvent = CoreString.a(connectionEvent);
        _e._StatusCode = statusCode;
        _e._Description = CoreString.a(description);
        try {
          onConnectionStatus(this, _e);
          
        } catch { }
      }
    }
    void ipw61aa.b(int statusCode, CoreString description) {
      if (onDisconnected != null) {
        SmppDisconnectedEventArgs _e = new SmppDisconnectedEventArgs();
        _e._StatusCode = statusCode;
        _e._Description = CoreString.a(description);
        try {
          onDisconnected(this, _e);
          
        } catch { }
      }
    }
    /// <summary>
    /// c only reports the error to OnError subscribers; nothing here throws BribeNexSmppException.
    /// </summary>
    void ipw61aa.c(int errorCode, CoreString description) {
      if (onError != null) {
        SmppErrorEventArgs _e = new SmppErrorEventArgs();
        _e._ErrorCode = errorCode;
        _e._Description = CoreString.a(description);
        try {
          onError(this, _e);
          
        } catch { }
      }
    }
    /// <summary>
    /// The array reference is stored as is, not copied; PDU decodes it to text only when read.
    /// </summary>
    void ipw61aa.a(int direction, byte[] PDU) {
      if (onPITrail != null) {
        SmppPITrailEventArgs _e = new SmppPITrailEventArgs();
        _e._Direction = direction;
        _e._PDUB = PDU;
        try {
          onPITrail(this, _e);
          
        } catch { }
      }
    }
    /// <include file='doc1/iSmpp_Connected.xml' path='doc/iSmpp_Connected/remarks/*' />
    [Browsable(true)]
    [Description("This property indicates whether or not the component is bound.")]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("SMPP")]
    public bool Connected {
      // Read-only and Hidden, so designers never write it into generated code; each read asks obj
      // afresh.
      get {
        bool _retval = (bool)obj.bs();
        return _retval;
      }
      
    }
    
    /// <include file='doc1/iSmpp_FirewallHost.xml' path='doc/iSmpp_FirewallHost/remarks/*' />
    [Browsable(true)]
    [Description("Name or IP address of firewall (optional).")]
    [DefaultValue("")]
    [Category("Firewall")]
    public string FirewallHost {
      // Getters read obj directly without exception translation, while setters wrap ipw61cs in
      // BribeNexSmppException, as the methods below do.
      get {
        string _retval = (string)CoreString.a(obj.cl());
        return _retval;
      }
      
      set {
        try {
          obj.bg(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_FirewallPassword.xml' path='doc/iSmpp_FirewallPassword/remarks/*' />
    [Browsable(true)]
    [Description("A password if authentication is to be used when connecting through the firewall.")]
    [DefaultValue("")]
    [Category("Firewall")]
    public string FirewallPassword {
      get {
        string _retval = (string)CoreString.a(obj.cv());
        return _retval;
      }
      
      set {
        try {
          obj.bb(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_FirewallPort.xml' path='doc/iSmpp_FirewallPort/remarks/*' />
    [Browsable(true)]
    [Description("Port of the firewall to connect to.")]
    [DefaultValue(0)]
    [Category("Firewall")]
    public int FirewallPort {
      get {
        int _retval = (int)obj.cq();
        return _retval;
      }
      
      set {
        try {
          obj.ar(value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_FirewallType.xml' path='doc/iSmpp_FirewallType/remarks/*' />
    [Browsable(true)]
    [Description("Determines the type of firewall to connect through.")]
    [DefaultValue(0)]
    [Category("Firewall")]
    public SmppFirewallTypes FirewallType {
      // The int from obj is cast to the enum unchecked, so a number with no named member comes
      // through unchanged.
      get {
        SmppFirewallTypes _retval = (SmppFirewallTypes)obj.cm();
        return _retval;
      }
      
      set {
        try {
          obj.@as((int)value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_FirewallUser.xml' path='doc/iSmpp_FirewallUser/remarks/*' />
    [Browsable(true)]
    [Description("A user name if authentication is to be used connecting through a firewall.")]
    [DefaultValue("")]
    [Category("Firewall")]
    public string FirewallUser {
      get {
        string _retval = (string)CoreString.a(obj.cc());
        return _retval;
      }
      
      set {
        try {
          obj.bc(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_MessageExpiration.xml' path='doc/iSmpp_MessageExpiration/remarks/*' />
    [Browsable(true)]
    [Description("This property denotes the validity period of the current message.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string MessageExpiration {
      get {
        string _retval = (string)CoreString.a(obj.z());
        return _retval;
      }
      
      set {
        try {
          obj.j(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_MessageId.xml' path='doc/iSmpp_MessageId/remarks/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This is the id of the most recently sent message.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string MessageId {
      // No setter and Hidden: the value is only read from obj and is never persisted by designers.
      get {
        string _retval = (string)CoreString.a(obj.g());
        return _retval;
      }
      
    }
    
    /// <include file='doc1/iSmpp_MessagePriority.xml' path='doc/iSmpp_MessagePriority/remarks/*' />
    [Browsable(true)]
    [Description("This is the priority level of the current message.")]
    [DefaultValue(0)]
    [Category("SMPP")]
    public SmppMessagePriorities MessagePriority {
      get {
        SmppMessagePriorities _retval = (SmppMessagePriorities)obj.ae();
        return _retval;
      }
      
      set {
        try {
          obj.t((int)value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_Password.xml' path='doc/iSmpp_Password/remarks/*' />
    [Browsable(true)]
    [Description("This is the user's password.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string Password {
      get {
        string _retval = (string)CoreString.a(obj.af());
        return _retval;
      }
      
      set {
        try {
          obj.h(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_Recipient.xml' path='doc/iSmpp_Recipient/remarks/*' />
    [Browsable(true)]
    [Description("This property corresponds to the first recipient in the recipient list.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string Recipient {
      get {
        string _retval = (string)CoreString.a(obj.l());
        return _retval;
      }
      
      set {
        try {
          obj.a(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_RecipientCount.xml' path='doc/iSmpp_RecipientCount/remarks/*' />
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Description("This value indicates the number of recipients in the recipient list.")]
    [DefaultValue(0)]
    [Category("SMPP")]
    public int RecipientCount {
      get {
        int _retval = (int)obj.t();
        return _retval;
      }
      
      // The new count goes straight to obj, which decides what happens to entries beyond it.
      set {
        try {
          obj.m(value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_ScheduledDelivery.xml' path='doc/iSmpp_ScheduledDelivery/remarks/*' />
    [Browsable(true)]
    [Description("This value tells the server when to deliver the current message.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string ScheduledDelivery {
      get {
        string _retval = (string)CoreString.a(obj.ac());
        return _retval;
      }
      
      set {
        try {
          obj.i(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_ServiceType.xml' path='doc/iSmpp_ServiceType/remarks/*' />
    [Browsable(true)]
    [Description("This indicates the type of service for the current message.")]
    [DefaultValue(0)]
    [Category("SMPP")]
    public SmppServiceTypes ServiceType {
      get {
        SmppServiceTypes _retval = (SmppServiceTypes)obj.k();
        return _retval;
      }
      
      set {
        try {
          obj.i((int)value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_SMPPPort.xml' path='doc/iSmpp_SMPPPort/remarks/*' />
    [Browsable(true)]
    [Description("The server port for SMPP (default 2775).")]
    [DefaultValue(2775)]
    [Category("SMPP")]
    public int SMPPPort {
      get {
        int _retval = (int)obj.w();
        return _retval;
      }
      
      set {
        try {
          obj.r(value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_SMPPServer.xml' path='doc/iSmpp_SMPPServer/remarks/*' />
    [Browsable(true)]
    [Description("This is the SMPP entity to which the component will connect.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string SMPPServer {
      get {
        string _retval = (string)CoreString.a(obj.v());
        return _retval;
      }
      
      set {
        try {
          obj.f(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_SMPPVersion.xml' path='doc/iSmpp_SMPPVersion/remarks/*' />
    [Browsable(true)]
    [Description("This is the SMPP version to be used throughout the connection.")]
    [DefaultValue(0)]
    [Category("SMPP")]
    public SmppSMPPVersions SMPPVersion {
      get {
        SmppSMPPVersions _retval = (SmppSMPPVersions)obj.p();
        return _retval;
      }
      
      set {
        try {
          obj.e((int)value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_SystemType.xml' path='doc/iSmpp_SystemType/remarks/*' />
    [Browsable(true)]
    [Description("This is a string representing the type of system during a connection.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string SystemType {
      get {
        string _retval = (string)CoreString.a(obj.y());
        return _retval;
      }
      
      set {
        try {
          obj.b(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_Timeout.xml' path='doc/iSmpp_Timeout/remarks/*' />
    [Browsable(true)]
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    [Category("SMPP")]
    public int Timeout {
      get {
        int _retval = (int)obj.cy();
        return _retval;
      }
      
      set {
        try {
          obj.al(value);
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_UserId.xml' path='doc/iSmpp_UserId/remarks/*' />
    [Browsable(true)]
    [Description("This value is used for identification with the SMPP service.")]
    [DefaultValue("")]
    [Category("SMPP")]
    public string UserId {
      get {
        string _retval = (string)CoreString.a(obj.ak());
        return _retval;
      }
      
      set {
        try {
          obj.d(CoreString.a(value));
        }
        catch (ipw61cs _ex) {
          throw new BribeNexSmppException(_ex);
        }
      }
    }

    /// <include file='doc1/iSmpp_Config.xml' path='doc/iSmpp_Config/remarks/*' />
    public string Config(string configurationString) {
      // Both the argument and the result pass through CoreString.a, so a caller sees plain strings
      // both ways.
      try {
        return CoreString.a(obj.bi(CoreString.a(configurationString)));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_AddRecipient.xml' path='doc/iSmpp_AddRecipient/remarks/*' />
    public void AddRecipient(int recipientType, string recipientAddress) {
      // recipientType is a plain int, unlike the SmppRecipientTypes used by the RecipientType
      // indexer, so callers cast the enum themselves and any number reaches obj.
      try {
        obj.a(recipientType, CoreString.a(recipientAddress));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_CancelMessage.xml' path='doc/iSmpp_CancelMessage/remarks/*' />
    public void CancelMessage(string messageId) {
      try {
        obj.k(CoreString.a(messageId));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_CheckLink.xml' path='doc/iSmpp_CheckLink/remarks/*' />
    public void CheckLink() {
      try {
        obj.q();
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_CheckMessage.xml' path='doc/iSmpp_CheckMessage/remarks/*' />
    public string CheckMessage(string messageId) {
      try {
        return CoreString.a(obj.g(CoreString.a(messageId)));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_Connect.xml' path='doc/iSmpp_Connect/remarks/*' />
    public void Connect(string userId, string password) {
      // userId and password go to obj.a as arguments, not through the d and h calls used by the
      // UserId and Password setters.
      try {
        obj.a(CoreString.a(userId), CoreString.a(password));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_Disconnect.xml' path='doc/iSmpp_Disconnect/remarks/*' />
    public void Disconnect() {
      try {
        obj.aj();
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_ReplaceMessage.xml' path='doc/iSmpp_ReplaceMessage/remarks/*' />
    public void ReplaceMessage(string messageId, string newMessage) {
      try {
        obj.b(CoreString.a(messageId), CoreString.a(newMessage));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_SendCommand.xml' path='doc/iSmpp_SendCommand/remarks/*' />
    public byte[] SendCommand(int commandId, byte[] payload) {
      try {
        // The byte[] cast throws InvalidCastException if obj returns some other type; a null
        // result passes through as null.
        return (byte[])obj.a(commandId, payload);
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_SendData.xml' path='doc/iSmpp_SendData/remarks/*' />
    public string SendData(byte[] data) {
      try {
        // The data goes in as raw bytes with no text encoding; only the returned value is
        // converted through CoreString.a.
        return CoreString.a(obj.b(data));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

    /// <include file='doc1/iSmpp_SendMessage.xml' path='doc/iSmpp_SendMessage/remarks/*' />
    public string SendMessage(string message) {
      try {
        // The message text and the returned string are both converted through CoreString.a.
        return CoreString.a(obj.e(CoreString.a(message)));
      }
      catch (ipw61cs _ex) {
        throw new BribeNexSmppException(_ex);
      }
    }

  }
  /// <summary>
  /// Named by Smpp's LicenseProvider attribute, so LicenseManager.Validate calls GetLicense during
  /// construction.
  /// </summary>
  internal class SmppExtraValues : LicenseProvider {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
      int ret = 0;
      ipw61et lic = null;

      // With no context, null is returned, which LicenseManager treats as no license.
      if (context == null) return lic;

      if (context.UsageMode == LicenseUsageMode.Designtime) {
        string key = context.GetSavedLicenseKey(type, null);
        // A key comes from ipw61e5.a only when none is saved and GetEntryAssembly is null, which
        // happens when the process was not started from a managed executable.
        if (key == null && System.Reflection.Assembly.GetEntryAssembly() == null) key = ipw61e5.a(71, type, ref ret);
        if (key != null) {
          // A NUL character is appended to the key before conversion, and the result is wrapped in
          // an ipw61et.
          lic = new ipw61et(ipw61em.c(CoreString.a(key + "\0")));
        }
        // This call runs whether or not lic is null; a non-null lic is then returned at once.
        ipw61e5.a(71, type, lic);
        if (lic != null) return lic;
      }
      if (lic == null) {
        // The run-time path, and the design-time path without a key, fetch a key from ipw61e5.a.
        // An exception leaves sKey null, so nothing is saved.
        string sKey = null;
        try {
          sKey = ipw61e5.a(71, type, ref ret);
        } catch (Exception _ex) {}
        // Saving the key lets a later GetSavedLicenseKey for this type in the same context find
        // it.
        if (sKey != null) context.SetSavedLicenseKey(type, sKey);
      }
      // Whatever was saved, this path returns an ipw61et built with null rather than null itself.
      return new ipw61et(null);
    }
  }
}
