namespace nsoftware.BribeNex {
	using System;
	using System.Threading;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Web.UI;

    using nsoftware.core;
    using nsoftware.core.j2cs;
    using ipw61aa = nsoftware.core.j2cs.ipw61aa;
    using ipw61i = nsoftware.core.j2cs.ipw61i;

	/// <summary>The BribeNex SNMP Manager Control allows an application to send and receive SNMP messages.</summary>
	/// <remarks>
	/// <para>
	/// The Snmp Manager Control allows an application to perform SNMP (Simple Network Management Protocol) management tasks.  In addition to standard requests, it also provides support for querying a device's SNMPv3 identifiers.  The Community property is used when sending version (SNMP) packets.  The Password and User properties are used when sending version 3 (SNMPv3) packets.
	/// </para>
	/// 
	/// </remarks>
	[DefaultEvent("OnTrap")]
	[LicenseProvider(typeof(SnmpmgrExtraValues))]
	public class Snmpmgr : System.Web.UI.Control , nsoftware.core.ipw61u {
	  	
	  	
		// Instance of core class.
		internal ipw61br obj;
		
		// Instance of licensing class.
		private License lob;

		// The events supported by the component.
		private OnBadPacketHandler onBadPacketHandler; 
		private OnDiscoveryRequestHandler onDiscoveryRequestHandler; 
		private OnDiscoveryResponseHandler onDiscoveryResponseHandler; 
		private OnErrorHandler onErrorHandler; 
		private OnInformRequestHandler onInformRequestHandler; 
		private OnPacketTraceHandler onPacketTraceHandler; 
		private OnReportHandler onReportHandler; 
		private OnResponseHandler onResponseHandler; 
		private OnTrapHandler onTrapHandler; 

		public delegate void OnBadPacketHandler(object sender, SnmpmgrBadPacketEventArgs e);
		public delegate void OnDiscoveryRequestHandler(object sender, SnmpmgrDiscoveryRequestEventArgs e);
		public delegate void OnDiscoveryResponseHandler(object sender, SnmpmgrDiscoveryResponseEventArgs e);
		public delegate void OnErrorHandler(object sender, SnmpmgrErrorEventArgs e);
		public delegate void OnInformRequestHandler(object sender, SnmpmgrInformRequestEventArgs e);
		public delegate void OnPacketTraceHandler(object sender, SnmpmgrPacketTraceEventArgs e);
		public delegate void OnReportHandler(object sender, SnmpmgrReportEventArgs e);
		public delegate void OnResponseHandler(object sender, SnmpmgrResponseEventArgs e);
		public delegate void OnTrapHandler(object sender, SnmpmgrTrapEventArgs e);

		private static object GetHttpContextBase() {
			object httpContext;
			
			httpContext = System.Web.HttpContext.Current;
			
			return httpContext;
		}
		
		/// <summary>
		/// Every failure to read HttpContext.Current becomes null, so callers only ever have to
		/// test for null.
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
			object httpContext;
			System.Web.HttpContext httpCtx;
			string localhost;
			httpContext = GetHttpContext();
			if(httpContext != null) {
				try {
					httpCtx = (System.Web.HttpContext)httpContext;
					// Only the first address that the local host name resolves to is compared. A
					// host with several interfaces can therefore fail to match a request that came
					// from one of its other addresses.
					localhost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					// put this in a try-catch so if UserHostAddress isn't there it still works
					if(httpCtx.Request.UserHostAddress.Equals(localhost)) return true;
					// This is a prefix test on the text form, so any 127.0.0.x address matches,
					// but an IPv6 loopback such as ::1 does not.
					if(httpCtx.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
				}
				catch(System.Exception) {
						// if HttpContext exists but fails then if it's on the web we're likely in trouble
				}
			}
			// No HttpContext, or any exception while resolving or comparing, counts as not local.
			return false;
		}
		
		/// <summary>
		/// This wrapper turns any exception into false, so the caller never has to guard the check.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch {
				return false;
			}
		}

		///<include file='CommonProperties.xml' path='docs/members[@name="about"]/*'/> 
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutSnmpmgrTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string About {
			// This property always reads as empty and ignores assignment. It exists only so the
			// designer can attach its editor.
			get { return ""; }
			set { }
		}
		 
		private static readonly object licenseManagerLock = new object();

		///<summary> This constructor is used to initialize the class.</summary>
		public Snmpmgr() : this(null, null) {}

		///<summary> This constructor is used to initialize the class.</summary>
		public Snmpmgr(IContainer container) : this(container, null) {}

		///<summary> This constructor is used to initialize the class.</summary>
		public Snmpmgr(string initstr) : this(null, initstr) {}

		///<summary> This constructor is used to initialize the class.</summary>
		public Snmpmgr(IContainer container, string initstr) {

			// The control is added to the container before the core object exists, so the
			// container holds it even if the setup below throws.
			string sInitString = initstr; if (container != null) container.Add(this);

			// A core exception during setup is swallowed. The control then stays in the container
			// with whatever defaults had been applied before the failure.
			try {
				// Create instance of core class.
				obj = new ipw61br(this, this);
				
				// The indexers keep a reference to this core instance; they must be built after it
				// and will not follow a later replacement of obj.
				_ObjId = new ObjIdIndexer(obj);
				_ObjType = new ObjTypeIndexer(obj);
				_ObjValue = new ObjValueIndexer(obj);
				_ObjValueB = new ObjValueBIndexer(obj);

				// Set any properties that need changing.
				obj.b(ipw61aa.a("public"));
				// This and the call two lines down share the name g but take different argument
				// types; one sets LocalEngineIdB and the other sets Password, as their setters
				// show.
				obj.g(new byte[] {});
				obj.ak(162);
				obj.g(ipw61aa.a(""));
				obj.x(0);
				obj.e(new byte[] {});
				obj.z(0);
				obj.f(ipw61aa.a(""));
				obj.ag(161);
				obj.ad(2);
				obj.al(60);
				obj.c(ipw61aa.a(""));
			}
			catch (ipw61cs) {
			}
			
			// An init string always takes precedence: it goes to the helper, and the
			// LicenseManager path below is never reached.
			if (sInitString != null) {
				ipw61e5.a(64, typeof(Snmpmgr), sInitString);
			}
			else {
				// this section is for web controls since the 1.1 design connectivity won't support RT licensing and is a no-op
				if(!FromLocalHost()) {
					// Only a live web request outside design time takes this path; validation runs
					// against a substituted licence context, and a failure is reported through the
					// helper below instead of being thrown, so construction still completes.
					if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime) {
						LicenseContext temp;
						int invalid = 0;
						  // Locking on the LicenseManager type serialises the swap of the
						  // process-wide CurrentContext, so two controls built on different
						  // request threads cannot see each other's substituted context.
						  lock (typeof(LicenseManager)) {
						   // The caller's context is saved here and put back in the finally block,
						   // so code that runs after this constructor never sees the substituted
						   // context.
						   temp = LicenseManager.CurrentContext;
						   try {
						   		LicenseManager.CurrentContext = new ipw61a8();
						   		// LockContext stops other code from replacing CurrentContext while
						   		// Validate runs; it is paired with UnlockContext on the same key
						   		// object in the finally block.
						   		LicenseManager.LockContext(licenseManagerLock);
								LicenseManager.Validate(typeof(Snmpmgr), this);
						   }
						   catch (System.Exception) {
						   		// The flag is reset to 0 before every report, so the helper always
						   		// receives the same starting value whatever an earlier failure
						   		// left in it.
						   		invalid = 0;
								ipw61e5.a(64, typeof(Snmpmgr), ref invalid);
						   }
						   finally {
						   		// Unlock has to come before CurrentContext is restored, because
						   		// LicenseManager refuses to change a locked context.
						   		LicenseManager.UnlockContext(licenseManagerLock);
					      		LicenseManager.CurrentContext = temp;
					      	}
						  }
					}
					else 
						lob = LicenseManager.Validate(typeof(Snmpmgr), this);
				}
			}
		}

		// Shuts down the component, freeing all resources.
		private void MyDispose() { 
			// Free the license, if any.
			if (lob != null) {
				// The licence is released and cleared first, so a second Dispose call skips it.
				// The core object is disposed on every call.
				lob.Dispose();
				lob = null;
			}

			// Call the cleanup function for the core class.
			obj.Dispose(); 
		}


		///<summary> Shuts down the component, freeing all resources.</summary>
		///<remarks> The Dispose method frees all allocated resources, and prepares for garbage collection.</remarks>  
		public override void Dispose() { 
			// base.Dispose runs in finally, so the Control is still disposed when the core cleanup
			// throws.
			try { 
				MyDispose(); 
			} 
    		finally { 
    			base.Dispose();
		    } 
		} 
		
		protected override void Render(HtmlTextWriter output)
		{
			// The placeholder table is only written when no HttpContext exists, as in a designer.
			// During a real request the control renders nothing.
			if(System.Web.HttpContext.Current == null)
				output.Write(string.Format(aspxRenderTemplate, this, ID, "IP*Works! V6 from Northwind Components - <a href='http://www.components.example/'>www.components.example</a>."));
		}
		/// <summary>
		/// {0} is the control itself (its ToString), {1} its ID and {2} the text passed from
		/// Render. The doubled quotes are escapes inside the verbatim string.
		/// </summary>
		private static string aspxRenderTemplate = 
			  @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";


		/// <summary>
		/// This event is fired for erroneous and/or malformed messages.
		/// </summary>
		/// <include file='Snmpmgr_OnBadPacketEventArgs.xml' path='docs/members[@name="badpacket"]/*'/>
		[Description("Fired for erroneous and/or malformed messages.")]
		public event OnBadPacketHandler OnBadPacket { 
			// Synchronized accessors lock on the instance, so adding and removing handlers from
			// several threads cannot lose a subscriber.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onBadPacketHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onBadPacketHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when an SNMPv3 discovery packet is received.
		/// </summary>
		/// <include file='Snmpmgr_OnDiscoveryRequestEventArgs.xml' path='docs/members[@name="discoveryrequest"]/*'/>
		/// <remarks>
		/// SNMPv3 requires participating nodes to maintain knowledge of each other's identities.  This is how one node obtains information about other nodes' identities (EngineID, EngineBoots, and EngineTime values).
		/// 
		/// Discovery can occur in two ways: by a node arbitrarily discovering another node and asking it's identity information via sending a DiscoveryRequest packet, or by a node receiving a DiscoveryRequest packet from another and deciding how to respond.  In the second case, the OnDiscoveryRequest event will fire.
		/// 
		/// In the case that the discovered node does wish to respond to the request, it should respond with a ReportMessage packet containing its identity information.  This response can be accomplished manually in a single iteration of the event, or perhaps by using another SNMPMgr component instance.  This event provides a Respond flag to support the manual case.
		/// 
		/// Note that every node constructs its local USM list (list of trusted identities) via the discovery process.  Therefore when a node is discovered by another, it is recommended to respond in order to enable the second node to participate in the USM protocol.  Since Respond is initialized to True in the event arguments, the user only needs to act to prevent a response in the undesireable case.
		/// </remarks>
		[Description("Fired when an SNMPv3 discovery packet is received.")]
		public event OnDiscoveryRequestHandler OnDiscoveryRequest { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onDiscoveryRequestHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onDiscoveryRequestHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when an SNMPv3 discovery response is received.
		/// </summary>
		/// <include file='Snmpmgr_OnDiscoveryResponseEventArgs.xml' path='docs/members[@name="discoveryresponse"]/*'/>
		/// <remarks>
		/// If Discover has been called, and the event fires with the fields of interest equal to 0, the destination of the Discover appears to be an SNMPv1/v2 agent.
		/// </remarks>
		[Description("Fired when an SNMPv3 discovery response is received.")]
		public event OnDiscoveryResponseHandler OnDiscoveryResponse { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onDiscoveryResponseHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onDiscoveryResponseHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when information about an errors during data delivery is available.
		/// </summary>
		/// <include file='Snmpmgr_OnErrorEventArgs.xml' path='docs/members[@name="error"]/*'/>
		/// <remarks>
		/// The Snmp Manager Control can fire the Error event from within several of the class' methods:
		/// DoEvents, Interrupt, Reset, and Send[X]Request.
		/// 
		/// If an error occurs within the class (such as an expected resource becoming unavailable or unrecoverable),
		/// the component may fire this event.  Often this event will be fired as a result of another
		/// event (such as ConnectionStatus).  Error Codes equal to 10000 and greater are considered
		/// critical.  Please see the ConnectionStatus event for information about the impact of common errors on
		/// the SNMP Manager Control.
		/// </remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onErrorHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onErrorHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when an InformRequest packet is received.
		/// </summary>
		/// <include file='Snmpmgr_OnInformRequestEventArgs.xml' path='docs/members[@name="informrequest"]/*'/>
		[Description("Fired when an InformRequest packet is received.")]
		public event OnInformRequestHandler OnInformRequest { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onInformRequestHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onInformRequestHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired for every packet sent or received.
		/// </summary>
		/// <include file='Snmpmgr_OnPacketTraceEventArgs.xml' path='docs/members[@name="packettrace"]/*'/>
		[Description("Fired for every packet sent or received.")]
		public event OnPacketTraceHandler OnPacketTrace { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onPacketTraceHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onPacketTraceHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when a Report packet is received.
		/// </summary>
		/// <include file='Snmpmgr_OnReportEventArgs.xml' path='docs/members[@name="report"]/*'/>
		[Description("Fired when a Report packet is received.")]
		public event OnReportHandler OnReport { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onReportHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onReportHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when a GetResponse packet is received.
		/// </summary>
		/// <include file='Snmpmgr_OnResponseEventArgs.xml' path='docs/members[@name="response"]/*'/>
		[Description("Fired when a GetResponse packet is received.")]
		public event OnResponseHandler OnResponse { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onResponseHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onResponseHandler -= value; }
		}
		 
		/// <summary>
		/// This event is fired when a SNMP trap packet is received.
		/// </summary>
		/// <include file='Snmpmgr_OnTrapEventArgs.xml' path='docs/members[@name="trap"]/*'/>
		[Description("Fired when a SNMP trap packet is received.")]
		public event OnTrapHandler OnTrap { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { onTrapHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { onTrapHandler -= value; }
		}
		 

		/// <summary>
		/// The core calls this while parsing a packet it rejects. Report is passed in and out
		/// through a one-element array; when no handler is attached the array is left alone and the
		/// core's own value stands.
		/// </summary>
		void ipw61u.a(byte[] packet, ipw61aa sourceAddress, int sourcePort, int errorCode, ipw61aa errorDescription, bool[] report) { 
			if (onBadPacketHandler != null)  {
				SnmpmgrBadPacketEventArgs e = new SnmpmgrBadPacketEventArgs();
				e._PacketB = (byte[])(packet);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				e._ErrorCode = (int)(errorCode);
				e._ErrorDescription = ipw61aa.a(errorDescription);
				// Only element 0 is read or written; the core reads it back after the call
				// returns.
				e._Report = (bool)(report[0]);
				// Handler exceptions are swallowed so a faulty subscriber cannot stop the core
				// from processing packets. The same rule holds for every event below.
				try {
					onBadPacketHandler(this, e);
				} catch { }
				// Whatever the handler left in Report, including an unchanged value after it
				// threw, goes back to the core.
				report[0] = e._Report;
			}
		} 

		/// <summary>
		/// Respond starts with the value the core passes in. Setting it to false in the handler is
		/// how a reply to the discovery is suppressed.
		/// </summary>
		void ipw61u.a(byte[] engineId, int engineBoots, int engineTime, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, bool[] respond) { 
			if (onDiscoveryRequestHandler != null)  {
				SnmpmgrDiscoveryRequestEventArgs e = new SnmpmgrDiscoveryRequestEventArgs();
				e._EngineIdB = (byte[])(engineId);
				e._EngineBoots = (int)(engineBoots);
				e._EngineTime = (int)(engineTime);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				e._Respond = (bool)(respond[0]);
				try {
					onDiscoveryRequestHandler(this, e);
				} catch { }
				// The handler's choice is written back through the array, and the core reads it
				// when the callback returns.
				respond[0] = e._Respond;
			}
		} 

		/// <summary>
		/// This overload differs from the discovery request one only by the missing respond array,
		/// so the event cannot ask for a reply.
		/// </summary>
		void ipw61u.a(byte[] engineId, int engineBoots, int engineTime, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort) { 
			if (onDiscoveryResponseHandler != null)  {
				SnmpmgrDiscoveryResponseEventArgs e = new SnmpmgrDiscoveryResponseEventArgs();
				e._EngineIdB = (byte[])(engineId);
				e._EngineBoots = (int)(engineBoots);
				e._EngineTime = (int)(engineTime);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				try {
					onDiscoveryResponseHandler(this, e);
				} catch { }
			}
		} 

		void ipw61u.a(int errorCode, ipw61aa description) { 
			if (onErrorHandler != null)  {
				SnmpmgrErrorEventArgs e = new SnmpmgrErrorEventArgs();
				e._ErrorCode = (int)(errorCode);
				e._Description = ipw61aa.a(description);
				try {
					onErrorHandler(this, e);
				} catch { }
			}
		} 

		/// <summary>
		/// ErrorIndex and ErrorStatus go both ways: the handler can set them for the reply the core
		/// builds to the inform. Other fields are read-only copies.
		/// </summary>
		void ipw61u.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, ipw61aa errorDescription) { 
			if (onInformRequestHandler != null)  {
				SnmpmgrInformRequestEventArgs e = new SnmpmgrInformRequestEventArgs();
				e._RequestId = (int)(requestId);
				e._SNMPVersion = (int)(SNMPVersion);
				e._Community = ipw61aa.a(community);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				e._ErrorIndex = (int)(errorIndex[0]);
				e._ErrorStatus = (int)(errorStatus[0]);
				e._ErrorDescription = ipw61aa.a(errorDescription);
				try {
					onInformRequestHandler(this, e);
				} catch { }
				// Index and status are written back even when the handler threw, so a partly
				// updated pair can reach the core.
				errorIndex[0] = e._ErrorIndex;
				errorStatus[0] = e._ErrorStatus;
			}
		} 

		/// <summary>
		/// Packet bytes are handed to the handler without being copied. Changes made inside the
		/// handler therefore act on the core's buffer.
		/// </summary>
		void ipw61u.a(byte[] packet, int direction, ipw61aa packetAddress, int packetPort) { 
			if (onPacketTraceHandler != null)  {
				SnmpmgrPacketTraceEventArgs e = new SnmpmgrPacketTraceEventArgs();
				e._PacketB = (byte[])(packet);
				e._Direction = (int)(direction);
				e._PacketAddress = ipw61aa.a(packetAddress);
				e._PacketPort = (int)(packetPort);
				try {
					onPacketTraceHandler(this, e);
				} catch { }
			}
		} 

		/// <summary>
		/// Report and Response (the b overload below) carry identical arguments; only the interface
		/// method name decides which event is raised.
		/// </summary>
		void ipw61u.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int errorIndex, int errorStatus, ipw61aa errorDescription) { 
			if (onReportHandler != null)  {
				SnmpmgrReportEventArgs e = new SnmpmgrReportEventArgs();
				e._RequestId = (int)(requestId);
				e._SNMPVersion = (int)(SNMPVersion);
				e._Community = ipw61aa.a(community);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				e._ErrorIndex = (int)(errorIndex);
				e._ErrorStatus = (int)(errorStatus);
				e._ErrorDescription = ipw61aa.a(errorDescription);
				try {
					onReportHandler(this, e);
				} catch { }
			}
		} 

		/// <summary>
		/// This is the b method of the interface, not a. Renaming it or swapping it with the Report
		/// callback would route GetResponse packets to OnReport.
		/// </summary>
		void ipw61u.b(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa sourceAddress, int sourcePort, int errorIndex, int errorStatus, ipw61aa errorDescription) { 
			if (onResponseHandler != null)  {
				SnmpmgrResponseEventArgs e = new SnmpmgrResponseEventArgs();
				e._RequestId = (int)(requestId);
				e._SNMPVersion = (int)(SNMPVersion);
				e._Community = ipw61aa.a(community);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				e._ErrorIndex = (int)(errorIndex);
				e._ErrorStatus = (int)(errorStatus);
				e._ErrorDescription = ipw61aa.a(errorDescription);
				try {
					onResponseHandler(this, e);
				} catch { }
			}
		} 

		/// <summary>
		/// TimeStamp is passed through as the core supplies it, with no conversion to a clock time.
		/// </summary>
		void ipw61u.a(int requestId, int SNMPVersion, ipw61aa community, ipw61aa user, int securityLevel, ipw61aa trapOID, int timeStamp, ipw61aa sourceAddress, int sourcePort) { 
			if (onTrapHandler != null)  {
				SnmpmgrTrapEventArgs e = new SnmpmgrTrapEventArgs();
				e._RequestId = (int)(requestId);
				e._SNMPVersion = (int)(SNMPVersion);
				e._Community = ipw61aa.a(community);
				e._User = ipw61aa.a(user);
				e._SecurityLevel = (int)(securityLevel);
				e._TrapOID = ipw61aa.a(trapOID);
				e._TimeStamp = (int)(timeStamp);
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = (int)(sourcePort);
				try {
					onTrapHandler(this, e);
				} catch { }
			}
		} 

		// Component properties
		
		/// <summary>
		/// Enables or disables data reception.
		/// </summary>
		/// <include file='Snmpmgr_AcceptData.xml' path='docs/members[@name="acceptdata"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Enables or disables data reception.")]
		[DefaultValueAttribute(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool AcceptData { 
			get {
				// Every getter reads the core directly, so values can change between reads when
				// packets arrive.
				return obj.a4();
			}
			set {
				try {
					((ipw61dr)obj).i(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// Enables or disables sending and receiving of SNMP packets.
		/// </summary>
		/// <include file='Snmpmgr_Active.xml' path='docs/members[@name="active"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Enables or disables sending and receiving of SNMP packets.")]
		[DefaultValueAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool Active { 
			get {
				return obj.z();
			}
			set {
				try {
					// Setting Active is where setup and binding problems show up, raised as
					// BribeNexSnmpmgrException.
					obj.c(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The authentication protocol used for SNMPv3 packets.
		/// </summary>
		/// <include file='Snmpmgr_AuthenticationProtocol.xml' path='docs/members[@name="authenticationprotocol"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The authentication protocol used for SNMPv3 packets.")]
		[DefaultValueAttribute(SnmpmgrAuthenticationProtocols.aprtMD5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SnmpmgrAuthenticationProtocols AuthenticationProtocol { 
			get {
				// The core integer is cast to the enum without a range check, so an unknown value
				// comes out as an undefined enum member instead of an error.
				return (SnmpmgrAuthenticationProtocols)(obj.w());
			}
			set {
				try {
					obj.q((int)value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The community string used to authenticate SNMP packets.
		/// </summary>
		/// <include file='Snmpmgr_Community.xml' path='docs/members[@name="community"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The community string used to authenticate SNMP packets.")]
		[DefaultValueAttribute("public")]
		[Browsable(true)]
		public string Community { 
			get {
				// Each string property converts through ipw61aa on the way in and out; it is the
				// same conversion the constructor uses for its defaults.
				return ipw61aa.a(obj.p());
			}
			set {
				try {
					obj.b(ipw61aa.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// Description of the status code for the last SNMP packet received by the component.
		/// </summary>
		/// <include file='Snmpmgr_ErrorDescription.xml' path='docs/members[@name="errordescription"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Description of the status code for the last SNMP packet received by the component.")]
		[DefaultValueAttribute("0")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string ErrorDescription { 
			get {
				// Read-only: reflects the last received packet and cannot be set to clear it.
				return ipw61aa.a(obj.av());
			}
		}
		 
		/// <summary>
		/// Index of the first variable (object) that caused an error from the last SNMP response.
		/// </summary>
		/// <include file='Snmpmgr_ErrorIndex.xml' path='docs/members[@name="errorindex"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Index of the first variable (object) that caused an error from the last SNMP response.")]
		[DefaultValueAttribute(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ErrorIndex { 
			get {
				return obj.ae();
			}
		}
		 
		/// <summary>
		/// Status code for the last SNMP packet received by the component.
		/// </summary>
		/// <include file='Snmpmgr_ErrorStatus.xml' path='docs/members[@name="errorstatus"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Status code for the last SNMP packet received by the component.")]
		[DefaultValueAttribute(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ErrorStatus { 
			get {
				return obj.q();
			}
		}
		 
		/// <summary>
		/// The Engine Id of the SNMP Manager.
		/// </summary>
		/// <include file='Snmpmgr_LocalEngineId.xml' path='docs/members[@name="localengineid"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The Engine Id of the SNMP Manager.")]
		[Browsable(false)]
		public byte[] LocalEngineIdB { 
			get {
				// The byte form and the string form below share one core value; setting either one
				// replaces the other.
				return obj.ay();
			}
			set {
				try {
					obj.g(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		[DescriptionAttribute("The Engine Id of the SNMP Manager.")]
		[Browsable(true)]
		public string LocalEngineId { 
			get {
				// The string form goes through ipw61i, not ipw61aa, so its text encoding differs
				// from that of Community and User.
				return ipw61i.a(obj.ay());
			}
			set {
				try {
					obj.g(ipw61i.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// Only value[offset..offset+length) is handed to the core; checking the bounds is left to
		/// the core call.
		/// </summary>
		public void SetLocalEngineId(byte[] value, int offset, int length) {
			try {
				obj.b(value, offset, length);
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		/// <include file='CommonProperties.xml' path='docs/members[@name="localhost"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValueAttribute("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string LocalHost { 
			get {
				return obj.a5();
			}
			set {
				try {
					((ipw61dr)obj).c(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The UDP port in the local host where the SNMP Manager is bound to.
		/// </summary>
		/// <include file='Snmpmgr_LocalPort.xml' path='docs/members[@name="localport"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The UDP port in the local host where the SNMP Manager is bound to.")]
		[DefaultValueAttribute(162)]
		[Browsable(true)]
		public int LocalPort { 
			get {
				return obj.be();
			}
			set {
				try {
					obj.ak(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// Number of objects in the current request.
		/// </summary>
		/// <include file='Snmpmgr_ObjCount.xml' path='docs/members[@name="objcount"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Number of objects in the current request.")]
		[DefaultValueAttribute(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ObjCount { 
			get {
				// Lowering ObjCount changes the range the Obj* indexers accept; its effect on
				// existing entries is left to the core.
				return obj.@as();
			}
			set {
				try {
					obj.ac(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		#region ObjIdIndexer
		/// <summary>
		/// The index is passed straight to the core with no check here; a bad index comes back as
		/// BribeNexSnmpmgrException.
		/// </summary>
		public class ObjIdIndexer {

			private ipw61br obj;

			internal ObjIdIndexer(object obj) {
				this.obj = (ipw61br)obj;
			}

			/// <summary>
			/// The instance number.
			/// </summary>
			/// <include file='Snmpmgr_ObjId.xml' path='docs/members[@name="objid"]/*'/>
			public string this[int index] {
				get {
					try {
						return ipw61aa.a(obj.aa(index));
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
				set {
					try {
						obj.b(index, ipw61aa.a(value));
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
			}
		}

		private ObjIdIndexer _ObjId;

		/// <summary>
		/// The setter lets callers swap the indexer; a replacement built on another core instance
		/// would point this property at that core.
		/// </summary>
		public ObjIdIndexer ObjId {
			get { return _ObjId; }
			set { _ObjId = value; }
		}	
		#endregion		 
		#region ObjTypeIndexer
		public class ObjTypeIndexer {

			private ipw61br obj;

			internal ObjTypeIndexer(object obj) {
				this.obj = (ipw61br)obj;
			}

			/// <summary>
			/// The instance number.
			/// </summary>
			/// <include file='Snmpmgr_ObjType.xml' path='docs/members[@name="objtype"]/*'/>
			public SnmpmgrObjTypes this[int index] {
				get {
					try {
						// Cast without validation, as with AuthenticationProtocol.
						return (SnmpmgrObjTypes)obj.ab(index);
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
				set {
					try {
						obj.c(index, (int)value);
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
			}
		}

		private ObjTypeIndexer _ObjType;

		public ObjTypeIndexer ObjType {
			get { return _ObjType; }
			set { _ObjType = value; }
		}	
		#endregion		 
		#region ObjValueBIndexer
		public class ObjValueBIndexer {

			private ipw61br obj;

			internal ObjValueBIndexer(object obj) {
				this.obj = (ipw61br)obj;
			}

			/// <summary>
			/// The instance number.
			/// </summary>
			/// <include file='Snmpmgr_ObjValueB.xml' path='docs/members[@name="objvalueb"]/*'/>
			public byte[] this[int index] {
				get {
					try {
						// Raw bytes of the object value; ObjValue reads the same storage as text.
						return obj.w(index);
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
				set {
					try {
						obj.a(index, value);
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
			}
		}

		private ObjValueBIndexer _ObjValueB;

		public ObjValueBIndexer ObjValueB {
			get { return _ObjValueB; }
			set { _ObjValueB = value; }
		}	

		public class ObjValueIndexer {

			private ipw61br obj;

			internal ObjValueIndexer(object obj) {
				this.obj = (ipw61br)obj;
			}

			/// <summary>
			/// The instance number.
			/// </summary>
			/// <include file='Snmpmgr_ObjValue.xml' path='docs/members[@name="objvalue"]/*'/>
			public string this[int index] {
				get {
					try {
						// Text view of the same bytes as ObjValueB, converted through ipw61i both
						// ways.
						return ipw61i.a(obj.w(index));
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
				set {
					try {
						obj.a(index, ipw61i.a(value));
					}
					catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
				}
			}
		}

		private ObjValueIndexer _ObjValue;

		public ObjValueIndexer ObjValue {
			get { return _ObjValue; }
			set { _ObjValue = value; }
		}	
		#endregion		 
		/// <summary>
		/// The password used for SNMPv3 authentication.
		/// </summary>
		/// <include file='Snmpmgr_Password.xml' path='docs/members[@name="password"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The password used for SNMPv3 authentication.")]
		[DefaultValueAttribute("")]
		[Browsable(true)]
		public string Password { 
			get {
				return ipw61aa.a(obj.az());
			}
			set {
				try {
					// Stored through the core's g(string) overload, not the byte-array g used for
					// LocalEngineIdB.
					obj.g(ipw61aa.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The remote engine boots (SNMPv3).
		/// </summary>
		/// <include file='Snmpmgr_RemoteEngineBoots.xml' path='docs/members[@name="remoteengineboots"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The remote engine boots (SNMPv3).")]
		[DefaultValueAttribute(0)]
		[Browsable(true)]
		public int RemoteEngineBoots { 
			get {
				return obj.au();
			}
			set {
				try {
					obj.x(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The Engine Id of the remote agent.
		/// </summary>
		/// <include file='Snmpmgr_RemoteEngineId.xml' path='docs/members[@name="remoteengineid"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The Engine Id of the remote agent.")]
		[Browsable(false)]
		public byte[] RemoteEngineIdB { 
			get {
				return obj.al();
			}
			set {
				try {
					obj.e(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		[DescriptionAttribute("The Engine Id of the remote agent.")]
		[Browsable(true)]
		public string RemoteEngineId { 
			get {
				return ipw61i.a(obj.al());
			}
			set {
				try {
					obj.e(ipw61i.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		public void SetRemoteEngineId(byte[] value, int offset, int length) {
			try {
				obj.a(value, offset, length);
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		/// <summary>
		/// The remote engine time (SNMPv3).
		/// </summary>
		/// <include file='Snmpmgr_RemoteEngineTime.xml' path='docs/members[@name="remoteenginetime"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The remote engine time (SNMPv3).")]
		[DefaultValueAttribute(0)]
		[Browsable(true)]
		public int RemoteEngineTime { 
			get {
				return obj.ai();
			}
			set {
				try {
					obj.z(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The address of the remote host.  Domain names are resolved to IP addresses.
		/// </summary>
		/// <include file='Snmpmgr_RemoteHost.xml' path='docs/members[@name="remotehost"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The address of the remote host.  Domain names are resolved to IP addresses.")]
		[DefaultValueAttribute("")]
		[Browsable(true)]
		public string RemoteHost { 
			get {
				// The getter returns core text without the ipw61aa conversion the setter applies;
				// a value may not read back exactly as it was written.
				return obj.bb();
			}
			set {
				try {
					obj.f(ipw61aa.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The UDP port where the remote SNMP agent is listening.
		/// </summary>
		/// <include file='Snmpmgr_RemotePort.xml' path='docs/members[@name="remoteport"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The UDP port where the remote SNMP agent is listening.")]
		[DefaultValueAttribute(161)]
		[Browsable(true)]
		public int RemotePort { 
			get {
				return obj.bd();
			}
			set {
				try {
					obj.ag(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The request-id to mark outgoing packets with.
		/// </summary>
		/// <include file='Snmpmgr_RequestId.xml' path='docs/members[@name="requestid"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The request-id to mark outgoing packets with.")]
		[DefaultValueAttribute(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int RequestId { 
			get {
				return obj.aj();
			}
			set {
				try {
					obj.m(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// Version of SNMP used for outgoing requests.
		/// </summary>
		/// <include file='Snmpmgr_SNMPVersion.xml' path='docs/members[@name="snmpversion"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("Version of SNMP used for outgoing requests.")]
		[DefaultValueAttribute(SnmpmgrSNMPVersions.vtSNMPv2)]
		[Browsable(true)]
		public SnmpmgrSNMPVersions SNMPVersion { 
			get {
				// Values the enum does not define still cast without error.
				return (SnmpmgrSNMPVersions)(obj.g());
			}
			set {
				try {
					obj.ad((int)value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// A timeout for the component.
		/// </summary>
		/// <include file='Snmpmgr_Timeout.xml' path='docs/members[@name="timeout"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("A timeout for the component.")]
		[DefaultValueAttribute(60)]
		[Browsable(true)]
		public int Timeout { 
			get {
				return obj.cy();
			}
			set {
				try {
					obj.al(value);
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		 
		/// <summary>
		/// The user name used for SNMPv3 authentication.
		/// </summary>
		/// <include file='Snmpmgr_User.xml' path='docs/members[@name="user"]/*'/>
		[CategoryAttribute("SNMPMgr")]
		[DescriptionAttribute("The user name used for SNMPv3 authentication.")]
		[DefaultValueAttribute("")]
		[Browsable(true)]
		public string User { 
			get {
				return ipw61aa.a(obj.ac());
			}
			set {
				try {
					obj.c(ipw61aa.a(value));
				}
				catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
			}
		}
		
		/**
		* Lets you set any configuration option for the component. Also
		* can be used to query current settings of the component. For most component properties
		* there are equivalent configuration settings of form Configuration.Component.PropertyName .
		*/
		public string Config(string configurationString) {
			try {
				// The string is passed to the core unparsed, and its reply is returned as text;
				// both query and set go through this one call.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		
		/// <summary>
		/// Performs an arbitrary SNMPv3 discovery request.
		/// </summary>
		/// <remarks>
		/// Performing a discovery is usually the first step in setting up an SNMPv3 connection.  The response received back will provide all of the identity information for both sides of the connection.  Discover builds a USM list entry for the client component, so subsequent commands will work correctly.
		/// 
		/// Discover should not be called in the OnDiscoveryRequest or OnDiscoveryResponse event handlers.
		/// </remarks>
		public void Discover() {
			try {
				// The call must not be made from the discovery event handlers, as the remarks
				// above state.
				obj.a0();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Processes events from the internal message queue.
		/// </summary>
		/// <remarks>
		/// This method should be called to process any pending events. If no events are pending, this method returns immediately.
		/// </remarks>
		public void DoEvents() {
			try {
				// Any error raised while pending events run comes out of this call as an
				// exception.
				obj.cx();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Interrupt the current method.
		/// </summary>
		/// <remarks>
		/// Calling this method will cause the component to stop waiting (as soon as possible)
		/// for a response to the last request sent (e.g. if the last method called was GetRequest,
		/// Interrupt will interrupt the  waiting for the GetResponse).
		/// </remarks>
		public void Interrupt() {
			try {
				obj.k();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Resets the state of the SNMP Manager Control.
		/// </summary>
		/// <remarks>
		/// This method can be useful when used after a critical error. This method will attempt to
		/// reset all internal parameters to "factory default" settings, and close all connections.
		/// </remarks>
		public void Reset() {
			try {
				obj.a1();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Send a get bulk request packet.
		/// </summary>
		/// <remarks>
		/// Use this method to send a get bulk request to the remote SNMP agent.  The response to this request will be in the OnResponse event handler.  Note that you must be using SNMPv2 or SNMPv3 for this method to work.
		/// </remarks>
		public void SendGetBulkRequest(int nonRepeaters, int maxRepetitions) {
			try {
				// Both counts go to the core unchecked; the version rule in the remarks is
				// enforced there, if at all.
				obj.b(nonRepeaters, maxRepetitions);
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Send a get next request packet.
		/// </summary>
		/// <remarks>
		/// Use this method to send a get next request to the remote SNMP agent.  The response to this request will be in the OnResponse event handler.
		/// </remarks>
		public void SendGetNextRequest() {
			try {
				obj.ad();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Send a get request packet.
		/// </summary>
		/// <remarks>
		/// Use this method to send a get request to the remote SNMP agent.  The response to this request will be in the OnResponse event handler.
		/// </remarks>
		public void SendGetRequest() {
			try {
				obj.v();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Send an inform request packet.
		/// </summary>
		/// <remarks>
		/// Use this method to send an inform request to the remote SNMP agent.  The agent must respond with a response packet containing the objects.
		/// </remarks>
		public void SendInformRequest() {
			try {
				obj.u();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Send a set request packet.
		/// </summary>
		/// <remarks>
		/// Use this method to send a set request to the remote SNMP agent.  The Response to this request will be in the OnResponse event handler.
		/// </remarks>
		public void SendSetRequest() {
			try {
				obj.at();
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
		/// <summary>
		/// Returns the value of the object whose OID is passed in OID.
		/// </summary>
		/// <remarks>
		/// This method returns immediately the current value of the object whose ASN.1 object identifier is passed in Oid.
		/// </remarks>
		public string Value(string OID) {
			try {
				// The value comes from the component's current state, with no network request, as
				// the remarks state.
				return ipw61aa.a(obj.e(ipw61aa.a(OID)));
			}
			catch (ipw61cs ex) {throw new BribeNexSnmpmgrException(ex);}
		}
		 
	}
}
