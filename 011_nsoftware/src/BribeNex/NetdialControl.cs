using System.ComponentModel;
using System.Runtime.CompilerServices;
using System;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex {
#region EventArg Classes

	/// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialConnectedEntryEventArgs"]/*' />
	[Serializable]
	public class NetdialConnectedEntryEventArgs : System.EventArgs {
		internal object _Handle;
		internal string _Entry;
		internal string _DeviceName;
		internal string _DeviceType;
		internal string _StatusDescription;

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialConnectedEntryEventArgs.Handle"]/*' />
		public object Handle {
			get {return _Handle;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialConnectedEntryEventArgs.Entry"]/*' />
		public string Entry {
			get {return _Entry;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialConnectedEntryEventArgs.DeviceName"]/*' />
		public string DeviceName {
			get {return _DeviceName;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialConnectedEntryEventArgs.DeviceType"]/*' />
		public string DeviceType {
			get {return _DeviceType;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialConnectedEntryEventArgs.StatusDescription"]/*' />
		public string StatusDescription {
			get {return _StatusDescription;}
		}

    public NetdialConnectedEntryEventArgs(){}
	}

	/// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialDeviceEventArgs"]/*' />
	[Serializable]
	public class NetdialDeviceEventArgs : System.EventArgs {
		internal string _DeviceName;
		internal string _DeviceType;

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialDeviceEventArgs.DeviceName"]/*' />
		public string DeviceName {
			get {return _DeviceName;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialDeviceEventArgs.DeviceType"]/*' />
		public string DeviceType {
			get {return _DeviceType;}
		}

    public NetdialDeviceEventArgs(){}
	}

	/// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialErrorEventArgs"]/*' />
	[Serializable]
	public class NetdialErrorEventArgs : System.EventArgs {
		internal int _ErrorCode;
		internal string _Description;

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialErrorEventArgs.ErrorCode"]/*' />
		public int ErrorCode {
			get {return _ErrorCode;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialErrorEventArgs.Description"]/*' />
		public string Description {
			get {return _Description;}
		}

    public NetdialErrorEventArgs(){}
	}

	/// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialPhonebookEntryEventArgs"]/*' />
	[Serializable]
	public class NetdialPhonebookEntryEventArgs : System.EventArgs {
		internal string _Entry;

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialPhonebookEntryEventArgs.Entry"]/*' />
		public string Entry {
			get {return _Entry;}
		}

    public NetdialPhonebookEntryEventArgs(){}
	}

	/// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialStatusEventArgs"]/*' />
	[Serializable]
	public class NetdialStatusEventArgs : System.EventArgs {
		internal int _Operation;
		internal int _StatusCode;
		internal string _OperationDescription;
		internal string _StatusDescription;

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialStatusEventArgs.Operation"]/*' />
		public int Operation {
			get {return _Operation;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialStatusEventArgs.StatusCode"]/*' />
		public int StatusCode {
			get {return _StatusCode;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialStatusEventArgs.OperationDescription"]/*' />
		public string OperationDescription {
			get {return _OperationDescription;}
		}

		/// <include file='NetdialEventArgs.xml' path='doc/field[@name="NetdialStatusEventArgs.StatusDescription"]/*' />
		public string StatusDescription {
			get {return _StatusDescription;}
		}

    public NetdialStatusEventArgs(){}
	}

#endregion

	/// <summary>The Netdial Control establishes a remote access connection over RAS (Remote Access System).</summary>
	/// <remarks>
	/// The Netdial Control provides the functionality for creating remote access connections over RAS using a modem
	/// or ISDN adapter. <p/>
	/// 
	/// The functional flow for this control is usually:  
	/// <ol>
	/// <li>Set the Phonebook, PhonebookEntry, and PhoneNumber properties.</li>
	/// <li>Call Connect.</li>
	/// <li>When finished call Disconnect.</li>
	/// </ol>
	/// </remarks>
	[DefaultEvent("OnStatus")]
	[LicenseProviderAttribute(typeof(NetdialExtraValues))]
	public class Netdial :
    System.Web.UI.Control
    , ipw61cf {
		internal ipw61bj obj;
		private System.ComponentModel.License lob;

		#region Runtime Licensing

	  private static readonly object licenseManagerLock = new Object();

		/// <summary>
		/// Kept separate from GetHttpContext so that any exception raised while reading
		/// HttpContext.Current is caught by the caller's try block.
		/// </summary>
		private static object GetHttpContextBase() {
			object context = System.Web.HttpContext.Current;
			return context;
		}
		/// <summary>
		/// Returns null both outside a web request and when reading the context throws.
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
			object httpContext = GetHttpContext();
			if (httpContext != null) {
				try {
          var context = (System.Web.HttpContext) httpContext;
          // Only AddressList[0] is compared, so on a host with several addresses a request from
          // another local address fails this test and falls to the prefix check.
          string localIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (context.Request.UserHostAddress.Equals(localIP)) {
						return true;
					}

					if (context.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				}
				catch (Exception) {}
			}

			return false;
		}

		/// <summary>
		/// This wrapper guarantees that the constructor never sees an exception from the locality
		/// check; any failure yields false.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
				return false;
			}
		}

		/// <include file='class_inc.xml' path='doc/constructors/Netdial()' />
		public Netdial() : this(null, null) {}
		/// <include file='class_inc.xml' path='doc/constructors/Netdial(IContainer)' />
		public Netdial(System.ComponentModel.IContainer container) : this(container, null) {}
		/// <include file='class_inc.xml' path='doc/constructors/Netdial(String initstr)' />
		public Netdial(string initstr) : this(null, initstr) {}
		/// <include file='class_inc.xml' path='doc/constructors/Netdial(Container, initstr)' />
		public Netdial(System.ComponentModel.IContainer container, string initstr) {
			string localInitstr = initstr;

			// The control is added to the container before obj exists, so a container that touches
			// the control during Add will find obj still null.
			if (container != null) container.Add(this);

			// Exceptions from these default assignments are swallowed, so construction still
			// reaches the license checks. Each setter here matches one public property setter
			// below; for example al(60) matches Timeout's DefaultValue of 60.
			try {
		  	obj = new ipw61bj(this, this);
		  	obj.n("");
		  	obj.l("");
		  	obj.g("");
		  	obj.b("");
		  	obj.k("");
		  	obj.f("");
		  	obj.h("");
		  	obj.e("");
		  	obj.j("");
		  	obj.i("");
		  	obj.c("");
		  	obj.m("");
		  	obj.al(60);
		  	obj.d("");
		  }
	    catch (ipw61cs) { }

			// An init string takes precedence over all other checks. A request from the local host
			// skips validation entirely, since that branch is empty.
			if (localInitstr != null) {
				ipw61e5.a(27, typeof(Netdial), localInitstr);
			
			} else if (FromLocalHost()) { 
			
			}
			else {
				// The swapped license context is used only when running under a web request at
				// runtime. Designer and desktop use go through the plain Validate below and keep
				// the returned license in lob.
				if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode ==
					LicenseUsageMode.Runtime)) {
					// LicenseManager.CurrentContext is process-wide, so the swap, validate and
					// restore steps run under a lock to keep concurrent constructions from seeing
					// each other's context.
					lock(typeof(System.ComponentModel.LicenseManager)) {
						System.ComponentModel.LicenseContext currentContext = System.ComponentModel.LicenseManager.CurrentContext;
						try {
							System.ComponentModel.LicenseManager.CurrentContext = 
								new ipw61a8();
							// LockContext keeps other code from replacing CurrentContext while
							// Validate runs; UnlockContext must receive the same key object, which
							// is why licenseManagerLock is static and readonly.
							System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.Validate(typeof(Netdial), this);
						}
						catch (Exception) {
							// A failed validation is not rethrown here; the helper call below runs
							// in its place and construction continues.
							int rc = 0;
							ipw61e5.a(27, typeof(Netdial), ref rc);
						}
						finally {
							System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.CurrentContext = currentContext;
						}
					}
				}
				else {
					lob = System.ComponentModel.LicenseManager.Validate(typeof(Netdial), this);
				}
			}
		}

    /// <summary>
    /// lob is only set on the non-web validation path, so it may be null here. It is disposed and
    /// cleared before obj, so a repeated call skips the license but still calls obj.Dispose again.
    /// </summary>
    private void MyDispose() {
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}

		/// <summary>
		/// base.Dispose runs in finally, so the Control is disposed even if releasing the license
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

		#endregion

		/// <summary>
		/// The placeholders are the control itself, its ID and a banner string, in that order, as
		/// filled in by Render.
		/// </summary>
		static string aspxRenderTemplate = 
			"<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
			"              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
			"              <tr><td>{2}</td></tr>\r\n" +
			"            </table>";

		/// <summary>
		/// Output is written only when there is no current HTTP context, which is the design
		/// surface. During a live request the control renders nothing.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter output) {
			if (System.Web.HttpContext.Current == null) {
				output.Write(String.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Components - <a href='http://www.components.example/'>www.components.example</a>."));
			}
		}			

		/// <include file='class_inc.xml' path='doc/property[@name="About"]/*' />
		[EditorAttribute(typeof(AboutNetdialTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ParenthesizePropertyNameAttribute(true)]
		public string About {
			// About always returns an empty string and ignores any value set; it exists so the
			// property grid can open AboutNetdialTypeEditor.
			get {
				string aboutValue = "";
				return aboutValue;
			}
			set {
			  
			}
		}

    #region Events
    
		#region OnConnectedEntryHandler Event (NetDial Control)

    /// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialConnectedEntryEventArgs"]/*' />
	  public delegate void OnConnectedEntryHandler(object sender, NetdialConnectedEntryEventArgs e);

		/// <include file='class_inc.xml' path='doc/event[@name="OnConnectedDevice"]/*' />
		[Description("Fired for every connected device when the ListConnections method is called.")]
		public event OnConnectedEntryHandler OnConnectedEntry;
		#endregion

		#region OnDeviceHandler Event (Netdial Control)
    
    /// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialDeviceEventArgs"]/*' />
	  public delegate void OnDeviceHandler(object sender, NetdialDeviceEventArgs e);

		/// <include file='class_inc.xml' path='doc/event[@name="OnDevice"]/*' />
		[Description("Fired for every dial device when the ListDevices method is called.")]
		public event OnDeviceHandler OnDevice;
		#endregion

		#region OnErrorHandler Event (NetDial Control)
    
    /// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialErrorEventArgs"]/*' />
	  public delegate void OnErrorHandler(object sender, NetdialErrorEventArgs e);

		/// <include file='class_inc.xml' path='doc/event[@name="OnError"]/*' />
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		#endregion

		#region OnPhonebookEntryHandler Event (NetDial Control)
    
    /// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialPhonebookEntryEventArgs"]/*' />
	  public delegate void OnPhonebookEntryHandler(object sender, NetdialPhonebookEntryEventArgs e);

		/// <include file='class_inc.xml' path='doc/event[@name="OnPhonebookEntry"]/*' />
		[Description("Fired for every Phonebook entry when the ListPhonebook method is called.")]
		public event OnPhonebookEntryHandler OnPhonebookEntry;
		#endregion

		#region OnStatusHandler Event (NetDial Control)
    
    /// <include file='NetdialEventArgs.xml' path='doc/class[@name="NetdialStatusEventArgs"]/*' />
	  public delegate void OnStatusHandler(object sender, NetdialStatusEventArgs e);

		/// <include file='class_inc.xml' path='doc/event[@name="OnStatus"]/*' />
		[Description("Fired during connection or disconnection attempts.")]
		public event OnStatusHandler OnStatus;
		#endregion

    #region Event Wrappers
		/// <summary>
		/// This and the following explicit implementations are the callbacks obj raises. Each
		/// builds event args only when a handler is attached, so an unsubscribed event costs no
		/// string conversion.
		/// </summary>
		void ipw61cf.a(object handle, ipw61aa entry, ipw61aa deviceName, 
				ipw61aa deviceType, ipw61aa statusDescription) {

			// The handler field is read again at the call below, so a handler removed on another
			// thread between the two reads can produce a NullReferenceException, which the empty
			// catch then swallows.
			if (OnConnectedEntry != null) {
				NetdialConnectedEntryEventArgs e = new NetdialConnectedEntryEventArgs();
				e._Handle = handle;
				e._Entry = ipw61aa.a(entry);
				e._DeviceName = ipw61aa.a(deviceName);
				e._DeviceType = ipw61aa.a(deviceType);
				e._StatusDescription = ipw61aa.a(statusDescription);
				// An exception thrown by a user handler is discarded so it cannot unwind into the
				// dialing code that raised the callback; handlers must report their own failures.
				try {
					OnConnectedEntry(this, e);
				}
				catch {}
			}
		}

		/// <summary>
		/// Raised once per device during ListDevices. Exceptions from handlers are discarded as in
		/// the other wrappers.
		/// </summary>
		void ipw61cf.a(ipw61aa deviceName, ipw61aa deviceType) {
			if (OnDevice != null) {
				NetdialDeviceEventArgs e = new NetdialDeviceEventArgs();
				e._DeviceName = ipw61aa.a(deviceName);
				e._DeviceType = ipw61aa.a(deviceType);
				try {
					OnDevice(this, e);
				}
				catch {}
			}
		}

		/// <summary>
		/// The error code is passed through unchanged; only the description is converted to a
		/// string.
		/// </summary>
		void ipw61cf.a(int errorCode, ipw61aa description) {
			if (OnError != null) {
				NetdialErrorEventArgs e = new NetdialErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try {
					OnError(this, e);
				}
				catch {}
			}
		}

		/// <summary>
		/// Raised once per entry during ListPhonebook.
		/// </summary>
		void ipw61cf.a(ipw61aa entry) {
			if (OnPhonebookEntry != null) {
				NetdialPhonebookEntryEventArgs e = new NetdialPhonebookEntryEventArgs();
				e._Entry = ipw61aa.a(entry);
				try {
					OnPhonebookEntry(this, e);
				}
				catch {}
			}
		}

		/// <summary>
		/// Operation and status code are passed through as integers unchanged; the two descriptions
		/// are converted to strings.
		/// </summary>
		void ipw61cf.a(int operation, int statusCode, 
				ipw61aa operationDescription, ipw61aa statusDescription) {

			if (OnStatus != null) {
				NetdialStatusEventArgs e = new NetdialStatusEventArgs();
				e._Operation = operation;
				e._StatusCode = statusCode;
				e._OperationDescription = ipw61aa.a(operationDescription);
				e._StatusDescription = ipw61aa.a(statusDescription);
				try {
					OnStatus(this, e);
				}
				catch {}
			}
		}

    #endregion

    #endregion

    #region Properties
		///<summary>The callback number to give when directly dialing the remote machine.</summary>
		/// <remarks>After making the connection the remote machine can call back to the specified CallbackNumber .</remarks>
		[
		DescriptionAttribute("The callback number to give when directly dialing the remote machine."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string CallbackNumber {
			// The getter calls obj directly without translating exceptions, unlike the setter, so
			// the two paths can surface different exception types.
			get {
				string callbackNumber = obj.ae();
				return callbackNumber;
			}
			set {
				try {
					obj.n(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The name of the domain to join when dialing the RAS connection.</summary>
		[
		DescriptionAttribute("The name of the domain to join when dialing the RAS connection."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string Domain {
			get {
				string domain = obj.v();
				return domain;
			}
			set {
				try {
					obj.l(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The device of the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The device of the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryDeviceName {
			get {
				string entryDeviceName = obj.aa();
				return entryDeviceName;
			}
			set {
				try {
					obj.g(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The device type of the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The device type of the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryDeviceType {
			get {
				string entryDeviceType = obj.j();
				return entryDeviceType;
			}
			set {
				try {
					obj.b(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The DNS server of the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The DNS server of the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryDNSServer {
			get {
				string entryDNSServer = obj.ab();
				return entryDNSServer;
			}
			set {
				try {
					obj.k(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The IP address of the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The IP address of the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryIPAddress {
			get {
				string entryIPAddress = obj.h();
				return entryIPAddress;
			}
			set {
				try {
					obj.f(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The phone number for the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The phone number for the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryPhoneNumber {
			get {
				string entryPhoneNumber = obj.s();
				return entryPhoneNumber;
			}
			set {
				try {
					obj.h(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The WINS server of the phonebook entry pointed to by PhonebookEntry .</summary>
		[
		DescriptionAttribute("The WINS server of the phonebook entry pointed to by PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string EntryWINSServer {
			get {
				string entryWINSServer = obj.ac();
				return entryWINSServer;
			}
			set {
				try {
					obj.e(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The handle of the connection. 0 if invalid or not connected.</summary>
		/// <remarks>
		/// The Handle is assigned when a connection has been made. It will be 
		/// 0 ( NULL ) if there is no connection. At the moment, it is only useful
		/// when Netdial is used to monitor a connection originating out-of-process.
		/// See ListConnections and OnConnectedEntry for details.
		/// </remarks>
		[
		Browsable(false), 
		DefaultValueAttribute((string) null),
		CategoryAttribute("NetDial"),
		DescriptionAttribute("The handle of the connection. 0 if invalid or not connected."),
		DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		]
		public object Handle {
			// Handle is an opaque object owned by obj; it is hidden from designer serialization
			// because a connection handle has no meaning across sessions.
			get {
				object handle = obj.q();
				return handle;
			}
			set {
				try {
					obj.a(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The current status of the component.</summary>
		[
		Browsable(true), 
		DefaultValueAttribute(true),
		CategoryAttribute("NetDial"),
		DescriptionAttribute("The current status of the component."),
		DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
        ]
		public bool Idle {
			// Idle and RASAvailable have getters only; their DefaultValue of true is a designer
			// hint, not a stored value.
			get {
				bool idle = obj.g();
				return idle;
			}
		}

		///<summary>The password to use when direct dialing the remote machine.</summary>
		/// <remarks>
		/// If no PhonebookEntry is given, the specified Password is used along with the User name to authenticate the user on the remote machine once the connection is made.
		/// </remarks>
		[
		DescriptionAttribute("The password to use when direct dialing the remote machine."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string Password {
			get {
				string password = obj.p();
				return password;
			}
			set {
				try {
					obj.j(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The Phonebook to read the PhonebookEntry from when dialing the remote machine.</summary>
		/// <remarks>
		/// This is the name of a Windows phonebook file. The flat file contains 
		/// a list of numbers an applications dialer may use to establish a dialup network connection. 
		/// Phonebooks are stored in the current user's Application Data 'Microsoft\Network\Connections\pbk' folder. <p/>
		/// 
		/// Dial-up reference numbers often vary depending where you are dialing from (for example, your home phone number will be different from your work number). 
		/// In these cases, you'll need to use two separate entries for the same network. 
		/// Alternatively, if your machine supports multiple users, you might want different people to be able  to use the same dialup connection but with different referene numbers. 
		/// The phonebook file provides everyone with this flexibility. <p/> 
		/// 
		/// To specify a phonebook with this property use the filename (without path information) for the phonebook. 
		/// When dialing, if the file is not found in the current directory the file path referred to by the registry setting 
		/// 'HKEY_CURRENT_USER\Software\Microsoft\RAS Phonebook\Location' will be used. 
		/// You may also specify an alternate location for the phonebook file using the 'Location' configuration string setting.
		/// </remarks>
		[
		DescriptionAttribute("The Phonebook to read the PhonebookEntry from when dialing the remote machine."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string Phonebook {
			get {
				string phonebook = obj.l();
				return phonebook;
			}
			set {
				try {
					obj.i(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The name of PhonebookEntry to use when dialing the remote machine.</summary>
		/// <remarks>
		/// A phonebook entry is a phone number and optional username/password that may be used to establish a remote access connection. <p/>
		/// 
		/// Phonebook entries are entered using Start &gt; Control Panel &gt;  Network and Dial-up Connections .  <p/>
		/// 
		/// A default Phonebook entry can be specified in the registry at:  
		/// 'HKEY_CURRENT_USER\Software\Microsoft\RAS Autodial\Default\DefaultEntry'. This is the same default that Windows uses.
		/// </remarks>
		[
		DescriptionAttribute("The name of PhonebookEntry to use when dialing the remote machine."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string PhonebookEntry {
			get {
				string phonebookEntry = obj.y();
				return phonebookEntry;
			}
			set {
				try {
					obj.c(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The number to dial when directly dialing the remote machine without the help of a PhonebookEntry .</summary>
		[
		DescriptionAttribute("The number to dial when directly dialing the remote machine without the help of a PhonebookEntry ."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string PhoneNumber {
			get {
				string phoneNumber = obj.x();
				return phoneNumber;
			}
			set {
				try {
					obj.m(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>When true, Remote Access System (RAS) is available on the system.</summary>
		[
		Browsable(true), 
		DefaultValueAttribute(true),
		CategoryAttribute("NetDial"),
		DescriptionAttribute("When true, Remote Access System (RAS) is available on the system."),
		DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		]
		public bool RASAvailable {
			get {
				bool rASAvailable = obj.m();
				return rASAvailable;
			}
		}

		///<summary>A timeout for the component.</summary>
		[
		DescriptionAttribute("A timeout for the component."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(60),
		]
		public int Timeout {
			// The default of 60 is set in the constructor through the same setter this property
			// uses.
			get {
				int timeout = obj.cy();
				return timeout;
			}
			set {
				try {
					obj.al(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		///<summary>The name of the login user when directly dialing the remote machine.</summary>
		/// <remarks>
		/// If no PhonebookEntry is given, the specified User is used along with the Password to authenticate the user on the remote machine once the connection is made.
		/// </remarks>
		[
		DescriptionAttribute("The name of the login user when directly dialing the remote machine."),
		CategoryAttribute("NetDial"),
		BrowsableAttribute(true),
		DefaultValueAttribute(""),
		]
		public string User {
			get {
				string user = obj.af();
				return user;
			}
			set {
				try {
					obj.d(value);
				}
				catch (ipw61cs e) {
					throw new BribeNexNetdialException(e);
				}
			}
		}

		#endregion

		#region Method Overloads
		/// <include file='class_inc.xml' path='doc/method[@name="Config(String)"]/*' />
		public string Config(string configurationString) {
			// The configuration string is converted to the internal string type and back, so the
			// caller always gets back a plain string.
			try {
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}
		#endregion

		#region Methods
		///<summary> This method initiates a RAS connection. </summary>
		/// <remarks>
		/// <p>This method attempts to establish a connection with the remote device specified by either a PhonebookEntry or PhoneNumber (for a direct dialing connection).</p>
		/// <p>Direct dialing is accomplished by having the component dynamically create a phonebook entry with the information for the remote device for the duration of the connection (then removing it when the connection completes).  The following fields are required for a valid phonebook entry:  PhoneNumber, User, Password, and Domain. A device type (e.g., Modem, ISDN) does not have to be specified. Netdial will try to use the first modem device it finds if it is not given. The CallbackNumber may also be optionally provided to instruct the remote machine to call back.</p>
		/// <p>The typical functional flow for a simple connection is:</p>
		/// <ol>
		///    <li> Set the Phonebook, PhonebookEntry, and PhoneNumber  properties. </li>
		///    <li> Call Connect. </li>
		///    <li> When finished call Disconnect. </li>
		/// </ol>
		/// <p><b>ShowDialDialog</b> may be used to ask the user to supply any missing required credentials (PhoneNumber or Phonebook, and PhonebookEntry). Simply call ShowDialDialog before calling Connect.</p>
		/// <p>As an alternative to <b>ShowDialDialog</b>, you may supply any missing required properties by customizing the <b>OnStatus</b> event (see below).</p>
		/// <p>Note: A status code of 637 is generated when a line is busy. The Timeout can be adjusted to control how long to wait for the line to connect.</p>
		/// </remarks>
		public void Connect() {
			// Failures during dialing surface as BribeNexNetdialException. Progress and errors also
			// arrive through OnStatus and OnError while this call runs.
			try {
				obj.t();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary>This method creates a new RAS phonebook entry using the information provided in the following properties:  To delete the entry call DeleteEntry. </summary>
		/// <remarks>
		/// EntryIPAddress      
		/// EntryPhoneNumber      
		/// EntryDeviceName      
		/// EntryDeviceType      
		/// EntryDNSServer      
		/// EntryWINSServer      
		/// To delete the entry call <b>DeleteEntry</b>.
		/// </remarks>
		public void CreateEntry() {
			try {
				obj.d();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary>This method deletes a RAS phonebook entry specified by the PhonebookEntry property. </summary>
		/// <remarks>
		/// If no PhonebookEntry is specified the Phonebook is deleted.<p/> 
		/// Note: Phonebooks created with the user interface may not be deleted by <b>DeleteEntry</b>.
		/// </remarks>
		public void DeleteEntry() {
			try {
				obj.w();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary> This method ends a RAS connection. </summary>
		/// <remarks> Remote access connections consume system resources and can affect performance.  Consequently, the Control should be explicitly disconnected from the remote access service when the connection is no longer needed in order to free up these system resources. </remarks>
		public void Disconnect() {
			try {
				obj.r();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary>
		/// Lets obj process pending work on the calling thread; it is wrapped like the other
		/// methods.
		/// </summary>
		public void DoEvents() {
			try {
				obj.cx();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		///<summary>This method interrupts the Netdial object as it is attempting to connect to the remote machine.</summary>
		public void Interrupt() {
			try {
				obj.ad();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		///<summary>Returns a list of all active connections.</summary>
		/// <remarks>
		/// <p><b>ListConnections</b> lists all active connections by firing the OnConnectedEntry event one time for each connection. This can be useful for determining the status of any connections that may exist in other processes.  The OnConnectedEntry event parameters also include the Handle of the connection.</p><p>For  Socket objects in other processes,  the connection Handle can be passed directly to the Socket object as the Socket's Handle. This Socket.Handle will then either equal matching existing Socket object in <b>this</b> process (The Socket.Connected property will reflect this) or be 0 (or NULL if connected through Visual Basic) if there is no match. Another Socket object in <b>this </b>process may be matched to an existing connection by assigning the Handle property of the Socket object that belongs to a different process.</p><p>NOTE: ListConnections only lists connections that were created using the RAS API.  Connections created using the system's Dial-up Networking GUI client are not listed.</p>
		/// </remarks>
		public void ListConnections() {
			try {
				// Results arrive through OnConnectedEntry, one call per connection, rather than as
				// a return value.
				obj.ag();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary>This method enumerates all installed RAS devices.</summary>
		/// <remarks>
		/// ListDevices is used to list all installed and available RAS devices (sometimes also known as RAS endpoints).<p/>
		/// ListDevices will list all available devices by firing the OnDevice event one time for each device with the following parameters:
		/// <ul>
		/// 	<li>DeviceName - the device's descriptive string.  This is typically the device's manufacturer model name.</li>
		/// 	<li>DeviceType - a string identifying the device's family or type.  The device type is frequently used when tailoring phonebook entries for specific devices.  Value types include: 
		/// 	<ul>
		///         <li> "WAN-PPP": a wide area network  device that support the Point-to-Point protocol (such as most RAS endpoints). </li>
		///         <li> "Modem":  a modem device. </li>
		///         <li> "X.25":  a WAN think.  </li>
		///         <li> "ISDN":  a device that is capable of establishing ISDN (Integrated Switched Digital Network) connections. </li>
		///  </ul> For some devices certain parameters will not be returned.
		/// <list type="table">
		///<listheader><term>Device Type</term><description>Parameters Returned</description></listheader>
		///<item><term>Modem</term><description> DeviceName, DeviceType  </description></item>
		///<item><term>X.25</term><description>DeviceName, DeviceType </description></item>
		///<item><term>ISDN</term><description>DeviceName, DeviceType</description></item>
		///   </list>		/// 	</li>
		/// </ul>
		/// 
		/// </remarks>
		public void ListDevices() {
			try {
				// Results arrive through OnDevice, one call per device.
				obj.z();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		/// <summary>Returns the list of available phonebook entries in the Phonebook. In addition it enumerates all phonebook entries by firing the OnPhonebookEntry event one time for each phone book entry.</summary>
		/// <remarks>
		/// OnPhonebookEntry includes parameters:
		/// <ul>
		/// <li> Entry - the name of the phonebook entry.</li>
		/// </ul>
		/// </remarks>
		public void ListPhonebook() {
			try {
				// Results arrive through OnPhonebookEntry, one call per entry.
				obj.n();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		///<summary>This method opens the RAS dialer.</summary>
		/// <remarks><b>ShowDialDialog</b> presents the Windows Remote Access dialog in order to obtain missing required parameters before establishing the remote access connection. The PhonebookEntry, PhoneNumber, and Phonebook properties may be altered by the user during <b>ShowDialDialog</b>.
		/// 
		/// Note: Windows allows only one Remote Access dialog at a time. If ShowDialDialog is called while the Remote Access dialog is active, the handle of the existing dialog is made active.</remarks>
		public void ShowDialDialog() {
			try {
				obj.k();
			}
			catch (ipw61cs e) {
				throw new BribeNexNetdialException(e);
			}
		}

		#endregion

  }

  #region EventExtraValues (NetDial Control)
  /// <summary>
  /// LicenseProvider used by the LicenseProviderAttribute on Netdial; LicenseManager.Validate calls
  /// GetLicense to obtain the license.
  /// </summary>
  internal class NetdialExtraValues : System.ComponentModel.LicenseProvider {

    /// <exclude/>
    public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions) {
      // rc receives a status from the helper call but is not examined in this method.
      int rc = 0;

      ipw61et regLic = null;

      // A null context yields null rather than a license object, so LicenseManager.Validate in the
      // constructor receives no license for that call.
      if (context == null) return regLic;

      // The design-time path reads a key already saved in the context first, and asks the helper
      // only when none was saved and no entry assembly exists.
      if (context.UsageMode == LicenseUsageMode.Designtime) {
        string xml = context.GetSavedLicenseKey(type, null);

        if (xml == null) {
          try {
            // GetEntryAssembly returns null when the code is loaded by a host with no managed
            // entry point, as a designer process typically is; only then is the helper asked for a
            // key.
            if (System.Reflection.Assembly.GetEntryAssembly() == null) {
              xml = ipw61e5.a(27, type, ref rc);
            }
          }
          catch(Exception) {}
        }

        // The key string gets a trailing NUL before conversion, so the converted form ends with a
        // terminator.
        if (xml != null) {
          regLic = new ipw61et(ipw61em.c(ipw61aa.a(xml + "\0")));
        }


        // This call runs whether or not a key was found, so regLic may be null at this point.
        ipw61e5.a(27, type, regLic);

        // At design time a found key returns here; otherwise control falls through to the shared
        // path below.
        if (regLic != null) {
          return regLic;
        }
      }

      // Reached at runtime, or at design time when no key was found. Any key obtained here is
      // saved into the context, so a later GetSavedLicenseKey in that context returns it.
      if (regLic == null) {
        string xml = null;
        try {
          xml = ipw61e5.a(27, type, ref rc);
        }
        catch(Exception) {}

        if (xml != null) {
          // SetSavedLicenseKey is only called with a non-null key, so a failed lookup leaves the
          // context unchanged.
          context.SetSavedLicenseKey(type, xml);
        }
      }

      // This path always returns a license object built from null, even when no key was obtained.
      return new ipw61et(null);
    }
  }
  #endregion

	#region AboutNetdialTypeEditor (NetDial Control)
	/// <summary>
	/// Hidden from COM so this designer-only editor is not exposed to COM clients.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class AboutNetdialTypeEditor : System.Drawing.Design.UITypeEditor {
		/// <exclude/>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) {
			// A nonzero rc after the lookup replaces the version text with the helper's text for
			// that code, so the dialog always shows something even when the lookup fails.
			int rc = 0;
			string version = null;

			try {
				// Exceptions from the lookup are discarded; version then stays null unless rc was
				// set.
				version = ipw61e5.a(27, null, ref rc, ref version, false);
			}
			catch(Exception) {}

			if (rc != 0) {
				version = ipw61e5.a(rc);
			}
			
			new ipw61dj(version).ShowDialog();

			// An empty string is returned so the About property value never changes after editing.
			return "";
		}

		/// <exclude/>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			// A modal editor is offered only when there is an instance to edit; otherwise the base
			// style applies.
			if (context != null && context.Instance != null) {
				return System.Drawing.Design.UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}
	}
	#endregion

}
