namespace nsoftware.BribeNex {
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web;
	using System.Net;
	using System.Net.Mail;
	using System.Windows.Forms;
	using System.Web.UI;
	using nsoftware.core;
	using nsoftware.core.j2cs;
	using ipw61aa = nsoftware.core.j2cs.ipw61aa;
	using ipw61i = nsoftware.core.j2cs.ipw61i;


	[DefaultEvent("OnSearchResult")]
	[LicenseProvider(typeof(LdapExtraValues))]
	public class Ldap : System.Web.UI.Control, ipw61d7 {

		// Initializes the component.
		public Ldap()
			: this((System.ComponentModel.IContainer)null, (String)null) {
		}

		// Initializes the component.
		public Ldap(System.ComponentModel.IContainer container)
			: this(container, (String)null) {
		}

		// Initializes the component. The component will be initialized using the specified initstr.
		public Ldap(String initstr)
			: this((System.ComponentModel.IContainer)null, initstr) {
		}

		// Initializes the component using the specified container.
		// The component will be initialized using the specified initstr.
		public Ldap(System.ComponentModel.IContainer container, System.String initstr) {
			String tempRtString = initstr;
			if (null != container)
				container.Add(this);
			try {
				// The indexers below wrap obj, so obj must exist before they are built. A throw
				// here leaves obj null and the indexers unset, because the catch below swallows
				// it.
				obj = new ipw61cm(this, this);
				AttrModOp = new AttrModOpIndexer(obj);
				AttrType = new AttrTypeIndexer(obj);
				AttrValue = new AttrValueIndexer(obj);
				AttrValueB = new AttrValueBIndexer(obj);
				// These calls match the setters of the public properties and reset them to their
				// DefaultValue attributes. e is DN; bg, bb, ar, @as and bc are the firewall host,
				// password, port, type and user. h is PageSize, t is SearchDerefAliases, b(true)
				// is SearchReturnValues and f(2) is SearchScope. l and s are the search size and
				// time limits, a and b are ServerName and SortAttributes, and al(60) is Timeout.
				obj.e(ipw61aa.a(""));
				obj.bg(ipw61aa.a(""));
				obj.bb(ipw61aa.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(ipw61aa.a(""));
				obj.h(0);
				obj.t(0);
				obj.b(true);
				obj.f(2);
				obj.l(0);
				obj.s(0);
				// a(string) and b(string) are overloads distinct from b(bool) above. Argument
				// types pick which property is reset.
				obj.a(ipw61aa.a(""));
				obj.b(ipw61aa.a(""));
				obj.al(60);
			}
			catch (ipw61cs) {
			}
			// When an init string is supplied, only ipw61e5.a is consulted and LicenseManager is
			// never called. lic then stays null.
			if (null != tempRtString) {
				ipw61e5.a(33, typeof(Ldap), tempRtString);
			}
			else if (!FromLocalHost()) { // if local, no key
				if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					System.ComponentModel.LicenseContext licCntx;
					// CurrentContext is process-wide, so swapping it is serialized on the
					// LicenseManager type. The original context is restored in the finally below,
					// so other components validating at the same time never see the swapped one.
					lock(typeof(System.ComponentModel.LicenseManager)) {
						licCntx = LicenseManager.CurrentContext;
						try {
							// The replacement context applies only while LockContext holds it.
							// Validate then runs against it, not against whatever context the host
							// set up.
							LicenseManager.CurrentContext = new ipw61a8();
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Ldap), this);
						}
						catch (Exception) {
							// Any validation failure is reported through ipw61e5.a with a zero
							// code instead of escaping the constructor. The component is still
							// constructed either way.
							int errorCode = 0;
							ipw61e5.a(33, typeof(Ldap), ref errorCode);
						}
						finally {
							// Unlocking must come before restoring the old context. LockContext
							// refuses context changes from other holders until the matching
							// UnlockContext with the same key.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = licCntx;
						}

					}
				}
				else {
					// This path is taken outside a web request or at design time. The returned
					// licence is kept in lic so MyDispose can release it.
					lic = LicenseManager.Validate(typeof(Ldap), this);
				}
			}
		}

		// Destroy - aggregated objects as well.
		private void MyDispose() {
			if (null != lic) {
				lic.Dispose();
				lic = null;
			}
			// lic is released first, so a throw from obj.Dispose cannot leave the licence held.
			// obj is disposed unconditionally, so a null obj from a failed constructor throws
			// here.
			obj.Dispose();
		}

		// The component can clean up its resources through the Dispose method.
		public override void Dispose() {
			try {
				MyDispose();
			}
			finally {
				// Runs even when MyDispose throws, so the control is always removed from its
				// container and page.
				base.Dispose();
			}
		}

		protected override void Render(System.Web.UI.HtmlTextWriter output) {
			// Output is produced only when there is no current HttpContext, which is the case on a
			// design surface. At run time the control renders nothing.
			if (System.Web.HttpContext.Current == null) {
				// Placeholder {0} is the control itself (its ToString), {1} its ID and {2} the
				// caption text.
				output.Write(String.Format(aspxRenderTemplate,
					this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}


		internal ipw61cm obj;

		/// <summary>
		/// Each explicit ipw61d7 member is a callback from obj that becomes a public event. A
		/// handler that throws is silently ignored, so a user exception never unwinds into obj's
		/// processing. Events with no subscribers build no args object.
		/// </summary>
		void ipw61d7.a(int statusCode, ipw61aa description) {
			if (onConnected != null) {
				LdapConnectedEventArgs e = new LdapConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					onConnected(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
			if (onConnectionStatus != null) {
				LdapConnectionStatusEventArgs e = new LdapConnectionStatusEventArgs();
				e._ConnectionEvent = ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					onConnectionStatus(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.b(int statusCode, ipw61aa description) {
			if (onDisconnected != null) {
				LdapDisconnectedEventArgs e = new LdapDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					onDisconnected(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.c(int errorCode, ipw61aa description) {
			if (onError != null) {
				LdapErrorEventArgs e = new LdapErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try {
					onError(this, e);
				}
				catch {}
			}
		}
		/// <summary>
		/// The response value bytes are handed to the event args as the same array reference.
		/// </summary>
		void ipw61d7.a(int messageId, ipw61aa dn, int resultCode, ipw61aa description, ipw61aa responseName, byte[] responseValue) {
			if (onExtendedResponse != null) {
				LdapExtendedResponseEventArgs e = new LdapExtendedResponseEventArgs();
				e._MessageId = messageId;
				e._DN = ipw61aa.a(dn);
				e._ResultCode = resultCode;
				e._Description = ipw61aa.a(description);
				e._ResponseName = ipw61aa.a(responseName);
				e._ResponseValueB = responseValue;
				try {
					onExtendedResponse(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.a(int messageId, ipw61aa dn, int resultCode, ipw61aa description) {
			if (onResult != null) {
				LdapResultEventArgs e = new LdapResultEventArgs();
				e._MessageId = messageId;
				e._DN = ipw61aa.a(dn);
				e._ResultCode = resultCode;
				e._Description = ipw61aa.a(description);
				try {
					onResult(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.b(int messageId, ipw61aa dn, int resultCode, ipw61aa description) {
			if (onSearchComplete != null) {
				LdapSearchCompleteEventArgs e = new LdapSearchCompleteEventArgs();
				e._MessageId = messageId;
				e._DN = ipw61aa.a(dn);
				e._ResultCode = resultCode;
				e._Description = ipw61aa.a(description);
				try {
					onSearchComplete(this, e);
				}
				catch {}
			}
		}
		void ipw61d7.a(int messageId, ipw61aa dn, int resultCode, ipw61aa description, bool[] cancelSearch) {
			if (onSearchPage != null) {
				LdapSearchPageEventArgs e = new LdapSearchPageEventArgs();
				e._MessageId = messageId;
				e._DN = ipw61aa.a(dn);
				e._ResultCode = resultCode;
				e._Description = ipw61aa.a(description);
				// A one-element array serves as an in/out slot. The handler sees the current
				// cancel flag and may set it.
				e._CancelSearch = cancelSearch[0];
				try {
					onSearchPage(this, e);
				}
				catch {}
				// Copied back even when the handler threw, so a flag set before the exception
				// still cancels the search.
				cancelSearch[0] = e._CancelSearch;
			}
		}
		void ipw61d7.d(int messageId, ipw61aa dn) {
			if (onSearchResult != null) {
				LdapSearchResultEventArgs e = new LdapSearchResultEventArgs();
				e._MessageId = messageId;
				e._DN = ipw61aa.a(dn);
				try {
					onSearchResult(this, e);
				}
				catch {}
			}
		}
		private static object GetHttpContextBase() {
			System.Web.HttpContext ctx = System.Web.HttpContext.Current;
			return ctx;
		}

		/// <summary>
		/// Accessing HttpContext can throw outside an ASP.NET host. Callers get null instead.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			}
			catch {
				return null;
			}
		}

		private static bool FromLocalHostBase() {
			object ctx = GetHttpContext();
			if (ctx != null) {
				try {
					System.Web.HttpContext httpCtx = (System.Web.HttpContext)ctx;
					// Any failure in name resolution or in reading the request is caught and
					// treated as not local. Only the first resolved address of this host is
					// compared.
					string localAddress = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (httpCtx.Request.UserHostAddress.Equals(localAddress))
						return true;
					// A prefix match on this text, so any 127.0.0.x client address counts as
					// local.
					if (httpCtx.Request.UserHostAddress.StartsWith("127.0.0."))
						return true;
				}
				catch (Exception) {}
			}
			return false;
		}

		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
				return false;
			}
		}

		[Editor(typeof(AboutLdapTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			// The getter always returns an empty string and the setter discards its value. The
			// property exists only to give the designer the about editor.
			get { string tmp = ""; return tmp;  }
			set {  }
		}

		// Instance variable used to store License object via LicenseProvider.
		private System.ComponentModel.License lic;


		// Fired immediately after a connection completes (or fails).
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected {
			// Synchronized accessors lock on this instance, so adding and removing handlers from
			// several threads cannot lose a combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onConnected = (OnConnectedHandler)System.Delegate.Combine(onConnected, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onConnected = (OnConnectedHandler)System.Delegate.Remove(onConnected, value);
			}
		}
		
		
		// Fired to indicate changes in connection state.
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Combine(onConnectionStatus, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onConnectionStatus = (OnConnectionStatusHandler)System.Delegate.Remove(onConnectionStatus, value);
			}
		}
		
		
		// Fired when a connection is closed.
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onDisconnected = (OnDisconnectedHandler)System.Delegate.Combine(onDisconnected, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onDisconnected = (OnDisconnectedHandler)System.Delegate.Remove(onDisconnected, value);
			}
		}
		
		
		// Information about errors during data delivery.
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onError = (OnErrorHandler)System.Delegate.Combine(onError, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onError = (OnErrorHandler)System.Delegate.Remove(onError, value);
			}
		}
		
		
		// Fired for LDAP V3 Extended Responses.
		[Description("Fired for LDAP V3 Extended Responses.")]
		public event OnExtendedResponseHandler OnExtendedResponse {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onExtendedResponse = (OnExtendedResponseHandler)System.Delegate.Combine(onExtendedResponse, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onExtendedResponse = (OnExtendedResponseHandler)System.Delegate.Remove(onExtendedResponse, value);
			}
		}
		
		
		// Fired for every server response, except search responses.
		[Description("Fired for every server response, except search responses.")]
		public event OnResultHandler OnResult {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onResult = (OnResultHandler)System.Delegate.Combine(onResult, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onResult = (OnResultHandler)System.Delegate.Remove(onResult, value);
			}
		}
		
		
		// Fired upon completion of a search operation.
		[Description("Fired upon completion of a search operation.")]
		public event OnSearchCompleteHandler OnSearchComplete {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onSearchComplete = (OnSearchCompleteHandler)System.Delegate.Combine(onSearchComplete, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onSearchComplete = (OnSearchCompleteHandler)System.Delegate.Remove(onSearchComplete, value);
			}
		}
		
		
		// Fired for every page returned from a search operation.
		[Description("Fired for every page returned from a search operation.")]
		public event OnSearchPageHandler OnSearchPage {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onSearchPage = (OnSearchPageHandler)System.Delegate.Combine(onSearchPage, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onSearchPage = (OnSearchPageHandler)System.Delegate.Remove(onSearchPage, value);
			}
		}
		
		
		// Fired for every entry returned from a search operation.
		[Description("Fired for every entry returned from a search operation.")]
		public event OnSearchResultHandler OnSearchResult {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				onSearchResult = (OnSearchResultHandler)System.Delegate.Combine(onSearchResult, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				onSearchResult = (OnSearchResultHandler)System.Delegate.Remove(onSearchResult, value);
			}
		}
		
		private OnConnectedHandler onConnected;
		private OnConnectionStatusHandler onConnectionStatus;
		private OnDisconnectedHandler onDisconnected;
		private OnErrorHandler onError;
		private OnExtendedResponseHandler onExtendedResponse;
		private OnResultHandler onResult;
		private OnSearchCompleteHandler onSearchComplete;
		private OnSearchPageHandler onSearchPage;
		private OnSearchResultHandler onSearchResult;
		
		
		/// <summary>
		/// Each indexer class forwards index access to obj and converts ipw61cs into
		/// BribeNexLdapException. Range checks on index happen inside obj.
		/// </summary>
		public class AttrModOpIndexer
		{
			private ipw61cm obj;
	
			internal AttrModOpIndexer(object obj)
			{
				this.obj = (ipw61cm)obj;
			}
	
			public LdapAttrModOps this[int index]
			{
				get 
				{
				  try {
					// The int from obj is cast straight to the enum. An unknown value produces an
					// unnamed enum value, not an error.
					return (LdapAttrModOps)obj.r(index);
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
				set
				{
				  try {
					obj.a(index, (int)value);
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
			}
		}
		public class AttrTypeIndexer
		{
			private ipw61cm obj;
	
			internal AttrTypeIndexer(object obj)
			{
				this.obj = (ipw61cm)obj;
			}
	
			public string this[int index]
			{
				get 
				{
				  try {
					return ipw61aa.a(obj.j(index));
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
				set
				{
				  try {
					obj.c(index, ipw61aa.a(value));
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
			}
		}
		public class AttrValueBIndexer
		{
			private ipw61cm obj;
	
			internal AttrValueBIndexer(object obj)
			{
				this.obj = (ipw61cm)obj;
			}
	
			public byte[] this[int index]
			{
				get 
				{
				  try {
					return obj.q(index);
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
				set
				{
				  try {
					obj.a(index, value);
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
			}
		}
		public class AttrValueIndexer
		{
			private ipw61cm obj;
	
			internal AttrValueIndexer(object obj)
			{
				this.obj = (ipw61cm)obj;
			}
	
			public string this[int index]
			{
				get 
				{
				  try {
					// AttrValue and AttrValueB read and write the same per-index byte storage. The
					// string form is converted through ipw61i in both directions, so setting one
					// changes the other.
					return ipw61i.a(obj.q(index));
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
				set
				{
				  try {
					obj.a(index, ipw61i.a(value));
				  }
				  catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				  }
				}
			}
		}
		/// <summary>
		/// These setters replace the indexer object itself, not any attribute. Assigning null makes
		/// later indexing through this property throw.
		/// </summary>
		public AttrModOpIndexer AttrModOp
		{
			get { return _AttrModOp; }
			set { _AttrModOp = value; }
		}
		private AttrModOpIndexer _AttrModOp;			
	
		public AttrTypeIndexer AttrType
		{
			get { return _AttrType; }
			set { _AttrType = value; }
		}
		private AttrTypeIndexer _AttrType;			
	
		public AttrValueBIndexer AttrValueB
		{
			get { return _AttrValueB; }
			set { _AttrValueB = value; }
		}
		private AttrValueBIndexer _AttrValueB;			
	
		public AttrValueIndexer AttrValue
		{
			get { return _AttrValue; }
			set { _AttrValue = value; }
		}
		private AttrValueIndexer _AttrValue;			
	
		private static readonly Object licenseManagerLock = new Object();

		private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";

		/*
		 * AcceptData: Enables or disables data reception from the server.
		 */
		[Browsable(false)]
		[DefaultValue(true)]
		[Description("Enables or disables data reception from the server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public bool AcceptData {
			// Unlike the setter, the getter does not translate ipw61cs.
			get {
				bool retval = obj.cb();
				return retval;
			}
			set {
				try {
					obj.g(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * AttrCount: Number of attributes values for the current entry.
		 */
		[Browsable(false)]
		[DefaultValue(0)]
		[Description("Number of attributes values for the current entry.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public int AttrCount {
			get {
				int retval = obj.t();
				return retval;
			}
			set {
				try {
					obj.i(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * Connected: Shows whether the component is connected.
		 */
		[Browsable(false)]
		[DefaultValue(false)]
		[Description("Shows whether the component is connected.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public bool Connected {
			get {
				bool retval = obj.bs();
				return retval;
			}
			set {
				// Goes through the ipw61cc view of obj, so this setter resolves to that type's
				// e(bool), not to the e(string) used by DN.
				try {
					((ipw61cc)obj).e(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * DeleteOldRDN: Controls whether the old RDN (Relative Distinguished Name) should be deleted.
		 */
		[Browsable(false)]
		[DefaultValue(true)]
		[Description("Controls whether the old RDN (Relative Distinguished Name) should be deleted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public bool DeleteOldRDN {
			get {
				bool retval = obj.c();
				return retval;
			}
			set {
				try {
					obj.c(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * DN: The Distinguished Name used as the base for LDAP operations.
		 */
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The Distinguished Name used as the base for LDAP operations.")]
		[Category("LDAP")]
		public string DN {
			get {
				string retval = ipw61aa.a(obj.ab());
				return retval;
			}
			set {
				try {
					obj.e(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * FirewallHost: Name or IP address of firewall (optional).
		 */
		[Category("Firewall")]
		[DefaultValue("")]
		[Description("Name or IP address of firewall (optional).")]
		[Browsable(true)]
		public string FirewallHost {
			get {
				string retval = ipw61aa.a(obj.cl());
				return retval;
			}
			set {
				try {
					obj.bg(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * FirewallPassword: A password if authentication is to be used when connecting through the firewall.
		 */
		[Category("Firewall")]
		[DefaultValue("")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[Browsable(true)]
		public string FirewallPassword {
			get {
				string retval = ipw61aa.a(obj.cv());
				return retval;
			}
			set {
				try {
					obj.bb(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * FirewallPort: Port of the firewall to connect to.
		 */
		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Port of the firewall to connect to.")]
		[Browsable(true)]
		public int FirewallPort {
			get {
				int retval = obj.cq();
				return retval;
			}
			set {
				try {
					obj.ar(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * FirewallType: Determines the type of firewall to connect through.
		 */
		[Browsable(true)]
		[DefaultValue(0)]
		[Category("Firewall")]
		[Description("Determines the type of firewall to connect through.")]
		public LdapFirewallTypes FirewallType {
			get {
				LdapFirewallTypes retval = (LdapFirewallTypes)obj.cm();
				return retval;
			}
			set {
				try {
					obj.@as((int)value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * FirewallUser: A user name if authentication is to be used connecting through a firewall.
		 */
		[DefaultValue("")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[Category("Firewall")]
		[Browsable(true)]
		public string FirewallUser {
			get {
				string retval = ipw61aa.a(obj.cc());
				return retval;
			}
			set {
				try {
					obj.bc(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * Idle: The current status of the component.
		 */
		[CategoryAttribute("LDAP")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[BrowsableAttribute(true)]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		public bool Idle {
			// Read-only; it reflects obj state and has no setter.
			get {
				bool retval = obj.ac();
				return retval;
			}
		}
		
		/*
		 * LDAPVersion: The version of LDAP used.
		 */
		[Browsable(false)]
		[DefaultValue(2)]
		[Description("The version of LDAP used.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public int LDAPVersion {
			get {
				int retval = obj.v();
				return retval;
			}
			set {
				try {
					obj.k(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * LocalHost: The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		 */
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public string LocalHost {
			get {
				string retval = ipw61aa.a(obj.cd());
				return retval;
			}
			set {
				try {
					obj.ba(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		
		/*
		 * MessageId: The message id for the next LDAP request.
		 */
		[Browsable(false)]
		[DefaultValue(1)]
		[Description("The message id for the next LDAP request.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public int MessageId {
			get {
				// h() is read here, while PageSize is set through h(int). Getter and setter names
				// are not paired across properties, so match each property by its own calls.
				int retval = obj.h();
				return retval;
			}
			set {
				try {
					obj.g(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * PageSize: The maximum number of results per page for the Search method.
		 */
		[DefaultValue(0)]
		[Description("The maximum number of results per page for the Search method.")]
		[Category("LDAP")]
		[Browsable(true)]
		public int PageSize {
			get {
				int retval = obj.u();
				return retval;
			}
			set {
				try {
					obj.h(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * Password: The password used to authenticate to the LDAP server.
		 */
		[DefaultValue("")]
		[Description("The password used to authenticate to the LDAP server.")]
		[Category("LDAP")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Password {
			get {
				string retval = ipw61aa.a(obj.d());
				return retval;
			}
			set {
				try {
					obj.f(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * ResultCode: The result code returned in the last server response.
		 */
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("The result code returned in the last server response.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public int ResultCode {
			get {
				int retval = obj.ag();
				return retval;
			}
		}
		
		/*
		 * ResultDescription: The descriptive text returned in the last server response (if any).
		 */
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The descriptive text returned in the last server response (if any).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public string ResultDescription {
			get {
				string retval = ipw61aa.a(obj.b());
				return retval;
			}
		}
		
		/*
		 * ResultDN: The Distinguished Name returned in the last server response (if any).
		 */
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The Distinguished Name returned in the last server response (if any).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public string ResultDN {
			get {
				string retval = ipw61aa.a(obj.z());
				return retval;
			}
		}
		
		/*
		 * SearchDerefAliases: Controls alias dereferencing during searching.
		 */
		[Category("Search")]
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Controls alias dereferencing during searching.")]
		public LdapSearchDerefAliases SearchDerefAliases {
			get {
				LdapSearchDerefAliases retval = (LdapSearchDerefAliases)obj.x();
				return retval;
			}
			set {
				try {
					obj.t((int)value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * SearchReturnValues: Controls whether the search operation returns values of  attributes, or only types.
		 */
		[Browsable(true)]
		[DefaultValue(true)]
		[Description("Controls whether the search operation returns values of  attributes, or only types.")]
		[Category("Search")]
		public bool SearchReturnValues {
			get {
				bool retval = obj.p();
				return retval;
			}
			set {
				try {
					obj.b(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * SearchScope: Controls the scope of LDAP search operations.
		 */
		[DefaultValue(2)]
		[Description("Controls the scope of LDAP search operations.")]
		[Category("Search")]
		[Browsable(true)]
		public LdapSearchScopes SearchScope {
			get {
				LdapSearchScopes retval = (LdapSearchScopes)obj.ae();
				return retval;
			}
			set {
				try {
					obj.f((int)value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * SearchSizeLimit: Maximum number of entries that can be returned by the next search  operation.
		 */
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("Maximum number of entries that can be returned by the next search  operation.")]
		[Category("Search")]
		public int SearchSizeLimit {
			get {
				// Getter and setter go to different members of obj (g and l). The same applies to
				// SearchTimeLimit (q and s).
				int retval = obj.g();
				return retval;
			}
			set {
				try {
					obj.l(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * SearchTimeLimit: A time limit for the next search operation (in seconds).
		 */
		[Description("A time limit for the next search operation (in seconds).")]
		[Category("Search")]
		[Browsable(true)]
		[DefaultValue(0)]
		public int SearchTimeLimit {
			get {
				int retval = obj.q();
				return retval;
			}
			set {
				try {
					obj.s(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * ServerName: The name or address of the LDAP server.
		 */
		[Browsable(true)]
		[DefaultValue("")]
		[Description("The name or address of the LDAP server.")]
		[Category("LDAP")]
		public string ServerName {
			get {
				string retval = ipw61aa.a(obj.r());
				return retval;
			}
			set {
				try {
					obj.a(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * ServerPort: The server port for LDAP (default 389).
		 */
		[Browsable(false)]
		[DefaultValue(389)]
		[Description("The server port for LDAP (default 389).")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("LDAP")]
		public int ServerPort {
			get {
				int retval = obj.s();
				return retval;
			}
			set {
				try {
					obj.p(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * SortAttributes: A string of attribute names to sort on with optional relative matching rules.
		 */
		[Category("LDAP")]
		[DefaultValue("")]
		[Browsable(true)]
		[Description("A string of attribute names to sort on with optional relative matching rules.")]
		public string SortAttributes {
			get {
				string retval = ipw61aa.a(obj.n());
				return retval;
			}
			set {
				try {
					obj.b(ipw61aa.a(value));
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		
		/*
		 * Timeout: A timeout for the component.
		 */
		[Browsable(true)]
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		[Category("LDAP")]
		public int Timeout {
			get {
				int retval = obj.cy();
				return retval;
			}
			set {
				try {
					obj.al(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexLdapException(e);
				}
				
			}
		}
		/*
		 * Config: Sets or retrieves a configuration setting.
		 */
		public string Config(string configurationString) {
			try {
				// The same call both sets and reads a setting. Whatever obj returns is passed back
				// as text.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Abandon: Abandon the results of an earlier operation.
		 */
		public void Abandon(int messageId) {
			try {
				// The message id refers to an earlier request's id, as reported in the result
				// events or MessageId.
				obj.o(messageId);
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Add: Add the specified entry to the directory.
		 */
		public void Add() {
			try {
				obj.y();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Bind: Bind to the directory to enable directory operations.
		 */
		public void Bind() {
			try {
				obj.w();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Compare: Compare the attributes of the specified entry to those of the object the entry's name refers.
		 */
		public void Compare() {
			try {
				obj.aa();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Delete: Delete the specified object from the directory.
		 */
		public void Delete() {
			try {
				obj.ad();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * DoEvents: This method processes events in the queue.
		 */
		public void DoEvents() {
			try {
				obj.cx();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * ExtendedRequest: Performs an extended LDAP operation.
		 */
		public void ExtendedRequest(string requestName, byte[] requestValue) {
			try {
				// The request value bytes are passed as given. The reply arrives through
				// OnExtendedResponse, not as a return value.
				obj.a(ipw61aa.a(requestName), requestValue);
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Interrupt: Interrupts any Search or Bind operation in progress.
		 */
		public void Interrupt() {
			try {
				obj.af();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Modify: Modify the attributes of the specified directory object.
		 */
		public void Modify() {
			try {
				obj.ah();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * ModifyRDN: Modifies the RDN (Relative Distinguished Name) of the specified object.
		 */
		public void ModifyRDN(string newRDN) {
			try {
				// Whether the old RDN is kept is taken from DeleteOldRDN at call time.
				obj.d(ipw61aa.a(newRDN));
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Search: Search directory entries satisfying the given searchFilter, beginning at the base object.
		 */
		public void Search(string searchFilter) {
			try {
				// The filter is the only argument. Base DN, scope, limits, page size and sort
				// attributes come from the properties as they stand at call time.
				obj.c(ipw61aa.a(searchFilter));
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		/*
		 * Unbind: Unbind from the LDAP directory and drop the connection.
		 */
		public void Unbind() {
			try {
				obj.m();
			}
			catch (ipw61cs e) {
				throw new BribeNexLdapException(e);
			}
		}
		
		/*
		 * This event is fired immediately after a connection completes (or fails).
		 */
		public delegate void OnConnectedHandler(object sender, LdapConnectedEventArgs e);
		/*
		 * This event is fired to indicate changes in connection state.
		 */
		public delegate void OnConnectionStatusHandler(object sender, LdapConnectionStatusEventArgs e);
		/*
		 * This event is fired when a connection is closed.
		 */
		public delegate void OnDisconnectedHandler(object sender, LdapDisconnectedEventArgs e);
		/*
		 * This event is fired when information is available about errors during data delivery.
		 */
		public delegate void OnErrorHandler(object sender, LdapErrorEventArgs e);
		/*
		 * This event is fired for LDAP V3 Extended Responses.
		 */
		public delegate void OnExtendedResponseHandler(object sender, LdapExtendedResponseEventArgs e);
		/*
		 * This event is fired for every server response, except search responses.
		 */
		public delegate void OnResultHandler(object sender, LdapResultEventArgs e);
		/*
		 * This event is fired upon completion of a search operation.
		 */
		public delegate void OnSearchCompleteHandler(object sender, LdapSearchCompleteEventArgs e);
		/*
		 * This event is fired for every page returned from a search operation.
		 */
		public delegate void OnSearchPageHandler(object sender, LdapSearchPageEventArgs e);
		/*
		 * This event is fired for every entry returned from a search operation.
		 */
		public delegate void OnSearchResultHandler(object sender, LdapSearchResultEventArgs e);

	}
}
