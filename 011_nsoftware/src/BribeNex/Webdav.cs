using System;
using System.ComponentModel;
using System.Web.UI;
using System.Runtime.CompilerServices;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
	/// <summary>
	/// The Webdav class can be used to create WebDAV clients.
	/// </summary>
	[System.ComponentModel.LicenseProviderAttribute(typeof(WebdavExtraValues))]
	[System.ComponentModel.DefaultEventAttribute("OnTransfer")]
	public class Webdav : System.Web.UI.Control, nsoftware.core.ipw61d5 {

		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// This is a composite format string; doubled quotes are verbatim-string escapes. Any
		/// literal brace added to it must be doubled, or string.Format will throw.
		/// </summary>
		private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
		internal nsoftware.core.ipw61bb obj;
		private System.ComponentModel.License lob = null;
		
		private static object GetHttpContextBase() {
			object hc = System.Web.HttpContext.Current;
			return hc;
		}

		/// <summary>
		/// Reading the context is wrapped so that any exception while reaching System.Web becomes
		/// null. Callers treat null as "not in a web request".
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			}
			catch {
				return null;
			}
		}

		/// <summary>
		/// This returns false when there is no HttpContext, so code running outside a request is
		/// never treated as local.
		/// </summary>
		private static bool FromLocalHostBase() {
			object hc = GetHttpContext();
			if (hc != null) {
				try {
					System.Web.HttpContext 	ctx = (System.Web.HttpContext)hc;
					// The request is compared only with the first address DNS returns for this
					// host name. A machine with several addresses can match through the loopback
					// test below or not at all. Any lookup or request error lands in the catch and
					// counts as not local.
					string localHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(localHost)) {
						return true;
					}
					else if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				}
				catch (Exception) {
					// cannot verify right now
				}
			}
			return false;
		}

		/// <summary>
		/// This second wrapper guarantees that no exception from the local-host check can escape
		/// the constructor.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {}
			return false;
		}
		
		/// <summary>
		/// Creates a new standalone instance.
		/// </summary>
		public Webdav() : this(null /* container */, null /* initstr */) {
		}
		
		/// <summary>
		/// Creates a new instance in the given container.
		/// </summary>
		/// <param name="container">The container which this component is placed in. If null a standalone component will be created.</param>
		public Webdav(System.ComponentModel.IContainer container) : this(container, null /* initstr */) {
		}

		/// <summary>
		/// Creates a new instance with the initialization string passed.
		/// </summary>
		/// <param name="initstr">A string which initializes the component's license.</param>
		public Webdav(string initstr) : this(null /* container */, initstr) {
		}

		/// <summary>
		/// Creates a new instance with the initialization string passed in the given container.
		/// </summary>
		/// <param name="container">The container which this component is placed in. If null a standalone component will be created.</param>
		/// <param name="initstr">A string which initializes the component's license.</param>
		public Webdav(System.ComponentModel.IContainer container, string initstr) {
			// A null init string selects the LicenseManager path below. An empty string still
			// counts as supplied.
			string initstring;
			initstring = initstr;
		    // Container support for IDE
			if (container != null)
				container.Add(this);

			// Every failure of type ipw61cs in this block is swallowed, so the constructor still
			// returns an instance. If obj itself failed to build, the indexers stay null and later
			// member calls will fault on obj.
			try {
				// The indexers must be created after obj, because each one keeps this obj
				// reference. They do not look it up again later.
				obj = new nsoftware.core.ipw61bb(this, this);
				CookieName = new nsoftware.BribeNex.Webdav.CookieNameIndexer(obj);
				CookieValue = new nsoftware.BribeNex.Webdav.CookieValueIndexer(obj);
				NamespacePrefixes = new nsoftware.BribeNex.Webdav.NamespacePrefixesIndexer(obj);
				Namespaces = new nsoftware.BribeNex.Webdav.NamespacesIndexer(obj);
				PropertyName = new nsoftware.BribeNex.Webdav.PropertyNameIndexer(obj);
				PropertyOperation = new nsoftware.BribeNex.Webdav.PropertyOperationIndexer(obj);
				PropertyStatus = new nsoftware.BribeNex.Webdav.PropertyStatusIndexer(obj);
				PropertyValue = new nsoftware.BribeNex.Webdav.PropertyValueIndexer(obj);

				// These calls push each public property's starting value into obj. They mirror the
				// DefaultValue attributes, so the designer's notion of "unchanged" matches the
				// real state: empty strings, zero enums and ports, and 60 for Timeout.
				this.obj.am(core.j2cs.ipw61aa.a(""));
				this.obj.ag(0);
				this.obj.q(0);
				this.obj.bg(core.j2cs.ipw61aa.a(""));
				this.obj.bb(core.j2cs.ipw61aa.a(""));
				this.obj.ar(0);
				this.obj.@as(0);
				this.obj.bc(core.j2cs.ipw61aa.a(""));
				this.obj.z(0);
				this.obj.ak(core.j2cs.ipw61aa.a(""));
				this.obj.k(core.j2cs.ipw61aa.a(""));
				this.obj.n(core.j2cs.ipw61aa.a(""));
				this.obj.f(0);
				this.obj.c(core.j2cs.ipw61aa.a(""));
				this.obj.g(core.j2cs.ipw61aa.a(""));
				this.obj.ax(core.j2cs.ipw61aa.a(""));
				// 60 matches [DefaultValue(60)] on Timeout. If one is changed without the other,
				// the designer will serialize Timeout when it should not, or skip it when it
				// should.
				this.obj.al(60);
				this.obj.av(core.j2cs.ipw61aa.a(""));

			} catch (nsoftware.core.ipw61cs) {
			}

			// A caller-supplied init string replaces the LicenseManager path completely. No
			// context swap happens and lob stays null.
			if (initstring != null) {
				nsoftware.core.ipw61e5.a(61, typeof(Webdav), initstring);
			} else {
				// Requests that come from this machine skip license validation entirely, so lob
				// stays null on that path.
				if (!FromLocalHost()) {
					// The swapped-context path runs only inside an ASP.NET request at runtime.
					// Designer and non-web use take the plain Validate below, which keeps its
					// License in lob for disposal.
					if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
						// The lock on the LicenseManager type serializes every instance on every
						// thread through this block. LicenseManager.CurrentContext is static, so
						// two pages constructing at once could otherwise install or restore each
						// other's context.
						lock (typeof(System.ComponentModel.LicenseManager)) {
							// The current context is saved here so the finally block can put it
							// back whatever Validate does. Without that, every other licensed
							// component in the process would keep validating against the custom
							// context.
							System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
							try {
								// The custom context is installed before LockContext. Once the
								// context is locked, setting CurrentContext is refused until
								// UnlockContext is called with the same object.
								System.ComponentModel.LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
								// licenseManagerLock is a private static object, so only this
								// class can unlock the context it locked.
								System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.Validate(typeof(Webdav), this);
							} catch (System.Exception) {
								{
									int dummyvalue_ = 0;
									nsoftware.core.ipw61e5.a(61, typeof(Webdav), ref dummyvalue_);
								}
							} finally {
								// Unlocking must come before the context is restored; the reverse
								// order would be rejected while the context is still locked.
								System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.CurrentContext = oldContext;
							}
						}
					} else {
						lob = System.ComponentModel.LicenseManager.Validate(typeof(Webdav), this);
					}
				}
			} // licensing

		} // Constructor

		/// <summary>
		/// lob is cleared after disposal so a second Dispose call does not dispose the License
		/// twice. obj.Dispose still runs on every call, so repeat calls rely on obj tolerating
		/// that.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}

		/// <summary>
		/// base.Dispose sits in finally so the Control is released even if disposing the license or
		/// obj throws. That exception still propagates afterwards.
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
		/// The banner is written only when there is no HttpContext, which is the design surface.
		/// During a live request this control renders nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (System.Web.HttpContext.Current == null) {
				// Placeholder {0} receives this object's ToString, {1} the control ID, and {2} the
				// literal markup, which is inserted without HTML encoding.
				output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		/// <summary>
		/// Shows the component's information dialog at design time.
		/// </summary>
		[ParenthesizePropertyName(true), System.ComponentModel.EditorAttribute(typeof(AboutWebdavTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About { get{ return ""; }  set{}	}
		
		#region Event Handling

		/// <summary>
		/// Fired immediately after a connection completes (or fails).
		/// </summary>
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		public delegate void OnConnectedHandler(object sender, WebdavConnectedEventArgs e);

		/// <summary>
		/// Fired to indicate changes in connection state.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		public delegate void OnConnectionStatusHandler(object sender, WebdavConnectionStatusEventArgs e);

		/// <summary>
		/// Fires for each entry returned in a directory listing.
		/// </summary>
		[Description("Fires for each entry returned in a directory listing.")]
		public event OnDirListHandler OnDirList;
		public delegate void OnDirListHandler(object sender, WebdavDirListEventArgs e);

		/// <summary>
		/// Fired when a connection is closed.
		/// </summary>
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		public delegate void OnDisconnectedHandler(object sender, WebdavDisconnectedEventArgs e);

		/// <summary>
		/// Fired when a document finishes transferring.
		/// </summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnEndTransferHandler(object sender, WebdavEndTransferEventArgs e);

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, WebdavErrorEventArgs e);

		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnHeaderHandler(object sender, WebdavHeaderEventArgs e);

		/// <summary>
		/// Fired when a redirection is received from the server.
		/// </summary>
		[Description("Fired when a redirection is received from the server.")]
		public event OnRedirectHandler OnRedirect;
		public delegate void OnRedirectHandler(object sender, WebdavRedirectEventArgs e);

		/// <summary>
		/// Fires for each entry returned through a property search.
		/// </summary>
		[Description("Fires for each entry returned through a property search.")]
		public event OnResourcePropertiesHandler OnResourceProperties;
		public delegate void OnResourcePropertiesHandler(object sender, WebdavResourcePropertiesEventArgs e);

		/// <summary>
		/// Fired for every cookie set by the server.
		/// </summary>
		[Description("Fired for every cookie set by the server.")]
		public event OnSetCookieHandler OnSetCookie;
		public delegate void OnSetCookieHandler(object sender, WebdavSetCookieEventArgs e);

		/// <summary>
		/// Fired when a document starts transferring (after the headers).
		/// </summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStartTransferHandler(object sender, WebdavStartTransferEventArgs e);

		/// <summary>
		/// Fired when the HTTP status line is received from the server.
		/// </summary>
		[Description("Fired when the HTTP status line is received from the server.")]
		public event OnStatusHandler OnStatus;
		public delegate void OnStatusHandler(object sender, WebdavStatusEventArgs e);

		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnTransferHandler(object sender, WebdavTransferEventArgs e);

		/// <summary>
		/// This and the other ipw61d5 members are the callbacks obj raises. The event args are
		/// built only when someone subscribes, so an unsubscribed event costs nothing.
		/// </summary>
		void ipw61d5.a(int statusCode, core.j2cs.ipw61aa description) {

			if (OnConnected != null) {
				WebdavConnectedEventArgs e = new WebdavConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = core.j2cs.ipw61aa.a(description);
				try {
					// Exceptions thrown by a subscriber are swallowed in every callback here. A
					// faulty handler cannot abort the operation in progress, but the exception is
					// lost.
					OnConnected(this, e);
				}
				catch {
				}
			}

		} // a(int statusCode, ipw61aa description)

		void ipw61d5.a(core.j2cs.ipw61aa connectionEvent, int statusCode, core.j2cs.ipw61aa description) {

			if (OnConnectionStatus != null) {
				WebdavConnectionStatusEventArgs e = new WebdavConnectionStatusEventArgs();
				e._ConnectionEvent = core.j2cs.ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = core.j2cs.ipw61aa.a(description);
				try {
					OnConnectionStatus(this, e);
				}
				catch {
				}
			}

		} // a(ipw61aa connectionEvent, int statusCode, ipw61aa description)

		void ipw61d5.a(core.j2cs.ipw61aa resourceURI, core.j2cs.ipw61aa displayName, core.j2cs.ipw61aa contentLanguage, core.j2cs.ipw61aa contentLength, core.j2cs.ipw61aa contentType, core.j2cs.ipw61aa lastModified) {

			if (OnDirList != null) {
				WebdavDirListEventArgs e = new WebdavDirListEventArgs();
				e._ResourceURI = core.j2cs.ipw61aa.a(resourceURI);
				e._DisplayName = core.j2cs.ipw61aa.a(displayName);
				e._ContentLanguage = core.j2cs.ipw61aa.a(contentLanguage);
				e._ContentLength = core.j2cs.ipw61aa.a(contentLength);
				e._ContentType = core.j2cs.ipw61aa.a(contentType);
				e._LastModified = core.j2cs.ipw61aa.a(lastModified);
				try {
					OnDirList(this, e);
				}
				catch {
				}
			}

		} // a(ipw61aa resourceURI, ipw61aa displayName, ipw61aa contentLanguage, ipw61aa contentLength, ipw61aa contentType, ipw61aa lastModified)

		void ipw61d5.b(int statusCode, core.j2cs.ipw61aa description) {

			if (OnDisconnected != null) {
				WebdavDisconnectedEventArgs e = new WebdavDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = core.j2cs.ipw61aa.a(description);
				try {
					OnDisconnected(this, e);
				}
				catch {
				}
			}

		} // b(int statusCode, ipw61aa description)

		/// <summary>
		/// Start and end transfer carry no data; the event args exist only so the signature matches
		/// the other events.
		/// </summary>
		void ipw61d5.a() {

			if (OnEndTransfer != null) {
				WebdavEndTransferEventArgs e = new WebdavEndTransferEventArgs();
				try {
					OnEndTransfer(this, e);
				}
				catch {
				}
			}

		} // a()

		void ipw61d5.c(int errorCode, core.j2cs.ipw61aa description) {

			if (OnError != null) {
				WebdavErrorEventArgs e = new WebdavErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = core.j2cs.ipw61aa.a(description);
				try {
					OnError(this, e);
				}
				catch {
				}
			}

		} // c(int errorCode, ipw61aa description)

		void ipw61d5.a(core.j2cs.ipw61aa field, core.j2cs.ipw61aa value) {

			if (OnHeader != null) {
				WebdavHeaderEventArgs e = new WebdavHeaderEventArgs();
				e._Field = core.j2cs.ipw61aa.a(field);
				e._Value = core.j2cs.ipw61aa.a(value);
				try {
					OnHeader(this, e);
				}
				catch {
				}
			}

		} // a(ipw61aa field, ipw61aa value)

		/// <summary>
		/// accept is a one-element array used as an in/out flag. The handler sees the incoming
		/// decision in Accept, and whatever it leaves there is copied back to obj.
		/// </summary>
		void ipw61d5.a(core.j2cs.ipw61aa location, bool[] accept) {

			if (OnRedirect != null) {
				WebdavRedirectEventArgs e = new WebdavRedirectEventArgs();
				e._Location = core.j2cs.ipw61aa.a(location);
				e._Accept = accept[0];
				try {
					OnRedirect(this, e);
				}
				catch {
				}
				// The write-back happens even when the handler threw, so a value set before the
				// throw still takes effect. With no subscriber the array is left untouched.
				accept[0] = e._Accept;
			}

		} // a(ipw61aa location, bool[] accept)

		void ipw61d5.b(core.j2cs.ipw61aa resourceURI, core.j2cs.ipw61aa resourceProperties) {

			if (OnResourceProperties != null) {
				WebdavResourcePropertiesEventArgs e = new WebdavResourcePropertiesEventArgs();
				e._ResourceURI = core.j2cs.ipw61aa.a(resourceURI);
				e._ResourceProperties = core.j2cs.ipw61aa.a(resourceProperties);
				try {
					OnResourceProperties(this, e);
				}
				catch {
				}
			}

		} // b(ipw61aa resourceURI, ipw61aa resourceProperties)

		void ipw61d5.a(core.j2cs.ipw61aa name, core.j2cs.ipw61aa value, core.j2cs.ipw61aa expires, core.j2cs.ipw61aa domain, core.j2cs.ipw61aa path, bool secure) {

			if (OnSetCookie != null) {
				WebdavSetCookieEventArgs e = new WebdavSetCookieEventArgs();
				e._Name = core.j2cs.ipw61aa.a(name);
				e._Value = core.j2cs.ipw61aa.a(value);
				e._Expires = core.j2cs.ipw61aa.a(expires);
				e._Domain = core.j2cs.ipw61aa.a(domain);
				e._Path = core.j2cs.ipw61aa.a(path);
				e._Secure = secure;
				try {
					OnSetCookie(this, e);
				}
				catch {
				}
			}

		} // a(ipw61aa name, ipw61aa value, ipw61aa expires, ipw61aa domain, ipw61aa path, bool secure)

		void ipw61d5.b() {

			if (OnStartTransfer != null) {
				WebdavStartTransferEventArgs e = new WebdavStartTransferEventArgs();
				try {
					OnStartTransfer(this, e);
				}
				catch {
				}
			}

		} // b()

		void ipw61d5.b(core.j2cs.ipw61aa HTTPVersion, int statusCode, core.j2cs.ipw61aa description) {

			if (OnStatus != null) {
				WebdavStatusEventArgs e = new WebdavStatusEventArgs();
				e._HTTPVersion = core.j2cs.ipw61aa.a(HTTPVersion);
				e._StatusCode = statusCode;
				e._Description = core.j2cs.ipw61aa.a(description);
				try {
					OnStatus(this, e);
				}
				catch {
				}
			}

		} // b(ipw61aa HTTPVersion, int statusCode, ipw61aa description)

		void ipw61d5.a(long bytesTransferred, byte[] text) {

			if (OnTransfer != null) {
				WebdavTransferEventArgs e = new WebdavTransferEventArgs();
				e._BytesTransferred = bytesTransferred;
				// The byte array from obj is handed to the handler as the same reference, with no
				// conversion to a string here.
				e._TextB = text;
				try {
					OnTransfer(this, e);
				}
				catch {
				}
			}

		} // a(long bytesTransferred, byte[] text)

		#endregion

		#region Properties
		/// <summary>
		/// Each indexer class is a thin view over obj: the index goes straight through, and any
		/// range check is made by obj. An ipw61cs failure is rewrapped as MibeNodavException so
		/// callers see a single exception type.
		/// </summary>
		public class CookieNameIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal CookieNameIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.ai(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.t(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The name field used in the cookies. /// </summary>
		public nsoftware.BribeNex.Webdav.CookieNameIndexer CookieName {
			get {
				return _CookieName;
			}
			set {
				_CookieName = value;
			}
		}
		private nsoftware.BribeNex.Webdav.CookieNameIndexer _CookieName;

		public class CookieValueIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal CookieValueIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.af(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.s(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The value field used in the cookies. /// </summary>
		public nsoftware.BribeNex.Webdav.CookieValueIndexer CookieValue {
			get {
				return _CookieValue;
			}
			set {
				_CookieValue = value;
			}
		}
		private nsoftware.BribeNex.Webdav.CookieValueIndexer _CookieValue;

		public class NamespacePrefixesIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal NamespacePrefixesIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.i(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.e(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The Prefixes of the Namespaces submitted to the server. /// </summary>
		public nsoftware.BribeNex.Webdav.NamespacePrefixesIndexer NamespacePrefixes {
			get {
				return _NamespacePrefixes;
			}
			set {
				_NamespacePrefixes = value;
			}
		}
		private nsoftware.BribeNex.Webdav.NamespacePrefixesIndexer _NamespacePrefixes;

		public class NamespacesIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal NamespacesIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.h(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.a(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The namespaces submitted to the server. /// </summary>
		public nsoftware.BribeNex.Webdav.NamespacesIndexer Namespaces {
			get {
				return _Namespaces;
			}
			set {
				_Namespaces = value;
			}
		}
		private nsoftware.BribeNex.Webdav.NamespacesIndexer _Namespaces;

		public class PropertyNameIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal PropertyNameIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.m(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.f(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The names of the properties in the current array. /// </summary>
		public nsoftware.BribeNex.Webdav.PropertyNameIndexer PropertyName {
			get {
				return _PropertyName;
			}
			set {
				_PropertyName = value;
			}
		}
		private nsoftware.BribeNex.Webdav.PropertyNameIndexer _PropertyName;

		public class PropertyOperationIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal PropertyOperationIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public WebdavPropertyOperations this[int index] {
				get {
					try {
						// The int from obj is cast straight to the enum, so an undefined value
						// comes back as an unnamed enum value rather than an error.
						return (WebdavPropertyOperations)(obj.j(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.a(index, (int)value);

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The operation to be sent for the property in PropertyName. /// </summary>
		public nsoftware.BribeNex.Webdav.PropertyOperationIndexer PropertyOperation {
			get {
				return _PropertyOperation;
			}
			set {
				_PropertyOperation = value;
			}
		}
		private nsoftware.BribeNex.Webdav.PropertyOperationIndexer _PropertyOperation;

		/// <summary>
		/// This indexer has no setter because property status is filled in from server responses.
		/// </summary>
		public class PropertyStatusIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal PropertyStatusIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.o(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The HTTP status of the property value as returned by the server. /// </summary>
		public nsoftware.BribeNex.Webdav.PropertyStatusIndexer PropertyStatus {
			get {
				return _PropertyStatus;
			}
			set {
				_PropertyStatus = value;
			}
		}
		private nsoftware.BribeNex.Webdav.PropertyStatusIndexer _PropertyStatus;

		public class PropertyValueIndexer {
			private nsoftware.core.ipw61bb obj = null;
			internal PropertyValueIndexer(object obj) { this.obj = (nsoftware.core.ipw61bb)obj; }
			public string this[int index] {
				get {
					try {
						return core.j2cs.ipw61aa.a(obj.g(index));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
				set {
					try {
						obj.g(index, core.j2cs.ipw61aa.a(value));

					} catch (nsoftware.core.ipw61cs e) {
						throw new MibeNodavException(e);
					}
				}
			}
		}
		
		/// <summary>
		/// The values of the properties in the current array. /// </summary>
		public nsoftware.BribeNex.Webdav.PropertyValueIndexer PropertyValue {
			get {
				return _PropertyValue;
			}
			set {
				_PropertyValue = value;
			}
		}
		private nsoftware.BribeNex.Webdav.PropertyValueIndexer _PropertyValue;

		/// <summary>
		/// A list of acceptable MIME types for the request. /// </summary>
		[Category("WebDAV")]
		[Description("A list of acceptable MIME types for the request.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Accept { 
			get {
				return core.j2cs.ipw61aa.a(obj.bj());
			}
			set {
				try {
					obj.am(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // Accept
		
		/// <summary>
		/// The authorization scheme to be used when server authorization is to be performed. /// </summary>
		[Category("WebDAV")]
		[Description("The authorization scheme to be used when server authorization is to be performed.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public WebdavAuthSchemes AuthScheme { 
			get {
				return (WebdavAuthSchemes)obj.a9();
			}
			set {
				try {
					obj.ag((int)value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // AuthScheme
		
		/// <summary>
		/// Number of cookies in the current request. /// </summary>
		[Category("Cookies")]
		[Description("Number of cookies in the current request.")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CookieCount { 
			// The count setter goes to obj; the CookieName and CookieValue indexes are expected to
			// stay below this count.
			get {
				return obj.@as();
			}
			set {
				try {
					obj.ah(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // CookieCount
		
		/// <summary>
		/// The depth associated with the current operation. /// </summary>
		[Category("WebDAV")]
		[Description("The depth associated with the current operation.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public WebdavDepths Depth { 
			get {
				return (WebdavDepths)obj.k();
			}
			set {
				try {
					obj.q((int)value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // Depth
		
		/// <summary>
		/// Name or IP address of firewall (optional). /// </summary>
		[Category("Firewall")]
		[Description("Name or IP address of firewall (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
		public string FirewallHost { 
			get {
				return core.j2cs.ipw61aa.a(obj.cl());
			}
			set {
				try {
					obj.bg(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FirewallHost
		
		/// <summary>
		/// A password if authentication is to be used when connecting through the firewall. /// </summary>
		[Category("Firewall")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string FirewallPassword { 
			get {
				return core.j2cs.ipw61aa.a(obj.cv());
			}
			set {
				try {
					obj.bb(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FirewallPassword
		
		/// <summary>
		/// Port of the firewall to connect to. /// </summary>
		[Category("Firewall")]
		[Description("Port of the firewall to connect to.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int FirewallPort { 
			get {
				return obj.cq();
			}
			set {
				try {
					obj.ar(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FirewallPort
		
		/// <summary>
		/// Determines the type of firewall to connect through. /// </summary>
		[Category("Firewall")]
		[Description("Determines the type of firewall to connect through.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public WebdavFirewallTypes FirewallType { 
			get {
				return (WebdavFirewallTypes)obj.cm();
			}
			set {
				try {
					obj.@as((int)value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FirewallType
		
		/// <summary>
		/// A user name if authentication is to be used connecting through a firewall. /// </summary>
		[Category("Firewall")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string FirewallUser { 
			get {
				return core.j2cs.ipw61aa.a(obj.cc());
			}
			set {
				try {
					obj.bc(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FirewallUser
		
		/// <summary>
		/// Determines what happens when the server issues a redirect. /// </summary>
		[Category("WebDAV")]
		[Description("Determines what happens when the server issues a redirect.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public WebdavFollowRedirects FollowRedirects { 
			get {
				return (WebdavFollowRedirects)obj.a6();
			}
			set {
				try {
					obj.z((int)value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // FollowRedirects
		
		/// <summary>
		/// The current status of the component. /// </summary>
		[Category("WebDAV")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle { 
			// Idle has no setter and no try block, so a failure in obj.am is not rewrapped.
			get {
				return obj.am();
			}
		} // Idle
		
		/// <summary>
		/// The path to a local file used for DAV operations. /// </summary>
		[Category("WebDAV")]
		[Description("The path to a local file used for DAV operations.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LocalFile { 
			get {
				return core.j2cs.ipw61aa.a(obj.bp());
			}
			set {
				try {
					obj.ak(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LocalFile
		
		/// <summary>
		/// The principle that owns the current resource lock. /// </summary>
		[Category("WebDAV")]
		[Description("The principle that owns the current resource lock.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LockOwner { 
			get {
				return core.j2cs.ipw61aa.a(obj.s());
			}
			set {
				try {
					obj.k(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LockOwner
		
		/// <summary>
		/// The scope of the current resource lock. /// </summary>
		[Category("WebDAV")]
		[Description("The scope of the current resource lock.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LockScope { 
			get {
				return core.j2cs.ipw61aa.a(obj.n());
			}
			set {
				try {
					obj.n(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LockScope
		
		/// <summary>
		/// The time to live for the current resource lock. /// </summary>
		[Category("WebDAV")]
		[Description("The time to live for the current resource lock.")]
		[DefaultValue(0)]
		[Browsable(true)]
		public int LockTimeout { 
			get {
				return obj.h();
			}
			set {
				try {
					obj.f(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LockTimeout
		
		/// <summary>
		/// The lock string to be used when submitting operations on a locked resource. /// </summary>
		[Category("WebDAV")]
		[Description("The lock string to be used when submitting operations on a locked resource.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LockTokens { 
			get {
				return core.j2cs.ipw61aa.a(obj.r());
			}
			set {
				try {
					obj.c(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LockTokens
		
		/// <summary>
		/// The type of the current resource lock. /// </summary>
		[Category("WebDAV")]
		[Description("The type of the current resource lock.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string LockType { 
			get {
				return core.j2cs.ipw61aa.a(obj.u());
			}
			set {
				try {
					obj.g(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // LockType
		
		/// <summary>
		/// The number of currently-defined namespaces channel. /// </summary>
		[Category("WebDAV")]
		[Description("The number of currently-defined namespaces channel.")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int NamespaceCount { 
			// NamespaceCount together with the NamespacePrefixes and Namespaces indexers forms a
			// single list kept in obj. AddNamespace grows that same list.
			get {
				return obj.m();
			}
			set {
				try {
					obj.k(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // NamespaceCount
		
		/// <summary>
		/// Other headers as determined by the user (optional). /// </summary>
		[Category("WebDAV")]
		[Description("Other headers as determined by the user (optional).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string OtherHeaders { 
			get {
				return core.j2cs.ipw61aa.a(obj.ah());
			}
			set {
				try {
					obj.q(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // OtherHeaders
		
		/// <summary>
		/// A password if authentication is to be used. /// </summary>
		[Category("WebDAV")]
		[Description("A password if authentication is to be used.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string Password { 
			get {
				return core.j2cs.ipw61aa.a(obj.bl());
			}
			set {
				try {
					obj.ax(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // Password
		
		/// <summary>
		/// The number of properties in property arrays such as PropertyName and PropertyValue . /// </summary>
		[Category("WebDAV")]
		[Description("The number of properties in property arrays such as PropertyName and PropertyValue .")]
		[DefaultValue(0)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PropertyCount { 
			// PropertyCount bounds the PropertyName, PropertyValue, PropertyOperation and
			// PropertyStatus indexes, which all share one list in obj.
			get {
				return obj.l();
			}
			set {
				try {
					obj.e(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // PropertyCount
		
		/// <summary>
		/// The first line of the last server response. /// </summary>
		[Category("WebDAV")]
		[Description("The first line of the last server response.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string StatusLine { 
			// StatusLine, TransferredData and TransferredHeaders are read-only results of the last
			// request, taken from obj on every read.
			get {
				return core.j2cs.ipw61aa.a(obj.at());
			}
		} // StatusLine
		
		/// <summary>
		/// A timeout for the component. /// </summary>
		[Category("WebDAV")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
		public int Timeout { 
			get {
				return obj.cy();
			}
			set {
				try {
					obj.al(value);

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // Timeout
		
		/// <summary>
		/// The contents of the last transfer. /// </summary>
		[Category("WebDAV")]
		[Description("The contents of the last transfer.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] TransferredDataB { 
			// The getter has no try block, so errors from obj are not wrapped here.
			get {
				return obj.bb();
			}
		} // TransferredDataB
		
		/// <summary>
		/// The contents of the last transfer. /// </summary>
		[Description("The contents of the last transfer.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TransferredData { 
			// Each read converts the whole byte buffer to a string through ipw61i.a, so repeated
			// reads repeat the conversion; TransferredDataB returns the bytes themselves.
			get {
				return core.j2cs.ipw61i.a(obj.bb());
			}
		} // TransferredData
		
		/// <summary>
		/// The full set of headers as received from the server. /// </summary>
		[Category("WebDAV")]
		[Description("The full set of headers as received from the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TransferredHeaders { 
			get {
				return core.j2cs.ipw61aa.a(obj.bo());
			}
		} // TransferredHeaders
		
		/// <summary>
		/// A user name if authentication is to be used. /// </summary>
		[Category("WebDAV")]
		[Description("A user name if authentication is to be used.")]
		[DefaultValue("")]
		[Browsable(true)]
		public string User { 
			get {
				return core.j2cs.ipw61aa.a(obj.a1());
			}
			set {
				try {
					obj.av(core.j2cs.ipw61aa.a(value));

				} catch (nsoftware.core.ipw61cs e) {
					throw new MibeNodavException(e);
				}
			}
		} // User
		#endregion
		#region Methods

		/// <summary>
		/// Returns the value of the configuration parameter specified by configuration_string.
		/// </summary>
		/// <param name="configurationString">The configuration string to be passed.</param>
		public string Config (string configurationString) {
			// The configuration string goes to obj unchanged and obj's reply is returned. Any
			// parsing or rejection happens in obj.
			try {
				return core.j2cs.ipw61aa.a(obj.bi(core.j2cs.ipw61aa.a(configurationString)));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}
		} // Config

		/// <summary>
		/// Adds a cookie to the outgoing request.
		/// </summary>
		/// <param name="cookieName">Cookie name.</param>
		/// <param name="cookieValue">Cookie value.</param>
		public void AddCookie(string cookieName, string cookieValue) {
			// AddCookie appends to the same cookie list that CookieCount, CookieName and
			// CookieValue expose.
			try {
				obj.g(core.j2cs.ipw61aa.a(cookieName), core.j2cs.ipw61aa.a(cookieValue));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // AddCookie

		/// <summary>
		/// Adds a namespace to the collection of namespaces to be submitted to the server.
		/// </summary>
		/// <param name="prefix">The prefix of the namespace as it will be used.</param>
		/// <param name="namespaceURI">The namespace URI find properties for.</param>
		public void AddNamespace(string prefix, string namespaceURI) {
			try {
				obj.e(core.j2cs.ipw61aa.a(prefix), core.j2cs.ipw61aa.a(namespaceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // AddNamespace

		/// <summary>
		/// Copy a resource located at the given URI to a new URI
		/// </summary>
		/// <param name="sourceResourceURI">The URI of the resource to be copied.</param>
		/// <param name="destinationResourceURI">The URI of the new copy of the resource.</param>
		public void CopyResource(string sourceResourceURI, string destinationResourceURI) {
			try {
				obj.f(core.j2cs.ipw61aa.a(sourceResourceURI), core.j2cs.ipw61aa.a(destinationResourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // CopyResource

		/// <summary>
		/// Delete the resource located at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be deleted.</param>
		public void DeleteResource(string resourceURI) {
			try {
				obj.m(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // DeleteResource

		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		public void DoEvents() {
			// DoEvents blocks only as long as obj.cx takes to drain queued events, and the event
			// callbacks above run on this thread.
			try {
				obj.cx();

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // DoEvents

		/// <summary>
		/// Find the names of all searchable properties under the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be examined.</param>
		public void FindProperties(string resourceURI) {
			try {
				obj.e(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // FindProperties

		/// <summary>
		/// Find the names of all properties under the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be examined.</param>
		public void FindPropertyNames(string resourceURI) {
			try {
				obj.l(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // FindPropertyNames

		/// <summary>
		/// Return the value of a requested property.
		/// </summary>
		/// <param name="propertyName">The name of the required property.</param>
		/// <returns>The value for the property.</returns>
		public string GetProperty (string propertyName) {
			try {
				return core.j2cs.ipw61aa.a(obj.h(core.j2cs.ipw61aa.a(propertyName)));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}
		} // GetProperty

		/// <summary>
		/// Get the resource located at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be retrieved.</param>
		public void GetResource(string resourceURI) {
			// GetResource writes to LocalFile when that is set, and otherwise leaves the content
			// in TransferredData. Progress arrives through OnTransfer either way.
			try {
				obj.i(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // GetResource

		/// <summary>
		/// Interrupt the current method.
		/// </summary>
		public void Interrupt() {
			// Interrupt stops whichever operation obj is running. It only helps when called from
			// an event handler or another thread while a method is in progress.
			try {
				obj.q();

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // Interrupt

		/// <summary>
		/// List a directory resource at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be listed.</param>
		public void ListDirectory(string resourceURI) {
			try {
				obj.d(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // ListDirectory

		/// <summary>
		/// Lock the resource located at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be locked.</param>
		public void LockResource(string resourceURI) {
			// Locking uses the LockOwner, LockScope, LockType and LockTimeout values already set.
			// LockTokens supplies the token for later operations on a locked resource.
			try {
				obj.b(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // LockResource

		/// <summary>
		/// Create a directory at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the directory to be created.</param>
		public void MakeDirectory(string resourceURI) {
			try {
				obj.a(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // MakeDirectory

		/// <summary>
		/// Move a resource to a new location.
		/// </summary>
		/// <param name="sourceResourceURI">The URI of the resource to be moved.</param>
		/// <param name="destinationResourceURI">The destination URI of the resource.</param>
		public void MoveResource(string sourceResourceURI, string destinationResourceURI) {
			try {
				obj.d(core.j2cs.ipw61aa.a(sourceResourceURI), core.j2cs.ipw61aa.a(destinationResourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // MoveResource

		/// <summary>
		/// Patch the property values of the resource at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to have it's properties patched.</param>
		public void PatchProperties(string resourceURI) {
			// PatchProperties sends the current property list, so PropertyName, PropertyValue and
			// PropertyOperation should be filled in before calling it.
			try {
				obj.o(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // PatchProperties

		/// <summary>
		/// Post to the Resource located at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be posted towards.</param>
		/// <param name="postData">The data to post.</param>
		public void PostToResource(string resourceURI, byte[] postData) {
			// postData is passed through as given; an empty or null array is left for obj to
			// handle.
			try {
				obj.a(core.j2cs.ipw61aa.a(resourceURI), postData);

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // PostToResource

		/// <summary>
		/// Put a file resource to the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be created.</param>
		public void PutResource(string resourceURI) {
			// PutResource takes its content from obj, such as the LocalFile set beforehand, since
			// only the URI is passed here.
			try {
				obj.f(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // PutResource

		/// <summary>
		/// Reset the component.
		/// </summary>
		public void Reset() {
			// Reset clears obj's state. Whether the constructor's starting values come back
			// depends on obj.
			try {
				obj.t();

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // Reset

		/// <summary>
		/// Set the value for a property defined in the PropertyName and PropertyOperation properties.
		/// </summary>
		/// <param name="propertyName">The property to be set.</param>
		/// <param name="propertyValue">The new value for the property.</param>
		public void SetProperty(string propertyName, string propertyValue) {
			// SetProperty goes through obj, which controls how it interacts with the PropertyName
			// and PropertyOperation lists used by PatchProperties.
			try {
				obj.a(core.j2cs.ipw61aa.a(propertyName), core.j2cs.ipw61aa.a(propertyValue));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // SetProperty

		/// <summary>
		/// Release a lock on the resource located at the given URI.
		/// </summary>
		/// <param name="resourceURI">The URI of the resource to be unlocked.</param>
		public void UnLockResource(string resourceURI) {
			try {
				obj.j(core.j2cs.ipw61aa.a(resourceURI));

			} catch (nsoftware.core.ipw61cs e) {
				throw new MibeNodavException(e);
			}

		} // UnLockResource
		#endregion
	}
}
