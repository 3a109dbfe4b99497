using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Windows.Forms.Design;
using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	/// <summary>
	/// ASP.NET control wrapping the core Telnet engine. Property setters and methods forward to the
	/// core object, and its events are re-raised as .NET events.
	/// </summary>
	[
	DefaultEvent("OnWont"),
	LicenseProvider(typeof(TelnetExtraValues))
	]
	public class Telnet : System.Web.UI.Control, nsoftware.core.ItelnetEventListener {
		internal nsoftware.core.Ctelnet obj;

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

		
		private static readonly object licenseManagerLock = new object();

		// Component initialization
		public Telnet() : this(null, null) { }
		public Telnet(IContainer container) : this(container, null) { }
		public Telnet(String initstr) : this(null, initstr) { }
		/// <summary>
		/// All constructors end here. A non-null initstr is treated as a runtime licence string and
		/// takes precedence over every other licence check.
		/// </summary>
		public Telnet(IContainer container, String initstr) {
			String runtimeLicense = initstr;
			if (container != null) container.Add(this);		
			try {
				// This control implements ItelnetEventListener, so events from the core arrive
				// through the explicit interface methods below.
				obj = new nsoftware.core.Ctelnet(this, this);
				// Pushes the same defaults that the DefaultValue attributes declare, so designer
				// serialization and the core's actual state agree. A CoreException during this
				// setup is discarded and construction continues.
				obj.setFirewallHost("");
				obj.setFirewallPassword("");
				obj.setFirewallPort(0);
				obj.setFirewallType(0);
				obj.setFirewallUser("");
				obj.setKeepAlive(false);
				obj.setLinger(true);
				obj.setLocalPort(0);
				obj.setRemoteHost("");
				obj.setTimeout(0);
				obj.setTransparent(false);
			}
			catch (nsoftware.core.CoreException) { }
			
			if (runtimeLicense != null) {
				nsoftware.core.LicenseHelper.Validate(19, typeof(Telnet), runtimeLicense);
			} 
			else if (FromLocalHost()) {
			}
			else if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// Swaps the process-wide LicenseManager.CurrentContext for the duration of one
				// validation. The finally block restores the previous context whether validation
				// succeeds or throws.
				lock(typeof(LicenseManager)) {
					LicenseContext oldContext = LicenseManager.CurrentContext;
					try {
						LicenseManager.CurrentContext = new nsoftware.core.IPWLicenseContext();
						// Locking the context stops other code from replacing CurrentContext while
						// this validation runs.
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Telnet), this);
					}
					catch {
					    // Any failure from LicenseManager.Validate, not only LicenseException,
					    // falls through to this second check. The state value it sets is not read
					    // afterwards.
					    int state = 0;
						nsoftware.core.LicenseHelper.Validate(19, typeof(Telnet), ref state);
					}
					finally {
						// Unlock must come before restoring CurrentContext: LicenseManager throws
						// if CurrentContext is assigned while the context is locked, so swapping
						// these two lines would leave the temporary context installed for every
						// other component.
						LicenseManager.UnlockContext(licenseManagerLock);	
						LicenseManager.CurrentContext = oldContext;
					}
				}
			}
			else {
				// LicenseManager.Validate throws LicenseException when no valid licence is found,
				// so construction fails here. The returned licence is kept so Dispose can release
				// it.
				licenseToValidate = LicenseManager.Validate(typeof(Telnet), this);	
			}
		}
		private global::System.ComponentModel.License licenseToValidate;

		/// <summary>
		/// licenseToValidate is cleared after disposal so a second Dispose does not release it
		/// twice. It is released before the core object.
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
			// The finally block ensures base.Dispose runs even if releasing the licence or the
			// core object throws.
			try {
				MyDispose();
			} finally {
				base.Dispose();
			}
		}
		
		/// <summary>
		/// Placeholders: {0} is the control's ToString, {1} its ID, and {2} an HTML message.
		/// Literal braces would have to be doubled for String.Format.
		/// </summary>
		private static string aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
	
		// Control/Helper Method Overrides
		protected override void Render(HtmlTextWriter output)
		{
			// Output is written only when there is no HttpContext, as on a design surface. During
			// a real request this control renders nothing.
			if (System.Web.HttpContext.Current == null)
				output.Write(String.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
			

		// Control Properties		
		[
		ParenthesizePropertyName(true),
		Editor(typeof(AboutTelnetTypeEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public String About {
			get {
				String ret = "";
				return ret;
			}
			set {
			}
		}
				
		/// <summary>
		/// The HttpContext reference is kept in its own method so a failure to load it is raised at
		/// the call inside GetHttpContext's try block, not when the calling method itself is
		/// compiled.
		/// </summary>
		private static object GetHttpContextBase() {
			object o = System.Web.HttpContext.Current;
			return o;
		}
		/// <summary>
		/// Returns null both outside a request and when reading HttpContext.Current throws. Callers
		/// treat either case as having no request context.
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
		/// True when the request's client address equals the first address this machine's own name
		/// resolves to, or starts with "127.0.0.". DNS or request failures give false.
		/// </summary>
		private static bool FromLocalHostBase() {
			object o = GetHttpContext();
			if (o != null) {
				try {
					System.Web.HttpContext ctx = (System.Web.HttpContext)o;
					string localHostIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(localHostIP)) { return true; }
					if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) { return true; }
				}
				catch (Exception) { }
			}
			return false;
		}
		/// <summary>
		/// The outer try catches anything that escapes FromLocalHostBase itself, such as a failure
		/// to load the method, so this always answers with a bool.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
			}
			return false;
		}
		
		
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
		void nsoftware.core.ItelnetEventListener.Command(int commandCode) {
			// Pattern shared by all listener methods: event args are built only when a handler is
			// attached, and any exception a handler throws is discarded, so it never propagates
			// back into the core.
			if (OnCommand != null) {
				TelnetCommandEventArgs e = new TelnetCommandEventArgs();
				e._CommandCode = commandCode;
				try {
					OnCommand(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Connected(int statusCode, String description) {
			if (OnConnected != null) {
				TelnetConnectedEventArgs e = new TelnetConnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					OnConnected(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.ConnectionStatus(String connectionEvent, int statusCode, String description) {
			if (OnConnectionStatus != null) {
				TelnetConnectionStatusEventArgs e = new TelnetConnectionStatusEventArgs();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					OnConnectionStatus(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.DataIn(byte[] text) {
			if (OnDataIn != null) {
				TelnetDataInEventArgs e = new TelnetDataInEventArgs();
				e._TextB = text;
				try {
					OnDataIn(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Disconnected(int statusCode, String description) {
			if (OnDisconnected != null) {
				TelnetDisconnectedEventArgs e = new TelnetDisconnectedEventArgs();
				e._StatusCode = statusCode;
				e._Description = description;
				try {
					OnDisconnected(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Do(int optionCode) {
			if (OnDo != null) {
				TelnetDoEventArgs e = new TelnetDoEventArgs();
				e._OptionCode = optionCode;
				try {
					OnDo(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Dont(int optionCode) {
			if (OnDont != null) {
				TelnetDontEventArgs e = new TelnetDontEventArgs();
				e._OptionCode = optionCode;
				try {
					OnDont(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Error(int errorCode, String description) {
			if (OnError != null) {
				TelnetErrorEventArgs e = new TelnetErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					OnError(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.ReadyToSend() {
			if (OnReadyToSend != null) {
				TelnetReadyToSendEventArgs e = new TelnetReadyToSendEventArgs();
				try {
					OnReadyToSend(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.SubOption(byte[] subOption) {
			if (OnSubOption != null) {
				TelnetSubOptionEventArgs e = new TelnetSubOptionEventArgs();
				e._SubOptionB = subOption;
				try {
					OnSubOption(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Will(int optionCode) {
			if (OnWill != null) {
				TelnetWillEventArgs e = new TelnetWillEventArgs();
				e._OptionCode = optionCode;
				try {
					OnWill(this, e);
				} catch { }
			}
			return;
		}
		void nsoftware.core.ItelnetEventListener.Wont(int optionCode) {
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
				Boolean ret = obj.getAcceptData();
				return ret;
			}
			set {
				try {
					// Only CoreException is translated into BribeNexTelnetException, here and in
					// every other member. Other exception types pass through unchanged.
					obj.setAcceptData((Boolean)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				int ret = obj.getBytesSent();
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
			// Write-only, like DoOption, DontOption, WillOption, WontOption and the data
			// properties: nothing here reads the value back.
			set {
				try {
					obj.setCommand((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				Boolean ret = obj.getConnected();
				return ret;
			}
			set {
				try {
					obj.setConnected((Boolean)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setDataToSend(value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					// The String form converts text to bytes with TextEncoding first. DataToSendB
					// passes the array to the core as given.
					obj.setDataToSend(nsoftware.core.j2cs.TextEncoding.GetBytes(value));
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
			}
		}

		/// <summary>
		/// Sends only the slice of value starting at offset, length bytes long. Range checking is
		/// left to the core.
		/// </summary>
		public void SetDataToSend(byte[] value, int offset, int length){
			try {
				obj.setDataToSend(value, offset, length);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setDontOption((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setDoOption((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setDoSubOption(value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					// Same text-to-bytes conversion as DataToSend. Use DoSubOptionB or
					// SetDoSubOption for raw bytes.
					obj.setDoSubOption(nsoftware.core.j2cs.TextEncoding.GetBytes(value));
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
			}
		}

		public void SetDoSubOption(byte[] value, int offset, int length){
			try {
				obj.setDoSubOption(value, offset, length);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}

		[
		Browsable(true),
		Category("Firewall"),
		DefaultValue(""),
		Description("Name or IP address of firewall (optional).")
		]
		public String FirewallHost {
			get {
				String ret = obj.getFirewallHost();
				return ret;
			}
			set {
				try {
					obj.setFirewallHost((String)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				String ret = obj.getFirewallPassword();
				return ret;
			}
			set {
				try {
					obj.setFirewallPassword((String)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				int ret = obj.getFirewallPort();
				return ret;
			}
			set {
				try {
					obj.setFirewallPort((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				// The core's int is cast straight to the enum, so a value with no named member
				// comes back as that raw number rather than failing.
				TelnetFirewallTypes ret = (TelnetFirewallTypes)obj.getFirewallType();
				return ret;
			}
			set {
				try {
					obj.setFirewallType((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				String ret = obj.getFirewallUser();
				return ret;
			}
			set {
				try {
					obj.setFirewallUser((String)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				Boolean ret = obj.getKeepAlive();
				return ret;
			}
			set {
				try {
					obj.setKeepAlive((Boolean)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				Boolean ret = obj.getLinger();
				return ret;
			}
			set {
				try {
					obj.setLinger((Boolean)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				String ret = obj.getLocalHost();
				return ret;
			}
			set {
				try {
					obj.setLocalHost((String)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				int ret = obj.getLocalPort();
				return ret;
			}
			set {
				try {
					obj.setLocalPort((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				String ret = obj.getRemoteHost();
				return ret;
			}
			set {
				try {
					obj.setRemoteHost((String)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				int ret = obj.getRemotePort();
				return ret;
			}
			set {
				try {
					obj.setRemotePort((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				int ret = obj.getTimeout();
				return ret;
			}
			set {
				try {
					obj.setTimeout((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
				Boolean ret = obj.getTransparent();
				return ret;
			}
			set {
				try {
					obj.setTransparent((Boolean)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setUrgentData(value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					// Same text-to-bytes conversion as DataToSend. Use UrgentDataB or
					// SetUrgentData for raw bytes.
					obj.setUrgentData(nsoftware.core.j2cs.TextEncoding.GetBytes(value));
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
			}
		}

		public void SetUrgentData(byte[] value, int offset, int length){
			try {
				obj.setUrgentData(value, offset, length);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setWillOption((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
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
					obj.setWontOption((int)value);
				} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
			}
		}

	
		// Methods
		
		public String Config(String configurationString) {
			try {
				// The configuration string is passed to the core unparsed, and the core's reply is
				// returned as is.
				return obj.config(configurationString);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}
				
		public void Connect(String host) {
			try {
				obj.connect(host);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}
		
		public void Disconnect() {
			try {
				obj.disconnect();
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}
		
		public void DoEvents() {
			try {
				obj.doEvents();
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}
		
		public void Send(byte[] text) {
			try {
				obj.send(text);
			} catch(nsoftware.core.CoreException e) { throw new BribeNexTelnetException(e); }
		}
		
	}
}
