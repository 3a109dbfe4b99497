/*
 * Wraps an inner ipw61l object as an ASP.NET control that issues HTTP requests. Each public
 * property, indexer and request method forwards to one call on obj, converting strings with
 * j2cs.ipw61aa.a and rethrowing ipw61cs as BribeNexHttpException. The constructor builds obj,
 * seeds its settings with the declared defaults, and then runs a license check. The path that
 * check takes depends on the init string, the request address and the ASP.NET context. Callbacks
 * from obj arrive through the explicit ipw61er methods, which pack their arguments into the
 * matching EventArgs type and raise the public event. Dispose releases the license and obj before
 * the base control.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using nsoftware.BribeNex;
using System.Web;
using System.Web.UI;
using nsoftware.core;
using j2cs = nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
  [DefaultEvent("OnTransfer")]
  [LicenseProvider(typeof(HttpExtraValues))]
  public class Http : System.Web.UI.Control, ipw61er {
    /// <summary>
    /// The single inner object behind every property, method and cookie indexer. It is created once
    /// in the constructor and disposed in MyDispose.
    /// </summary>
    internal ipw61l obj;
    /// <summary>
    /// Private token handed to both LicenseManager.LockContext and UnlockContext. UnlockContext
    /// only accepts the same object that locked, so both calls must use this one field.
    /// </summary>
    private static readonly object licenseManagerLock = new object();
    /// <summary>
    /// Format string for the box Render draws: {0} gets this control, {1} its ID and {2} a fixed
    /// HTML notice.
    /// </summary>
    private static string aspxRenderTemplate =
              @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
    /// <summary>
    /// Holds the License returned by LicenseManager.Validate on the paths that store it. It stays
    /// null when the init-string, local-host or locked-context path is taken. MyDispose disposes it
    /// only when it is set.
    /// </summary>
    private License license;

    /// <summary>
    /// One delegate type per event, each taking its own EventArgs type, which the matching ipw61er
    /// callback below fills in.
    /// </summary>
    public delegate void OnConnectedHandler(object sender, HttpConnectedEventArgs e);
    public delegate void OnConnectionStatusHandler(object sender, HttpConnectionStatusEventArgs e);
    public delegate void OnDisconnectedHandler(object sender, HttpDisconnectedEventArgs e);
    public delegate void OnEndTransferHandler(object sender, HttpEndTransferEventArgs e);
    public delegate void OnErrorHandler(object sender, HttpErrorEventArgs e);
    public delegate void OnHeaderHandler(object sender, HttpHeaderEventArgs e);
    public delegate void OnRedirectHandler(object sender, HttpRedirectEventArgs e);
    public delegate void OnSetCookieHandler(object sender, HttpSetCookieEventArgs e);
    public delegate void OnStartTransferHandler(object sender, HttpStartTransferEventArgs e);
    public delegate void OnStatusHandler(object sender, HttpStatusEventArgs e);
    public delegate void OnTransferHandler(object sender, HttpTransferEventArgs e);
    /// <summary>
    /// Gives indexed access to cookie names held by the inner object. Index bounds are checked
    /// there, and its errors come out as BribeNexHttpException.
    /// </summary>
    public class CookieNameIndexer
    {
      /// <summary>
      /// The same instance as the enclosing control's obj, so reads and writes go straight to the
      /// inner object rather than to a separate copy.
      /// </summary>
      private ipw61l obj;
      /// <summary>
      /// Takes object and casts it, so an argument of the wrong type fails here with
      /// InvalidCastException.
      /// </summary>
      internal CookieNameIndexer(object obj)
      {
        this.obj = (ipw61l) obj;
      }
  
      public string this[int index]
      {
        get
        {
          // Reads through obj.ai(int). The ai overload taking a string is the one the
          // ProxyPassword setter uses, so the argument type alone picks the call.
          try {return j2cs.ipw61aa.a(obj.ai(index));}
          catch(ipw61cs e) {throw new BribeNexHttpException(e);}
        }
        set
        {
          // The value is converted with j2cs.ipw61aa.a before obj.t sees it. An ipw61cs from
          // either accessor surfaces to the caller as BribeNexHttpException.
          try {obj.t(index, j2cs.ipw61aa.a(value));}
          catch(ipw61cs e) {throw new BribeNexHttpException(e);}
        }
      }
    }
    /// <summary>
    /// Set in the constructor. The public CookieName setter can replace it with another instance or
    /// with null.
    /// </summary>
    private CookieNameIndexer _CookieName;

    /// <summary>
    /// Same pattern as CookieNameIndexer, but reads go through obj.af and writes through obj.s.
    /// Names and values are addressed by the same index through separate calls.
    /// </summary>
    public class CookieValueIndexer
    {
      private ipw61l obj;
      internal CookieValueIndexer(object obj)
      {
        this.obj = (ipw61l) obj;
      }
  
      public string this[int index]
      {
        get
        {
          try {return j2cs.ipw61aa.a(obj.af(index));}
          catch(ipw61cs e) {throw new BribeNexHttpException(e);}
        }
        set
        {
          try {obj.s(index, j2cs.ipw61aa.a(value));}
          catch(ipw61cs e) {throw new BribeNexHttpException(e);}
        }
      }
    }
    /// <summary>
    /// Set in the constructor alongside _CookieName, and likewise replaceable through the public
    /// CookieValue setter.
    /// </summary>
    private CookieValueIndexer _CookieValue;

    // Static methods. -- begin

    // Returns the current HttpContext, or null, if no context is available.
    // Must wrap in a seperate method in order to work-around NoClassDefFound errors in the designer.
    private static object GetHttpContextBase() {
      // HttpContext.Current is null outside a request, for example in a designer or on a thread
      // with no request. Callers treat that as not running in ASP.NET.
      object lcontext = HttpContext.Current;
      return lcontext;
    }

  // Exception-safe wrapper.
    private static object GetHttpContext()
    {
      try
      {
        // Any failure reading the context is turned into null, so callers handle it exactly like
        // having no context.
        return GetHttpContextBase();
      }
      catch
      {
        return null;
      }
    }

    // Returns whether the current request is from the local host.
    private static bool FromLocalHostBase() {
    // Without a context there is no request address to compare, so the method falls through to
    // false.
    object context = GetHttpContext();
      if (context != null) {
        try {
        HttpContext hc = (System.Web.HttpContext)context;
        // see if we're local
          String localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          // Compares the client address only with the first address Dns.Resolve returns for this
          // machine's host name. A request arriving on another address of the same machine does
          // not match this test.
          if (hc.Request.UserHostAddress.Equals(localIP))
            return true;
          if (hc.Request.UserHostAddress.StartsWith("127.0.0."))
            return true;
        }
        catch(Exception e) {}
      }
      // A DNS failure, an empty address list or a null UserHostAddress throws inside the try. The
      // empty catch swallows it, and the method ends here with false.
      return false;
    }

    // Exception-safe wrapper.
    private static bool FromLocalHost()
    {
      // Second guard, so that any exception escaping FromLocalHostBase gives false instead of
      // reaching the constructor.
      try
      {
        return FromLocalHostBase();
      }
      catch
      {
        return false;
      }
    }

    // Static methods. -- end

    public Http() : this(null, null) {}
    public Http(IContainer container) : this(container, null) {}
    public Http(String initstr) : this(null, initstr) {}
    /// <summary>
    /// Every constructor ends here. A null initstr sends licensing to the LicenseManager paths
    /// instead of ipw61e5.
    /// </summary>
    public Http(IContainer container, String initstr) {
      String licenseKey = initstr;  // Workaround to allow null values for initstr.
      // Adding the control to the container lets the container's owner dispose it together with
      // the container's other components.
      if (container != null)
        container.Add(this);

      try {
        // obj receives this instance for both constructor arguments. The ipw61er callbacks below
        // are how it reports events back to the control.
        obj = new ipw61l(this, this);
        // The indexers must be created after obj, because each captures the obj reference when it
        // is constructed.
        CookieName = new CookieNameIndexer(obj);
        CookieValue = new CookieValueIndexer(obj);
  
        // Each call below is the same inner setter a public property uses, given that property's
        // DefaultValue: am is Accept, ag AuthScheme, aj(80) ProxyPort, al(60) Timeout. Overloads
        // matter here: ar(0) is FirewallPort while ar with a string is ProxyAuthorization.
        // Likewise aj(80) is ProxyPort while aj with a string is URL.
        obj.am(j2cs.ipw61aa.a(""));
        obj.ag(0);
        obj.bg(j2cs.ipw61aa.a(""));
        obj.bb(j2cs.ipw61aa.a(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(j2cs.ipw61aa.a(""));
        obj.z(0);
        obj.ah(j2cs.ipw61aa.a(""));
        obj.setIfModifiedSince(j2cs.ipw61aa.a(""));
        obj.ak(j2cs.ipw61aa.a(""));
        obj.ba(j2cs.ipw61aa.a(""));
        obj.q(j2cs.ipw61aa.a(""));
        obj.ax(j2cs.ipw61aa.a(""));
        obj.setPragma(j2cs.ipw61aa.a(""));
        obj.ar(j2cs.ipw61aa.a(""));
        obj.ai(j2cs.ipw61aa.a(""));
        obj.aj(80);
        obj.ap(j2cs.ipw61aa.a(""));
        obj.aq(j2cs.ipw61aa.a(""));
        obj.setRange(j2cs.ipw61aa.a(""));
        obj.az(j2cs.ipw61aa.a(""));
        obj.al(60);
        obj.aj(j2cs.ipw61aa.a(""));
        obj.av(j2cs.ipw61aa.a(""));
      }
      catch(ipw61cs e) { }
    
      // An ipw61cs thrown while seeding defaults is caught above, so licensing still runs with
      // whatever settings were applied before it. A non-null init string is handed to ipw61e5.a
      // with 18 and the control type, and the constructor returns without LicenseManager.
      if (licenseKey != null) {
        ipw61e5.a(18, typeof(Http), licenseKey);
        return;
      }

    
      // A request judged local by FromLocalHost skips every license check below and leaves license
      // null.
      if (FromLocalHost()) return;

      // The branch depends on whether an ASP.NET context exists and, inside it, on the
      // LicenseManager usage mode. Outside ASP.NET, Validate runs directly and its License is
      // kept.
      if (GetHttpContext() != null) {

    // Running within an ASP.NET application. Locking on LicenseManager
    // should not cause an issue, since we're within an ASP.NET thread context.
      if (LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          // Locking typeof(LicenseManager) serialises constructors that swap the process-wide
          // CurrentContext. Without it, two concurrent requests could save and restore each
          // other's contexts.
          lock(typeof(LicenseManager)) {
          // The current context is saved here so the finally block can put it back.
          LicenseContext ctx = LicenseManager.CurrentContext;
          try {
            // Validation runs against an ipw61a8 context rather than the saved one. The assignment
            // must come before LockContext, because LicenseManager refuses a new CurrentContext
            // while the context is locked.
            LicenseManager.CurrentContext = new ipw61a8();
            LicenseManager.LockContext(licenseManagerLock);
            // The License returned here is not stored, so license stays null on this path.
            LicenseManager.Validate(typeof(Http), this);
          }
          catch(Exception e) {
            // When Validate throws, the exception object is dropped. The ref overload of ipw61e5.a
            // is then called with 18, the control type and a local counter starting at 0.
            int dummyCounter = 0;
            ipw61e5.a(18, typeof(Http), ref dummyCounter);
          }
          finally {
            // Unlocking must come before restoring ctx. Setting CurrentContext while still locked
            // throws InvalidOperationException and would leave the ipw61a8 context in place for
            // later callers.
            LicenseManager.UnlockContext(licenseManagerLock);
            LicenseManager.CurrentContext = ctx;
          }
        }
      }
      else {
          // In a request whose usage mode is not Runtime, Validate runs without the context swap
          // and the returned License is kept.
          license = LicenseManager.Validate(typeof(Http), this);
        }
      }
      else {
        license = LicenseManager.Validate(typeof(Http), this);
      }

    }

    /// <summary>
    /// About holds no value: the getter always returns an empty string and the setter discards its
    /// input. The property gives the designer a place to show AboutHttpTypeEditor.
    /// </summary>
    [Editor(typeof(AboutHttpTypeEditor), typeof(UITypeEditor))]
    [ParenthesizePropertyName(true)]
    public string About {
      get { string val = ""; return val; }
      set { }
    }
    
    /// <summary>
    /// Releases the license first, if the constructor stored one, and then disposes obj.
    /// </summary>
    private void MyDispose() {
      if (license != null) {license.Dispose();     license = null;}
      
      obj.Dispose();
    }
  
    /// <summary>
    /// base.Dispose sits in finally so Control's own cleanup still runs when disposing the license
    /// or obj throws.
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
    /// Draws the notice box only when there is no HttpContext, which is the designer case. During a
    /// request the control writes nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter output){
      if (HttpContext.Current == null) {
      output.Write(String.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Component Vendor - <a href='http://www.componentvendor.example/'>www.componentvendor.example</a>."));
      }
    }
  
    // Connected Event.
  
    private OnConnectedHandler connectedHandler;
    [Description("Fired immediately after a connection completes (or fails).")]
    public event OnConnectedHandler OnConnected {
      // Synchronized accessors lock on this instance, so add and remove calls for all of this
      // control's events serialise against one another.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { connectedHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { connectedHandler -= value; }
    }
    
    /// <summary>
    /// The explicit ipw61er callbacks named a, b and c differ only in their parameter lists; this
    /// (int, string) one raises OnConnected. Each callback returns before building any EventArgs
    /// when no handler is attached.
    /// </summary>
    void nsoftware.core.ipw61er.a(int statusCode, j2cs.ipw61aa description) {
      if (connectedHandler == null) return;
      
      HttpConnectedEventArgs e = new HttpConnectedEventArgs();
      e._StatusCode = statusCode;
      e._Description = j2cs.ipw61aa.a(description);
      try {
        // An exception thrown by a subscriber is swallowed here and in every callback below, so it
        // never travels back into obj.
        connectedHandler(this, e);
      } catch (Exception) {}
    }
    
    // ConnectionStatus Event.
  
    private OnConnectionStatusHandler connectionStatusHandler;
    [Description("Fired to indicate changes in connection state.")]
    public event OnConnectionStatusHandler OnConnectionStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { connectionStatusHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { connectionStatusHandler -= value; }
    }
    
    /// <summary>
    /// Both strings are converted with j2cs.ipw61aa.a, and the status code is copied as received.
    /// </summary>
    void nsoftware.core.ipw61er.a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description) {
      if (connectionStatusHandler == null) return;
      
      HttpConnectionStatusEventArgs e = new HttpConnectionStatusEventArgs();
      e._ConnectionEvent = j2cs.ipw61aa.a(connectionEvent);
      e._StatusCode = statusCode;
      e._Description = j2cs.ipw61aa.a(description);
      try {
        connectionStatusHandler(this, e);
      } catch (Exception) {}
    }
    
    // Disconnected Event.
  
    private OnDisconnectedHandler disconnectedHandler;
    [Description("Fired when a connection is closed.")]
    public event OnDisconnectedHandler OnDisconnected {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { disconnectedHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { disconnectedHandler -= value; }
    }
    
    /// <summary>
    /// b(int, string) raises OnDisconnected. It has the same parameter types as a(int, string),
    /// which raises OnConnected, so the method name is what separates the two.
    /// </summary>
    void nsoftware.core.ipw61er.b(int statusCode, j2cs.ipw61aa description) {
      if (disconnectedHandler == null) return;
      
      HttpDisconnectedEventArgs e = new HttpDisconnectedEventArgs();
      e._StatusCode = statusCode;
      e._Description = j2cs.ipw61aa.a(description);
      try {
        disconnectedHandler(this, e);
      } catch (Exception) {}
    }
    
    // EndTransfer Event.
  
    private OnEndTransferHandler endTransferHandler;
    [Description("Fired when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { endTransferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { endTransferHandler -= value; }
    }
    
    /// <summary>
    /// a(int) raises OnEndTransfer and b(int) raises OnStartTransfer. Both pass direction through
    /// unchanged.
    /// </summary>
    void nsoftware.core.ipw61er.a(int direction) {
      if (endTransferHandler == null) return;
      
      HttpEndTransferEventArgs e = new HttpEndTransferEventArgs();
      e._Direction = direction;
      try {
        endTransferHandler(this, e);
      } catch (Exception) {}
    }
    
    // Error Event.
  
    private OnErrorHandler errorHandler;
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { errorHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { errorHandler -= value; }
    }
    
    /// <summary>
    /// c(int, string) is the error callback. The code and the converted description go to OnError.
    /// </summary>
    void nsoftware.core.ipw61er.c(int errorCode, j2cs.ipw61aa description) {
      if (errorHandler == null) return;
      
      HttpErrorEventArgs e = new HttpErrorEventArgs();
      e._ErrorCode = errorCode;
      e._Description = j2cs.ipw61aa.a(description);
      try {
        errorHandler(this, e);
      } catch (Exception) {}
    }
    
    // Header Event.
  
    private OnHeaderHandler headerHandler;
    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { headerHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { headerHandler -= value; }
    }
    
    /// <summary>
    /// Called once for each received header line with its field and value as separate strings.
    /// </summary>
    void nsoftware.core.ipw61er.a(j2cs.ipw61aa field, j2cs.ipw61aa value) {
      if (headerHandler == null) return;
      
      HttpHeaderEventArgs e = new HttpHeaderEventArgs();
      e._Field = j2cs.ipw61aa.a(field);
      e._Value = j2cs.ipw61aa.a(value);
      try {
        headerHandler(this, e);
      } catch (Exception) {}
    }
    
    // Redirect Event.
  
    private OnRedirectHandler redirectHandler;
    [Description("Fired when a redirection is received from the server.")]
    public event OnRedirectHandler OnRedirect {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { redirectHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { redirectHandler -= value; }
    }
    
    /// <summary>
    /// accept is a one-element array used as an in/out flag. Its value seeds e.Accept, and whatever
    /// the handler leaves there is written back for obj. For example, with accept[0] false, a
    /// handler that sets e.Accept = true makes accept[0] true.
    /// </summary>
    void nsoftware.core.ipw61er.a(j2cs.ipw61aa location, bool[] accept) {
      if (redirectHandler == null) return;
      
      HttpRedirectEventArgs e = new HttpRedirectEventArgs();
      e._Location = j2cs.ipw61aa.a(location);
      e._Accept = accept[0];
      try {
        redirectHandler(this, e);
      } catch (Exception) {}
      // The write-back comes after the catch, so an Accept change made before a handler threw
      // still reaches obj.
      accept[0] = e._Accept;
    }
    
    // SetCookie Event.
  
    private OnSetCookieHandler setCookieHandler;
    [Description("Fired for every cookie set by the server.")]
    public event OnSetCookieHandler OnSetCookie {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { setCookieHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { setCookieHandler -= value; }
    }
    
    /// <summary>
    /// The six cookie attributes are copied as they are. Expires, domain and path stay strings and
    /// are not parsed here.
    /// </summary>
    void nsoftware.core.ipw61er.a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure) {
      if (setCookieHandler == null) return;
      
      HttpSetCookieEventArgs e = new HttpSetCookieEventArgs();
      e._Name = j2cs.ipw61aa.a(name);
      e._Value = j2cs.ipw61aa.a(value);
      e._Expires = j2cs.ipw61aa.a(expires);
      e._Domain = j2cs.ipw61aa.a(domain);
      e._Path = j2cs.ipw61aa.a(path);
      e._Secure = secure;
      try {
        setCookieHandler(this, e);
      } catch (Exception) {}
    }
    
    // StartTransfer Event.
  
    private OnStartTransferHandler startTransferHandler;
    [Description("Fired when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { startTransferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { startTransferHandler -= value; }
    }
    
    void nsoftware.core.ipw61er.b(int direction) {
      if (startTransferHandler == null) return;
      
      HttpStartTransferEventArgs e = new HttpStartTransferEventArgs();
      e._Direction = direction;
      try {
        startTransferHandler(this, e);
      } catch (Exception) {}
    }

    // Status Event.
  
    private OnStatusHandler statusHandler;
    [Description("Fired when the HTTP status line is received from the server.")]
    public event OnStatusHandler OnStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { statusHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { statusHandler -= value; }
    }
    
    /// <summary>
    /// The version and description are converted to strings, and statusCode is passed on as
    /// received.
    /// </summary>
    void nsoftware.core.ipw61er.b(j2cs.ipw61aa HTTPVersion, int statusCode, j2cs.ipw61aa description) {
      if (statusHandler == null) return;
      
      HttpStatusEventArgs e = new HttpStatusEventArgs();
      e._HTTPVersion = j2cs.ipw61aa.a(HTTPVersion);
      e._StatusCode = statusCode;
      e._Description = j2cs.ipw61aa.a(description);
      try {
        statusHandler(this, e);
      } catch (Exception) {}
    }
    
    // Transfer Event.
  
    private OnTransferHandler transferHandler;
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { transferHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { transferHandler -= value; }
    }
    
    void nsoftware.core.ipw61er.a(int direction, long bytesTransferred, byte[] text) {
      if (transferHandler == null) return;
      
      HttpTransferEventArgs e = new HttpTransferEventArgs();
      e._Direction = direction;
      e._BytesTransferred = bytesTransferred;
      // Only the array reference is stored, so the event args share the same bytes obj passed in.
      // Text decodes them each time it is read.
      e._TextB = text;
      try {
        transferHandler(this, e);
      } catch (Exception) {}
    }
    

    /* Properties. */
    [Description("A list of acceptable MIME types for the request.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string Accept {
      // The getters call obj directly without a try, so an ipw61cs from a getter is not converted.
      // Every setter wraps its call and rethrows as BribeNexHttpException.
      get {
        string val = j2cs.ipw61aa.a(obj.bj());
        return val;
      }
      set {
        try {obj.am(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A file to append to PostData if the POST or PUT methods are used.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string AttachedFile {
      get {
        // Reads via getAttachedFile but writes via a9(string). The a9 overload with no arguments
        // is the AuthScheme getter.
        string val = j2cs.ipw61aa.a(obj.getAttachedFile());
        return val;
      }
      set {
        try {obj.a9(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The Authorization string to be sent to the server.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Authorization {
      get {
        string val = j2cs.ipw61aa.a(obj.a0());
        return val;
      }
      set {
        try {obj.a1(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The authorization scheme to be used when server authorization is to be performed.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue(0)]
    public HttpAuthSchemes AuthScheme {
      get {
        // The inner int is cast to HttpAuthSchemes without any range check, so an unknown value
        // appears as an undefined enum member.
        HttpAuthSchemes val = (HttpAuthSchemes) obj.a9();
        return val;
      }
      set {
        try {obj.ag((int) value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Shows whether the component is connected.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Connected {
      get {
        // Unlike Idle, Connected also has a setter, which forwards the value to obj.e.
        bool val = obj.bs();
        return val;
      }
      set {
        try {obj.e(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Content type for posted data.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ContentType {
      get {
        string val = j2cs.ipw61aa.a(obj.bk());
        return val;
      }
      set {
        try {obj.ao(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Number of cookies in the current request.")]
    [Category("Cookies")]
    [Browsable(false)]
    [DefaultValue(0)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int CookieCount {
      get {
        // @as() reads the cookie count, while @as(int) is the FirewallType setter. The CookieCount
        // setter uses ah(int), not ah(string), which From uses.
        int val = obj.@as();
        return val;
      }
      set {
        try {obj.ah(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    /// <summary>
    /// The indexer objects can be swapped through these setters. The ones built in the constructor
    /// share this control's obj.
    /// </summary>
    public CookieNameIndexer CookieName {
      get { return _CookieName; }
      set { _CookieName = value; }
    }

    public CookieValueIndexer CookieValue {
      get { return _CookieValue; }
      set { _CookieValue = value; }
    }

    [Description("Name or IP address of firewall (optional).")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue("")]
    public string FirewallHost {
      get {
        string val = j2cs.ipw61aa.a(obj.cl());
        return val;
      }
      set {
        try {obj.bg(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A password if authentication is to be used when connecting through the firewall.")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue("")]
    public string FirewallPassword {
      get {
        string val = j2cs.ipw61aa.a(obj.cv());
        return val;
      }
      set {
        try {obj.bb(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Port of the firewall to connect to.")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue(0)]
    public int FirewallPort {
      get {
        int val = obj.cq();
        return val;
      }
      set {
        try {obj.ar(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Determines the type of firewall to connect through.")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue(0)]
    public HttpFirewallTypes FirewallType {
      get {
        // Cast without a range check, like AuthScheme.
        HttpFirewallTypes val = (HttpFirewallTypes) obj.cm();
        return val;
      }
      set {
        try {obj.@as((int) value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A user name if authentication is to be used connecting through a firewall.")]
    [Category("Firewall")]
    [Browsable(true)]
    [DefaultValue("")]
    public string FirewallUser {
      get {
        string val = j2cs.ipw61aa.a(obj.cc());
        return val;
      }
      set {
        try {obj.bc(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Determines what happens when the server issues a redirect.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue(0)]
    public HttpFollowRedirects FollowRedirects {
      get {
        // Cast without a range check. The setter goes through z(int), the same call the
        // constructor makes with 0.
        HttpFollowRedirects val = (HttpFollowRedirects) obj.a6();
        return val;
      }
      set {
        try {obj.z((int) value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The email address of the HTTP agent (optional).")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string From {
      get {
        string val = j2cs.ipw61aa.a(obj.be());
        return val;
      }
      set {
        try {obj.ah(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The HTTP method used for the request.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string HTTPMethod {
      get {
        string val = j2cs.ipw61aa.a(obj.getHTTPMethod());
        return val;
      }
      set {
        try {obj.setHTTPMethod(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The current status of the component.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Idle {
      // Read-only: Idle has no setter and no exception wrapping.
      get {
        bool val = obj.am();
        return val;
      }
    }

    [Description("A date determining the maximum age of the desired document.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string IfModifiedSince {
      get {
        string val = j2cs.ipw61aa.a(obj.getIfModifiedSince());
        return val;
      }
      set {
        try {obj.setIfModifiedSince(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }
    
    [Description("The path to a local file for downloading.  If the file exists, it is overwritten. (optional)")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string LocalFile {
      get {
        string val = j2cs.ipw61aa.a(obj.bp());
        return val;
      }
      set {
        try {obj.ak(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

   [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
   [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string LocalHost {
      get {
        string val = j2cs.ipw61aa.a(obj.cd());
        return val;
      }
      set {
        try {obj.ba(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Other headers as determined by the user (optional).")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string OtherHeaders {
      get {
        string val = j2cs.ipw61aa.a(obj.ah());
        return val;
      }
      set {
        try {obj.q(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A password if authentication is to be used.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string Password {
      get {
        string val = j2cs.ipw61aa.a(obj.bl());
        return val;
      }
      set {
        try {obj.ax(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The data to post with the URL if the POST method is used.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] PostDataB {
      get {
        // PostDataB and PostData read and write the same inner data. The string form converts with
        // j2cs.ipw61i.a in each direction, so both views always reflect one value.
        byte[] val = obj.getPostData();
        return val;
      }
      set {
        try {obj.setPostData(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The data to post with the URL if the POST method is used.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PostData {
      get {
        string val = j2cs.ipw61i.a(obj.getPostData());
        return val;
      }
      set {
        try {obj.setPostData(j2cs.ipw61i.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }
    
    /// <summary>
    /// Lets a caller supply part of a larger buffer without building a new array. offset and length
    /// go to obj without any check here.
    /// </summary>
    public void SetPostData(byte[] value, int offset, int length) {
      try {obj.setPostData(value, offset, length);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }
    

    [Description("A browser/server specific header line (optional).")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Pragma {
      get {
        string val = j2cs.ipw61aa.a(obj.getPragma());
        return val;
      }
      set {
        try {obj.setPragma(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Similar to the Authorization property, but for proxy authorization.")]
    [Category("Proxy")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string ProxyAuthorization {
      get {
        string val = j2cs.ipw61aa.a(obj.au());
        return val;
      }
      set {
        // ar(string) sets ProxyAuthorization. ar(int) is the FirewallPort setter.
        try {obj.ar(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A password if Basic authentication is to be used for the proxy.")]
    [Category("Proxy")]
    [Browsable(true)]
    [DefaultValue("")]
    public string ProxyPassword {
      get {
        string val = j2cs.ipw61aa.a(obj.av());
        return val;
      }
      set {
        try {obj.ai(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Port for the proxy server (default 80).")]
    [Category("Proxy")]
    [Browsable(true)]
    [DefaultValue(80)]
    public int ProxyPort {
      get {
        int val = obj.a4();
        return val;
      }
      set {
        // aj(int) sets ProxyPort, whereas aj(string) sets URL and is also used by the request
        // methods.
        try {obj.aj(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Name or IP address of a proxy server (optional).")]
    [Category("Proxy")]
    [Browsable(true)]
    [DefaultValue("")]
    public string ProxyServer {
      get {
        string val = j2cs.ipw61aa.a(obj.bh());
        return val;
      }
      set {
        try {obj.ap(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A user name if Basic authentication is to be used for the proxy.")]
    [Category("Proxy")]
    [Browsable(true)]
    [DefaultValue("")]
    public string ProxyUser {
      get {
        string val = j2cs.ipw61aa.a(obj.ay());
        return val;
      }
      set {
        try {obj.aq(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The byte-range to be sent to the server.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string Range {
      get {
        string val = j2cs.ipw61aa.a(obj.getRange());
        return val;
      }
      set {
        try {obj.setRange(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("Referer URL/document (optional).")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string Referer {
      get {
        string val = j2cs.ipw61aa.a(obj.a3());
        return val;
      }
      set {
        try {obj.az(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The first line of the last server response.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string StatusLine {
      get {
        string val = j2cs.ipw61aa.a(obj.at());
        return val;
      }
    }

    [Description("A timeout for the component.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue(60)]
    public int Timeout {
      get {
        int val = obj.cy();
        return val;
      }
      set {
        try {obj.al(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The contents of the last transfer.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte[] TransferredDataB {
      get {
        // Returns the array obj.bb() yields without copying it here. TransferredData decodes those
        // same bytes with j2cs.ipw61i.a on every read.
        byte[] val = obj.bb();
        return val;
      }
    }

    [Description("The contents of the last transfer.")]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TransferredData {
      get {
        string val = j2cs.ipw61i.a(obj.bb());
        return val;
      }
    }

    [Description("The full set of headers as received from the server.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string TransferredHeaders {
      get {
        string val = j2cs.ipw61aa.a(obj.bo());
        return val;
      }
    }

    [Description("The URL to fetch.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string URL {
      get {
        // Reads via ax() but writes via aj(string), the same call Get, Head, Post and Put make
        // before starting a request.
        string val = j2cs.ipw61aa.a(obj.ax());
        return val;
      }
      set {
        try {obj.aj(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The path for the URL.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string URLPath {
      get {
        // URLPath, URLPort, URLScheme and URLServer each use their own named get and set calls on
        // obj. Nothing in this class keeps them in step with URL.
        string val = j2cs.ipw61aa.a(obj.getURLPath());
        return val;
      }
      set {
        try {obj.setURLPath(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The port for the URL.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue(80)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int URLPort {
      get {
        int val = obj.getURLPort();
        return val;
      }
      set {
        try {obj.setURLPort(value);}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The scheme for the URL.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("http")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string URLScheme {
      get {
        string val = j2cs.ipw61aa.a(obj.getURLScheme());
        return val;
      }
      set {
        try {obj.setURLScheme(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("The server for the URL.")]
    [Category("HTTP")]
    [Browsable(false)]
    [DefaultValue("")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string URLServer {
      get {
        string val = j2cs.ipw61aa.a(obj.getURLServer());
        return val;
      }
      set {
        try {obj.setURLServer(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }

    [Description("A user name if authentication is to be used.")]
    [Category("HTTP")]
    [Browsable(true)]
    [DefaultValue("")]
    public string User {
      get {
        string val = j2cs.ipw61aa.a(obj.a1());
        return val;
      }
      set {
        try {obj.av(j2cs.ipw61aa.a(value));}
        catch(ipw61cs e) {throw new BribeNexHttpException(e);}
      }
    }


    /* Methods. */

    public string Config(string configurationString) {
      try {
      // Sends the configuration string to obj.bi and returns its result converted back to a .NET
      // string.
      string retval = j2cs.ipw61aa.a(obj.bi(j2cs.ipw61aa.a(configurationString)));
      return retval;
      }
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void AddCookie(string cookieName, string cookieValue) {
      // Both strings are converted before obj.g receives them. Unlike CookieName and CookieValue,
      // no index is given.
      try {obj.g(j2cs.ipw61aa.a(cookieName), j2cs.ipw61aa.a(cookieValue));}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void DoEvents() {
      // Forwards to obj.cx. Any ipw61cs it raises is rethrown as BribeNexHttpException.
      try {obj.cx();}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void Get(string URL) {
      // If aj throws, obj.l is never called; if obj.l throws, the new URL has already been stored.
      // Each request method passes its own code to obj.l: 1 here, 2 for Post, 3 for Head and 5 for
      // Put.
      try {obj.aj(j2cs.ipw61aa.a(URL)); obj.l(1);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void Head(string URL) {
      try {obj.aj(j2cs.ipw61aa.a(URL)); obj.l(3);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void Interrupt() {
      // q() with no arguments is distinct from q(string), which the OtherHeaders setter uses.
      try {obj.q();}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void Post(string URL) {
      try {obj.aj(j2cs.ipw61aa.a(URL)); obj.l(2);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void Put(string URL) {
      try {obj.aj(j2cs.ipw61aa.a(URL)); obj.l(5);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }

    public void ResetHeaders() {
      // Uses the same obj.l call as the request methods, with code 4, but sets no URL first.
      try {obj.l(4);}
      catch(ipw61cs e) {throw new BribeNexHttpException(e);}
    }



  }
}
