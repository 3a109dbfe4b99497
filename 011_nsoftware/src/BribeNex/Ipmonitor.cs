/*
 * Wraps a core monitor object (obj) as an ASP.NET control. Properties and methods forward to obj
 * and rethrow its ipw61cs errors as BribeNexIpmonitorException, while obj calls back through the
 * ipw61ei interface to raise OnError, OnIPAddress and OnIPPacket. Licensing is settled in the
 * constructor: an init string goes straight to the core, requests from the local machine skip
 * validation, and web requests validate under a temporary license context guarded by a lock. Other
 * callers keep the License returned by LicenseManager. Dispose releases that license and then obj.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using System.Windows.Forms;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using ipw61i = nsoftware.core.j2cs.ipw61i;

namespace nsoftware.BribeNex
{
	[LicenseProviderAttribute(typeof(IpmonitorExtraValues))]
	[DefaultEvent("OnIPPacket")]
	public class Ipmonitor : System.Web.UI.Control, ipw61ei
	{
		
		/// <summary>
		/// Core object that the members below forward to. It is built with this instance as both
		/// arguments; if construction throws ipw61cs, the error is swallowed and the field stays
		/// null.
		/// </summary>
		internal ipw61g obj;

		/// <summary>
		/// License from LicenseManager.Validate. Only the non-web, non-localhost path sets it, and
		/// MyDispose releases it.
		/// </summary>
		private License lob;
	
		/// <summary>
		/// Composite format string: {0} is the control itself, {1} its ID, and {2} the HTML line
		/// that Render supplies.
		/// </summary>
		static String aspxRenderTemplate = "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n              <tr><td>{2}</td></tr>\r\n            </table>";
	
		//make the object look like a Control when used from ASP by returning an HttpContext.Current
		private static Object GetHttpContextBase()
		{
			Object r;
			r = HttpContext.Current;
	
			return r;
		}
	
		/// <summary>
		/// Any exception from reading HttpContext.Current becomes null, so callers treat it as
		/// being outside a web request.
		/// </summary>
		private static Object GetHttpContext()
		{
			try
			{
				return GetHttpContextBase();
			}
			catch
			{
				return null;
			}
		}
	
		/// <summary>
		/// True only during a web request whose client address equals the first address resolved
		/// for this host name, or starts with 127.0.0. Missing context or any failure yields false.
		/// </summary>
		static Boolean FromLocalHostBase()
		{
			Object ctx = GetHttpContext();
			if (ctx != null)
			{
				try
				{
					HttpContext cast = (HttpContext)ctx;
					String ip = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (cast.Request.UserHostAddress.Equals(ip))
						return true;
	
					if (cast.Request.UserHostAddress.StartsWith("127.0.0."))
						return true;
				}
				catch (System.Exception e)
				{
				}
			}
			return false;
	
		}
	
		/// <summary>
		/// Second guard so that nothing thrown by the check can escape the constructor.
		/// </summary>
		private static Boolean FromLocalHost()
		{
			try
			{
				return FromLocalHostBase();
			}
			catch
			{
				return false;
			}
		}
	
		public Ipmonitor() : this((System.ComponentModel.IContainer)null, (String)null) { }
		public Ipmonitor(IContainer container) : this(container, null) {}
		public Ipmonitor(String initstr) : this((IContainer)null, initstr) {}
	
		/// <summary>
		/// Every constructor ends up here. The container, when given, takes the control before the
		/// core object is built.
		/// </summary>
		public Ipmonitor(IContainer container, String initstr)
		{
			String t = initstr;
	
			if (container != null)
				container.Add(this);
	
			try
			{
				obj = new ipw61g(this, this);
			}
			catch (ipw61cs)
			{
			}
	
			// An init string is handed to the core with code 60 and the type, and no
			// LicenseManager validation follows.
			if (t != null)
			{
				ipw61e5.a(60, typeof(Ipmonitor), t);
			}
			else
			{
				// Requests from the local machine return before any license check, leaving lob
				// null.
				if (nsoftware.BribeNex.Ipmonitor.FromLocalHost())
					return;
	
				// At run time inside a web request, validation runs under a fresh ipw61a8 context.
				// At design time or outside a web request, Validate runs directly and its License
				// is kept in lob.
				if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime)
				{
					// Locking on the LicenseManager type serializes the swap of the process-wide
					// CurrentContext across concurrent requests.
					lock (typeof(LicenseManager))
					{
						LicenseContext prev = LicenseManager.CurrentContext;
						try
						{
							LicenseManager.CurrentContext = new ipw61a8();
							// LockContext with licenseManagerLock keeps other code from replacing
							// CurrentContext until the matching UnlockContext in the finally
							// block.
							LicenseManager.LockContext(licenseManagerLock);
							LicenseManager.Validate(typeof(Ipmonitor), this);
						}
						catch (System.Exception e)
						{
							// A failed validation is not rethrown. Instead it is reported to the
							// core with code 60, the type and a zeroed status passed by reference.
							int provStatus = 0;
							ipw61e5.a(60, typeof(Ipmonitor), ref provStatus);
						}
						finally
						{
							// Unlocking comes before restoring prev, because LicenseManager
							// refuses to set CurrentContext while the context is locked.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = prev;
						}
					}
				}
				else
					lob = LicenseManager.Validate(typeof(Ipmonitor), this);
			}
	
			return;
		}
	
		/// <summary>
		/// Releases lob, if any, before disposing the core object.
		/// </summary>
		private void MyDispose()
		{
			if (lob != null)
			{
				lob.Dispose();
				lob = null;
			}
	
			obj.Dispose();
		}
	
		public void DoEvents()
		{
			try
			{
				obj.cx();
			}
			catch (ipw61cs __ex)
			{
				throw new BribeNexIpmonitorException(__ex);
			}
		}
	
		
		/// <summary>
		/// The finally block ensures the base Control is disposed even if MyDispose throws.
		/// </summary>
		public override void Dispose()
		{
			try
			{
				MyDispose();
			}
			finally
			{
				base.Dispose();
			}
		}
	
		/// <summary>
		/// Writes the placeholder table only when there is no current HttpContext, so a live page
		/// renders nothing for this control.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			if (System.Web.HttpContext.Current == null)
				output.Write(string.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from /n software - <a href='http://www.nsoftware.com/'>www.nsoftware.com</a>."));
		}
	
		/// <summary>
		/// Lock token for LockContext and UnlockContext; both calls must receive this same object.
		/// </summary>
		private static Object licenseManagerLock = new Object();
	
		/// <summary>
		/// Exists only for the property grid: it always reads as empty, ignores writes, and opens
		/// AboutIpmonitorTypeEditor.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[EditorAttribute(typeof(AboutIpmonitorTypeEditor), typeof(UITypeEditor))]
		public String About
		{
			get
			{
				String s = "";
				return s;
			}
			set
			{
				//ignore
			}
		}
	
		#region Event Handling
		//
		// Member variable delegates that are firing the events.
		// 
		public delegate void OnErrorHandler(Object sender, IpmonitorErrorEventArgs e);
		/// <summary>
		/// Backing delegates for the three events. The add and remove accessors are Synchronized,
		/// so subscription changes lock the instance.
		/// </summary>
		private OnErrorHandler errorHandler;
		[DescriptionAttribute("Information about errors during data delivery.")]
		public event OnErrorHandler OnError
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				errorHandler = (OnErrorHandler) EventHandler.Combine(errorHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				errorHandler = (OnErrorHandler) EventHandler.Remove(errorHandler, value);
			}
		}
		public delegate void OnIPAddressHandler(Object sender, IpmonitorIPAddressEventArgs e);
		private OnIPAddressHandler ipAddressHandler;
		[DescriptionAttribute("Fired for each valid ip address on this host.")]
		public event OnIPAddressHandler OnIPAddress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ipAddressHandler = (OnIPAddressHandler) EventHandler.Combine(ipAddressHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ipAddressHandler = (OnIPAddressHandler) EventHandler.Remove(ipAddressHandler, value);
			}
		}
		public delegate void OnIPPacketHandler(Object sender, IpmonitorIPPacketEventArgs e);
		private OnIPPacketHandler ipPacketHandler;
		[DescriptionAttribute("Fired whenever a packet is received.")]
		public event OnIPPacketHandler OnIPPacket
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				ipPacketHandler = (OnIPPacketHandler) EventHandler.Combine(ipPacketHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				ipPacketHandler = (OnIPPacketHandler) EventHandler.Remove(ipPacketHandler, value);
			}
		}
		//
		// Method that wraps firing the event.
		//
		
		void ipw61ei.a(int errorCode, ipw61aa description)
		{
			// Error callback from the core. The description is converted with ipw61aa.a, and any
			// exception thrown by a handler is swallowed, so it never propagates back into the
			// core.
			if (errorHandler != null)
			{
				IpmonitorErrorEventArgs e = new IpmonitorErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);
				try
				{
					errorHandler(this, e);
				}
				catch (System.Exception ex)
				{
				}
			}
		}
		
		/// <summary>
		/// Address callback from the core, using the same string conversion and handler-exception
		/// swallowing as the error callback.
		/// </summary>
		void ipw61ei.a(ipw61aa ipAddress)
		{
			if (ipAddressHandler != null)
			{
				IpmonitorIPAddressEventArgs e = new IpmonitorIPAddressEventArgs();
				e._IpAddress = ipw61aa.a(ipAddress);
				try
				{
					ipAddressHandler(this, e);
				}
				catch (System.Exception ex)
				{
				}
			}
		}
		
		/// <summary>
		/// Copies each packet field into the event args unchanged. The payload array reference is
		/// stored as given, not copied.
		/// </summary>
		void ipw61ei.a(ipw61aa sourceAddress, int sourcePort, ipw61aa destinationAddress, int destinationPort, int IPVersion, int TOS, int id, int flags, int offset, int TTL, int checksum, int IPProtocol, byte[] payload)
		{
			if (ipPacketHandler != null)
			{
				IpmonitorIPPacketEventArgs e = new IpmonitorIPPacketEventArgs();
				e._SourceAddress = ipw61aa.a(sourceAddress);
				e._SourcePort = sourcePort;
				e._DestinationAddress = ipw61aa.a(destinationAddress);
				e._DestinationPort = destinationPort;
				e._IPVersion = IPVersion;
				e._TOS = TOS;
				e._Id = id;
				e._Flags = flags;
				e._Offset = offset;
				e._TTL = TTL;
				e._Checksum = checksum;
				e._IPProtocol = IPProtocol;
				e._PayloadB = payload;
				try
				{
					ipPacketHandler(this, e);
				}
				catch (System.Exception ex)
				{
				}
			}
		}
		
		#endregion Event Handling
	
		/*
		 *  Property accessors
		 */
	
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValueAttribute(true)]
		[CategoryAttribute("IPMonitor")]
		[DescriptionAttribute("Enables or disables data reception (the IPPacket event).")]
		public Boolean AcceptData
		{
			// Getters read obj directly without exception conversion; only the setters wrap core
			// errors.
			get
			{
				return obj.a4();
			}
			set
			{
				try
				{
					obj.i(value);
				}
				catch (ipw61cs __ex)
				{
					throw new BribeNexIpmonitorException(__ex);
				}
			}
		}
	
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValueAttribute(false)]
		[CategoryAttribute("IPMonitor")]
		[DescriptionAttribute("Enables or disables network monitoring.")]
		public Boolean Active
		{
			get
			{
				return obj.z();
			}
			set
			{
				try
				{
					// Active and LocalHost both call core overloads named c, told apart by the
					// bool or String argument.
					obj.c(value);
				}
				catch (ipw61cs __ex)
				{
					throw new BribeNexIpmonitorException(__ex);
				}
			}
		}
	
		
		public String Config(String configurationString)
		{
			try
			{
				// The string is converted to the core's ipw61aa form before calling bi, and the
				// result is converted back.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch (ipw61cs __ex)
			{
				throw new BribeNexIpmonitorException(__ex);
			}
		}
	
		
		[BrowsableAttribute(false)]
		[CategoryAttribute("IPMonitor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The contents of the current packet.")]
		public byte[] IPPacketB
		{
			get
			{
				return obj.b();
			}
		}
	
		
		[BrowsableAttribute(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The contents of the current packet.")]
		public String IPPacket
		{
			get
			{
				// Same bytes as IPPacketB, converted to a String by ipw61i.a on every read.
				return ipw61i.a(obj.b());
			}
		}
	
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute("")]
		[CategoryAttribute("IPMonitor")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public String LocalHost
		{
			get
			{
				return obj.a5();
			}
			set
			{
				try
				{
					obj.c(value);
				}
				catch (ipw61cs __ex)
				{
					throw new BribeNexIpmonitorException(__ex);
				}
			}
		}
	
		
		public void ListIPAddresses()
		{
			try
			{
				// Forwards to the parameterless c overload on the core and returns nothing.
				obj.c();
			}
			catch (ipw61cs __ex)
			{
				throw new BribeNexIpmonitorException(__ex);
			}
		}
	}
}
