using System;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web;
using System.Drawing.Design;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.BribeNex {
	/// <summary>
	///   The Pop component is used to retrieve mail messages from POP servers.
	/// </summary>
	/// <remarks>
	///   <para>The following are the steps needed to download a mail message:</para>
	/// 
	///   <para><list type="number">
	///   <item>Set the MailServer property to the name or the IP address of the server from which to download messages.</item>
	///   <item>Set the User and Password properties to valid mailbox user name and password.</item>
	///   <item>Call the Connect method to connect to the server and log in.</item>
	///   <item>Set MessageNumber and call the Retrieve method to download that message.</item>
	///   <item>
	///   After the Retrieve method downloads the message, the following properties will be populated
	///   and can be retrieved:
	///   <para><list type="bullet">
	///   <item>MessageText</item>
	///   <item>MessageHeaders</item>
	///   <item>MessageCc</item>
	///   <item>MessageReplyTo</item>
	///   <item>MessageSubject</item>
	///   <item>MessageDate</item>
	///   <item>MessageFrom</item>
	///   <item>MessageTo</item>
	///   <item>MessageUID</item>
	///   </list></para>
	///   </item>
	///   </list></para>
	///   <para>To delete the message on the server and disconnect, set MessageNumber to the number of
	///   the current message, and then call the Delete method followed by a Disconnect.</para>
	/// </remarks>
	[LicenseProvider(typeof(PopExtraValues))]
	[DefaultEvent("OnTransfer")]
	public class Pop : System.Web.UI.Control, ipw61fa {

		internal ipw61be obj;

		/// <summary>
		/// Reading HttpContext.Current is kept in its own method so GetHttpContext can catch any
		/// failure from it.
		/// </summary>
		private static object GetHttpContextBase(){
			object context = System.Web.HttpContext.Current;
			return context;
		}

		/// <summary>
		/// Returns null outside a web request or when reading the context fails, so callers only
		/// need a null check.
		/// </summary>
		private static object GetHttpContext(){
			try {
				return GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// True when the request's client address equals the first address resolved for this host's
		/// name, or starts with "127.0.0.". The result is false with no context, and also when
		/// resolving or reading the request throws.
		/// </summary>
		private static bool FromLocalHostBase(){
			object context = GetHttpContext();
			if (context != null){
				try {
					System.Web.HttpContext ctx = (System.Web.HttpContext) context;
					// Only AddressList[0] is compared, so a request from another address of this
					// same host counts as remote.
					String fHostIpAddr = (System.Net.Dns.Resolve(System.Net.Dns.GetHostName())).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(fHostIpAddr)){
						return true;
					} else if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")){
						return true;
					}
				} catch (System.Exception) {}
			}
			return false;
		}

		/// <summary>
		/// Any exception becomes false, so a failed check never counts as local.
		/// </summary>
		private static bool FromLocalHost(){
			try {
				return FromLocalHostBase();
			} catch {}
			return false;
		}

		/// <summary>
		/// A private token for LockContext/UnlockContext. Only the holder of this object can unlock
		/// the context.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		private System.ComponentModel.License lob = null;	// license object

		// templates
		static private string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";


		/// <summary>
		///   Creates a new instance of Pop.
		/// </summary>
		public Pop() : this(null, null) {}

		/// <summary>
		///   Creates a new instance of Pop.
		/// </summary>
		public Pop(System.ComponentModel.IContainer container) : this(container, null) {
		}

		/// <summary>
		///   Creates a new instance of Pop with the given license key.
		/// </summary>
		public Pop(String initstr) : this(null, initstr) {
		}

		/// <summary>
		///   Initialization code.
		/// </summary>
		public Pop(System.ComponentModel.IContainer container, String initstr) {
			// Keep the caller's key; a non-null key takes the first branch below and skips
			// LicenseManager validation.
			String val = initstr;

			// Registering with the container ties this control's Dispose to the container's
			// lifetime.
			if (container != null){
				container.Add(this);
			}
		
			// Each call here goes through the same setter as a public property, so the starting
			// values match the DefaultValue attributes: AuthMechanism 0, the Firewall host,
			// password, port, type and user, LocalFile, MailServer, MaxLines 0, MessageNumber 0,
			// Password, Timeout 60 and User. LocalHost and MailPort are not set here.
			try {
				obj = new ipw61be(this, this);
				obj.ao(0);
				obj.bg(ipw61aa.a(""));
				obj.bb(ipw61aa.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(ipw61aa.a(""));
				obj.ak(ipw61aa.a(""));
				obj.c(ipw61aa.a(""));
				obj.d(0);
				obj.b(0);
				obj.e(ipw61aa.a(""));
				// Timeout starts at 60, matching its DefaultValue(60).
				obj.al(60);
				obj.d(ipw61aa.a(""));
			} catch (ipw61cs) { }


			// There are three licensing paths: an explicit key, a request from the local machine
			// that needs no check, and LicenseManager validation.
			if (val != null){
				ipw61e5.a(24, typeof(Pop), val);
			} else {
				// A request judged to come from this host passes with no license check, and lob
				// stays null.
				if (FromLocalHost()){
				}else{
					// Inside a live web request at run time, validation uses a swapped
					// LicenseContext. Otherwise, such as at design time or with no HttpContext,
					// the current context validates directly.
					if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode
					           == System.ComponentModel.LicenseUsageMode.Runtime) {
						System.ComponentModel.LicenseContext oldContext;
						// LicenseManager.CurrentContext is process-wide, so the swap, validate and
						// restore steps run under a lock on the LicenseManager type, so that two
						// pages building controls at once cannot see each other's context.
						lock (typeof(System.ComponentModel.LicenseManager)) {
							oldContext = System.ComponentModel.LicenseManager.CurrentContext;
							try {
								// The custom context must be in place before LockContext. Once
								// locked, the context cannot be changed until it is unlocked with
								// the same object.
								System.ComponentModel.LicenseManager.CurrentContext = new ipw61a8();
								System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.Validate(typeof(Pop), this);
							}catch (Exception) {
								int _a = 0;
								ipw61e5.a(24, typeof(Pop), ref _a);
							} finally {
								System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
								System.ComponentModel.LicenseManager.CurrentContext = oldContext;
							}
						}
					}else{
						// Only this path keeps the returned License, so MyDispose releases lob
						// only when it was set here.
						lob = System.ComponentModel.LicenseManager.Validate(typeof(Pop), this);
					}
				}
			}
		}

		/// <summary>
		/// The license is released first and nulled, so a second call does not dispose it twice.
		/// obj is then disposed each time this runs.
		/// </summary>
		private void MyDispose(){
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}

		public override void Dispose(){
			// base.Dispose runs even if releasing the license or obj throws.
			try {
				MyDispose();
			} finally {
				base.Dispose();
			}
		}

		/// <summary>
		/// Output appears only when there is no HttpContext, as on a design surface. At run time
		/// the control renders nothing to the page.
		/// </summary>
		protected override void Render(HtmlTextWriter output){
			if (HttpContext.Current == null){
				output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		/// <summary>
		///   Information about the current version of the Pop component.
		/// </summary>
		[Editor(typeof(AboutPopTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About {
			// Always returns an empty string, and the setter ignores its value. The property
			// exists for the designer's About editor.
			get { 
				string retval = "";
				return retval;
			}
			set {}
		}

		/* OnConnectionStatus */
		/// <summary>
		///   Fired to indicate changes in connection state.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		public delegate void OnConnectionStatusHandler(object sender, PopConnectionStatusEventArgs e);
		/// <summary>
		/// Every event bridge below follows the same rules: nothing is built when no handler is
		/// attached, and any exception a handler throws is swallowed, so a faulty handler cannot
		/// break the transfer or the session that raised the event.
		/// </summary>
		void ipw61fa.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
			if(OnConnectionStatus != null) {
				PopConnectionStatusEventArgs e = new PopConnectionStatusEventArgs();
				e._ConnectionEvent = ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					// Handler exceptions are dropped here and never reach the caller of Connect,
					// Retrieve or any other method.
					OnConnectionStatus(this, e);
				}catch{}
			}
		}

		/* OnEndTransfer */
		/// <summary>
		///   Fired when the message completes transferring.
		/// </summary>
		[Description("Fired when the message completes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnEndTransferHandler(object sender, PopEndTransferEventArgs e);
		void ipw61fa.a() {
			if(OnEndTransfer != null) {
				PopEndTransferEventArgs e = new PopEndTransferEventArgs();
				try {
					OnEndTransfer(this, e);
				}catch{}
			}
		}

		/* OnError */
		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, PopErrorEventArgs e);
		void ipw61fa.a(int errorCode, ipw61aa description) {
			if(OnError != null) {
				PopErrorEventArgs e = new PopErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try {
					OnError(this, e);
				}catch{}
			}
		}

		/* OnHeader */
		/// <summary>
		///   Fired for every message header being retrieved.
		/// </summary>
		[Description("Fired for every message header being retrieved.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnHeaderHandler(object sender, PopHeaderEventArgs e);
		void ipw61fa.a(ipw61aa field, ipw61aa value) {
			if(OnHeader != null) {
				PopHeaderEventArgs e = new PopHeaderEventArgs();
				e._Field = ipw61aa.a(field);
				e._Value = ipw61aa.a(value);
				try {
					OnHeader(this, e);
				}catch{}
			}
		}

		/* OnMessageList */
		/// <summary>
		///   Fired for every message listed by ListMessageSizes and/or ListMessageUIDs .
		/// </summary>
		[Description("Fired for every message listed by ListMessageSizes and/or ListMessageUIDs .")]
		public event OnMessageListHandler OnMessageList;
		public delegate void OnMessageListHandler(object sender, PopMessageListEventArgs e);
		void ipw61fa.a(int messageNumber, ipw61aa messageUID, int messageSize) {
			if(OnMessageList != null) {
				PopMessageListEventArgs e = new PopMessageListEventArgs();
				e._MessageNumber = messageNumber;
				e._MessageUID = ipw61aa.a(messageUID);
				e._MessageSize = messageSize;
				try {
					OnMessageList(this, e);
				}catch{}
			}
		}

		/* OnPITrail */
		/// <summary>
		///   Traces the commands sent to the mail server, and the respective replies.
		/// </summary>
		[Description("Traces the commands sent to the mail server, and the respective replies.")]
		public event OnPITrailHandler OnPITrail;
		public delegate void OnPITrailHandler(object sender, PopPITrailEventArgs e);
		void ipw61fa.b(int direction, ipw61aa message) {
			if(OnPITrail != null) {
				PopPITrailEventArgs e = new PopPITrailEventArgs();
				e._Direction = direction;
				e._Message = ipw61aa.a(message);
				try {
					OnPITrail(this, e);
				}catch{}
			}
		}

		/* OnStartTransfer */
		/// <summary>
		///   Fired when the message starts transferring.
		/// </summary>
		[Description("Fired when the message starts transferring.")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStartTransferHandler(object sender, PopStartTransferEventArgs e);
		void ipw61fa.b() {
			if(OnStartTransfer != null) {
				PopStartTransferEventArgs e = new PopStartTransferEventArgs();
				try {
					OnStartTransfer(this, e);
				}catch{}
			}
		}

		/* OnTransfer */
		/// <summary>
		///   Fired while the message gets transferred from MailServer .
		/// </summary>
		[Description("Fired while the message gets transferred from MailServer .")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnTransferHandler(object sender, PopTransferEventArgs e);
		/// <summary>
		/// The handler receives the same byte array it was passed, with no copy made here.
		/// </summary>
		void ipw61fa.a(long bytesTransferred, byte[] text, bool EOL) {
			if(OnTransfer != null) {
				PopTransferEventArgs e = new PopTransferEventArgs();
				e._BytesTransferred = bytesTransferred;
				e._TextB = text;
				e._EOL = EOL;
				try {
					OnTransfer(this, e);
				}catch{}
			}
		}


		/*
		 * Pop Properties
		 */	
	
		/// <summary>
		///   The authentication mechanism to be used when connecting to the mail server.
		/// </summary>
		[DefaultValue(0)]
		[Description("The authentication mechanism to be used when connecting to the mail server.")]
		[Category("POP")]
		[Browsable(true)]
		public PopAuthMechanisms AuthMechanism {
			get {
				PopAuthMechanisms retVal;
				// The stored integer is cast straight to the enum, so a value with no named member
				// comes back as is.
				retVal = (PopAuthMechanisms) obj.b5();
				return retVal;
			}
			set {
				try {
					// Setters convert the inner exception type into BribeNexPopException, so
					// callers catch one public type. The getters do not wrap, except Timeout.
					obj.ao((int)value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Can be used to send additional commands directly to the server.
		/// </summary>
		[DefaultValue("")]
		[Description("Can be used to send additional commands directly to the server.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string Command {
			// A write-only property: setting it sends the text as a command, and there is no
			// getter.
			set {
				try {
					obj.b(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Shows whether the component is connected.
		/// </summary>
		[DefaultValue(false)]
		[Description("Shows whether the component is connected.")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public bool Connected {
			get {
				bool retVal;
				retVal = obj.bs();
				return retVal;
			}
			// Setting Connected goes through a different inner interface than the getter.
			set {
				try {
					((ipw61cc)obj).e(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Name or IP address of firewall (optional).
		/// </summary>
		[DefaultValue("")]
		[Description("Name or IP address of firewall (optional).")]
		[Browsable(true)]
		[Category("Firewall")]
		public string FirewallHost {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.cl());
				return retVal;
			}
			set {
				try {
					obj.bg(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   A password if authentication is to be used when connecting through the firewall.
		/// </summary>
		[DefaultValue("")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[Browsable(true)]
		[Category("Firewall")]
		public string FirewallPassword {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.cv());
				return retVal;
			}
			set {
				try {
					obj.bb(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Port of the firewall to connect to.
		/// </summary>
		[DefaultValue(0)]
		[Description("Port of the firewall to connect to.")]
		[Browsable(true)]
		[Category("Firewall")]
		public int FirewallPort {
			get {
				int retVal;
				retVal = obj.cq();
				return retVal;
			}
			set {
				try {
					obj.ar(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Determines the type of firewall to connect through.
		/// </summary>
		[DefaultValue(0)]
		[Description("Determines the type of firewall to connect through.")]
		[Browsable(true)]
		[Category("Firewall")]
		public PopFirewallTypes FirewallType {
			get {
				PopFirewallTypes retVal;
				retVal = (PopFirewallTypes) obj.cm();
				return retVal;
			}
			set {
				try {
					// The enum value is stored as its integer, so the same range rule as
					// AuthMechanism applies.
					obj.@as((int)value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   A user name if authentication is to be used connecting through a firewall.
		/// </summary>
		[DefaultValue("")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[Browsable(true)]
		[Category("Firewall")]
		public string FirewallUser {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.cc());
				return retVal;
			}
			set {
				try {
					obj.bc(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The current status of the component.
		/// </summary>
		[DefaultValue(true)]
		[Description("The current status of the component.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public bool Idle {
			get {
				bool retVal;
				retVal = obj.ab();
				return retVal;
			}
		}

		/// <summary>
		///   The last reply from the server.
		/// </summary>
		[DefaultValue("")]
		[Description("The last reply from the server.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string LastReply {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.b6());
				return retVal;
			}
		}

		/// <summary>
		///   The path to a local file for downloading the message body.  If the file exists, it is overwritten. (optional)
		/// </summary>
		[DefaultValue("")]
		[Description("The path to a local file for downloading the message body.  If the file exists, it is overwritten. (optional)")]
		[Browsable(true)]
		[Category("POP")]
		public string LocalFile {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.bp());
				return retVal;
			}
			set {
				try {
					obj.ak(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[DefaultValue("")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string LocalHost {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.cd());
				return retVal;
			}
			set {
				try {
					obj.ba(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The server port for POP (default 110).
		/// </summary>
		[DefaultValue(110)]
		[Description("The server port for POP (default 110).")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public int MailPort {
			get {
				int retVal;
				retVal = obj.an();
				return retVal;
			}
			set {
				try {
					obj.c(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The name or address of a mail server (internet post office server).
		/// </summary>
		[DefaultValue("")]
		[Description("The name or address of a mail server (internet post office server).")]
		[Browsable(true)]
		[Category("POP")]
		public string MailServer {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.ag());
				return retVal;
			}
			set {
				try {
					// Same name as the int call in MailPort, but this is the string overload that
					// stores the server name.
					obj.c(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The maximum number of message lines besides headers to retrieve.
		/// </summary>
		[DefaultValue(0)]
		[Description("The maximum number of message lines besides headers to retrieve.")]
		[Browsable(true)]
		[Category("POP")]
		public int MaxLines {
			get {
				int retVal;
				retVal = obj.q();
				return retVal;
			}
			set {
				try {
					// Same name as the string call in User. The int overload here stores MaxLines.
					obj.d(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The value of the Cc header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the Cc header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageCc {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.r());
				return retVal;
			}
		}

		/// <summary>
		///   The number of messages waiting in the mailbox.
		/// </summary>
		[DefaultValue(0)]
		[Description("The number of messages waiting in the mailbox.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public int MessageCount {
			get {
				int retVal;
				retVal = obj.h();
				return retVal;
			}
		}

		/// <summary>
		///   The value of the Date: header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the Date: header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageDate {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.af());
				return retVal;
			}
		}

		/// <summary>
		///   The value of the From header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the From header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageFrom {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.g());
				return retVal;
			}
		}

		/// <summary>
		///   The full headers of the message as retrieved from the server.
		/// </summary>
		[DefaultValue("")]
		[Description("The full headers of the message as retrieved from the server.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageHeaders {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.ak());
				return retVal;
			}
		}

		/// <summary>
		///   Current (selected) message.
		/// </summary>
		[DefaultValue(0)]
		[Description("Current (selected) message.")]
		[Browsable(true)]
		[Category("POP")]
		public int MessageNumber {
			get {
				int retVal;
				retVal = obj.y();
				return retVal;
			}
			set {
				try {
					// The int overload stores MessageNumber. The string overload of this name
					// sends Command.
					obj.b(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   The value of the Reply-To header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the Reply-To header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageReplyTo {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.x());
				return retVal;
			}
		}

		/// <summary>
		///   The size in bytes of the current message.
		/// </summary>
		[DefaultValue(0)]
		[Description("The size in bytes of the current message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public int MessageSize {
			get {
				int retVal;
				retVal = obj.ac();
				return retVal;
			}
		}

		/// <summary>
		///   The value of the Subject header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the Subject header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageSubject {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.t());
				return retVal;
			}
		}

		/// <summary>
		///   The full text of the message as retrieved from the server.
		/// </summary>
		[DefaultValue("")]
		[Description("The full text of the message as retrieved from the server.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageText {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.m());
				return retVal;
			}
		}

		/// <summary>
		///   The value of the To header of the last retrieved message.
		/// </summary>
		[DefaultValue("")]
		[Description("The value of the To header of the last retrieved message.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageTo {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.aa());
				return retVal;
			}
		}

		/// <summary>
		///   The unique id of the message as specified by the server.
		/// </summary>
		[DefaultValue("")]
		[Description("The unique id of the message as specified by the server.")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public string MessageUID {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.j());
				return retVal;
			}
		}

		/// <summary>
		///   The password for the mailbox user.
		/// </summary>
		[DefaultValue("")]
		[Description("The password for the mailbox user.")]
		[Browsable(true)]
		[Category("POP")]
		public string Password {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.u());
				return retVal;
			}
			set {
				try {
					obj.e(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[DefaultValue(60)]
		[Description("A timeout for the component.")]
		[Browsable(true)]
		[Category("POP")]
		public int Timeout {
			get {
				// Unlike the other getters, reading Timeout is wrapped, so a failure surfaces as
				// BribeNexPopException.
				try {
					int retVal;
					retVal = obj.cy();
					return retVal;
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
			set {
				try {
					obj.al(value);
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

		/// <summary>
		///   Cumulative size in bytes of messages in the mailbox (including headers).
		/// </summary>
		[DefaultValue(0)]
		[Description("Cumulative size in bytes of messages in the mailbox (including headers).")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Category("POP")]
		public int TotalSize {
			get {
				int retVal;
				retVal = obj.z();
				return retVal;
			}
		}

		/// <summary>
		///   The user id for the mailbox.
		/// </summary>
		[DefaultValue("")]
		[Description("The user id for the mailbox.")]
		[Browsable(true)]
		[Category("POP")]
		public string User {
			get {
				string retVal;
				retVal = ipw61aa.a(obj.v());
				return retVal;
			}
			set {
				try {
					obj.d(ipw61aa.a(value));
				} catch(ipw61cs e) {
					throw new BribeNexPopException(e);
				}
			}
		}

	
		/*
		 * Pop Methods
		 */
		public string Config(string configurationString) {
			try {
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Connect to the target mail server and log in.
		/// </summary>
		public void Connect() {
			try {
				obj.al();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Delete the current message. 
		/// </summary>
		public void Delete() {
			try {
				obj.ad();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Disconnect from the mail server.
		/// </summary>
		public void Disconnect() {
			try {
				obj.aj();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		/// Forwards to the inner object with the same exception wrapping as the other methods.
		/// </summary>
		public void DoEvents() {
			try {
				obj.cx();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Interrupts the current method. 
		/// </summary>
		public void Interrupt() {
			try {
				obj.ah();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Lists all available message ids and their respective sizes in bytes.
		/// </summary>
		public void ListMessageSizes() {
			try {
				obj.s();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   List all available message numbers and their respective ids.
		/// </summary>
		public void ListMessageUIDs() {
			try {
				obj.w();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Returns an OS-and-language-specific date/time interpretation of a date/time specified as STRING.
		/// </summary>
		/// <remarks>
		///   The input date/time should be RFC822-formatted, as returned by many MIME components, including POP. For example, the following date/time string (shown with its source text) may be returned by this component, and should thus be passed to the LocalizeDate method:<font face="Courier New" size=2><c><pre xml:space="preserve">
		///   DateTime-String = Mon, 29 Mar 1999 3:47:06 -0800
		///   
		///   DateTime-Source = Date: Mon, 29 Mar 1999 3:47:06 -0800</pre></c></font>The resulting text can be used with a DateTime constructor.
		/// </remarks>
		public string LocalizeDate(string dateTime) {
			try {
				// Both the input and the result pass through the same string conversion used by
				// the properties.
				return ipw61aa.a(obj.g(ipw61aa.a(dateTime)));
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Resets the last message read and started over.
		/// </summary>
		public void Reset() {
			try {
				obj.ae();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Retrieve the current message as specified by MessageNumber. The default current message is the first message.
		/// </summary>
		public void Retrieve() {
			try {
				obj.l();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

		/// <summary>
		///   Retrieve only the header items of the current message.
		/// </summary>
		public void RetrieveHeaders() {
			try {
				obj.n();
			} catch (ipw61cs e) {
				throw new BribeNexPopException(e);
			}
		}

	}

}
