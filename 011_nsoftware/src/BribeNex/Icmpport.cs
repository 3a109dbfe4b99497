using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Drawing.Design;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using System.Net;
using System.Net.Sockets;
using System.Web;
namespace nsoftware.BribeNex {
/// <summary>
/// The designer's default event. It must name a real event, so renaming OnReadyToSend means
/// updating this attribute too.
/// </summary>
[System.ComponentModel.DefaultEvent("OnReadyToSend")]
[LicenseProvider(typeof(IcmpportExtraValues))]
/// <summary>An assembly to handle ICMP communications. (Icmpport Class)</summary>
public class Icmpport : Control, ipw61dv {
	/// <summary>
	/// Token for LicenseManager.LockContext, so that only this class can unlock the context it
	/// swaps in.
	/// </summary>
	static private readonly Object licenseManagerLock = new Object();
	public delegate void OnDataInHandler(Object sender, IcmpportDataInEventArgs e);
	public delegate void OnErrorHandler(Object sender, IcmpportErrorEventArgs e);
	public delegate void OnReadyToSendHandler(Object sender, IcmpportReadyToSendEventArgs e);

	internal nsoftware.core.ipw61w obj;
	private License licence = null;

	/// <summary>
	/// Kept apart from GetHttpContext so that the try/catch there can catch a failure to load
	/// System.Web.
	/// </summary>
	private static object GetHttpContextBase(){
		Object context;
		context = HttpContext.Current; 
		return context; 
	}
	// guard against no HttpContext
	private static object GetHttpContext(){
		// Returns null outside ASP.NET, or when HttpContext cannot be reached.
		try { return GetHttpContextBase(); } catch { return null; }
	}
	/// <summary>
	/// True only when the request comes from the server's first resolved address or from 127.0.0.x.
	/// Any failure counts as not local.
	/// </summary>
	private static bool FromLocalHostBase(){
		Object context = GetHttpContext();
		if (context != null){
			try{
				HttpContext ctx = (HttpContext) context; // cast it to something meaningful we can use here
            
				String machineIP;
				// Only the first resolved address is compared. A request from another local
				// interface is not treated as local.
				machineIP = (System.Net.Dns.Resolve (System.Net.Dns.GetHostName())).AddressList[0].ToString();
				if (ctx.Request.UserHostAddress.Equals(machineIP)) {return true;} // local
				// check for loopback too, since they are also local
				if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {return true;} // loopback IN LOCALHOST and relatives ONLY!
			}
			catch (System.Exception) { }
		}
        // Also reached when there is no HttpContext, so desktop use counts as not local.
        return false;
	}
	private static bool FromLocalHost(){
		try { return FromLocalHostBase(); } catch { return false; }
	}// end FromLocalHost()
        
	// ************************************************************************
	// Methods
	// ************************************************************************
	
	public Icmpport() : this(null, null) { }  // 6.1
	/// <summary>
	/// Adding the control to the container first ties its disposal to the container's lifetime.
	/// </summary>
	public Icmpport(IContainer container) : this(container, null) { }  // 6.1
	/// <summary>
	/// A non-null initstr is handed to the key handler instead of running LicenseManager
	/// validation.
	/// </summary>
	public Icmpport(string initstr) : this(null, initstr) { }  // 6.1

	/// <summary>
	/// Order matters: the native object is created before licensing. Native setup errors are
	/// swallowed, so obj may be unusable, and later property calls would then fail.
	/// </summary>
	public Icmpport(IContainer container, string initstr) { // 6.1
		String setstring = initstr;
		if (container != null) {
			container.Add(this);
		}
		// create the native class and set some values
		try {
			// The native object calls back into this instance through ipw61dv to raise events.
			obj = new nsoftware.core.ipw61w(this, this);
			((nsoftware.core.ipw61w) obj).h(0);
			((nsoftware.core.ipw61w) obj).i(0);
			// end initializing native class
			((nsoftware.core.ipw61w) obj).f(ipw61aa.a(""));
		}
		catch (ipw61cs e) { }
		// Licensing runs only when no initstr is given and the request is not local.
		if (setstring != null) {
			ipw61e5.a(16, typeof(Icmpport), setstring); }
		else if ( !FromLocalHost()) {
			// this section only if not fromlocalhost
			if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
				// LicenseManager.CurrentContext is process-wide, so the swap is done under a lock
				// to keep other threads from seeing the temporary context.
				lock (typeof(LicenseManager)) {
					LicenseContext currentContext = LicenseManager.CurrentContext;
					try {
						// A custom context is swapped in for the Validate call. LockContext stops
						// other code from replacing it meanwhile.
						LicenseManager.CurrentContext = new ipw61a8();
						LicenseManager.LockContext(licenseManagerLock);
						LicenseManager.Validate(typeof(Icmpport), this);
					} catch (System.Exception) {
						// A validation failure is not rethrown. The key handler is notified
						// instead.
						int icmpporterrorinfo = 0;
						ipw61e5.a(16, typeof(Icmpport), ref icmpporterrorinfo);
					} finally {
						// The unlock must come before the old context is restored. Restoring while
						// the context is still locked would throw.
						LicenseManager.UnlockContext(licenseManagerLock);
						LicenseManager.CurrentContext = currentContext;
					}
				}
			}
			else {
				// Outside a web request, or at design time, Validate throws on failure and any
				// license is kept so it can be disposed later.
				licence = LicenseManager.Validate(typeof(Icmpport), this); 
			}
		}
	}

	/// <summary>
	/// Releases the license before the native object. obj is dereferenced without a null check.
	/// </summary>
	private void MyDispose() {
		if (licence != null) {
			licence.Dispose();
			licence = null;
		}
		((nsoftware.core.ipw61w) obj).Dispose();
	}
	
	/// <summary>
	/// base.Dispose runs even if native cleanup throws.
	/// </summary>
	public override void Dispose() { // 6.1
		try {
			MyDispose();
		} finally {
			base.Dispose();
		}
	}

	/// <summary>
	/// Format placeholders: {0} is the control, {1} is its ID, {2} is the banner text.
	/// </summary>
	static private string aspxRenderTemplate =
		@"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";
	
	protected override void Render(HtmlTextWriter output) { // 6.1
		// With no HttpContext, which is the designer case, a placeholder box is drawn. At runtime
		// the control renders nothing.
		if (HttpContext.Current == null) { //blank/no output at design time, also have to handle server design-time
			output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Example Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
	}

	// ************************************************************************
	// Properties
	// ************************************************************************
	[Editor(typeof(AboutIcmpportTypeEditor), typeof(UITypeEditor)), ParenthesizePropertyName(true)]
	public string About {
		// Always empty. The property exists so the designer can show the About button.
		get {
			String dynEbn = "";
			return dynEbn; // 6.0
		}
		set { } // do nothing
	}

	/// <summary>Fired when new ICMP messages come in.</summary>
	//
	//    CombinedEventArgs = MessageType, MessageSubType, MessageData, Checksum, SourceAddress
	//
	[Description("Fired when new ICMP messages come in.")]
	public event OnDataInHandler OnDataIn;

	/// <summary>Information about errors during data delivery.</summary>
	//
	//    CombinedEventArgs = ErrorCode, Description
	//
	[Description("Information about errors during data delivery.")]
	public event OnErrorHandler OnError;

	/// <summary>Fired when the component is ready to send data.</summary>
	[Description("Fired when the component is ready to send data.")]
	public event OnReadyToSendHandler OnReadyToSend;

	// The event methods (the methods responsible for firing the events in the client when the
	//  corresponding event occurs in the server. The name will be "On" plus the event name.
	void ipw61dv.a(int messageType, int messageSubType, byte[] messageData, int checksum, ipw61aa sourceAddress) {
		// Handler exceptions are swallowed so they never unwind into the native caller. The event
		// args are only built when someone is subscribed.
		if (OnDataIn != null)
		{
			IcmpportDataInEventArgs rea = new IcmpportDataInEventArgs();
			rea._MessageType = messageType;
			rea._MessageSubType = messageSubType;
			rea._MessageDataB = messageData;
			rea._Checksum = checksum;
			// Converts the native address to a managed string before the handler sees it.
			rea._SourceAddress = ipw61aa.a(sourceAddress);
			
			try { OnDataIn(this, rea); }
			catch { } // don't allow an exception at user level to propagate back into the dll
		}
	}
	/// <summary>
	/// Same pattern as DataIn: no work is done without subscribers, and handler exceptions are
	/// dropped.
	/// </summary>
	void ipw61dv.a(int errorCode, ipw61aa description) {
		if (OnError != null)
		{
			IcmpportErrorEventArgs rea = new IcmpportErrorEventArgs();
			rea._ErrorCode = errorCode;
			rea._Description = ipw61aa.a(description);
			
			try { OnError(this, rea); }
			catch { } // don't allow an exception at user level to propagate back into the dll
		}
	}
	/// <summary>
	/// Carries no data. It only signals that a send can now be made.
	/// </summary>
	void ipw61dv.a() {
		if (OnReadyToSend != null)
		{
			IcmpportReadyToSendEventArgs rea = new IcmpportReadyToSendEventArgs();
			
			try { OnReadyToSend(this, rea); }
			catch { } // don't allow an exception at user level to propagate back into the dll
		}
	}
	
	// ************************************************************************
	// Config/Settings members
	// ************************************************************************
	
	/// <summary>Enables or disables data reception (the <c>DataIn</c> event).</summary>
[Category("ICMPPort"), Description("Enables or disables data reception (the DataIn event)."), DefaultValue(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public bool AcceptData {
	get {
		
		bool value;
		
		
		value = ((nsoftware.core.ipw61w) obj).a4();
		return value;
		
	}
	
	set {
		
		
		
		// Setter failures are rethrown as BribeNexIcmpportException, here and in the other members
		// below.
		try {
			((ipw61dr) obj).i(Convert.ToBoolean(value));
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}

/// <summary>Enables or disables sending and receiving of data.</summary>
[Category("ICMPPort"), Description("Enables or disables sending and receiving of data."), DefaultValue(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public bool Active {
	get {
		
		bool value;
		
		
		value = ((nsoftware.core.ipw61w) obj).z();
		return value;
		
	}
	
	set {
		
		
		
		// Setting true activates the component, and false deactivates it. Native failures surface
		// as BribeNexIcmpportException.
		try {
			((nsoftware.core.ipw61w) obj).c(Convert.ToBoolean(value));
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}

/// <summary>A string of data to be sent to the remote host.  Write-only property.</summary>
[Category("ICMPPort"), Description("A string of data to be sent to the remote host.  Write-only property.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public byte[] DataToSendB {
	set {
		
		
		
		try {
			((nsoftware.core.ipw61w) obj).a(value);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}

/// <summary>A string of data to be sent to the remote host.  Write-only property.</summary>
[Description("A string of data to be sent to the remote host.  Write-only property.")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public string DataToSend {
	set {
		// The string is converted to bytes before sending, so any characters that encoding cannot
		// hold may change.
		byte[] bvalue = nsoftware.core.j2cs.ipw61i.a(value);
		
		try {
			((nsoftware.core.ipw61w) obj).a(bvalue);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}

/// <summary>An overloaded method used to send buffered data to the specified remote host.
/// </summary>
public void SetDataToSend(byte[] value, int offset, int length) {
	
	
	
	// Sends only value[offset .. offset+length). The range is checked by the native layer, not
	// here.
	try {
		((nsoftware.core.ipw61w) obj).c(value, offset, length);
	} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
	
}

/// <summary>If set to <b>True</b>, forces the socket to send data directly to interface (no routing).</summary>
[Category("ICMPPort"), Description("If set to True, forces the socket to send data directly to interface (no routing)."), DefaultValue(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public bool DontRoute {
	get {
		
		bool value;
		
		
		value = ((nsoftware.core.ipw61w) obj).a8();
		return value;
		
	}
	
	set {
		
		
		
		// Has no effect on sockets that are already open unless the native layer applies it again.
		try {
			((ipw61dr) obj).g(Convert.ToBoolean(value));
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}

/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
//The name of the local host or user-assigned IP interface through which connections are initiated or accepted. The LocalHost
//property may be assigned the following values:
//<ul><li><b>Host name or domain -</b> if a name or domain is assigned, the component will resolve the name. If multiple
//IP addresses are assigned to the name, the component will use the first one.</li>
//<li><b>Local IP -</b> if an address such as '127.0.0.1' or 'fe80::9c1e:12de:e565:20a6%11' is assigned to the property,
//the component will attempt to use this local IP.</li>
//<li><b>Empty string -</b> the default address will be used.</li></ul>
//
[Browsable(true), Category("ICMPPort"), DefaultValue(""), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string LocalHost {
	get {
		
		string value;
		
		
		value = ((nsoftware.core.ipw61w) obj).a5();
		return value;
		
		
	}
	
	// The empty string selects the default interface.
	set {
		
		
		try {
			((nsoftware.core.ipw61w) obj).c(value);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
	}
}

/// <summary>The subtype of the ICMP message (part of the ICMP header).</summary>
//The subtype of the ICMP message (part of the ICMP header). The assigned subtypes depend on the message type. 
//
[Browsable(true), Category("ICMPPort"), DefaultValue(0), Description("The subtype of the ICMP message (part of the ICMP header).")]
public int MessageSubType {
	get {
		
		int value;
		
		
		value = ((nsoftware.core.ipw61w) obj).m();
		return value;
		
		
	}
	
	set {
		
		
		try {
			((nsoftware.core.ipw61w) obj).h(value);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
	}
}

/// <summary>The type of the ICMP message (part of the ICMP header).</summary>
//The type of the ICMP message (part of the ICMP header). The component handles the three most common types 
//0 (echo reply), 8 (echo request), and 17 (mask request), as well as 128 (echo request) and 129 (echo reply) in 
//IPv6.
//
[Browsable(true), Category("ICMPPort"), DefaultValue(0), Description("The type of the ICMP message (part of the ICMP header).")]
public int MessageType {
	get {
		
		int value;
		
		
		value = ((nsoftware.core.ipw61w) obj).l();
		return value;
		
		
	}
	
	set {
		
		
		try {
			((nsoftware.core.ipw61w) obj).i(value);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
	}
}

/// <summary>The address of the <c>RemoteHost</c>.  Domain names are resolved to IP addresses.</summary>
//The address of the RemoteHost.  Domain names are resolved to IP addresses.
//
//    Datagram address as expressed in IPv4 (A.B.C.D) dotted or IPv4 compatible IPv6 notations (::ffff:203.0.113.123)
//
//
[Browsable(true), Category("ICMPPort"), DefaultValue(""), Description("The address of the RemoteHost.  Domain names are resolved to IP addresses.")]
public string RemoteHost {
	get {
		
		string value;
		
		
		value = ((nsoftware.core.ipw61w) obj).bb();
		return value;
		
		
	}
	
	set {
		// Converted to the native string type before being passed on.
		ipw61aa bvalue = ipw61aa.a(value);
		
		try {
			((nsoftware.core.ipw61w) obj).f(bvalue);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
	}
}

/// <summary>The time to live (TTL) value for the ICMP packets sent by the component.</summary>
[Category("ICMPPort"), Description("The time to live (TTL) value for the ICMP packets sent by the component."), DefaultValue(0)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
public int TimeToLive {
	get {
		
		int value;
		
		
		value = ((nsoftware.core.ipw61w) obj).bi();
		return value;
		
	}
	
	set {
		
		
		
		try {
			((nsoftware.core.ipw61w) obj).aj(value);
		} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
		
	}
}




#region Config Methods
/// <summary>Sets or retrieves a configuration setting.</summary>
public string Config(string configurationString) {
	try {
		// The string goes in, and the reply is converted back. An unknown setting surfaces as
		// BribeNexIcmpportException.
		string str = ipw61aa.a(((nsoftware.core.ipw61w) obj).bi(ipw61aa.a(configurationString)));
		return str;
	} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
}
#endregion


#region DoEvents Method
/// <summary>Processes events from the internal message queue.</summary>
public void DoEvents() {
	// Pumps queued native events, so handlers fire on the calling thread.
	try {
		((nsoftware.core.ipw61w) obj).cx();
	} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
}
#endregion

#region Send Method
/// <summary>Sends data to the address specified by <c>RemoteHost</c>.</summary>
public void Send(byte[] text) {
	// Sends the buffer to RemoteHost.
	try {
		((ipw61dr) obj).h(text);
	} catch (ipw61cs e) { throw new BribeNexIcmpportException(e); }
}
#endregion

}

}
