/*
 * The Dns control answers DNS queries by forwarding every property, method and record indexer to
 * one inner ipw61dn object, converting strings through ipw61aa and rethrowing ipw61cs as
 * BribeNexDnsException. The constructor builds that object, hands the same instance to ten indexer
 * wrappers and sets starting values. It then runs license validation through the DnsExtraValues
 * provider; which path it takes depends on whether an init string was passed, whether the request
 * is local and whether an HTTP context exists. The inner object calls back through the two
 * ipw61bp.a overloads, which raise OnError and OnResponse. Dispose releases any held license and
 * then the inner object.
 */
namespace nsoftware.BribeNex {
	using nsoftware.core;
	using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Net;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[DefaultEvent("OnResponse")]
	[LicenseProvider(typeof(DnsExtraValues))]
	public class Dns : System.Web.UI.Control, ipw61bp {
		/// <summary>
		/// The one inner object behind the whole control. Every indexer is given this same
		/// instance, so all of them read whatever the most recent query left in it.
		/// </summary>
		internal ipw61dn obj;
		/// <summary>
		/// Holds a license only on the non-web validation path; the other paths leave it null.
		/// MyDispose releases it.
		/// </summary>
		private License lob;
		/// <summary>
		/// Key object passed to LockContext and UnlockContext. While the temporary license context
		/// is in place, only code holding this key can unlock it.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Backing delegates for the custom event accessors below. Null means no handler, and the
		/// callbacks test for that before building any event args.
		/// </summary>
		private OnErrorHandler onErrorDelegate = null;
		private OnResponseHandler onResponseDelegate = null;
		/// <summary>
		/// One wrapper per record column. Each is created in the constructor around the shared
		/// inner object and is reached through the matching public property.
		/// </summary>
		private RecordDataBIndexer _RecordDataB;
		private RecordDataIndexer _RecordData;
		private RecordDomainIndexer _RecordDomain;
		private RecordFieldCountIndexer _RecordFieldCount;
		private RecordFieldNameIndexer _RecordFieldName;
		private RecordFieldValueBIndexer _RecordFieldValueB;
		private RecordFieldValueIndexer _RecordFieldValue;
		private RecordTTLIndexer _RecordTTL;
		private RecordTypeIndexer _RecordType;
		private RecordTypeNameIndexer _RecordTypeName;

		#region " Helper methods and indexers "

		/// <summary>
		/// Reads HttpContext.Current in its own method so that GetHttpContext can catch any failure
		/// of that access.
		/// </summary>
		private static object GetHttpContextBase() {
			object c = HttpContext.Current;
			return c;
		}

		/// <summary>
		/// Returns the current HTTP context, or null when there is none or when reading it throws.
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
			object c = GetHttpContext();
			string lh;
			if (c != null) {
				try {
					HttpContext hctx = (HttpContext)c;
					// Only AddressList[0] is compared, so on a machine with several addresses only
					// the first one counts as local.
					lh = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (hctx.Request.UserHostAddress.Equals(lh)) {
						return true;
					}
					if (hctx.Request.UserHostAddress.StartsWith( "127.0.0." )) {
						return true;
					}
				}
				catch (Exception e) { }
			}
			return false;
		}

		/// <summary>
		/// Makes sure no exception escapes the local-host test; any failure is treated as a remote
		/// request.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
			}
			return false;
		}
		#endregion

		#region " Constructors / Destructor "
		/// <summary>
		/// The shorter constructors all pass null for whatever they omit and run the four-argument
		/// constructor.
		/// </summary>
		public Dns() : this((IContainer) null, (string) null) { }
		public Dns(IContainer container) : this(container, (string) null) { }
		public Dns(string initstr) : this((IContainer) null, initstr) { }
		public Dns(IContainer container, string initstr) {
			// Adding the control to the container lets the container dispose it together with its
			// other components.
			if (container != null) {
				container.Add(this);
			}

			// An ipw61cs thrown during setup is swallowed, so construction goes on. If the throw
			// happens before obj is assigned, obj stays null and later members that use it will
			// fail.
			try {
				obj = new ipw61dn(this, this);
				this.RecordData = new RecordDataIndexer(obj);
				this.RecordDataB = new RecordDataBIndexer(obj);
				this.RecordDomain = new RecordDomainIndexer(obj);
				this.RecordFieldCount = new RecordFieldCountIndexer(obj);
				this.RecordFieldName = new RecordFieldNameIndexer(obj);
				this.RecordFieldValue = new RecordFieldValueIndexer(obj);
				this.RecordFieldValueB = new RecordFieldValueBIndexer(obj);
				this.RecordTTL = new RecordTTLIndexer(obj);
				this.RecordType = new RecordTypeIndexer(obj);
				this.RecordTypeName = new RecordTypeNameIndexer(obj);
				// The property setters call the same members, which shows that this empties
				// QueryDomain and sets Timeout to 60, matching their DefaultValue attributes.
				obj.b(ipw61aa.a( "" ));
				obj.al(60);
			}
			catch (ipw61cs e) {
			}

			// When an init string is given, it goes to ipw61e5.a and the constructor returns at
			// once without consulting LicenseManager.
			if (initstr != null) {
				ipw61e5.a(58, typeof(Dns), initstr);
				return;
			}

			// A request from the local host skips license validation entirely.
			if (FromLocalHost() == true) {
				return;
			}
			// During a live web request at runtime, validation runs under a temporary ipw61a8
			// context and its result is discarded. Every other case goes to the else branch and
			// keeps the result in lob.
			if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on the LicenseManager type serializes concurrent constructors, so no two
				// of them swap CurrentContext at the same time.
				lock (typeof(LicenseManager)) {
					LicenseContext savedContext = LicenseManager.CurrentContext;
					try {
						// The new context is set before LockContext because the CurrentContext
						// setter refuses to replace a locked context.
						LicenseManager.CurrentContext = new ipw61a8();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Dns), this);
					}
					catch (Exception e) {
						int secret = 0;
						ipw61e5.a(58, typeof(Dns), ref secret);
					}
					finally {
						// The context is unlocked first, because restoring CurrentContext while it
						// is locked would throw; the finally block ensures both steps run even
						// after a failure.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = savedContext;
					}
				}
			}
			else {
				// Nothing on this path catches an exception from Validate, so any failure escapes
				// the constructor.
				lob = LicenseManager.Validate(typeof(Dns), this);
			}
		}

		/// <summary>
		/// Disposes the license and nulls it so a second call skips it, then disposes the inner
		/// object. That last call runs on every invocation, including repeats.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}

		/// <summary>
		/// The finally block ensures base.Dispose runs even when disposing the inner object throws.
		/// </summary>
		public override void Dispose() {
			try {
				this.MyDispose();
			}
			finally {
				base.Dispose();
			}
		}

		/// <summary>
		/// Writes the info table only when HttpContext.Current is null. During a real request the
		/// control renders nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (HttpContext.Current == null) {
		        output.Write(String.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}
		/// <summary>
		/// In the template, {0} is the control itself formatted through ToString, {1} is its ID and
		/// {2} is the caption. Doubled quotes are literal quotes inside the verbatim string.
		/// </summary>
		static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";

		#endregion

		#region " Events "

		/// <summary>
		/// About always reads as an empty string and ignores writes; it exists to attach the
		/// design-time editor.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[EditorAttribute(typeof(AboutDnsTypeEditor), typeof(UITypeEditor))]
		public string About {
			get { string v = "";
				return v;
			}
			set { ; }
		}

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized accessors lock the instance, so two threads adding or removing at once
			// cannot lose a handler between the read and the write of onErrorDelegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onErrorDelegate = (OnErrorHandler) Delegate.Combine(onErrorDelegate, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onErrorDelegate = (OnErrorHandler) Delegate.Remove(onErrorDelegate, value); }
		}

		[Description("Fires after a DNS query.")]
		public event OnResponseHandler OnResponse {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onResponseDelegate = (OnResponseHandler) Delegate.Combine(onResponseDelegate, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onResponseDelegate = (OnResponseHandler) Delegate.Remove(onResponseDelegate, value); }
		}

		/// <summary>
		/// Called by the inner object when an error occurs. It converts the description into a .NET
		/// string and raises OnError. Handler exceptions are swallowed so they never travel back
		/// into the inner object.
		/// </summary>
		void ipw61bp.a(int errorCode, ipw61aa description) {
			if (onErrorDelegate != null) {
				DnsErrorEventArgs e = new DnsErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try {
					onErrorDelegate(this, e);
				}
				catch { }
			}
		}

		/// <summary>
		/// Called by the inner object when a query completes. It copies the request id, domain,
		/// status code, description and authoritative flag into DnsResponseEventArgs, raises
		/// OnResponse and swallows any exception from a handler.
		/// </summary>
		void ipw61bp.a(int requestId, ipw61aa domain, int statusCode, ipw61aa description, bool authoritative) {
			if (onResponseDelegate != null) {
				DnsResponseEventArgs e = new DnsResponseEventArgs();
				e._RequestId = requestId;
				e._Domain = ipw61aa.a(domain);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				e._Authoritative = authoritative;
				try {
					onResponseDelegate(this, e);
				}
				catch { }
			}
		}
		#endregion

		#region " Properties "

		[Description("The port to connect to on the DNS Server.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[DefaultValue(53)]
		[Category("DNS")]
		public int DNSPort {
			// Property reads go straight to the inner object. Only setters translate its
			// exceptions into BribeNexDnsException.
			get {
				int v1 = obj.v();
				return v1;
			}
			set {
				try {
					obj.o(value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The address of the DNS Server.")]
		[Browsable(false)]
		[DefaultValue("")]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DNSServer {
			get {
				string v2 = ipw61aa.a(obj.p());
				return v2;
			}
			set {
				try {
					// The string is converted to ipw61aa before storing, and the getter converts
					// it back, so callers only ever see .NET strings.
					obj.a(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The index of the selected field of the current record.")]
		[Browsable(false)]
		[DefaultValue(1)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int FieldIndex {
			get {
				int v3 = obj.l();
				return v3;
			}
			set {
				try {
					obj.l(value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The current status of the component.")]
		[Browsable(true)]
		[Category("DNS")]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Idle {
			// Read-only; the state comes entirely from the inner object.
			get {
				bool v4 = obj.x();
				return v4;
			}
		}

		[Description("The domain to query.")]
		[Browsable(true)]
		[Category("DNS")]
		[DefaultValue("")]
		public string QueryDomain {
			get {
				string v5 = ipw61aa.a(obj.n());
				return v5;
			}
			set {
				try {
					obj.b(ipw61aa.a(value));
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The record type to query.")]
		[Browsable(false)]
		[DefaultValue(1)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DnsQueryTypes QueryType {
			get {
				// The int from the inner object is cast to the enum without any check, so a value
				// with no named member comes through as its bare number.
				DnsQueryTypes v6 = (DnsQueryTypes) obj.k();
				return v6;
			}
			set {
				try {
					obj.f((int) value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The number of RecordSource records in the last response.")]
		[Browsable(false)]
		[DefaultValue(0)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RecordCount {
			// Read-only count kept by the inner object. Which indexes are valid for the record
			// indexers is decided there, not here.
			get {
				int v7 = obj.m();
				return v7;
			}
		}

		/// <summary>
		/// These indexer properties have public setters. Replacing one only swaps that wrapper; the
		/// wrappers built in the constructor all share obj.
		/// </summary>
		public RecordDataBIndexer RecordDataB {
			get { return _RecordDataB; }
			set { _RecordDataB = value; }
		}

		public RecordDataIndexer RecordData {
			get { return _RecordData; }
			set { _RecordData = value; }
		}

		public RecordDomainIndexer RecordDomain {
			get { return _RecordDomain; }
			set { _RecordDomain = value; }
		}

		public RecordFieldCountIndexer RecordFieldCount {
			get { return _RecordFieldCount; }
			set { _RecordFieldCount = value; }
		}

		public RecordFieldNameIndexer RecordFieldName {
			get { return _RecordFieldName; }
			set { _RecordFieldName = value; }
		}

		public RecordFieldValueBIndexer RecordFieldValueB {
			get { return _RecordFieldValueB; }
			set { _RecordFieldValueB = value; }
		}

		public RecordFieldValueIndexer RecordFieldValue {
			get { return _RecordFieldValue; }
			set { _RecordFieldValue = value; }
		}


		[Description("The source of records being listed in the record arrays.")]
		[Browsable(false)]
		[DefaultValue(0)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DnsRecordSources RecordSource {
			get {
				// Same unchecked int-to-enum cast as QueryType.
				DnsRecordSources v11 = (DnsRecordSources) obj.j();
				return v11;
			}
			set {
				try {
					obj.c((int) value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		public RecordTTLIndexer RecordTTL {
			get { return _RecordTTL; }
			set { _RecordTTL = value; }
		}

		public RecordTypeIndexer RecordType {
			get { return _RecordType; }
			set { _RecordType = value; }
		}

		public RecordTypeNameIndexer RecordTypeName {
			get { return _RecordTypeName; }
			set { _RecordTypeName = value; }
		}

		[Description("Determines whether to ask the DNSServer to recursively query other servers.")]
		[Browsable(false)]
		[DefaultValue(true)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Recursive {
			get {
				bool v17 = obj.h();
				return v17;
			}
			set {
				try {
					obj.a(value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("The id of the current DNS request.")]
		[Browsable(false)]
		[DefaultValue(1)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int RequestId {
			get {
				int v18 = obj.w();
				return v18;
			}
			set {
				try {
					obj.p(value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}

		[Description("A standard string interpretation of StatusCode .")]
		[Browsable(false)]
		[DefaultValue("")]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Status {
			get {
				// Read-only text from the inner object; StatusCode holds the matching number.
				string v19 = ipw61aa.a(obj.a());
				return v19;
			}
		}

		[Description("The success or error code for the DNS query.")]
		[Browsable(false)]
		[DefaultValue(0)]
		[Category("DNS")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int StatusCode {
			get {
				int v20 = obj.c();
				return v20;
			}
		}

		[Description("A timeout for the component.")]
		[Browsable(true)]
		[Category("DNS")]
		[DefaultValue(60)]
		public int Timeout {
			get {
				// The same pair (cy to read, al to write) is what the constructor uses to start
				// the timeout at 60.
				int v21 = obj.cy();
				return v21;
			}
			set {
				try {
					obj.al(value);
				}
				catch(ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
		}
		#endregion

		#region " Methods "
		/// <summary>
		/// Passes the configuration string to the inner object and returns its reply converted back
		/// to a .NET string.
		/// </summary>
		public string Config(string configurationString) {
			try {
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch(ipw61cs e) {
				throw new BribeNexDnsException(e);
			}
		}

		/// <summary>
		/// Forwards to the inner object's cx and translates its errors, like the other methods.
		/// </summary>
		public void DoEvents() {
			try {
				obj.cx();
			}
			catch(ipw61cs e) {
				throw new BribeNexDnsException(e);
			}
		}

		/// <summary>
		/// Forwards to the inner object's b; an ipw61cs thrown there surfaces as
		/// BribeNexDnsException.
		/// </summary>
		public void Interrupt() {
			try {
				obj.b();
			}
			catch(ipw61cs e) {
				throw new BribeNexDnsException(e);
			}
		}

		/// <summary>
		/// Exceptions from the inner object during the query surface as BribeNexDnsException.
		/// </summary>
		public void Query(string domain) {
			try {
				// After this call the results are read through RecordCount and the Record*
				// indexers, and the inner object may also raise OnResponse through the callback
				// above.
				obj.c(ipw61aa.a(domain));
			}
			catch(ipw61cs e) {
				throw new BribeNexDnsException(e);
			}
		}
		#endregion

		#region " RecordDataB Indexer "
		/// <summary>
		/// Like each record indexer class below, this is a read-only view over the shared inner
		/// object. Each get passes the index straight through and rethrows ipw61cs as
		/// BribeNexDnsException.
		/// </summary>
		public class RecordDataBIndexer {
			private ipw61dn obj;

			internal RecordDataBIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordDataB.</summary>
			public byte[] this [ int index ] {
			get {
				try {
					// Returns the raw bytes from obj.g. RecordData reads the same member and
					// converts it to a string.
					return obj.g(index);
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordData Indexer "
		public class RecordDataIndexer {
			private ipw61dn obj;

			internal RecordDataIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordData.</summary>
			public string this [ int index ] {
			get {
				try {
					// Same bytes as RecordDataB, turned into a string by ipw61i.a.
					return nsoftware.core.j2cs.ipw61i.a(obj.g(index));
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordDomain Indexer "
		public class RecordDomainIndexer {
			private ipw61dn obj;

			internal RecordDomainIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordDomain.</summary>
			public string this [ int index ] {
			get {
				try {
					// The domain comes back as ipw61aa and is converted to a .NET string.
					return ipw61aa.a(obj.i(index));
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordFieldCount Indexer "
		public class RecordFieldCountIndexer {
			private ipw61dn obj;

			internal RecordFieldCountIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordFieldCount.</summary>
			public int this [ int index ] {
			get {
				try {
					// Plain int from the inner object; no conversion is needed.
					return obj.e(index);
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordFieldName Indexer "
		public class RecordFieldNameIndexer {
			private ipw61dn obj;

			internal RecordFieldNameIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordFieldName.</summary>
			public string this [ int index ] {
			get {
				try {
					// The field name is converted from ipw61aa to a .NET string.
					return ipw61aa.a(obj.k(index));
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordFieldValueB Indexer "
		public class RecordFieldValueBIndexer {
			private ipw61dn obj;

			internal RecordFieldValueBIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordFieldValueB.</summary>
			public byte[] this [ int index ] {
			get {
				try {
					// Raw bytes from obj.b. RecordFieldValue converts the same member to a string.
					return obj.b(index);
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordFieldValue Indexer "
		public class RecordFieldValueIndexer {
			private ipw61dn obj;

			internal RecordFieldValueIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordFieldValue.</summary>
			public string this [ int index ] {
			get {
				try {
					// Same bytes as RecordFieldValueB, turned into a string by ipw61i.a.
					return nsoftware.core.j2cs.ipw61i.a(obj.b(index));
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordTTL Indexer "
		public class RecordTTLIndexer {
			private ipw61dn obj;

			internal RecordTTLIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordTTL.</summary>
			public int this [ int index ] {
			get {
				try {
					// The TTL is returned as the int the inner object gives.
					return obj.d(index);
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordType Indexer "
		public class RecordTypeIndexer {
			private ipw61dn obj;

			internal RecordTypeIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordType.</summary>
			public DnsRecordTypes this [ int index ] {
			get {
				try {
					// Unchecked cast; an unknown type code comes back as a bare DnsRecordTypes
					// number.
					return (DnsRecordTypes) obj.j(index);
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		#region " RecordTypeName Indexer "
		public class RecordTypeNameIndexer {
			private ipw61dn obj;

			internal RecordTypeNameIndexer(object obj) {
				this.obj = (ipw61dn) obj;
			}

			/// <summary>Gets the value of DNS ResourceRecord RecordTypeName.</summary>
			public string this [ int index ] {
			get {
				try {
					// The type name is converted from ipw61aa to a .NET string.
					return ipw61aa.a(obj.h(index));
				}
				catch (ipw61cs e) {
					throw new BribeNexDnsException(e);
				}
			}
			}

		}
		#endregion

		/// <summary>Structure for the Dns.OnError event.</summary>
		public delegate void OnErrorHandler(object sender, DnsErrorEventArgs e);
		/// <summary>Structure for the Dns.OnResponse event.</summary>
		public delegate void OnResponseHandler(object sender, DnsResponseEventArgs e);
	}

	/// <summary>
	/// License provider named by the LicenseProvider attribute on Dns, so LicenseManager.Validate
	/// calls GetLicense. At runtime it takes the saved key, or asks ipw61e5.a when there is none
	/// and no entry assembly. A found key is wrapped in an ipw61et and returned. Otherwise it asks
	/// ipw61e5.a again, stores any result in the context and returns an ipw61et built from null.
	/// </summary>
	internal class DnsExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			int secret = 0;
			ipw61et eval = null;
			if (context != null) {
				if (context.UsageMode == LicenseUsageMode.Runtime) {
					string keyString = context.GetSavedLicenseKey(type, null);
					// GetEntryAssembly returns null when the process was not started from a
					// managed executable, as in a web host. Only then is ipw61e5.a asked for the
					// key.
					if (keyString == null && Assembly.GetEntryAssembly() == null) {
						keyString = ipw61e5.a(58, type, ref secret);
					}
					if (keyString != null) {
						// A NUL character is appended to the key before it is converted and passed
						// to ipw61em.c.
						eval = new ipw61et(ipw61em.c(ipw61aa.a(keyString+"\0")));
					}
					// ipw61e5.a is called with eval whether or not a key was found.
					ipw61e5.a(58, type, eval);
					if (eval != null) {
						return eval;
					}
				}

				// get the saved string
				if (eval == null) {
					// eval is always null here, since a non-null eval was returned above. This
					// step therefore runs at design time or when no runtime key was found.
					string keystr = null;
					try {
						keystr = ipw61e5.a(58, type, ref secret);
					} catch(Exception e) {
					}
					// save it in the context
					if (keystr != null) {
						// Saving the key in the context lets a later GetSavedLicenseKey on the
						// same context find it.
						context.SetSavedLicenseKey(type, keystr);
					}
				}
				// Any non-null context that gets this far returns an ipw61et built from null
				// rather than null itself.
				return new ipw61et(null);
			}
			// Only reached when context is null. eval was never assigned, so this returns null.
			return eval;
		}
	}

	/// <summary>Editor for the Dns About property.</summary>
	[ComVisibleAttribute(false)]
	public class AboutDnsTypeEditor : UITypeEditor {
		/// <summary>
		/// Asks ipw61e5.a for a key string, which may also set secret by reference; a non-zero
		/// secret replaces the string with ipw61e5.a(secret). It then shows the ipw61dj dialog
		/// modally and returns an empty string, so About stays empty.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			int secret = 0;
			string keystr = null;
			try {
				keystr = ipw61e5.a( 58, null, ref secret, ref keystr, false );
			}
			catch (Exception e) { }
			if (secret != 0) {
				keystr = ipw61e5.a( secret );
			}
			new ipw61dj( keystr ).ShowDialog();
			object v = "";
			return v;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// Offers the modal editor only when a real instance is being edited; otherwise it
			// falls back to the base style.
			if (context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
	}
}
