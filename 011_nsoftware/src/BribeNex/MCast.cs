/*
 * An ASP.NET control that wraps one internal ipw61en object to send and receive multicast UDP
 * datagrams. Each property and method forwards to obj and rethrows its ipw61cs errors as
 * BribeNexMcastException. obj calls back through the ipw61bv interface, and those callbacks raise
 * the OnDataIn, OnError and OnReadyToSend events. The constructor configures obj and then checks
 * the license through McastExtraValues, unless it gets an init string or the request comes from
 * this host. Outside a request, Render writes a small HTML banner.
 */
using System;
using System.Runtime.InteropServices;
using nsoftware.BribeNex;
using System.ComponentModel;
using System.Net;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

using System.Drawing.Design;

using System.Web;
using System.Web.UI;

namespace nsoftware.BribeNex {
	#region MCastDataInEventArgs
	/// <summary>
	/// Event data for DataIn. The ipw61bv callback fills the internal fields before the handler
	/// runs, and the getters only read them.
	/// </summary>
	public class McastDataInEventArgs : EventArgs {
		public byte[] DatagramB {
			get { 
				byte[] Datagram_ = _DatagramB;
				return Datagram_; 
				}
		}
		/// <summary>
		/// Converts DatagramB through ipw61i.a on each read, so both properties reflect the same
		/// byte array.
		/// </summary>
		public string Datagram {
			get { 
				string Datagram_ = nsoftware.core.j2cs.ipw61i.a(DatagramB);
				return Datagram_; 
				}
		}
		public string SourceAddress {
			get { 
				string SourceAddress_ = _SourceAddress;
				return SourceAddress_; 
				}
		}
		public int SourcePort {
			get { 
				int SourcePort_ = _SourcePort;
				return SourcePort_; 
				}
		}
		#region Internal Members
		internal byte[] _DatagramB;
		internal string _SourceAddress;
		internal int _SourcePort;
		#endregion
	}
	#endregion
	#region MCastErrorEventArgs
	/// <summary>
	/// Error event data. Description has already been converted from ipw61aa to a string when the
	/// event fires.
	/// </summary>
	public class McastErrorEventArgs : EventArgs {
		public int ErrorCode {
			get { 
				int ErrorCode_ = _ErrorCode;
				return ErrorCode_; 
				}
		}
		public string Description {
			get { 
				string Description_ = _Description;
				return Description_; 
				}
		}
		#region Internal Members
		internal int _ErrorCode;
		internal string _Description;
		#endregion
	}
	#endregion
	#region MCastReadyToSendEventArgs
	/// <summary>
	/// Carries no data, because the event itself is the signal.
	/// </summary>
	public class McastReadyToSendEventArgs : EventArgs {
	}
	#endregion
	#region MCast Class
	[System.ComponentModel.LicenseProviderAttribute(typeof(McastExtraValues)),
	System.ComponentModel.DefaultEvent("OnReadyToSend")]
	public class Mcast : System.Web.UI.Control, ipw61bv {
		#region Designer Methods
		/// <summary>
		/// Token passed to both LockContext and UnlockContext, so the context swapped in below can
		/// only be unlocked with this same object.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Placeholders: {0} is the control's ToString, {1} its ID and {2} the banner text.
		/// </summary>
		private static string aspxRenderTemplate = "" +
			"<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;" +
			"background-color:buttonface;border: solid 1px;" +
			"border-top-color:buttonhighlight;border-left-color:buttonhighlight;" +
			"border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
			"              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
			"              <tr><td>{2}</td></tr>\r\n" +
			"            </table>";
		/// <summary>
		/// Writes the table only when HttpContext.Current is null, that is, outside a live request.
		/// During a request the control renders nothing.
		/// </summary>
		protected override void Render(HtmlTextWriter output) {
			if (HttpContext.Current == null)
				output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Sample Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
		#endregion
		#region Constructors
		public Mcast() 
			: this((System.ComponentModel.IContainer) null) {
		
		}
		public Mcast(System.ComponentModel.IContainer container) 
			: this(container, null) {
		
		}
		public Mcast(string initstr) 
			: this(null, initstr) {
		
		}
		/// <summary>
		/// Every other constructor chains to this one. obj is configured before any license step.
		/// An ipw61cs thrown during setup is swallowed, which can leave obj partly configured.
		/// </summary>
		public Mcast(System.ComponentModel.IContainer container, string initstr) {
			string initializedata = initstr;
			if (container != null) container.Add(this);
			try {
				this.obj = new ipw61en(this, this);
				// These defaults match the DefaultValue attributes below: LocalPort 0,
				// MulticastGroup and RemoteHost empty, RemotePort 0 and TimeToLive 7.
				obj.ak(0);
				obj.a(ipw61aa.a(""));
				obj.f(ipw61aa.a(""));
				obj.ag(0);
				obj.aj(7);
			}
			catch (nsoftware.core.ipw61cs ) { }
			// There are four license paths. An init string goes to ipw61e5.a with 26. A request
			// from this host skips the check. A runtime web request validates under a temporary
			// context. Every other case calls Validate and keeps the result in lob.
			if (initializedata != null)
				ipw61e5.a(26, typeof(Mcast), initializedata);
			else  if (FromLocalHost()) return;
			else  if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Locking on the LicenseManager type serializes this swap of the process-wide
				// CurrentContext across concurrent requests.
				lock (typeof(System.ComponentModel.LicenseManager)) {
					System.ComponentModel.LicenseContext licenseCWException = System.ComponentModel.LicenseManager.CurrentContext;
					try {
						// Validates under an ipw61a8 context. The finally block restores the
						// original context even if Validate throws.
						System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
						System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.Validate(typeof(Mcast), this);
					}
					catch (Exception ) {
						// If validation fails, the exception is dropped and ipw61e5.a is called
						// with 26 and a zero LR instead, so this path does not throw out of the
						// constructor.
						int LR = 0;
						ipw61e5.a(26, typeof(Mcast), ref LR);
					}
					finally {
						System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
						System.ComponentModel.LicenseManager.CurrentContext = licenseCWException;
					}
				}
			} else 
				lob = System.ComponentModel.LicenseManager.Validate(typeof(Mcast), this);
		}
		/// <summary>
		/// Assigned only on the last else branch, so it stays null on every other path; MyDispose
		/// checks for null before using it.
		/// </summary>
		private System.ComponentModel.License lob;
		#endregion
		#region Destructor/Dispose
		/// <summary>
		/// Releases the license before obj. Dispose calls this inside try and runs base.Dispose in
		/// finally, so the base teardown happens even if this throws.
		/// </summary>
		private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}
		public override void Dispose() {
			try { MyDispose(); }
			finally { base.Dispose(); }
		}
		#endregion
		#region Security Check
		private static object GetHttpContextBase() {
			object HttpContextInst = HttpContext.Current;
			return HttpContextInst;
		}
		/// <summary>
		/// Any exception while reading HttpContext.Current yields null, and callers treat null as
		/// no request.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			}
			catch { return null; }
		}
		private static bool FromLocalHostBase() {
			object HttpContextInst = GetHttpContext();
			if (HttpContextInst != null) {
				try {
					HttpContext HttpContext_ = (HttpContext)HttpContextInst;
					// Only AddressList[0] is compared, so a client reaching this machine through
					// another of its addresses falls through to the 127.0.0. test.
					string localIPv4 = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (HttpContext_.Request.UserHostAddress.Equals(localIPv4))
						return true;
					if (HttpContext_.Request.UserHostAddress.StartsWith("127.0.0.")) //the entire 127.0.0.X range is reserved for localhost
						return true;
				}
				catch (Exception) { }
			}
			return false;
		}
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			} catch { }
			return false;
		}

		#endregion
		#region About
		/// <summary>
		/// The getter always returns an empty string and the setter discards its value. The Editor
		/// attribute lets the property grid open AboutMcastTypeEditor.
		/// </summary>
		[ParenthesizePropertyName(true),
		Editor(typeof(AboutMcastTypeEditor), typeof(UITypeEditor))]
		public string About {
			get {
				string s_ = "";return s_;
				}
			set {}
		}
		#endregion
		#region Events
		public delegate void OnDataInHandler(object sender, McastDataInEventArgs e);
		[System.ComponentModel.Description("Fired when data is received.")]
		public event OnDataInHandler OnDataIn;
		public delegate void OnErrorHandler(object sender, McastErrorEventArgs e);
		[System.ComponentModel.Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnReadyToSendHandler(object sender, McastReadyToSendEventArgs e);
		[System.ComponentModel.Description("Fired when the component is ready to send data.")]
		public event OnReadyToSendHandler OnReadyToSend;
		/// <summary>
		/// Callback from obj when data arrives. The args are built only when a handler is
		/// subscribed. The byte array is passed on as is and the address is converted to a string.
		/// Any exception from the handler is swallowed and never reaches obj.
		/// </summary>
		void ipw61bv.a(byte[] datagram, ipw61aa sourceAddress, int sourcePort) {
			if (OnDataIn != null) {
				McastDataInEventArgs e = new McastDataInEventArgs();
				e._DatagramB = datagram;
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = sourcePort;
				try { OnDataIn( this, e); } catch { }
			}
		}
		/// <summary>
		/// Follows the same pattern for errors: exceptions thrown by the handler are discarded.
		/// </summary>
		void ipw61bv.a(int errorCode, ipw61aa description) {
			if (OnError != null) {
				McastErrorEventArgs e = new McastErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try { OnError( this, e); } catch { }
			}
		}
		/// <summary>
		/// Raises OnReadyToSend with empty args and also swallows handler exceptions.
		/// </summary>
		void ipw61bv.a() {
			if (OnReadyToSend != null) {
				McastReadyToSendEventArgs e = new McastReadyToSendEventArgs();
				try { OnReadyToSend( this, e); } catch { }
			}
		}
		#endregion
		#region Properties
		[Description("Enables or disables data reception (the DataIn event)."), //Bool
		Category("MCast"),
		DefaultValue(true)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AcceptData {
			get { 
				bool AcceptData_ = obj.a4();
				return AcceptData_; 
				}
			set { 
				try {
					obj.i(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("Enables or disables sending and receiving of data."), //Bool
		Category("MCast"),
		DefaultValue(false)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active {
			get { 
				bool Active_ = obj.z();
				return Active_; 
				}
			set { 
				try {
					obj.c(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		/// <summary>
		/// Write-only: with no getter, the data cannot be read back. The bytes reach obj through
		/// its ipw61dr interface.
		/// </summary>
		[Description("A string of data to be sent to the remote host. Write-only property."),
		Category("MCast")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public byte[] DataToSendB {
			set { 
				try {
					 ((ipw61dr)obj).a(@value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("A string of data to be sent to the remote host. Write-only property.")] //String
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DataToSend {
			set { 
				try {
					 ((ipw61dr)obj).a(nsoftware.core.j2cs.ipw61i.a(@value));
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
	 /// <summary>
	 /// Passes offset and length straight to obj.c; any range check happens inside obj.
	 /// </summary>
	 public void SetDataToSend(byte[] value, int offset, int length) {
			try {
				 obj.c(value, offset, length);
			}
			catch (nsoftware.core.ipw61cs pE) {
				throw new BribeNexMcastException(pE);
			}
		}
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), //String
		Category("MCast"),
		DefaultValue("")]
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LocalHost {
			get { 
				string LocalHost_ = obj.a5();
				return LocalHost_; 
				}
			// obj.c is overloaded by argument type. This string overload sets LocalHost, Active
			// uses the bool overload and SetDataToSend uses the array overload, so changing an
			// argument's type changes which setting is written.
			set { 
				try {
					obj.c(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("The UDP port in the local host where MCast binds."), //int
		Category("MCast"),
		DefaultValue(0)]
		[Browsable(true)]
		public int LocalPort {
			get { 
				int LocalPort_ = obj.be();
				return LocalPort_; 
				}
			// Uses obj.ak, the same call the constructor makes with 0.
			set { 
				try {
					obj.ak(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("Enables or disables loopback of data sent to the multicast group."), //Bool
		Category("MCast"),
		DefaultValue(true)]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Loopback {
			get { 
				bool Loopback_ = obj.a();
				return Loopback_; 
				}
			// obj.a is also overloaded. The bool overload sets Loopback, the string overload sets
			// ReceiveInterface and the ipw61aa overload sets MulticastGroup.
			set { 
				try {
					obj.a(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("Multicast group to join or leave."), //String
		Category("MCast"),
		DefaultValue("")]
		[Browsable(true)]
		public string MulticastGroup {
			get { 
				string MulticastGroup_ = obj.b();
				return MulticastGroup_; 
				}
			// Converts to ipw61aa first, unlike ReceiveInterface, which passes the plain string.
			set { 
				try {
					obj.a(ipw61aa.a(value));
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("The interface to receive multicast packets with. If empty, default is used."), //String
		Category("MCast"),
		DefaultValue("")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ReceiveInterface {
			get { 
				string ReceiveInterface_ = obj.c();
				return ReceiveInterface_; 
				}
			set { 
				try {
					obj.a(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("The address of the remote host (multicast group)."), //String
		Category("MCast"),
		DefaultValue("")]
		[Browsable(true)]
		public string RemoteHost {
			get { 
				string RemoteHost_ = obj.bb();
				return RemoteHost_; 
				}
			// Also converts through ipw61aa. The constructor seeds this value with an empty
			// ipw61aa.
			set { 
				try {
					obj.f(ipw61aa.a(value));
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("The UDP port in the remote host."), //int
		Category("MCast"),
		DefaultValue(0)]
		[Browsable(true)]
		public int RemotePort {
			get { 
				int RemotePort_ = obj.bd();
				return RemotePort_; 
				}
			set { 
				try {
					obj.ag(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		[Description("The interface to send multicast packets from. If empty, default is used."), //String
		Category("MCast"),
		DefaultValue("")]
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SendInterface {
			get { 
				string SendInterface_ = obj.d();
				return SendInterface_; 
				}
			set { 
				try {
					obj.b(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		/// <summary>
		/// Default 7 matches the constructor's obj.aj(7).
		/// </summary>
		[Description("The maximum number of subnets that a multicast datagram can traverse."), //int
		Category("MCast"),
		DefaultValue(7)]
		[Browsable(true)]
		public int TimeToLive {
			get { 
				int TimeToLive_ = obj.bi();
				return TimeToLive_; 
				}
			set { 
				try {
					obj.aj(value);
				}
				catch (nsoftware.core.ipw61cs pE) {
					throw new BribeNexMcastException(pE);
				}
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Converts the string to ipw61aa, passes it to obj.bi and converts the result back. Called
		/// with no argument, obj.bi is the TimeToLive getter instead.
		/// </summary>
		public string Config(string configurationString) {
			try {
				string Config_ = ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
				return Config_;
			}
			catch (nsoftware.core.ipw61cs pE) {
				throw new BribeNexMcastException(pE);
			}
		}
		/// <summary>
		/// Runs obj.cx and wraps any ipw61cs error like every other member.
		/// </summary>
		public void DoEvents() {
			try {
				obj.cx();
			}
			catch (nsoftware.core.ipw61cs pE) {
				throw new BribeNexMcastException(pE);
			}
		}
		/// <summary>
		/// Hands the bytes to obj.h directly, without going through the ipw61dr path used by
		/// DataToSendB.
		/// </summary>
		public void Send(byte[] text) {
			try {
				obj.h(text);
			}
			catch (nsoftware.core.ipw61cs pE) {
				throw new BribeNexMcastException(pE);
			}
		}
		#endregion
		/// <summary>
		/// Created in the constructor and disposed by MyDispose. Every property, method and
		/// callback goes through it.
		/// </summary>
		internal nsoftware.core.ipw61en obj;
	}
	#endregion
	#region MCastExtraValues class
	/// <summary>
	/// Follows the same flow as the LDAP provider but uses 26 and keeps the whole body inside the
	/// null check. As a result, a null context reaches the final return and gets a license wrapping
	/// null rather than null.
	/// </summary>
	internal class McastExtraValues : System.ComponentModel.LicenseProvider {
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			int providevalidLic = 0;
			ipw61et licensedBy = null;
			if (context != null) {
				if (context.UsageMode == LicenseUsageMode.Runtime) {
					string rtname = context.GetSavedLicenseKey(type, null);
					if (rtname == null && System.Reflection.Assembly.GetEntryAssembly() == null)
						rtname = ipw61e5.a(26, type, ref providevalidLic);
					if (rtname != null)
						licensedBy = new ipw61et(ipw61em.c(ipw61aa.a(rtname + "\0")));
					ipw61e5.a(26, type, licensedBy);				
					if (licensedBy != null) return licensedBy;
				}
				if (licensedBy == null) {
					string testre = null;
					try { testre = ipw61e5.a(26, type, ref providevalidLic); }
					catch (Exception ) { }
					if (testre != null) context.SetSavedLicenseKey(type, testre);
				}
			}
			return new ipw61et(null);
		}
	}
	#endregion
	#region AboutMcastTypeEditor class
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class AboutMcastTypeEditor : System.Drawing.Design.UITypeEditor {
		/// <summary>
		/// Same steps as the LDAP editor, using 26. The returned value is always an empty string,
		/// which matches About's getter.
		/// </summary>
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			int providevalidLic = 0;
			string testre = null;
			try { testre = ipw61e5.a(26, null, ref providevalidLic, ref testre, false); }
			catch (Exception ) { }
			if (providevalidLic != 0)
				testre = ipw61e5.a(providevalidLic);
			ipw61dj f = new ipw61dj(testre);
			f.ShowDialog();
			object rtstr = "";
			return rtstr;
		}
		/// <summary>
		/// Modal only when there is a real instance; otherwise the base style applies.
		/// </summary>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) {
			if (context != null && context.Instance != null)
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;

			return base.GetEditStyle(context);
		}
	}
	#endregion
}
