/*
 * Wraps a core object held in obj as a web server control. Every property and method forwards to
 * that object, converting strings through ipw61aa or ipw61i and rethrowing the core's ipw61cs as
 * BribeNexTelnetException. Traffic in the other direction arrives through the explicit ipw61b3
 * methods, which the core calls and which raise the public On* events. The constructor must create
 * obj before any member is used, and then takes one of four license paths chosen by the init
 * string, the requesting address and the HTTP context. Dispose releases any held license and then
 * the core object.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Windows.Forms.Design;
using nsoftware.BribeNex;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
	/// <summary>
	/// DefaultEvent names the event a designer opens first. LicenseProvider names the provider that
	/// LicenseManager.Validate consults in the constructor's last two license paths.
	/// </summary>
	[
	DefaultEvent("OnWont"),
	LicenseProvider(typeof(TelnetExtraValues))
	]
	public class Telnet : System.Web.UI.Control, nsoftware.core.ipw61b3 {
		/// <summary>
		/// Created once in the constructor and dereferenced by every property, method and Dispose.
		/// Nothing in this class replaces it afterwards, so members still reach the disposed object
		/// after Dispose.
		/// </summary>
		internal nsoftware.core.ipw61dw obj;

		/// <summary>
		/// One delegate per event. Each takes the sender and the matching TelnetXxxEventArgs that
		/// the ipw61b3 bridge methods below fill in.
		/// </summary>
		public delegate void OnCommandHandler(object sender, TelnetCommandEventArgs e);
		public delegate void OnConnectedHandler(object sender, TelnetConnectedEventArgs e);
		public delegate void OnConnectionStatusHandler(object sender, TelnetConnectionStatusEventArgs e);
		public delegate void OnDataInHandler(object sender, TelnetDataInEventArgs e);
		public delegate void OnDisconnectedHandler(object sender, TelnetDisconnectedEventArgs e);
		public delegate void OnDoHandler(object sender, TelnetDoEventArgs e);
		public delegate void OnDontHandler(object sender, TelnetDontEventArgs e);
		public delegate void OnErrorHandler(object sender, TelnetErrorEventArgs e);
		public delegate void OnReadyToSendHandler(object sender, TelnetReadyToSendEventArgs e);
		public delegate void OnSubOptionHandler(object sender, TelnetSubOptionEventArgs e);
		public delegate void OnWillHandler(object sender, TelnetWillEventArgs e);
		public delegate void OnWontHandler(object sender, TelnetWontEventArgs e);

		
		/// <summary>
		/// Key passed to both LicenseManager.LockContext and UnlockContext. Only the same object
		/// can unlock the context, so it is static, readonly and shared by every instance.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		// Component initialization
		public Telnet() : this(null, null) { }
		public Telnet(IContainer container) : this(container, null) { }
		public Telnet(String initstr) : this(null, initstr) { }
		/// <summary>
		/// The three shorter constructors all end here, passing null for whichever of container and
		/// initstr they lack.
		/// </summary>
		public Telnet(IContainer container, String initstr) {
			String runtimeLicense = initstr;
			// Registers with the designer or owning container before the core exists. A failure
			// later in construction still leaves the control added to the container.
			if (container != null) container.Add(this);		
			try {
				// This control implements ipw61b3, so events from the core arrive
				// through the explicit interface methods below.
				obj = new nsoftware.core.ipw61dw(this, this);
				// Pushes the same defaults that the DefaultValue attributes declare, so designer
				// serialization and the core's actual state agree. An ipw61cs during this
				// setup is discarded and construction continues.
				obj.bg(ipw61aa.a(""));
				obj.bb(ipw61aa.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(ipw61aa.a(""));
				obj.f(false);
				obj.i(true);
				obj.at(0);
				obj.be(ipw61aa.a(""));
				obj.al(0);
				obj.a(false);
			}
			catch (nsoftware.core.ipw61cs) { }
			
			// Only one branch runs. A non-null init string is handed to ipw61e5 and skips
			// LicenseManager entirely. A request from the local machine skips licensing
			// altogether. A live HTTP request at runtime validates under a temporary context.
			// Every other case, including design time, uses the ordinary LicenseManager.Validate.
			if (runtimeLicense != null) {
				// The 19 and the type go with the caller's string. No License object is kept on
				// this path, so MyDispose has nothing to release.
				nsoftware.core.ipw61e5.a(19, typeof(Telnet), runtimeLicense);
			} 
			else if (FromLocalHost()) {
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// CurrentContext is process-wide, so the swap-validate-restore sequence below runs
				// under one lock. This stops two controls built at once on different threads from
				// seeing each other's context.
				lock(typeof(LicenseManager)) {
					// Saved so the finally block can put the caller's context back whatever
					// Validate does.
					LicenseContext oldContext = LicenseManager.CurrentContext;
					try {
						// Validate on the next line consults ipw61a8 instead of the ambient
						// runtime context. LockContext then stops other code from changing the
						// context until the finally block unlocks it.
						LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Telnet), this);
					}
					catch {
					    // Any exception from the validation is swallowed here and reported instead
					    // to ipw61e5, with 19, the type and a state of 0 passed by reference.
					    // Construction therefore continues.
					    int state = 0;
						nsoftware.core.ipw61e5.a(19, typeof(Telnet), ref state);
					}
					finally {
						// Unlocking must come first, because LicenseManager rejects setting
						// CurrentContext while the context is locked. Reversing these two lines
						// would throw from the finally block.
						LicenseManager.UnlockContext(licenseManagerLock);	
						LicenseManager.CurrentContext = oldContext;
					}
				}
			}
			else {
				// If Validate throws a LicenseException, the constructor fails after obj already
				// exists. On success the License is kept only so that MyDispose can release it.
				licenseToValidate = LicenseManager.Validate(typeof(Telnet), this);	
			}
		}
		/// <summary>
		/// Non-null only after the last constructor branch succeeds. MyDispose nulls it, so a
		/// second dispose does not release it twice.
		/// </summary>
		private global::System.ComponentModel.License licenseToValidate;

		/// <summary>
		/// Releases the license before disposing the core. The null check covers the three
		/// constructor paths that never set the field.
		/// </summary>
		private void MyDispose() {
			if (licenseToValidate != null) {
				licenseToValidate.Dispose();
				licenseToValidate = null;
			}

			obj.Dispose();
		}

		// IDispose implementation
		public override void Dispose() {
			// base.Dispose runs in finally, so the Control base is still disposed when releasing
			// the license or the core throws.
			try {
				MyDispose();
			} finally {
				base.Dispose();
			}
		}
		
		/// <summary>
		/// Placeholder {0} receives this control's ToString(), {1} its ID and {2} the banner text
		/// passed by Render.
		/// </summary>
		private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
	
		// Control/Helper Method Overrides
		protected override void Render(HtmlTextWriter output)
		{
			// Writes the banner table only when there is no current HTTP request, as when a
			// designer renders the control. During a real request Render emits nothing, so the
			// control adds no markup to served pages.
			if (System.Web.HttpContext.Current == null)
				output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
			

		// Control Properties		
		[
		ParenthesizePropertyName(true),
		Editor(typeof(AboutTelnetTypeEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public String About {
			// The getter always returns an empty string and the setter discards its value. The
			// property exists so a designer can show the About editor named in the attributes.
			get {
				String ret = "";
				return ret;
			}
			set {
			}
		}
				
		private static object GetHttpContextBase() {
			object o = System.Web.HttpContext.Current;
			return o;
		}
		/// <summary>
		/// Any exception from reading HttpContext.Current is turned into null. Callers treat null
		/// as "not inside a web request".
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
			object o = GetHttpContext();
			if (o != null) {
				try {
					System.Web.HttpContext ctx = (System.Web.HttpContext)o;
					// Takes only the first address that the machine's own host name resolves to. A
					// machine with several addresses therefore matches a request from just one of
					// them through this check.
					string localHostIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(localHostIP)) { return true; }
					if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) { return true; }
				}
				catch (Exception) { }
			}
			return false;
		}
		/// <summary>
		/// A second guard around FromLocalHostBase. Whatever fails, the constructor receives false
		/// and goes on to the remaining license branches.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
			}
			return false;
		}
		
		
		/// <summary>
		/// Each event below is raised only by one of the explicit ipw61b3 methods further down. No
		/// other code in this class raises them.
		/// </summary>
		[
		Description("Fired when a Telnet command comes from the Telnet server.")
		]
		public event OnCommandHandler OnCommand;

		[
		Description("Fired immediately after a connection completes (or fails).")
		]
		public event OnConnectedHandler OnConnected;

		[
		Description("Fired to indicate changes in connection state.")
		]
		public event OnConnectionStatusHandler OnConnectionStatus;

		[
		Description("Fired when data is received from the remote host.")
		]
		public event OnDataInHandler OnDataIn;

		[
		Description("Fired when a connection is closed.")
		]
		public event OnDisconnectedHandler OnDisconnected;

		[
		Description("Fired when a Telnet DO OPTION command comes from the Telnet server.")
		]
		public event OnDoHandler OnDo;

		[
		Description("Fired when a Telnet DONT OPTION command comes from the Telnet server.")
		]
		public event OnDontHandler OnDont;

		[
		Description("Information about errors during data delivery.")
		]
		public event OnErrorHandler OnError;

		[
		Description("Fired when the component is ready to send data.")
		]
		public event OnReadyToSendHandler OnReadyToSend;

		[
		Description("Fired when a Telnet suboption command comes from the Telnet server.")
		]
		public event OnSubOptionHandler OnSubOption;

		[
		Description("Fired when a Telnet WILL OPTION command comes from the Telnet server.")
		]
		public event OnWillHandler OnWill;

		[
		Description("Fired when a Telnet WONT OPTION command comes from the Telnet server.")
		]
		public event OnWontHandler OnWont;

		// Events functions
		void nsoftware.core.ipw61b3.a(int commandCode) {
			// Every bridge method follows this pattern. With no subscriber the core's callback
			// does nothing and no args object is built. Any exception a handler throws is caught
			// and discarded, so it never reaches the core's calling code and later handlers in the
			// same multicast delegate are skipped.
			if (OnCommand != null) {
				TelnetCommandEventArgs e = new TelnetCommandEventArgs();
				e._CommandCode = commandCode;
				try {
					OnCommand(this, e);
				} catch { }
			}
			return;
		}
		/// <summary>
		/// The core tells these callbacks apart only by name and parameter list. a(int, ipw61aa)
		/// raises OnConnected, b(int, ipw61aa) raises OnDisconnected and c(int, ipw61aa) raises
		/// OnError. Swapping bodies between overloads would deliver status codes to the wrong
		/// event.
		/// </summary>
		void nsoftware.core.ipw61b3.a(int statusCode, ipw61aa description) {
			if (OnConnected != null) {
				TelnetConnectedEventArgs e = new TelnetConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					OnConnected(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
			if (OnConnectionStatus != null) {
				TelnetConnectionStatusEventArgs e = new TelnetConnectionStatusEventArgs();
				e._ConnectionEvent = ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					OnConnectionStatus(this, e);
				} catch { }
			}
			return;
		}
		/// <summary>
		/// Receives the core's byte array and hands it to the args as _TextB without decoding it.
		/// DataIn text is therefore exposed as raw bytes.
		/// </summary>
		void nsoftware.core.ipw61b3.a(byte[] text) {
			if (OnDataIn != null) {
				TelnetDataInEventArgs e = new TelnetDataInEventArgs();
				e._TextB = text;
				try {
					OnDataIn(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.b(int statusCode, ipw61aa description) {
			if (OnDisconnected != null) {
				TelnetDisconnectedEventArgs e = new TelnetDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);
				try {
					OnDisconnected(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.b(int optionCode) {
			if (OnDo != null) {
				TelnetDoEventArgs e = new TelnetDoEventArgs();
				e._OptionCode = optionCode;
				try {
					OnDo(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.c(int optionCode) {
			if (OnDont != null) {
				TelnetDontEventArgs e = new TelnetDontEventArgs();
				e._OptionCode = optionCode;
				try {
					OnDont(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.c(int errorCode, ipw61aa description) {
			if (OnError != null) {
				TelnetErrorEventArgs e = new TelnetErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try {
					OnError(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.a() {
			if (OnReadyToSend != null) {
				TelnetReadyToSendEventArgs e = new TelnetReadyToSendEventArgs();
				try {
					OnReadyToSend(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.b(byte[] subOption) {
			if (OnSubOption != null) {
				TelnetSubOptionEventArgs e = new TelnetSubOptionEventArgs();
				e._SubOptionB = subOption;
				try {
					OnSubOption(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.d(int optionCode) {
			if (OnWill != null) {
				TelnetWillEventArgs e = new TelnetWillEventArgs();
				e._OptionCode = optionCode;
				try {
					OnWill(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ipw61b3.e(int optionCode) {
			if (OnWont != null) {
				TelnetWontEventArgs e = new TelnetWontEventArgs();
				e._OptionCode = optionCode;
				try {
					OnWont(this, e);
				} catch { }
			}
			return;
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(true),
		Description("Enables or disables data reception (the DataIn event)."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Boolean AcceptData {
			get {
				// Getters call the core outside any try, so an ipw61cs raised while reading
				// reaches the caller unwrapped. Only setters and methods convert it to
				// BribeNexTelnetException.
				Boolean ret = obj.cb();
				return ret;
			}
			set {
				try {
					// Only ipw61cs is translated into BribeNexTelnetException, here and in
					// every other member. Other exception types pass through unchanged.
					obj.g((Boolean)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("The number of bytes actually sent after an assignment to DataToSend ."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int BytesSent {
			get {
				// Read-only. It reports the core's count after a DataToSend, DataToSendB,
				// SetDataToSend or Send.
				int ret = obj.cj();
				return ret;
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("A single character Telnet command code to be sent to the server."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int Command {
			// Write-only, as are DontOption, DoOption, WillOption and WontOption. Each assignment
			// is a command to the core rather than stored state a caller can read back.
			set {
				try {
					obj.h((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(false),
		Description("Triggers a connection or disconnection."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Boolean Connected {
			get {
				// The getter and setter use different core members, bs and e(bool). Assigning true
				// or false therefore asks the core to change state instead of storing a flag.
				Boolean ret = obj.bs();
				return ret;
			}
			set {
				try {
					obj.e((Boolean)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		Description("A string of data to be sent to the remote host."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public byte[] DataToSendB {
			set {
				try {
					// Calls the same core member e(byte[]) as Send, so assigning this property and
					// calling Send with the same array reach the core identically.
					obj.e(value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Description("A string of data to be sent to the remote host."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public String DataToSend {
			set {
				try {
					// The String form converts text to bytes with ipw61i first. DataToSendB
					// passes the array to the core as given.
					obj.e(nsoftware.core.j2cs.ipw61i.a(value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		public void SetDataToSend(byte[] value, int offset, int length){
			try {
				// Passes the slice bounds to the core unchanged. For example, a 10-byte array with
				// offset 2 and length 5 names bytes 2 to 6. Any range checking is left to the
				// core.
				obj.c(value, offset, length);
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("A single character Telnet option code to be sent to the server with the Telnet DONT command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int DontOption {
			set {
				try {
					obj.j((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("A single character Telnet option code to be sent to the server with the Telnet DO command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int DoOption {
			set {
				try {
					obj.k((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		Description("A Telnet suboption to send to the server with the suboption command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public byte[] DoSubOptionB {
			set {
				try {
					// The String form DoSubOption reaches this same core member after ipw61i
					// converts the text, and SetDoSubOption uses a three-argument overload of it.
					obj.b(value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Description("A Telnet suboption to send to the server with the suboption command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public String DoSubOption {
			set {
				try {
					obj.b(nsoftware.core.j2cs.ipw61i.a(value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		public void SetDoSubOption(byte[] value, int offset, int length){
			try {
				obj.b(value, offset, length);
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}

		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(""),
		Description("Name or IP address of firewall (optional).")
		]
		public String FirewallHost {
			get {
				String ret = ipw61aa.a(obj.cl());
				return ret;
			}
			set {
				try {
					obj.bg(ipw61aa.a((String)value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(""),
		Description("A password if authentication is to be used when connecting through the firewall.")
		]
		public String FirewallPassword {
			get {
				String ret = ipw61aa.a(obj.cv());
				return ret;
			}
			set {
				try {
					obj.bb(ipw61aa.a((String)value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(0),
		Description("Port of the firewall to connect to.")
		]
		public int FirewallPort {
			get {
				int ret = obj.cq();
				return ret;
			}
			set {
				try {
					obj.ar((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(0),
		Description("Determines the type of firewall to connect through.")
		]
		public TelnetFirewallTypes FirewallType {
			get {
				// A plain cast from the core's int. A number with no matching TelnetFirewallTypes
				// member still comes back as that numeric enum value instead of failing.
				TelnetFirewallTypes ret = (TelnetFirewallTypes)obj.cm();
				return ret;
			}
			set {
				try {
					obj.@as((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}
	
		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(""),
		Description("A user name if authentication is to be used connecting through a firewall.")
		]
		public String FirewallUser {
			get {
				String ret = ipw61aa.a(obj.cc());
				return ret;
			}
			set {
				try {
					obj.bc(ipw61aa.a((String)value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(false),
		Description("When True, KEEPALIVE packets are enabled (for long connections).")
		]
		public Boolean KeepAlive {
			get {
				Boolean ret = obj.br();
				return ret;
			}
			set {
				try {
					obj.f((Boolean)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(true),
		Description("When set to True, connections are terminated gracefully.")
		]
		public Boolean Linger {
			get {
				Boolean ret = obj.ck();
				return ret;
			}
			set {
				try {
					obj.i((Boolean)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(""),
		Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public String LocalHost {
			get {
				// LocalHost is not among the values the constructor pushes, so a freshly built
				// control reports whatever the core itself holds here.
				String ret = ipw61aa.a(obj.cd());
				return ret;
			}
			set {
				try {
					obj.ba(ipw61aa.a((String)value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(0),
		Description("The TCP port in the local host where IPPort binds.")
		]
		public int LocalPort {
			get {
				int ret = obj.co();
				return ret;
			}
			set {
				try {
					obj.at((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(""),
		Description("The address of the remote host.  Domain names are resolved to IP addresses.")
		]
		public String RemoteHost {
			get {
				String ret = ipw61aa.a(obj.bt());
				return ret;
			}
			set {
				try {
					obj.be(ipw61aa.a((String)value));
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(23),
		Description("The Telnet port in the remote host (default is 23)."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int RemotePort {
			get {
				// Also not pushed by the constructor. The value read here comes straight from the
				// core.
				int ret = obj.bq();
				return ret;
			}
			set {
				try {
					obj.ap((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}
	
		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(0),
		Description("A timeout for the component.")
		]
		public int Timeout {
			get {
				int ret = obj.cy();
				return ret;
			}
			set {
				try {
					obj.al((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(true),
		Category("Telnet"),
		DefaultValue(false),
		Description("When True, Telnet command processing is disabled.")
		]
		public Boolean Transparent {
			get {
				Boolean ret = obj.b();
				return ret;
			}
			set {
				try {
					obj.a((Boolean)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		Description("A string of data to be sent urgently (out-of-band) to the remote host."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public byte[] UrgentDataB {
			set {
				try {
					// Always sends the whole array, so a 5-byte array becomes offset 0 and length
					// 5. A null array throws NullReferenceException from value.Length before the
					// core is reached.
					SetUrgentData(value, 0, value.Length);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Description("A string of data to be sent urgently (out-of-band) to the remote host."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public String UrgentData {
			set {
				try {
					// Converts the text with ipw61i and then goes through UrgentDataB and
					// SetUrgentData. Every urgent-data path ends in the same core call,
					// obj.a(byte[], int, int).
					UrgentDataB = nsoftware.core.j2cs.ipw61i.a(value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		public void SetUrgentData(byte[] value, int offset, int length){
			try {
				obj.a(value, offset, length);
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("A single character Telnet option code to be sent to the server with the Telnet WILL command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int WillOption {
			set {
				try {
					obj.i((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

		[
		Browsable(false),
		Category("Telnet"),
		DefaultValue(0),
		Description("A single character Telnet option code to be sent to the server with the Telnet WONT command."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public int WontOption {
			set {
				try {
					obj.g((int)value);
				} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
			}
		}

	
		// Methods
		
		public String Config(String configurationString) {
			try {
				// The string is converted to ipw61aa on the way in and the core's result is
				// converted back. The caller gets the core's reply as a String.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}
				
		public void Connect(String host) {
			try {
				// Hands only the host name to the core. Port, firewall and local-binding settings
				// come from whatever the properties above last pushed into obj.
				obj.a(ipw61aa.a(host));
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}
		
		public void Disconnect() {
			try {
				obj.aj();
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}
		
		public void DoEvents() {
			try {
				obj.cx();
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}
		
		public void Send(byte[] text) {
			try {
				// Same core member as the DataToSendB setter. Its BytesSent reading reflects this
				// call too.
				obj.e(text);
			} catch(nsoftware.core.ipw61cs e) { throw new BribeNexTelnetException(e); }
		}
		
	}
}
