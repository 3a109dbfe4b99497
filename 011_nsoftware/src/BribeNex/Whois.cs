/*
 * Wraps a core whois client object in an ASP.NET server control. Its settings are exposed as
 * properties, and its work as the Query, Interrupt, DoEvents and Config calls. The constructor
 * builds the core object and pushes default values into it through the same members the property
 * setters use. It then runs a license check whose path depends on an init string, on whether the
 * request comes from the local machine, and on whether an HTTP context exists. Callbacks arrive
 * through the ipw61do interface members, which copy their arguments into the event-args classes
 * here and raise the matching public events.
 */
using System;
using System.Security.Permissions;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Web.UI;
using System.Reflection;
using nsoftware.core;
using System.Web;
using System.Runtime.CompilerServices;
using j2cs = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
	/// <summary>Information about a successful connection.</summary>
	public class WhoisConnectedEventArgs : EventArgs {
		/// <summary>
		/// Whois fills these internal fields when it raises OnConnected; the public properties are
		/// get-only, so handlers can read the values but not change them.
		/// </summary>
		internal int _StatusCode;
		internal string _Description;

		/// <summary>The status code provided by the host.</summary>
		public int StatusCode {
			get { return _StatusCode; }
		}

		/// <summary>The description of the status code.</summary>
		public string Description {
			get { return _Description; }
		}
	}

	/// <summary>Fired to indicate changes in connection state.</summary>
	public class WhoisConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// Whois fills all three fields from one callback before raising OnConnectionStatus.
		/// </summary>
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;

		/// <summary>The text of the Connection Event.</summary>
		public string ConnectionEvent {
			get { return _ConnectionEvent; }
		}

		/// <summary>The status code of the Connection Event.</summary>
		public int StatusCode {
			get { return _StatusCode; }
		}

		/// <summary>Description of the Event.</summary>
		public string Description {
			get { return _Description; }
		}
	}

	/// <summary>Information about a closed connection.</summary>
	public class WhoisDisconnectedEventArgs : EventArgs {
		/// <summary>
		/// Same shape as the connected args; Whois fills both fields before raising OnDisconnected.
		/// </summary>
		internal int _StatusCode;
		internal string _Description;

		/// <summary>The status code provided by the host.</summary>
		public int StatusCode {
			get { return _StatusCode; }
		}

		/// <summary>The description of the status code.</summary>
		public string Description {
			get { return _Description; }
		}
	}

	/// <summary>Information about errors during data delivery.</summary>
	public class WhoisErrorEventArgs : EventArgs {
		/// <summary>
		/// Whois fills both fields from the same callback before raising OnError.
		/// </summary>
		internal int _ErrorCode;
		internal string _Description;

		/// <summary>Error code.</summary>
		public int ErrorCode {
			get { return _ErrorCode; }
		}

		/// <summary>Error description.</summary>
		public string Description {
			get { return _Description; }
		}
	}


	/// <summary>Thrown by BribeNex in case of an error.</summary>
	[Serializable]
	public class BribeNexWhoisException : BribeNexException {

		public BribeNexWhoisException() { }
        
		public BribeNexWhoisException(String msg) : base(msg) { }

		public BribeNexWhoisException(String msg, Exception e) : base(msg, e) { }

		/// <summary>
		/// Deserialization constructor needed for the [Serializable] type to round-trip; it defers
		/// everything to the base class.
		/// </summary>
		protected BribeNexWhoisException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

		/// <summary>
		/// The type adds no state of its own, so this only forwards to the base serializer.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Wraps a core exception so the public API raises only this type; the Whois setters and
		/// methods use it.
		/// </summary>
		internal BribeNexWhoisException(global::nsoftware.core.ipw61cs e) : base(e) { }
	}

  
	//*************************************************************************
	// WhoisExtraValues
	//*************************************************************************
	class WhoisExtraValues : System.ComponentModel.LicenseProvider {
		/// <summary>
		/// At runtime it first uses the key saved in the license context, falling back to a fresh
		/// key lookup only when there is no entry assembly. A found key becomes a license built
		/// from its null-terminated bytes. Otherwise it tries to fetch a key, stores it in the
		/// context for later runtime checks, and returns a license built from null.
		/// </summary>
		public override System.ComponentModel.License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			SecurityPermission lp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			// Assert lets the calls below run without callers further up the stack holding
			// unmanaged-code permission.
			lp.Assert();
			int license_Error = 0;
			string rKey = null;
			global::nsoftware.core.ipw61et runtimeLicense = null;
			if ((context != null) && (context.UsageMode == LicenseUsageMode.Runtime)) { // check for normal runtime license
				rKey = context.GetSavedLicenseKey(type, null);
				// Assembly.GetEntryAssembly returns null when the process has no managed entry
				// point, so this fallback runs only in such hosts.
				if ((rKey == null) && (Assembly.GetEntryAssembly() == null))
					rKey = ipw61e5.a(53, type, ref license_Error);
				if (rKey != null)
					runtimeLicense = new global::nsoftware.core.ipw61et(global::nsoftware.core.ipw61em.c(j2cs.a(rKey + '\0')));
				// Called whether or not a license was built, so the null case is passed on as
				// well.
				ipw61e5.a(53, type, runtimeLicense);
				if (runtimeLicense != null) return runtimeLicense;
			}
			// Reached only when the runtime branch did not return, so runtimeLicense is null
			// whenever this line runs.
			if (runtimeLicense == null) { // first time check at runtime level license
				string rtKey = null;
				try {
					rtKey = ipw61e5.a(53, type, ref license_Error);
				}
				catch (Exception) { }
				// A key is saved only if the lookup returned one; an exception from the lookup
				// leaves rtKey null and skips the save.
				if (rtKey != null)
					context.SetSavedLicenseKey(type, rtKey);
			}
			// The fallback result is a license object wrapping null, not a null reference.
			return new global::nsoftware.core.ipw61et(null);
		}
	}

	/// <summary> The Whois component provides an interface to look up registration information at a remote Whois server about a specific domain.</summary>
	[LicenseProviderAttribute(typeof(WhoisExtraValues))]
	[DefaultEvent("OnError")]

	public class Whois:
		System.Web.UI.Control
		,ipw61do {
		/// <summary>
		/// Split from GetHttpContext so the read of HttpContext.Current sits inside that method's
		/// catch-all; any exception yields null, which callers treat as no request context.
		/// </summary>
		private static object GetHttpContextBase() {
			return HttpContext.Current;
		}
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			}
			catch {
				return null;
			}
		}
		private static bool FromLocalHostBase() {
			object context = GetHttpContext();
			if (context != null) {
				try {
					HttpContext tempHttpContext = (HttpContext)context;
					// Only the first address in the resolved list takes part in the comparison.
					string serverIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString(); 
					if (tempHttpContext.Request.UserHostAddress.Equals(serverIP)) {
						return true;
					}
					if (tempHttpContext.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				}
				catch (Exception) { }
			}
			return false;
		}
		/// <summary>
		/// The outer catch-all covers exceptions raised outside the inner try, so any failure
		/// yields false instead of escaping.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
				return false;
			}
		}
	// standard constructor
		public Whois() : this(null, null) { }
		public Whois(IContainer container) : this(container, null) { }
		public Whois(string initstr) : this(null, initstr) { }
		/// <summary>
		/// Every other constructor funnels here, passing null for whatever it omits.
		/// </summary>
		public Whois(IContainer container, string initstr) {
			string initString = initstr;
			// Adding the control to the container lets the container dispose it along with its
			// other components.
			if (container != null) 
				container.Add(this);
			try {
				// Failures while creating the core object are ignored. If creation fails, obj
				// stays null and the setters below throw NullReferenceException, which the outer
				// BribeNexException catch does not handle.
				try {
					SecurityPermission lp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					lp.Assert();
					// The control passes itself twice to the core constructor.
					obj = new global::nsoftware.core.ipw61az(this, this);
				}
				catch (System.Security.SecurityException) { }
				catch (Exception) {
				}
				// These calls go through the same core members that the DefaultServer, Domain,
				// FirewallHost, FirewallPassword, FirewallPort, FirewallType, FirewallUser,
				// LocalHost and Timeout setters use, so each property starts at the value its
				// DefaultValue attribute names; Server is not set here.
				obj.a(j2cs.a("whois.internic.net"));
				obj.d(j2cs.a(""));
				obj.bg(j2cs.a(""));
				obj.bb(j2cs.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(j2cs.a(""));
				obj.ba(j2cs.a(""));
				obj.al(60);
			}
			catch (BribeNexException) { }
			/* licensing checks */
			if (initString != null) {
				// An explicit init string goes straight to the license helper instead of through
				// LicenseManager, and licenseGo stays null.
				ipw61e5.a(53, typeof(Whois), initString);
			}
			else {
				// Requests from the local machine skip license validation entirely, leaving
				// licenseGo null.
				if (FromLocalHost()) {
					return;
				}
				else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					// LicenseManager.CurrentContext is process-wide, so the swap is serialized on
					// the LicenseManager type and the original context is restored in finally.
					lock (typeof(LicenseManager)) {
						LicenseContext holdingContext = LicenseManager.CurrentContext;
						try {
							// Validation runs under a custom context that is locked with
							// licenseManagerLock, so other code cannot replace it mid-check.
							LicenseManager.CurrentContext = new ipw61a8();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Whois), this);
						}
						catch (Exception) {
							// A failed validation falls back to a direct key lookup; its result
							// and error code are ignored here.
							int error = 0;
							ipw61e5.a(53, typeof(Whois), ref error);
						}
						finally {
							// UnlockContext must get the same object that was passed to
							// LockContext, or the unlock is rejected.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = holdingContext;
						}
					}
				}
				else {
					// This branch runs when there is no HTTP context or the usage mode is not
					// runtime. LicenseManager.Validate throws a LicenseException when no license
					// is granted, so construction fails; a granted license is kept for disposal.
					licenseGo = LicenseManager.Validate(typeof(Whois), this);
				}
			}
		}
		
		/// <summary>
		/// Releases the license held from validation, if any, then disposes the core object;
		/// licenseGo is cleared, so a second call skips it.
		/// </summary>
		private void MyDispose() {
			if (licenseGo != null) {
				licenseGo.Dispose();
				licenseGo = null;
			}
			obj.Dispose();
		}
		/// <summary>
		/// The finally block makes sure the base control is disposed even if releasing the license
		/// or the core object throws.
		/// </summary>
		public override void Dispose() {
			try {
				MyDispose();
			}
			finally {
				base.Dispose();
			}
		}
	// rendering code
		protected override void Render(HtmlTextWriter output) {
			// Writes only when there is no current HTTP context; during a request nothing is
			// emitted. The template's {0} receives this control's ToString, {1} its ID and {2} a
			// fixed notice.
			if (HttpContext.Current == null) output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from /n software - <a href='http://www.nsoftware.com/'>www.nsoftware.com</a>."));
		}
		/// <summary>
		/// Shared token for LockContext and UnlockContext; it is static so every instance locks and
		/// unlocks with the same object.
		/// </summary>
		private static readonly Object licenseManagerLock = new Object();
		/// <summary>
		/// HTML table with three placeholders that Render fills: a bold type line with the control
		/// ID, then a notice row.
		/// </summary>
		private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

	#region Events

	// Connected event
		public delegate void OnConnectedHandler(object sender, WhoisConnectedEventArgs e);
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
	// ConnectionStatus event
		public delegate void OnConnectionStatusHandler(object sender, WhoisConnectionStatusEventArgs e);
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
	// Disconnected event
		public delegate void OnDisconnectedHandler(object sender, WhoisDisconnectedEventArgs e);
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
	// Error event
		public delegate void OnErrorHandler(object sender, WhoisErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

	#endregion
	// implement events
		void ipw61do.a(int statusCode, j2cs description) {
			// Each raiser builds its args only when a handler is attached and swallows any
			// exception a handler throws, so a failing subscriber never propagates back to the
			// caller of this interface member.
			if (OnConnected != null) {
				WhoisConnectedEventArgs e = new WhoisConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = j2cs.a(description);
				try {
					OnConnected(this, e);
				} catch {}
			}
		}
		/// <summary>
		/// Converts both text arguments from the core string type before raising
		/// OnConnectionStatus.
		/// </summary>
		void ipw61do.a(j2cs connectionEvent, int statusCode, j2cs description) {
			if (OnConnectionStatus != null) {
				WhoisConnectionStatusEventArgs e = new WhoisConnectionStatusEventArgs();
				e._ConnectionEvent = j2cs.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = j2cs.a(description);
				try {
					OnConnectionStatus(this, e);
				} catch {}
			}
		}
		void ipw61do.b(int statusCode, j2cs description) {
			if (OnDisconnected != null) {
				WhoisDisconnectedEventArgs e = new WhoisDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = j2cs.a(description);
				try {
					OnDisconnected(this, e);
				} catch {}
			}
		}
		/// <summary>
		/// With no handler attached, the error report is dropped silently.
		/// </summary>
		void ipw61do.c(int errorCode, j2cs description) {
			if (OnError != null) {
				WhoisErrorEventArgs e = new WhoisErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = j2cs.a(description);
				try {
					OnError(this, e);
				} catch {}
			}
		}

	#region Properties

		///<summary>The default server from which to retrieve registrar information.</summary>
		[DefaultValue("whois.internic.net")]
		[Category("Whois")]
		[Description("The default server from which to retrieve registrar information.")]
		[Browsable(true)]
		public string DefaultServer {
			// The getters read through different core members than the setters write, and unlike
			// the setters they do not rewrap core exceptions.
			get {
				string retVal = j2cs.a(obj.c());
				return retVal;
			}
			set {
				try {
					obj.a(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>The specific domain to request information about.</summary>
		[DefaultValue("")]
		[Category("Whois")]
		[Description("The specific domain to request information about.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Domain {
			get {
				string retVal = j2cs.a(obj.d());
				return retVal;
			}
			set {
				try {
					obj.d(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>The information that is returned by the Server .</summary>
		[DefaultValue("")]
		[Category("Whois")]
		[Description("The information that is returned by the Server .")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DomainInfo {
			// Read-only here; the text comes from the core object, and this wrapper offers no way
			// to set it.
			get {
				string retVal = j2cs.a(obj.b());
				return retVal;
			}
		}

		///<summary>Name or IP address of firewall (optional).</summary>
		[DefaultValue("")]
		[Category("Firewall")]
		[Description("Name or IP address of firewall (optional).")]
		[Browsable(true)]
		public string FirewallHost {
			get {
				string retVal = j2cs.a(obj.cl());
				return retVal;
			}
			set {
				try {
					obj.bg(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>A password if authentication is to be used when connecting through the firewall.</summary>
		[DefaultValue("")]
		[Category("Firewall")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[Browsable(true)]
		public string FirewallPassword {
			get {
				string retVal = j2cs.a(obj.cv());
				return retVal;
			}
			set {
				try {
					obj.bb(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>Port of the firewall to connect to.</summary>
		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Port of the firewall to connect to.")]
		[Browsable(true)]
		public int FirewallPort {
			get {
				int retVal = obj.cq();
				return retVal;
			}
			set {
				try {
					obj.ar(value);
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>Determines the type of firewall to connect through.</summary>
		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Determines the type of firewall to connect through.")]
		[Browsable(true)]
		public WhoisFirewallTypes FirewallType {
			get {
				// The core's int is cast straight to WhoisFirewallTypes; a value with no named
				// member passes through as a plain numeric enum value.
				WhoisFirewallTypes retVal = (WhoisFirewallTypes)obj.cm();
			    return retVal;
			}
			set {
				try {
					// The enum is sent as its underlying int, with no check here that it names a
					// defined member.
					obj.@as((int)value);
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>A user name if authentication is to be used connecting through a firewall.</summary>
		[DefaultValue("")]
		[Category("Firewall")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[Browsable(true)]
		public string FirewallUser {
			get {
				string retVal = j2cs.a(obj.cc());
				return retVal;
			}
			set {
				try {
					obj.bc(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		[DefaultValue("")]
		[Category("Whois")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string LocalHost {
			get {
				string retVal = j2cs.a(obj.cd());
				return retVal;
			}
			set {
				try {
					obj.ba(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>The server to request domain information from.</summary>
		[DefaultValue("")]
		[Category("Whois")]
		[Description("The server to request domain information from.")]
		[Browsable(true)]
		public string Server {
			get {
				string retVal = j2cs.a(obj.g());
				return retVal;
			}
			set {
				try {
					obj.b(j2cs.a(value));
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		///<summary>A timeout for the component.</summary>
		[DefaultValue(60)]
		[Category("Whois")]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		public int Timeout {
			get {
				// Returned as-is from the core; the constructor initializes it to 60, matching the
				// DefaultValue attribute.
				int retVal = obj.cy();
				return retVal;
			}
			set {
				try {
					obj.al(value);
				}
				catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
			}
		}

		/// <summary>
		/// Set only by the plain LicenseManager.Validate branch of the constructor; the other paths
		/// leave it null, which MyDispose tolerates.
		/// </summary>
		private License licenseGo = null;
		/// <summary>
		/// Core object that holds every setting and does the work; nearly every member here
		/// dereferences it, so it must exist before any of them run.
		/// </summary>
		internal global::nsoftware.core.ipw61az obj = null;

	#endregion

		///<summary>Sets or retrieves a configuration setting.</summary>
		///<return>Returns the value of an bribeNex configuration setting.</return>
		public string Config(string configurationString) {
			try {
				// CoreException is rewrapped as BribeNexWhoisException so callers see only public
				// exception types. The same pattern applies to every member below.
				return j2cs.a(obj.bi(j2cs.a(configurationString)));
			}
			catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
		}

		///<summary>Processes events from the internal control.</summary>
		public void DoEvents() {
			try {
				obj.cx();
			}
			catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
		}

		///<summary>Interrupts the current action.</summary>
		public void Interrupt() {
			try {
				obj.a();
			}
			catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
		}

		/// <summary>Connects to the server and sends the query.</summary>
		/// <param name="domain">Query to send.</param>
		public void Query(string domain) {
			try {
				// The query string goes to the core only as a call argument; this wrapper does not
				// assign it to the Domain property itself.
				obj.c(j2cs.a(domain));
			}
			catch (global::nsoftware.core.ipw61cs ex) { throw new BribeNexWhoisException(ex); }
		}

		/// <summary>
		/// A property grid shows the parenthesized name near the top. The getter returns an empty
		/// string and the setter discards its input, so the property exists only to host the
		/// editor.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutWhoisTypeEditor), typeof(UITypeEditor))]
		public string About {
			get { return ""; }
			set {}
		}
 	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutWhoisTypeEditor : System.Drawing.Design.UITypeEditor {
		/// <summary>
		/// Fetches the license key for display and ignores exceptions; if the lookup set a nonzero
		/// error code, the key is replaced with text produced from that code before a modal dialog
		/// is shown. The empty-string return matches what About always holds.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			int license_Error = 0;
			string license_Key = null;
			try {
				license_Key = ipw61e5.a(53, null, ref license_Error, ref license_Key, false);
			}
			catch (Exception) { }
			if (license_Error != 0) license_Key = ipw61e5.a(license_Error);
			(new ipw61dj(license_Key)).ShowDialog();
			return "";
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// The modal style applies only when a property grid supplies a context with an
			// instance; otherwise the base UITypeEditor answer, None, disables the editor button.
			if (context != null && context.Instance != null) return UITypeEditorEditStyle.Modal;
			return base.GetEditStyle(context);
		}
	}
}
