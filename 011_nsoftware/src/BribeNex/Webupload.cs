/*
 * Wraps a core upload object held in the field obj as an ASP.NET server control, exposing its
 * settings as properties, its operations as methods and its callbacks as events. The constructor
 * creates obj, attaches six indexer wrappers to it, writes a fixed set of defaults and then runs a
 * license step chosen by the init string, the caller's address and the hosting context. Property
 * setters, indexers and methods route every call through obj and rethrow core ipw61cs errors as
 * MibeNouploadException. The core calls back through the explicit ipw61e members, which copy the
 * arguments into event-args objects and raise the matching public events. Dispose releases the
 * license object and obj.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61e = nsoftware.core.ipw61e;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Web.UI;
using System.Web;
using System.Net;

namespace nsoftware.BribeNex {
	/// <summary>
	/// Control that is also the ipw61e callback target passed to its own core object, so the core
	/// raises events by calling this instance's explicit interface members. The LicenseProvider
	/// attribute names the provider that LicenseManager.Validate consults in the constructor.
	/// </summary>
	[DefaultEvent("OnUploadProgress")]
        [System.ComponentModel.LicenseProviderAttribute(typeof(WebuploadExtraValues))]
        
	public class Webupload : System.Web.UI.Control, ipw61e {
		#region Fields
		
		/// <summary>
		/// Core object created once in the constructor and shared with every indexer wrapper; each
		/// property, method and indexer forwards to it, and Dispose releases it.
		/// </summary>
		internal ipw61d9 obj;
		/// <summary>
		/// Private token passed to LicenseManager.LockContext and UnlockContext; the unlock
		/// succeeds only with the same object that locked.
		/// </summary>
		private static readonly object licenseManagerLock = new object();


    //try and find out whether we are running under asp.net
    private static object GetHttpContextBase() {
      // HttpContext.Current is null outside an ASP.NET request, so a null result means no request
      // is being served on this thread.
      object oHttpContext = System.Web.HttpContext.Current;
      return oHttpContext;
    }

    // If we are running under ASP.NET, we need to disable this. Normally, you should be using our ASPX control for ASP.NET anyway. 
    private static object GetHttpContext() {
      // Any exception while reading the context, including a failure to load System.Web, is turned
      // into null so callers only ever test for null.
      try {
        return GetHttpContextBase();
      } catch {
        return null;
      }
    }

    //try and find out if we are serving from localhost
    private static bool FromLocalHostBase() {
      #pragma warning disable 0168
      // Without a request context there is no caller address to compare, so the method falls
      // through to false.
      object oHttpContext = GetHttpContext();
      if (oHttpContext != null) {
        try {
          System.Web.HttpContext oContext = (System.Web.HttpContext) oHttpContext;
          // Only the first address returned for this machine's host name is compared; a caller on
          // another of the machine's addresses matches only through the 127.0.0. prefix test
          // below.
          string localip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
          if (oContext.Request.UserHostAddress.Equals(localip))
             return true;
          if (oContext.Request.UserHostAddress.StartsWith("127.0.0."))
              return true;
        } catch (System.Exception ex) {
        }
      }
      // Also reached when resolution or the request lookup throws, because the empty catch above
      // swallows the exception.
      return false;
      #pragma warning restore 0168
    }

    /// <summary>
    /// Adds a second catch around the base check so that no exception from the address test can
    /// escape into the constructor.
    /// </summary>
    private static bool FromLocalHost() {
      try {
        return FromLocalHostBase();
      } catch { }
      return false;
    }

    /// <summary>
    /// License returned by LicenseManager.Validate in the non-ASP.NET branch; it stays null on the
    /// other branches and is disposed in MyDispose.
    /// </summary>
    private System.ComponentModel.License lob;
		#endregion
		
		#region Constructors and Destructors
		
		/// <summary>
		/// The three shorter constructors all chain to the two-argument one with null for whatever
		/// they lack.
		/// </summary>
		public Webupload() : this(null, null) {}
		
		public Webupload(System.ComponentModel.IContainer container) : this(container, null) {}
		
		public Webupload(string initstr) : this(null, initstr) {}

		/// <summary>
		/// When container is non-null the control is added to it, so the container's disposal also
		/// disposes this control.
		/// </summary>
		public Webupload(System.ComponentModel.IContainer container, string initstr) {
      string inst = initstr;
			if (container != null) {
				container.Add(this);
			}
			// An ipw61cs thrown by any default write is caught and ignored, so the defaults after
			// the failing call are left unset and construction carries on to the license step.
			try {
				// The control is passed twice; the shown code makes this instance both the owner
				// and the ipw61e callback sink.
				obj = new ipw61d9(this, this);
				// Each indexer wraps the same obj, so reads and writes through them hit the core
				// state that the count properties report.
				CookieName = new CookieNameIndexer(obj);
				CookieValue = new CookieValueIndexer(obj);
				FileNames = new FileNamesIndexer(obj);
				FileVarNames = new FileVarNamesIndexer(obj);
				FormVarNames = new FormVarNamesIndexer(obj);
				FormVarValues = new FormVarValuesIndexer(obj);
        // Defaults are written through the same calls the property setters use, so each value
        // matches its DefaultValue attribute: Accept, AuthScheme 0, FileCount 0, the firewall
        // host, password, port, type and user, FollowRedirects 0 and Password all get empty or
        // zero values.
        obj.am(ipw61aa.a(""));
        obj.ag(0);
        obj.k(0);
        obj.bg(ipw61aa.a(""));
        obj.bb(ipw61aa.a(""));
        obj.ar(0);
        obj.@as(0);
        obj.bc(ipw61aa.a(""));
        obj.z(0);
        obj.ax(ipw61aa.a(""));
        obj.ai(ipw61aa.a(""));
        // Integer aj is the ProxyPort setter's call, giving the default of 80; the string overload
        // of aj further down is the URL setter's call.
        obj.aj(80);
        obj.ap(ipw61aa.a(""));
        obj.aq(ipw61aa.a(""));
        // Same call as the Timeout setter, giving the default of 60.
        obj.al(60);
        obj.aj(ipw61aa.a(""));
        obj.av(ipw61aa.a(""));
			}
			catch (ipw61cs e) {
			}
      // A non-null init string takes the ipw61e5.a path with code 51 in place of the
      // LicenseManager checks below.
      if (inst != null) {
        ipw61e5.a(51, typeof(Webupload), inst);
      } else {
        // A request whose caller address passes the local-host test ends the constructor here, so
        // no LicenseManager validation runs and lob stays null.
        if (FromLocalHost()) {
          return;
        }
				// The context swap below is used only when serving an ASP.NET request at runtime;
				// at design time or outside ASP.NET the plain Validate call in the else branch
				// runs instead.
				if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
          System.ComponentModel.LicenseContext oldLicenseContext;      
          // Reset to 0 right before it is passed by reference to ipw61e5.a in the catch block.
          int doubleCheck = 0;
          // The lock on the LicenseManager type serializes the save, replace, validate and restore
          // sequence, so two controls built at once cannot overwrite each other's saved context.
          lock (typeof(System.ComponentModel.LicenseManager))
          {
                  oldLicenseContext = System.ComponentModel.LicenseManager.CurrentContext;
                    try  {
                      // The current context must be replaced before LockContext, because
                      // LicenseManager refuses to change CurrentContext while it is locked.
                      ipw61a8 nullContext = new ipw61a8();
                      System.ComponentModel.LicenseManager.CurrentContext = nullContext;
                      System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
                      // The license object returned here is not kept, unlike the else branch, so
                      // lob stays null after this path.
                      System.ComponentModel.LicenseManager.Validate(typeof(Webupload), this);
                    }
                    catch (System.Exception)  {
                      doubleCheck = 0;
                      // Any exception from the replace, lock or validate steps, including a
                      // LicenseException, is handled by this call instead of leaving the
                      // constructor.
                      ipw61e5.a(51, typeof(Webupload), ref doubleCheck);
                    }
                    finally  {
                      // Unlocking has to come before the restore on the next line, because setting
                      // CurrentContext while the context is locked throws.
                      System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
                      // Restores the context saved before the swap, so other components validated
                      // later see the original context.
                      System.ComponentModel.LicenseManager.CurrentContext = oldLicenseContext;
                    }
          }
        } else {
        // LicenseManager.Validate throws LicenseException when no valid license is found, and that
        // exception leaves the constructor uncaught.
        lob = System.ComponentModel.LicenseManager.Validate(typeof(Webupload), this);
        }
      }
		}
		
		/// <summary>
		/// Disposes the license first and nulls it so a second call skips it; obj is then disposed
		/// on every call.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose ();
				lob = null;
			}
			obj.Dispose();
		}
		/// <summary>
		/// The finally block runs the base Control cleanup even when disposing the license or the
		/// core object throws.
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
    /// With no current HttpContext, as when a designer renders the control, a small HTML box is
    /// written; during a real request this override writes nothing.
    /// </summary>
    protected override void Render (HtmlTextWriter output) {
      if (System.Web.HttpContext.Current == null){
        // Fills the template's {0} with the control's ToString text, {1} with its ID and {2} with
        // a fixed credit string.
        output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Components - <a href='http://www.components.example/'>www.components.example</a>."));
      }
    }

		#endregion
    
		#region Properties

    /// <summary>
    /// Always returns the empty string and discards any assigned value; the attributes show it in
    /// the property grid with AboutWebuploadTypeEditor as its editor.
    /// </summary>
    [ParenthesizePropertyName(true)]
    [Editor(typeof(nsoftware.BribeNex.AboutWebuploadTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string About { get { return "";}
			set { } }


		/// <summary>A list of acceptable MIME types for the request.</summary>
		[Category("WebUpload")]
		[Description("A list of acceptable MIME types for the request.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string Accept {
			// Getters like this one do not catch ipw61cs, so a core error while reading reaches
			// the caller unwrapped; only setters convert it.
			get {
				string val = ipw61aa.a(obj.bj());
				return val;
      }
			// Every setter follows this shape: the value goes to obj, and any ipw61cs is wrapped
			// in MibeNouploadException, which keeps the original as its argument.
			set {
				try {
					obj.am(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>The Authorization string to be sent to the server.</summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("WebUpload")]
		[Description("The Authorization string to be sent to the server.")]
		[Browsable(false)]
		public string Authorization {
			get {
				string val = ipw61aa.a(obj.a0());
				return val;
      }
			set {
				try {
					obj.a1(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>The authorization scheme to be used when server authorization is to be performed.</summary>
		[DefaultValue(0)]
		[Category("WebUpload")]
		[Description("The authorization scheme to be used when server authorization is to be performed.")]
		[Browsable(true)]
		public WebuploadAuthSchemes AuthScheme {
			get {
				// The core's integer is cast to the enum without a range check, so a value with no
				// named member still comes back as that number.
				WebuploadAuthSchemes val = (WebuploadAuthSchemes) obj.a9();
				return val;
      }
			set {
				try {
					obj.ag((int) value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Shows whether the component is connected.</summary>

		[DefaultValue(false)]
		[Category("WebUpload")]
		[Description("Shows whether the component is connected.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Connected {
			get {
				bool val = obj.bs();
				return val;
      }
			set {
				// This setter reaches the core through a cast to ipw61cc rather than calling obj
				// directly as the other setters do.
				try {
          ((ipw61cc) obj).e(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Number of cookies in the current request.</summary>

		[DefaultValue(0)]
		[Category("Cookies")]
		[Description("Number of cookies in the current request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CookieCount {
			get {
				// The getter and setter use different core calls, @as and ah, so the pair is not
				// symmetric at the call level.
				int val = obj.@as();
				return val;
      }
			set {
				try {
					obj.ah(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}

		private CookieNameIndexer _CookieName;
		/// <summary>
		/// The indexer wrappers have public setters; assigning a different wrapper replaces the one
		/// the constructor bound to obj.
		/// </summary>
		public CookieNameIndexer CookieName {
			get { return _CookieName; }
			set { _CookieName = value;}
		}

		private CookieValueIndexer _CookieValue;
		public CookieValueIndexer CookieValue {
			get { return _CookieValue; }
			set { _CookieValue = value;}
		}

		/// <summary>The number of files posted to the ASP page.</summary>

		[DefaultValue(0)]
		[Category("WebUpload")]
		[Description("The number of files posted to the ASP page.")]
		[Browsable(true)]
		public int FileCount {
			get {
				int val = obj.b();
				return val;
      }
			set {
        try {
					// Shares the try/catch conversion of the other setters; the constructor writes
					// 0 through the same call.
					obj.k(value);
        } catch(ipw61cs e) {
          throw new MibeNouploadException(e);
        }
			}
		}

		private FileNamesIndexer _FileNames;
		public FileNamesIndexer FileNames {
			get { return _FileNames; }
			set { _FileNames = value;}
		}

		private FileVarNamesIndexer _FileVarNames;
		public FileVarNamesIndexer FileVarNames {
			get { return _FileVarNames; }
			set { _FileVarNames = value;}
		}
		/// <summary>Name or IP address of firewall (optional).</summary>

		[Category("Firewall")]
		[Description("Name or IP address of firewall (optional).")]
		[Browsable(true)]
		[DefaultValue("")]
		public string FirewallHost {
			get {
				string val = ipw61aa.a(obj.cl());
				return val;
      }
			set {
				try {
					obj.bg(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A password if authentication is to be used when connecting through the firewall.</summary>
		[Category("Firewall")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string FirewallPassword {
			get {
				string val = ipw61aa.a(obj.cv());
				return val;

      }
			set {
				try {
					obj.bb(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Port of the firewall to connect to.</summary>

		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Port of the firewall to connect to.")]
		[Browsable(true)]
		public int FirewallPort {
			get {
				int val = obj.cq();
				return val;
      }
			set {
				try {
					obj.ar(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Determines the type of firewall to connect through.</summary>
		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Determines the type of firewall to connect through.")]
		[Browsable(true)]
		public WebuploadFirewallTypes FirewallType {
			get {
				// Cast from the core's integer without validation, as in AuthScheme.
				WebuploadFirewallTypes val = (WebuploadFirewallTypes) obj.cm();
				return val;
      }
			set {
				try {
					obj.@as((int) value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A user name if authentication is to be used connecting through a firewall.</summary>
		[Category("Firewall")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string FirewallUser {
			get {
				string val = ipw61aa.a(obj.cc());
				return val;

      }
			set {
				try {
					obj.bc(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Determines what happens when the server issues a redirect.</summary>
		[DefaultValue(0)]
		[Category("WebUpload")]
		[Description("Determines what happens when the server issues a redirect.")]
		[Browsable(true)]
		public WebuploadFollowRedirects FollowRedirects {
			get {
				// Raw core integer cast to WebuploadFollowRedirects; the constructor writes 0
				// through the matching setter call.
				WebuploadFollowRedirects val = (WebuploadFollowRedirects) obj.a6();
				return val;
      }
			set {
				try {
					obj.z((int) value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Number of form variables for the current request.</summary>

		[DefaultValue(0)]
		[Category("WebUpload")]
		[Description("Number of form variables for the current request.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int FormVarCount {
			get {
				// Read from the core each time, so it follows whatever AddFormVar and the FormVar
				// indexers have done to the core state.
				int val = obj.a();
				return val;
      }
			set {
				try {
					obj.j(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}

		private FormVarNamesIndexer _FormVarNames;
		public FormVarNamesIndexer FormVarNames {
			get { return _FormVarNames; }
			set { _FormVarNames = value;}
		}

		private FormVarValuesIndexer _FormVarValues;
		public FormVarValuesIndexer FormVarValues {
			get { return _FormVarValues; }
			set { _FormVarValues = value;}
		}
		/// <summary>The email address of the HTTP agent (optional).</summary>

		[Category("WebUpload")]
		[Description("The email address of the HTTP agent (optional).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string From {
			get {
				string val = ipw61aa.a(obj.be());
				return val;
      }
			set {
				try {
					obj.ah(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>The current status of the component.</summary>

		[DefaultValue(true)]
		[Category("WebUpload")]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			get {
				// Read-only with no try/catch; the core decides what counts as idle.
				bool val = obj.am();
				return val;

			}
		}
		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		[Category("WebUpload")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get {
				string val = ipw61aa.a(obj.cd());
				return val;
      }
			set {
				try {
					obj.ba(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Other headers as determined by the user (optional).</summary>
		[Category("WebUpload")]
		[Description("Other headers as determined by the user (optional).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders {
			get {
				string val = ipw61aa.a(obj.ah());
				return val;
      }
			set {
				try {
					obj.q(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A password if authentication is to be used.</summary>
		[Category("WebUpload")]
		[Description("A password if authentication is to be used.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string Password {
			get {
				string val = ipw61aa.a(obj.bl());
				return val;

      }
			set {
				try {
					obj.ax(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Similar to the Authorization property, but for proxy authorization.</summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("Proxy")]
		[Description("Similar to the Authorization property, but for proxy authorization.")]
		[Browsable(false)]
		public string ProxyAuthorization {
			get {
				string val = ipw61aa.a(obj.au());
				return val;
      }
			set {
				try {
					obj.ar(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A password if Basic authentication is to be used for the proxy.</summary>
		[DefaultValue("")]
		[Category("Proxy")]
		[Description("A password if Basic authentication is to be used for the proxy.")]
		[Browsable(true)]
		public string ProxyPassword {
			get {
				string val = ipw61aa.a(obj.av());
				return val;
      }
			set {
				try {
					obj.ai(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Port for the proxy server (default 80).</summary>
		[DefaultValue(80)]
		[Category("Proxy")]
		[Description("Port for the proxy server (default 80).")]
		[Browsable(true)]
		public int ProxyPort {
			get {
				int val = obj.a4();
				return val;
      }
			set {
				try {
					obj.aj(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Name or IP address of a proxy server (optional).</summary>
		[DefaultValue("")]
		[Category("Proxy")]
		[Description("Name or IP address of a proxy server (optional).")]
		[Browsable(true)]
		public string ProxyServer {
			get {
				string val = ipw61aa.a(obj.bh());
				return val;
      }
			set {
				try {
					obj.ap(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A user name if Basic authentication is to be used for the proxy.</summary>
		[DefaultValue("")]
		[Category("Proxy")]
		[Description("A user name if Basic authentication is to be used for the proxy.")]
		[Browsable(true)]
		public string ProxyUser {
			get {
				string val = ipw61aa.a(obj.ay());
				return val;
      }
			set {
				try {
					obj.aq(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>Referer URL/document (optional).</summary>
		[Category("WebUpload")]
		[Description("Referer URL/document (optional).")]
		[Browsable(false)]
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Referer {
			get {
				string val = ipw61aa.a(obj.a3());
				return val;
      }
			set {
				try {
					obj.az(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>The first line of the last server response.</summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("WebUpload")]
		[Description("The first line of the last server response.")]
		[Browsable(false)]
		public string StatusLine {
			get {
				// Read-only; there is no setter to change the value from outside.
				string val = ipw61aa.a(obj.at());
				return val;
      }
		}
		/// <summary>A timeout for the component.</summary>
		[DefaultValue(60)]
		[Category("WebUpload")]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		public int Timeout {
			// Unlike the other getters, this one converts ipw61cs into MibeNouploadException,
			// because reading the timeout can raise it.
			get {
        try {
				int val = obj.cy();
				return val;
        } catch(ipw61cs e) {
          throw new MibeNouploadException(e);
        }
      }
			set {
				try {
					// Same call the constructor uses to set the default of 60.
					obj.al(value);
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>The contents of the last transfer.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("WebUpload")]
		[Description("The contents of the last transfer.")]
		[Browsable(false)]
		public byte[] TransferredDataB {
			get {
				// Returns the array the core hands back with no copy made here, so changes to it
				// are made to that same array.
				byte[] val = obj.bb();
				return val;
      }
		}
		/// <summary>The contents of the last transfer.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Description("The contents of the last transfer.")]
		[Browsable(false)]
		public string TransferredData {
			get {
				// Reads the same core data as TransferredDataB and passes it through ipw61i.a to
				// produce the string form.
				string val = nsoftware.core.j2cs.ipw61i.a(obj.bb());
				return val;
      }
		}
		/// <summary>The full set of headers as received from the server.</summary>
		[DefaultValue("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("WebUpload")]
		[Description("The full set of headers as received from the server.")]
		[Browsable(false)]
		public string TransferredHeaders {
			get {
				// Read-only view of the core's headers, passed through ipw61aa.a like the other
				// string getters.
				string val = ipw61aa.a(obj.bo());
				return val;
      }
		}
		/// <summary>The URL to post information to.</summary>
		[Category("WebUpload")]
		[Description("The URL to post information to.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string URL {
			get {
				string val = ipw61aa.a(obj.ax());
				return val;

      }
			set {
				try {
					// Uses the string overload of aj, distinct from the integer aj behind
					// ProxyPort.
					obj.aj(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		/// <summary>A user name if authentication is to be used.</summary>
		[Category("WebUpload")]
		[Description("A user name if authentication is to be used.")]
		[Browsable(true)]
		[DefaultValue("")]
		public string User {
			get {
				string val = ipw61aa.a(obj.a1());
				return val;
      }
			set {
				try {
					// User writes through av but reads through a1, while the Authorization setter
					// also calls a1 with a string; the same name is used for different overloads.
					obj.av(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
          throw new MibeNouploadException(e);
				}
			}
		}
		#endregion
		
		#region Events
		
		/// <summary>
		/// Each event has its own delegate type whose args class carries the fields copied in from
		/// the core callback.
		/// </summary>
		public delegate void OnConnectedHandler(object sender, WebuploadConnectedEventArgs e);
		/// <summary>Fired immediately after a connection completes (or fails).</summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		public delegate void OnConnectionStatusHandler(object sender, WebuploadConnectionStatusEventArgs e);
		/// <summary>Fired to indicate changes in connection state.</summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		public delegate void OnDisconnectedHandler(object sender, WebuploadDisconnectedEventArgs e);
		/// <summary>Fired when a connection is closed.</summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		public delegate void OnEndTransferHandler(object sender, WebuploadEndTransferEventArgs e);
		/// <summary>Fired when a document finishes transferring.</summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnErrorHandler(object sender, WebuploadErrorEventArgs e);
		/// <summary>Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnHeaderHandler(object sender, WebuploadHeaderEventArgs e);
		/// <summary>Fired every time a header line comes in.</summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnRedirectHandler(object sender, WebuploadRedirectEventArgs e);
		/// <summary>Fired when a redirection is received from the server.</summary>
		[Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect;
		public delegate void OnSetCookieHandler(object sender, WebuploadSetCookieEventArgs e);
		/// <summary>Fired for every cookie set by the server.</summary>
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;
		public delegate void OnStartTransferHandler(object sender, WebuploadStartTransferEventArgs e);
		/// <summary>Fired when a document starts transferring (after the headers).</summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStatusHandler(object sender, WebuploadStatusEventArgs e);
		/// <summary>Fired when the HTTP status line is received from the server.</summary>
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;
		public delegate void OnTransferHandler(object sender, WebuploadTransferEventArgs e);
		/// <summary>Fired while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnUploadProgressHandler(object sender, WebuploadUploadProgressEventArgs e);
		/// <summary>Fired while the component is uploading files to the URL.</summary>
		[Description("Fired while the component is uploading files to the URL .")]
		public event OnUploadProgressHandler OnUploadProgress;
		
		/// <summary>
		/// Each callback below builds its args object only when the event has subscribers; the
		/// core's arguments are passed through ipw61aa.a into the args fields before the handlers
		/// run.
		/// </summary>
		void nsoftware.core.ipw61e.a(int statusCode, ipw61aa description) {
			if (OnConnected != null) {
				WebuploadConnectedEventArgs e = new WebuploadConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				
				// Exceptions thrown by subscribers are swallowed here and in every other callback,
				// so a failing handler never propagates back into the core.
				try {
					OnConnected(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
			if (OnConnectionStatus != null) {
				WebuploadConnectionStatusEventArgs e = new WebuploadConnectionStatusEventArgs();
				e._ConnectionEvent = ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				
				try {
					OnConnectionStatus(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.b(int statusCode, ipw61aa description) {
			if (OnDisconnected != null) {
				WebuploadDisconnectedEventArgs e = new WebuploadDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				
				try {
					OnDisconnected(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.a() {
			if (OnEndTransfer != null) {
				WebuploadEndTransferEventArgs e = new WebuploadEndTransferEventArgs();
				
				try {
					OnEndTransfer(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.c(int errorCode, ipw61aa description) {
			if (OnError != null) {
				WebuploadErrorEventArgs e = new WebuploadErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				
				try {
					OnError(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.a(ipw61aa field, ipw61aa value) {
			if (OnHeader != null) {
				WebuploadHeaderEventArgs e = new WebuploadHeaderEventArgs();
				e._Field = ipw61aa.a(field);
				e._Value = ipw61aa.a(value);
				
				try {
					OnHeader(this, e);
				} catch {}
			}
		}
		
		/// <summary>
		/// Redirect callback where accept is a one-element array that carries the decision back to
		/// the core.
		/// </summary>
		void nsoftware.core.ipw61e.a(ipw61aa location, bool[] accept) {
			if (OnRedirect != null) {
				WebuploadRedirectEventArgs e = new WebuploadRedirectEventArgs();
				e._Location = ipw61aa.a(location);
				// Handlers start from the core's current decision, so doing nothing leaves it as
				// it was.
				e._Accept = accept[0];
				
				try {
					OnRedirect(this, e);
				} catch {}
				// The handler's choice is copied back even when a handler threw, because the catch
				// above swallows the exception: core passes true, handler sets false, accept[0]
				// becomes false.
				accept[0] = e._Accept;
			}
		}
		
		void nsoftware.core.ipw61e.a(ipw61aa name, ipw61aa value, ipw61aa expires, ipw61aa domain, ipw61aa path, bool secure) {
			if (OnSetCookie != null) {
				WebuploadSetCookieEventArgs e = new WebuploadSetCookieEventArgs();
				e._Name = ipw61aa.a(name);
				e._Value = ipw61aa.a(value);
				e._Expires = ipw61aa.a(expires);
				e._Domain = ipw61aa.a(domain);
				e._Path = ipw61aa.a(path);
				e._Secure = secure;
				
				try {
					OnSetCookie(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.b() {
			if (OnStartTransfer != null) {
				WebuploadStartTransferEventArgs e = new WebuploadStartTransferEventArgs();
				
				try {
					OnStartTransfer(this, e);
				} catch {}
			}
		}
		
		void nsoftware.core.ipw61e.b(ipw61aa HTTPVersion, int statusCode, ipw61aa description) {
			if (OnStatus != null) {
				WebuploadStatusEventArgs e = new WebuploadStatusEventArgs();
				e._HTTPVersion = ipw61aa.a(HTTPVersion);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				
				try {
					OnStatus(this, e);
				} catch {}
			}
		}
		
		/// <summary>
		/// Transfer callback; the byte count is a long, so it can exceed the int range of the other
		/// numeric fields.
		/// </summary>
		void nsoftware.core.ipw61e.a(long bytesTransferred, byte[] text) {
			if (OnTransfer != null) {
				WebuploadTransferEventArgs e = new WebuploadTransferEventArgs();
				e._BytesTransferred = bytesTransferred;
				// Stores the core's array reference, not a copy, so the handler sees the very
				// buffer the core passed.
				e._TextB = text;
				
				try {
					OnTransfer(this, e);
				} catch {}
			}
		}
		
		/// <summary>
		/// Progress callback that copies the integer percentage into the args as given, with no
		/// range check here.
		/// </summary>
		void nsoftware.core.ipw61e.a(int percentDone) {
			if (OnUploadProgress != null) {
				WebuploadUploadProgressEventArgs e = new WebuploadUploadProgressEventArgs();
				e._PercentDone = percentDone;
				
				try {
					OnUploadProgress(this, e);
				} catch {}
			}
		}
		
		/// <summary>
		/// The indexer classes below share one pattern: they hold the same obj as the control and
		/// forward an index plus value to a pair of core calls, wrapping ipw61cs as
		/// MibeNouploadException.
		/// </summary>
		public class CookieNameIndexer
		{
		  private ipw61d9 obj;
		  
		  internal CookieNameIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// The index goes to the core object unchecked. An out-of-range index surfaces as
		  /// MibeNouploadException, not as IndexOutOfRangeException.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.ai(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.t(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		public class CookieValueIndexer
		{
		  private ipw61d9 obj;
		  
		  internal CookieValueIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// Reads use af and writes use s; the index is forwarded unchecked, as in
		  /// CookieNameIndexer.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.af(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.s(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		public class FileNamesIndexer
		{
		  private ipw61d9 obj;
		  
		  internal FileNamesIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// Index is forwarded unchecked to core calls i and e; FileCount is read from the same
		  /// core object.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.i(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.e(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		public class FileVarNamesIndexer
		{
		  private ipw61d9 obj;
		  
		  internal FileVarNamesIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// Forwards to core calls f and a; errors for a bad index come from the core, not from
		  /// this wrapper.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.f(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.a(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		public class FormVarNamesIndexer
		{
		  private ipw61d9 obj;
		  
		  internal FormVarNamesIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// Forwards to core calls g and c, with the count available from FormVarCount.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.g(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.c(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		public class FormVarValuesIndexer
		{
		  private ipw61d9 obj;
		  
		  internal FormVarValuesIndexer(object obj)
		  {
		    this.obj = (ipw61d9)obj;
		  }
		  
		  /// <summary>
		  /// Forwards to core calls h and f, in the same shape as FormVarNamesIndexer.
		  /// </summary>
		  public string this[int index] {
		    get {
		      try {
		        return ipw61aa.a(obj.h(index));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		    set {
		      try {			
		        obj.f(index, ipw61aa.a(value));
		      } catch(ipw61cs e) {
		        throw new MibeNouploadException(e);
		      }
		    }
		  }
		}

		
		#endregion
		
		#region Methods
		
		/// <summary>Sets configuration information.</summary>
		public string Config(string configurationString) {
			try {
				// Returns whatever string comes back from core call bi for the given configuration
				// string, after passing both through ipw61aa.a.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary> Adds a cookie to be posted along with the request.</summary>
		public void AddCookie(string cookieName, string cookieValue) {
			try {
				// Both the name and the value go through ipw61aa.a before being handed to the
				// core.
				obj.g(ipw61aa.a(cookieName), ipw61aa.a(cookieValue));
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary> Adds a file name to upload.</summary>
		public void AddFileVar(string fileVar, string fileName) {
			try {
				// Hands the form field name and the file name to the core together.
				obj.a(ipw61aa.a(fileVar), ipw61aa.a(fileName));
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Adds a form variable.</summary>
		public void AddFormVar(string varName, string varValue) {
			try {
				// Goes to the same core object whose state FormVarCount and the FormVar indexers
				// read.
				obj.c(ipw61aa.a(varName), ipw61aa.a(varValue));
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Processes events from the internal message queues.</summary>
		public void DoEvents() {
			try {
				// Runs the core's event processing, which may trigger the ipw61e callbacks and so
				// the public events on the calling thread.
				obj.cx();
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Interrupt an upload where another is in progress.</summary>
		public void Interrupt() {
			try {
				// Forwards straight to core call q; any ipw61cs becomes MibeNouploadException.
				obj.q();
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Reset request settings to default values.</summary>
		public void Reset() {
			try {
				// Forwards to core call c with no arguments; the defaults it restores are decided
				// by the core, not by the constructor's list above.
				obj.c();
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Starts an Upload to URL.</summary>  
		public void Upload() {
			try {
				// Takes no URL argument, so it uses the state already set on obj, including the
				// URL property.
				obj.d();
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		/// <summary>Starts an Upload to the specified URL.</summary>
		public void UploadTo(string URL) {
			try {
				// Passes the URL argument to the core rather than using the URL property.
				obj.a(ipw61aa.a(URL));
			}
			catch(ipw61cs e) {
				throw new MibeNouploadException(e);
			}
		}

		#endregion

		/// <summary>
		/// HTML template used only by Render when there is no HttpContext; {0}, {1} and {2} are
		/// filled by String.Format there.
		/// </summary>
		static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
	}
}
