using System;
using System.Web.UI;
using System.ComponentModel;
using System.Windows.Forms;
using nsoftware.core;
using nsoftware.core.j2cs;
using j2cs = nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;



namespace nsoftware.BribeNex {
    /// <summary>Submits HTML form data to a web server.</summary>
    ///<remarks>
    ///	Webform supports methods that can help you use the Web as a platform for your applications.
    ///	<p></p>
    ///	
    ///	The Connected property can be used to connect/disconnect to a host, and the Reset and
    ///	Interrupt methods can be used to reset and abort a connection. This component uses the
    ///	Timeout property to determine how long it will wait for a server response. The Idle
    ///	property shows whether a request is still in progress.
    ///</remarks>
    [DefaultEvent("OnTransfer")]
    [LicenseProvider(typeof(WebformExtraValues))]
    public class Webform : System.Web.UI.Control, ipw61bg {
	    private static readonly object licenseManagerLock = new object();
	    internal ipw61d4 obj;
	    private System.ComponentModel.License lob;

	    #region internal
	    private static object GetHttpContextBase() {
		    object HC = System.Web.HttpContext.Current;
		    return HC;
	    }
    
	    /// <summary>
	    /// HttpContext.Current is read through a separate method so that a failure to load
	    /// System.Web becomes null here, instead of surfacing in the caller.
	    /// </summary>
	    private static object GetHttpContext() {
		    try {
			    return GetHttpContextBase();
		    } catch {
			    return null;
		    }
	    }
    
	    /// <summary>
	    /// This returns true only when an HttpContext exists and the client looks local. With no
	    /// request in progress it always returns false.
	    /// </summary>
	    private static bool FromLocalHostBase() {
		    object HC_ = GetHttpContext();
		    if (HC_ != null) {
			    try {
				    System.Web.HttpContext HC = (System.Web.HttpContext) HC_;
				    // The request counts as local when the client address equals the first address
				    // the machine name resolves to. When a host has several addresses, a request
				    // from any other one of them does not match here.
				    String thisHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
				    if (HC.Request.UserHostAddress.Equals(thisHost)) {
					    return true;
				    }
				    // This covers any loopback client in 127.0.0.x, for example 127.0.0.1. IPv6
				    // loopback does not match this prefix.
				    if (HC.Request.UserHostAddress.StartsWith("127.0.0.")) {
					    return true;
				    }
			    } catch (System.Exception ) {}
		    }
		    return false;
	    }
    
	    /// <summary>
	    /// This is a second guard, so that nothing thrown while loading or touching System.Web can
	    /// escape from the constructor.
	    /// </summary>
	    private static bool FromLocalHost() {
		    try {
			    return FromLocalHostBase();
		    } catch {}
		    return false;
	    }
	    #endregion

	    #region constructors and destructors
	    public Webform() : this(null, null) {}

	    public Webform(IContainer container) : this(container, null) {}

	    public Webform(String initstr) : this(null, initstr) {}

	    public Webform(IContainer container, String initstr) {
		    String tmpInitStr = initstr;
		    if (container != null) {
			    container.Add(this);
		    }
		    try {
			    // The indexers below share this same ipw61d4 instance. They must be built after it
			    // exists, and they read and write its state directly rather than a copy.
			    obj = new ipw61d4(this, this);
			    CookieName = new CookieNameIndexer(obj);
			    CookieValue = new CookieValueIndexer(obj);
			    FormVarNames = new FormVarNamesIndexer(obj);
			    FormVarValues = new FormVarValuesIndexer(obj);
			    obj.am(j2cs.ipw61aa.a(""));
			    obj.ag(0);
			    obj.g(0);
			    obj.bg(j2cs.ipw61aa.a(""));
			    obj.bb(j2cs.ipw61aa.a(""));
			    obj.ar(0);
			    obj.@as(0);
			    obj.bc(j2cs.ipw61aa.a(""));
			    obj.z(0);
			    obj.ak(j2cs.ipw61aa.a(""));
			    obj.ax(j2cs.ipw61aa.a(""));
			    obj.ai(j2cs.ipw61aa.a(""));
			    obj.aj(80);
			    obj.ap(j2cs.ipw61aa.a(""));
			    obj.aq(j2cs.ipw61aa.a(""));
			    obj.al(60);
			    obj.aj(j2cs.ipw61aa.a(""));
			    obj.av(j2cs.ipw61aa.a(""));
		    } catch (ipw61cs e) {}
		    // An explicit init string replaces the LicenseManager check, and the string goes
		    // straight to ipw61e5. With no init string, requests coming from this machine skip
		    // validation entirely.
		    if (tmpInitStr != null) {
			    ipw61e5.a(49, typeof(Webform), tmpInitStr);
		    } else if (!FromLocalHost()) {
			    // This branch is taken only while serving a web request at runtime. At design
			    // time, or outside ASP.NET, the else branch validates with the ambient context.
			    if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				    // The license check runs with LicenseManager's type as the lock, so
				    // constructors on other threads cannot swap the process-wide license context
				    // while this one has replaced it.
				    lock (typeof(System.ComponentModel.LicenseManager)) {
					    // The prior context is saved so the finally block can restore it. Other
					    // components created later in the process then validate against the usual
					    // context, not this one.
					    System.ComponentModel.LicenseContext prevContext = System.ComponentModel.LicenseManager.CurrentContext;
					    try {
						    System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
						    // LockContext keeps other code from replacing CurrentContext until the
						    // matching UnlockContext in the finally block. Both calls must use the
						    // same licenseManagerLock object, or the unlock will not release the
						    // lock.
						    System.ComponentModel.LicenseManager.LockContext(Webform.licenseManagerLock);
						    System.ComponentModel.LicenseManager.Validate(typeof(Webform), this);
					    } catch (Exception ex) {
						    int __=(int) 0;
						    ipw61e5.a(49, typeof(Webform), ref __);
					    } finally {
						    // Unlock comes before the context is restored, because setting
						    // CurrentContext while the context is locked is refused by
						    // LicenseManager.
						    System.ComponentModel.LicenseManager.UnlockContext(Webform.licenseManagerLock);
						    System.ComponentModel.LicenseManager.CurrentContext = prevContext;
					    }
				    }
			    } else {
				    // lob holds the granted license so that MyDispose can release it. It stays
				    // null on the init-string path, on the local-request path and on the
				    // web-request path above.
				    lob = System.ComponentModel.LicenseManager.Validate(typeof(Webform), this);
			    }
		    }
	    }

	    /// <summary>
	    /// The license is released before the inner object, and lob is set to null so that a second
	    /// Dispose skips it.
	    /// </summary>
	    private void MyDispose() {
		    if (lob != null) {
			    lob.Dispose();
			    lob = null;
		    }
		    obj.Dispose();
	    }

	    /// <summary>
	    /// base.Dispose runs in finally, so the control is still removed from its page even when
	    /// disposing the inner object throws.
	    /// </summary>
	    public override void Dispose() {
		    try {
			    MyDispose();
		    } finally {
			    base.Dispose();
		    }
	    }
	    #endregion

	    #region ASP.NET Control
            // The following method will provide design-time text for this component when it is placed on an WebForm (aspx file).
            protected override void Render(System.Web.UI.HtmlTextWriter output) {
                // HttpContext.Current is null in the designer, so the preview box is drawn only
                // there. At runtime the control writes nothing to the page.
                if (System.Web.HttpContext.Current == null) { // context will be null at design time, when output goes to design-time window
                    // Argument {0} is this control, so it shows through ToString(). Argument {1}
                    // is the control ID, and {2} is the footer line.
                    output.Write(String.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
                }
            }
            /// <summary>
            /// The inline style uses system colors such as buttonface and buttonhighlight, so the
            /// preview looks like a raised button in the designer.
            /// </summary>
            private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n"
				+ "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n"
				+ "              <tr><td>{2}</td></tr>\r\n"
				+ "            </table>";
	    #endregion

	    #region public
	    [EditorAttribute(typeof(AboutWebformTypeEditor),typeof(System.Drawing.Design.UITypeEditor))]
	    [ParenthesizePropertyName(true)]
	    public String About {
		    get {
			    String tmpAbout = "";
			    return tmpAbout;
		    }
		    set { }
	    }
    
	    /// <summary>Indicates the connection status.</summary>
	    ///<remarks>
	    ///	StatusCode indicate the status of the connection when it is made and a
	    ///	Description of that code.
	    ///</remarks>
	    [Description("Fired immediately after a connection completes (or fails).")]
	    public event OnConnectedHandler OnConnected;
	    public delegate void OnConnectedHandler(object sender, WebformConnectedEventArgs e);
    
	    /// <summary>Indicates every connection status change.</summary>
	    ///<remarks>
	    ///	This event is fired for every new connection status notification. An application
	    ///	may use this notification to log connection status changes as well as define custom
	    ///	behavior corresponding to certain events.
	    /// 
	    ///	Each notification contains a ConnectionEvent, StatusCode, and Description.
	    ///</remarks>
	    [Description("Fired to indicate changes in connection state.")]
	    public event OnConnectionStatusHandler OnConnectionStatus;
	    public delegate void OnConnectionStatusHandler(object sender, WebformConnectionStatusEventArgs e);
    
	    /// <summary>Fired when a connection is closed.</summary>
	    ///<remarks>
	    ///	StatusCode is used to indicate whether the connection was broken gracefully (if
	    ///	StatusCode is set to 0 indicating no error), or due to an error (values greater
	    ///	than 0). Description is a short description of the result.
	    ///</remarks>
	    [Description("Fired when a connection is closed.")]
	    public event OnDisconnectedHandler OnDisconnected;
	    public delegate void OnDisconnectedHandler(object sender, WebformDisconnectedEventArgs e);
    
	    /// <summary>Fired when a document finishes transferring.</summary>
	    ///<remarks>
	    ///	This event is fired when a document has completed transferring.
	    ///</remarks>
	    [Description("Fired when a document finishes transferring.")]
	    public event OnEndTransferHandler OnEndTransfer;
	    public delegate void OnEndTransferHandler(object sender, WebformEndTransferEventArgs e);
    
	    /// <summary>Information about errors during data delivery.</summary>
	    ///<remarks>
	    ///	The OnError event is fired in case of exceptional conditions during the connection.
	    ///	The ErrorCode and Description parameters describe the condition.
	    ///</remarks>
	    [Description("Information about errors during data delivery.")]
	    public event OnErrorHandler OnError;
	    public delegate void OnErrorHandler(object sender, WebformErrorEventArgs e);
    
	    /// <summary>Returns headers as they come in.</summary>
	    ///<remarks>
	    ///	This event fires every time a header line comes in. Field is the name of the header,
	    ///	and Value is its value.
	    ///</remarks>
	    [Description("Fired every time a header line comes in.")]
	    public event OnHeaderHandler OnHeader;
	    public delegate void OnHeaderHandler(object sender, WebformHeaderEventArgs e);
    
	    /// <summary>Fired when the server issues a redirect.</summary>
	    ///<remarks>
	    ///	This event is fired when the server instructs the client to redirect to another URL.
	    ///	Location indicates where the server instructs the client to go, and Accept
	    ///	tells whether the redirect is followed.
	    ///</remarks>
	    [Description("Fired when a redirection is received from the server.")]
	    public event OnRedirectHandler OnRedirect;
	    public delegate void OnRedirectHandler(object sender, WebformRedirectEventArgs e);
    
	    /// <summary>Fired upon receipt of new cookies from the server.</summary>
	    ///<remarks>
	    ///	This event is fired for every cookie sent by the server at the time of processing
	    ///	headers. The information for each cookie includes a name, value, an expiration date
	    ///	(where applicable), the associated domain, if any, a path name, and whether or not
	    ///	the cookie is secure.
	    ///</remarks>
	    [Description("Fired for every cookie set by the server.")]
	    public event OnSetCookieHandler OnSetCookie;
	    public delegate void OnSetCookieHandler(object sender, WebformSetCookieEventArgs e);
    
	    /// <summary>Fired when a document starts transferring.</summary>
	    ///<remarks>
	    ///	This event is fired after receipt of the headers and before the first OnTransfer event,
	    ///	indicating that a document is about to be received.
	    ///</remarks>
	    [Description("Fired when a document starts transferring (after the headers).")]
	    public event OnStartTransferHandler OnStartTransfer;
	    public delegate void OnStartTransferHandler(object sender, WebformStartTransferEventArgs e);
    
	    /// <summary>Fired when the HTTP status line is received from the server.</summary>
	    ///<remarks>
	    ///	This event is fired when a status line is received from the server. The StatusLine parameter
	    ///	returns the raw status line (i.e.
	    /// 
	    ///	HTTP/1.0 200 OK
	    /// 
	    ///	StatusLine is parsed for the HTTPVersion (HTTPVersion), the numeric status code (StatusCode),
	    ///	and the textual description (Description), which follows the status code.
	    ///</remarks>
	    [Description("Fired when the HTTP status line is received from the server.")]
	    public event OnStatusHandler OnStatus;
	    public delegate void OnStatusHandler(object sender, WebformStatusEventArgs e);
    
	    /// <summary>Returns information as it is delivered.</summary>
	    ///<remarks>
	    ///	The document data received in response to a request is returned through the
	    ///	Transfer event as it is received. BytesTransferred gives the number of bytes
	    ///	received so far, and Text holds the data just received.
	    ///</remarks>
	    [Description("Fired while a document transfers (delivers document).")]
	    public event OnTransferHandler OnTransfer;
	    public delegate void OnTransferHandler(object sender, WebformTransferEventArgs e);
	    /// <summary>
	    /// Each handler below is called back by the inner object. The event args are built only
	    /// when someone has subscribed, and any exception a subscriber throws is swallowed. A
	    /// faulty handler therefore never stops a transfer in progress.
	    /// </summary>
	    void ipw61bg.a(int statusCode, ipw61aa description) {
		    if (OnConnected != null) {
			    WebformConnectedEventArgs e = new WebformConnectedEventArgs();
			    e._StatusCode = statusCode;
			    e._Description = ipw61aa.a(description);
			    // Handler exceptions are caught here and discarded.
			    try {
				    OnConnected(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
		    if (OnConnectionStatus != null) {
			    WebformConnectionStatusEventArgs e = new WebformConnectionStatusEventArgs();
			    e._ConnectionEvent = ipw61aa.a(connectionEvent);
			    e._StatusCode = statusCode;
			    e._Description = ipw61aa.a(description);
			    try {
				    OnConnectionStatus(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.b(int statusCode, ipw61aa description) {
		    if (OnDisconnected != null) {
			    WebformDisconnectedEventArgs e = new WebformDisconnectedEventArgs();
			    e._StatusCode = statusCode;
			    e._Description = ipw61aa.a(description);
			    try {
				    OnDisconnected(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.a() {
		    if (OnEndTransfer != null) {
			    WebformEndTransferEventArgs e = new WebformEndTransferEventArgs();
			    try {
				    OnEndTransfer(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.c(int errorCode, ipw61aa description) {
		    if (OnError != null) {
			    WebformErrorEventArgs e = new WebformErrorEventArgs();
			    e._ErrorCode = errorCode;
			    e._Description = ipw61aa.a(description);
			    try {
				    OnError(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.a(ipw61aa field, ipw61aa value) {
		    if (OnHeader != null) {
			    WebformHeaderEventArgs e = new WebformHeaderEventArgs();
			    e._Field = ipw61aa.a(field);
			    e._Value = ipw61aa.a(value);
			    try {
				    OnHeader(this, e);
			    } catch { }
		    }
	    }
	    /// <summary>
	    /// accept is a one-element array used as an in/out parameter. Whatever the handler leaves
	    /// in Accept is written back, and that value controls whether the redirect is followed.
	    /// </summary>
	    void ipw61bg.a(ipw61aa location, bool[] accept) {
		    if (OnRedirect != null) {
			    WebformRedirectEventArgs e = new WebformRedirectEventArgs();
			    e._Location = ipw61aa.a(location);
			    e._Accept = accept[0];
			    try {
				    OnRedirect(this, e);
			    } catch { }
			    // The write-back also happens when the handler throws, so Accept keeps whatever
			    // value was set before the exception.
			    accept[0] = e._Accept;
		    }
	    }
	    void ipw61bg.a(ipw61aa name, ipw61aa value, ipw61aa expires, ipw61aa domain, ipw61aa path, bool secure) {
		    if (OnSetCookie != null) {
			    WebformSetCookieEventArgs e = new WebformSetCookieEventArgs();
			    e._Name = ipw61aa.a(name);
			    e._Value = ipw61aa.a(value);
			    e._Expires = ipw61aa.a(expires);
			    e._Domain = ipw61aa.a(domain);
			    e._Path = ipw61aa.a(path);
			    e._Secure = secure;
			    try {
				    OnSetCookie(this, e);
			    } catch { }
		    }
	    }
    	
	    void ipw61bg.b() {
		    if (OnStartTransfer != null) {
			    WebformStartTransferEventArgs e = new WebformStartTransferEventArgs();
			    try {
				    OnStartTransfer(this, e);
			    } catch { }
		    }
	    }
	    void ipw61bg.b(ipw61aa HTTPVersion, int statusCode, ipw61aa description) {
		    if (OnStatus != null) {
			    WebformStatusEventArgs e = new WebformStatusEventArgs();
			    e._HTTPVersion = ipw61aa.a(HTTPVersion);
			    e._StatusCode = statusCode;
			    e._Description = ipw61aa.a(description);
			    try {
				    OnStatus(this, e);
			    } catch { }
		    }
	    }
	    /// <summary>
	    /// text is passed on as the same array and is not copied. Handlers should treat it as valid
	    /// only during the call.
	    /// </summary>
	    void ipw61bg.a(long bytesTransferred, byte[] text) {
		    if (OnTransfer != null) {
			    WebformTransferEventArgs e = new WebformTransferEventArgs();
			    e._BytesTransferred = bytesTransferred;
			    e._TextB = text;
			    try {
				    OnTransfer(this, e);
			    } catch { }
		    }
	    }
	    /// <summary>
	    /// Every string setter below converts the value with ipw61aa.a before passing it on.
	    /// Failures come back from the inner object as ipw61cs and are wrapped in
	    /// MibeNoformException, so callers only need to catch that one type.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A list of acceptable MIME types for the request.")]
	    [Category("WebForm")]
	    public String Accept {
		    get {
				    String tmpAccept = j2cs.ipw61aa.a(obj.bj());
				    return tmpAccept;
		    }
		    set {
			    try {
				    obj.am(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("The Authorization string to be sent to the server.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String Authorization {
		    get {
				    String tmpAuthorization = j2cs.ipw61aa.a(obj.a0());
				    return tmpAuthorization;
		    }
		    set {
			    try {
				    obj.a1(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    /// <summary>
	    /// AuthScheme is stored as an int. A value cast from outside the enum reaches the inner
	    /// object unchanged, and any check happens only there.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue(WebformAuthSchemes.asNone)]
	    [Description("The authorization scheme to be used when server authorization is to be performed.")]
	    [Category("WebForm")]
	    public WebformAuthSchemes AuthScheme {
		    get {
				    WebformAuthSchemes tmpAuthScheme = (WebformAuthSchemes)obj.a9();
				    return tmpAuthScheme;
		    }
		    set {
			    try {
				    obj.ag((int) value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue(false)]
	    [Description("Shows whether the component is connected.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public Boolean Connected {
		    get {
				    Boolean tmpConnected = obj.bs();
				    return tmpConnected;
		    }
		    set {
			    try {
				    obj.e(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("Content type for posted data.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String ContentType {
		    get {
				    String tmpContentType = j2cs.ipw61aa.a(obj.bk());
				    return tmpContentType;
		    }
		    set {
			    try {
				    obj.ao(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue(0)]
	    [Description("Number of cookies in the current request.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("Cookies")]
	    public int CookieCount {
		    get {
				    int tmpCookieCount = obj.@as();
				    return tmpCookieCount;
		    }
		    set {
			    try {
				    obj.ah(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    /// <summary>
	    /// The setter accepts any indexer instance. Assigning one built over another inner object
	    /// would make this property read that object's cookies.
	    /// </summary>
	    public CookieNameIndexer CookieName {
		    get {
			    CookieNameIndexer tmpCookieName = _CookieName;
			    return tmpCookieName;
		    }
		    set {
			    _CookieName = (CookieNameIndexer) value;
		    }
	    }
	    /// <summary>
	    /// Reads and writes by position go to the inner cookie list. Which indexes are valid is
	    /// decided there, and an out-of-range index surfaces as MibeNoformException.
	    /// </summary>
	    public class CookieNameIndexer {
		    internal CookieNameIndexer(object obj) {
			    this.obj = (ipw61d4)obj;
		    }
		    private ipw61d4 obj;

		    public String this[int index] {
			    get {
                    try {
					    return j2cs.ipw61aa.a(obj.ai(index));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
			    set {
				    try {
					    obj.t(index, j2cs.ipw61aa.a(value));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
		    }
	    }
	    private CookieNameIndexer _CookieName;

	    public CookieValueIndexer CookieValue {
		    get {
			    CookieValueIndexer tmpCookieValue = _CookieValue;
			    return tmpCookieValue;
		    }
		    set {
			    _CookieValue = (CookieValueIndexer) value;
		    }
	    }
	    /// <summary>
	    /// This works the same way as CookieNameIndexer but reads and writes the value at the same
	    /// position. Names and values pair up by shared index.
	    /// </summary>
	    public class CookieValueIndexer {
		    internal CookieValueIndexer(object obj) {
			    this.obj = (ipw61d4)obj;
		    }
		    private ipw61d4 obj;

		    public String this[int index] {
			    get {
                    try {
					    return j2cs.ipw61aa.a(obj.af(index));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
			    set {
				    try {
					    obj.s(index, j2cs.ipw61aa.a(value));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
		    }
	    }
	    private CookieValueIndexer _CookieValue;

	    [Browsable(true)]
	    [DefaultValue(WebformEncodings.wfeNormal)]
	    [Description("The encoding type for the form data.")]
	    [Category("WebForm")]
	    public WebformEncodings Encoding {
		    get {
				    WebformEncodings tmpEncoding = (WebformEncodings)obj.c();
				    return tmpEncoding;
		    }
		    set {
			    try {
				    obj.g((int) value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("Name or IP address of firewall (optional).")]
	    [Category("Firewall")]
	    public String FirewallHost {
		    get {
				    String tmpFirewallHost = j2cs.ipw61aa.a(obj.cl());
				    return tmpFirewallHost;
		    }
		    set {
			    try {
				    obj.bg(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A password if authentication is to be used when connecting through the firewall.")]
	    [Category("Firewall")]
	    public String FirewallPassword {
		    get {
				    String tmpFirewallPassword = j2cs.ipw61aa.a(obj.cv());
				    return tmpFirewallPassword;
		    }
		    set {
			    try {
				    obj.bb(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue(0)]
	    [Description("Port of the firewall to connect to.")]
	    [Category("Firewall")]
	    public int FirewallPort {
		    get {
				    int tmpFirewallPort = obj.cq();
				    return tmpFirewallPort;
		    }
		    set {
			    try {
				    obj.ar(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue(WebformFirewallTypes.fwNone)]
	    [Description("Determines the type of firewall to connect through.")]
	    [Category("Firewall")]
	    public WebformFirewallTypes FirewallType {
		    get {
				    WebformFirewallTypes tmpFirewallType = (WebformFirewallTypes)obj.cm();
				    return tmpFirewallType;
		    }
		    set {
			    try {
				    obj.@as((int) value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A user name if authentication is to be used connecting through a firewall.")]
	    [Category("Firewall")]
	    public String FirewallUser {
		    get {
				    String tmpFirewallUser = j2cs.ipw61aa.a(obj.cc());
				    return tmpFirewallUser;
		    }
		    set {
			    try {
				    obj.bc(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue(WebformFollowRedirects.wfrNever)]
	    [Description("Determines what happens when the server issues a redirect.")]
	    [Category("WebForm")]
	    public WebformFollowRedirects FollowRedirects {
		    get {
				    WebformFollowRedirects tmpFollowRedirects = (WebformFollowRedirects)obj.a6();
				    return tmpFollowRedirects;
		    }
		    set {
			    try {
				    obj.z((int) value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue(0)]
	    [Description("Number of form variables for the current request.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public int FormVarCount {
		    get {
				    int tmpFormVarCount = obj.b();
				    return tmpFormVarCount;
		    }
		    set {
			    try {
				    obj.e(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    public FormVarNamesIndexer FormVarNames {
		    get {
			    FormVarNamesIndexer tmpFormVarNames = _FormVarNames;
			    return tmpFormVarNames;
		    }
		    set {
			    _FormVarNames = (FormVarNamesIndexer) value;
		    }
	    }
	    /// <summary>
	    /// Form variable names are addressed by position. Their pairing with FormVarValues relies
	    /// on both using the same index.
	    /// </summary>
	    public class FormVarNamesIndexer {
		    internal FormVarNamesIndexer(object obj) {
			    this.obj = (ipw61d4)obj;
		    }
		    private ipw61d4 obj;

		    public String this[int index] {
			    get {
                    try {
					    return j2cs.ipw61aa.a(obj.d(index));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
			    set {
				    try {
					    obj.a(index, j2cs.ipw61aa.a(value));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
		    }
	    }
	    private FormVarNamesIndexer _FormVarNames;

	    public FormVarValuesIndexer FormVarValues {
		    get {
			    FormVarValuesIndexer tmpFormVarValues = _FormVarValues;
			    return tmpFormVarValues;
		    }
		    set {
			    _FormVarValues = (FormVarValuesIndexer) value;
		    }
	    }
	    /// <summary>
	    /// The value at a given index belongs to the name at the same index in FormVarNames.
	    /// </summary>
	    public class FormVarValuesIndexer {
		    internal FormVarValuesIndexer(object obj) {
			    this.obj = (ipw61d4)obj;
		    }
		    private ipw61d4 obj;

		    public String this[int index] {
			    get {
                    try {
					    return j2cs.ipw61aa.a(obj.f(index));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
			    set {
				    try {
					    obj.c(index, j2cs.ipw61aa.a(value));
				    } catch (ipw61cs e) {
					    throw new MibeNoformException(e);
				    }
			    }
		    }
	    }
	    private FormVarValuesIndexer _FormVarValues;

	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("The email address of the HTTP agent (optional).")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String From {
		    get {
				    String tmpFrom = j2cs.ipw61aa.a(obj.be());
				    return tmpFrom;
		    }
		    set {
			    try {
				    obj.ah(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    /// <summary>
	    /// This is read-only, and there is no setter for the designer to call. It is true when no
	    /// request is running.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue(true)]
	    [Description("The current status of the component.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public Boolean Idle {
		    get {
				    Boolean tmpIdle = obj.am();
				    return tmpIdle;
		    }
	    }
	    /// <summary>
	    /// An existing file at this path is overwritten by the next download.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("The path to a local file for downloading.  If the file exists, it is overwritten. (optional)")]
	    [Category("WebForm")]
	    public String LocalFile {
		    get {
				    String tmpLocalFile = j2cs.ipw61aa.a(obj.bp());
				    return tmpLocalFile;
		    }
		    set {
			    try {
				    obj.ak(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String LocalHost {
		    get {
				    String tmpLocalHost = j2cs.ipw61aa.a(obj.cd());
				    return tmpLocalHost;
		    }
		    set {
			    try {
				    obj.ba(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("Other headers as determined by the user (optional).")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String OtherHeaders {
		    get {
				    String tmpOtherHeaders = j2cs.ipw61aa.a(obj.ah());
				    return tmpOtherHeaders;
		    }
		    set {
			    try {
				    obj.q(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A password if authentication is to be used.")]
	    [Category("WebForm")]
	    public String Password {
		    get {
				    String tmpPassword = j2cs.ipw61aa.a(obj.bl());
				    return tmpPassword;
		    }
		    set {
			    try {
				    obj.ax(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("Similar to the Authorization property, but for proxy authorization.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("Proxy")]
	    public String ProxyAuthorization {
		    get {
				    String tmpProxyAuthorization = j2cs.ipw61aa.a(obj.au());
				    return tmpProxyAuthorization;
		    }
		    set {
			    try {
				    obj.ar(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A password if Basic authentication is to be used for the proxy.")]
	    [Category("Proxy")]
	    public String ProxyPassword {
		    get {
				    String tmpProxyPassword = j2cs.ipw61aa.a(obj.av());
				    return tmpProxyPassword;
		    }
		    set {
			    try {
				    obj.ai(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    /// <summary>
	    /// The default of 80 matches the value the constructor applies.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue(80)]
	    [Description("Port for the proxy server (default 80).")]
	    [Category("Proxy")]
	    public int ProxyPort {
		    get {
				    int tmpProxyPort = obj.a4();
				    return tmpProxyPort;
		    }
		    set {
			    try {
				    obj.aj(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("Name or IP address of a proxy server (optional).")]
	    [Category("Proxy")]
	    public String ProxyServer {
		    get {
				    String tmpProxyServer = j2cs.ipw61aa.a(obj.bh());
				    return tmpProxyServer;
		    }
		    set {
			    try {
				    obj.ap(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A user name if Basic authentication is to be used for the proxy.")]
	    [Category("Proxy")]
	    public String ProxyUser {
		    get {
				    String tmpProxyUser = j2cs.ipw61aa.a(obj.ay());
				    return tmpProxyUser;
		    }
		    set {
			    try {
				    obj.aq(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("Referer URL/document (optional).")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String Referer {
		    get {
				    String tmpReferer = j2cs.ipw61aa.a(obj.a3());
				    return tmpReferer;
		    }
		    set {
			    try {
				    obj.az(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("The first line of the last server response.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String StatusLine {
		    get {
				    String tmpStatusLine = j2cs.ipw61aa.a(obj.at());
				    return tmpStatusLine;
		    }
	    }
	    /// <summary>
	    /// The default of 60 matches the value the constructor applies.
	    /// </summary>
	    [Browsable(true)]
	    [DefaultValue(60)]
	    [Description("A timeout for the component.")]
	    [Category("WebForm")]
	    public int Timeout {
		    get {
				    int tmpTimeout = obj.cy();
				    return tmpTimeout;
		    }
		    set {
			    try {
				    obj.al(value);
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(false)]
	    [Description("The contents of the last transfer.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public byte[] TransferredDataB {
		    // This returns the array from the inner object as is. Changes made by the caller may
		    // show up in later reads.
		    get {
				    byte[] tmpTransferredDataB = obj.bb();
				    return tmpTransferredDataB;
		    }
	    }
	    [Browsable(false)]
	    [Description("The contents of the last transfer.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public String TransferredData {
		    get {
				    // This is the same data as TransferredDataB, turned into a string by ipw61i.a.
				    // Every read converts it again.
				    String tmpTransferredData = j2cs.ipw61i.a(obj.bb());
				    return tmpTransferredData;
		    }
	    }
	    [Browsable(false)]
	    [DefaultValue("")]
	    [Description("The full set of headers as received from the server.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("WebForm")]
	    public String TransferredHeaders {
		    get {
				    String tmpTransferredHeaders = j2cs.ipw61aa.a(obj.bo());
				    return tmpTransferredHeaders;
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("The URL to post information to.")]
	    [Category("WebForm")]
	    public String URL {
		    get {
				    String tmpURL = j2cs.ipw61aa.a(obj.ax());
				    return tmpURL;
		    }
		    set {
			    try {
				    obj.aj(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Description("A user name if authentication is to be used.")]
	    [Category("WebForm")]
	    public String User {
		    get {
				    String tmpUser = j2cs.ipw61aa.a(obj.a1());
				    return tmpUser;
		    }
		    set {
			    try {
				    obj.av(j2cs.ipw61aa.a(value));
			    } catch (ipw61cs e) {
				    throw new MibeNoformException(e);
			    }
		    }
	    }
		/// <summary>Sets various configuration settings.</summary>
		///<remarks>
		///	Config is used to set and retrieve configuration settings, which further configure
		///	the component to achieve specialized behavior. The result of the setting is returned.
		///</remarks>
	    public String Config(String configurationString) {
		    try {
			    // The reply is returned as a string after conversion. An unknown or failing
			    // setting surfaces as MibeNoformException.
			    return j2cs.ipw61aa.a(obj.bi(j2cs.ipw61aa.a(configurationString)));
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// The cookie is added through the inner object, and CookieCount can be used afterward to
	    /// find its position.
	    /// </summary>
	    public void AddCookie(String cookieName, String cookieValue) {
		    try {
			    obj.g(j2cs.ipw61aa.a(cookieName), j2cs.ipw61aa.a(cookieValue));
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// The pair is appended to the form variables sent by Submit or SubmitTo.
	    /// </summary>
	    public void AddFormVar(String varName, String varValue) {
		    try {
			    obj.a(j2cs.ipw61aa.a(varName), j2cs.ipw61aa.a(varValue));
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// This hands control to the inner object so queued work and events can be processed.
	    /// </summary>
	    public void DoEvents() {
		    try {
			    obj.cx();
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// This aborts whatever the inner object is doing. Errors surface as
	    /// MibeNoformException.
	    /// </summary>
	    public void Interrupt() {
		    try {
			    obj.q();
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// This resets the inner object's state through its g() method.
	    /// </summary>
	    public void Reset() {
		    try {
			    obj.g();
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// This posts the current form variables to URL. Events fire during the call.
	    /// </summary>
	    public void Submit() {
		    try {
			    obj.d();
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }

	    /// <summary>
	    /// This posts to the given address. The parameter name hides the URL property inside this
	    /// method.
	    /// </summary>
	    public void SubmitTo(String URL) {
		    try {
			    obj.a(j2cs.ipw61aa.a(URL));
		    } catch (ipw61cs e) {
			    throw new MibeNoformException(e);
		    }
	    }
	#endregion
    }
}
