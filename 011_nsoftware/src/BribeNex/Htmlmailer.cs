/*
 * Wraps a mail-sending engine held in obj as an ASP.NET control: each property getter and setter,
 * and each method, converts strings to and from ipw61aa and hands the call straight to obj. The
 * constructor creates obj, builds four indexer objects that share it, pushes starting values
 * through the same obj calls that the property setters use, and then runs a license step that
 * depends on the initialization string, the HTTP request's origin and the LicenseManager usage
 * mode. Callbacks come back through the explicit ipw61b0 members, which turn them into the public
 * OnX events. Dispose releases the stored License and obj before the base control.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Drawing.Design;

using nsoftware.BribeNex;

namespace nsoftware.BribeNex {
	/// <summary>
	/// The Htmlmailer component sends HTML mail messages with embedded images and file attachments through a mail server.
	/// </summary>
	[DefaultEvent("OnTransfer")]
	[LicenseProvider(typeof(HtmlmailerExtraValues))]
	public class Htmlmailer : System.Web.UI.Control, nsoftware.core.ipw61b0 {
		/// <summary>
		/// The one engine instance behind every property, method and indexer of this control; it is
		/// internal, so other types in the assembly can reach it directly.
		/// </summary>
		internal nsoftware.core.ipw61e9 obj;
		/// <summary>
		/// Holds the License returned by LicenseManager.Validate on the non-web path only;
		/// MyDispose disposes it and clears it.
		/// </summary>
		private License lob;
		// Local request checks
		private static object GetHttpContextBase() {
			// HttpContext.Current is null whenever no ASP.NET request is being served on this
			// thread, for example at design time or in a plain desktop host.
			object objContext = System.Web.HttpContext.Current;
			return objContext;
		}

		/// <summary>
		/// Turns any exception from reading the context into null, so callers can treat "no
		/// context" and "context unreadable" the same way.
		/// </summary>
		private static object GetHttpContext() {
			try {
				return GetHttpContextBase();
			} catch {
			return null;
			}
		}

		/// <summary>
		/// Reports whether the current HTTP request came from this machine, by comparing the client
		/// address with the first address that the local host name resolves to, or with the
		/// 127.0.0.x range.
		/// </summary>
		private static bool FromLocalHostBase() {
			object objContext = GetHttpContext();
			if (objContext != null) {
				try {
					System.Web.HttpContext ctx = (System.Web.HttpContext)objContext;
					// Only AddressList[0] is compared, so a request that arrives on another of the
					// machine's addresses does not match here and falls through to the loopback
					// test.
					String myHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(myHost)) {
						return true;
					}
					
					if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				} catch(Exception) {}
			}
			return false;
		}

		/// <summary>
		/// Outer guard so that any exception thrown anywhere in the check yields false, and the
		/// constructor then goes on to license validation.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			} catch {			
			}
			return false;
		}
		// End of local request checks

		// Constructors
		
		public Htmlmailer() : this(null, null) {}
		/// <summary>
		/// Both short constructors delegate to the two-argument constructor, passing null for
		/// whichever argument they lack.
		/// </summary>
		public Htmlmailer(IContainer container) : this(container, null) {}
		public Htmlmailer(string initstr) : this(null, initstr) {}
		
		/// <summary>
		/// Builds obj and the indexers, sets starting values, then validates the license; obj must
		/// exist before the indexers are created because each one keeps the same reference.
		/// </summary>
		public Htmlmailer(IContainer container, string initstr) {
			string life = initstr;

			// Registering with a container lets the container dispose this control together with
			// its other components.
			if(container != null)
				container.Add(this);

			try	{
				// The control is passed twice because it serves as the engine's owner and as its
				// ipw61b0 callback target; the explicit ipw61b0 members further down are the only
				// places where the public events are raised.
				obj = new nsoftware.core.ipw61e9(this, this);
                // All four indexers receive the same obj, so Attachments[i] and the image indexers
                // read and write this control's engine state rather than separate copies.
                this._Attachments = new AttachmentsIndexer(obj);
   this._ImageIds = new ImageIdsIndexer(obj);
   this._Images = new ImagesIndexer(obj);
   this._ImageTypes = new ImageTypesIndexer(obj);
   
  // Each call below is the one the matching property setter makes, in property order from
  // AttachmentCount to Timeout, with the value given in that property's DefaultValue attribute.
  // Command, LocalHost, MailPort, MessageDate, MessageId, OtherHeaders, Password and User are not
  // set here.
  obj.j(0);
  obj.ao(0);
  obj.aa(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.ah(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.y(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.bg(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.bb(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.ar(0);
  obj.@as(0);
  obj.bc(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.q(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.m(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.i(0);
  // m(int) is the Importance setter's call, while m(string) two lines up is HTMLFile's; the
  // argument type alone selects between them.
  obj.m(0);
  obj.r(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.i(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.d(nsoftware.core.j2cs.ipw61aa.a(""));
  // The ParseHTML setter's call, starting it as true to match its DefaultValue.
  obj.a(true);
  obj.o(0);
  obj.v(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.t(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.ae(nsoftware.core.j2cs.ipw61aa.a(""));
  obj.l(0);
  obj.u(nsoftware.core.j2cs.ipw61aa.a(""));
  // The Timeout setter's call; 60 matches Timeout's DefaultValue(60).
  obj.al(60);
}
			catch(nsoftware.core.ipw61cs ex) {}
			// With an initialization string, the string and this type go to ipw61e5.a and
			// LicenseManager is not consulted. Without one, a request from the local machine skips
			// validation entirely, and any other caller goes through one of the two LicenseManager
			// paths below.
			if (life != null)
				nsoftware.core.ipw61e5.a(42, typeof(Htmlmailer), life);
			else 
			if (!FromLocalHost()) {
				// This path runs only while an HTTP request is being served and the usage mode is
				// Runtime. Design-time use and hosts with no HttpContext take the plain Validate
				// call in the else branch.
				if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					LicenseContext licctx;
					// Locking on typeof(LicenseManager) serializes the swap of the process-wide
					// CurrentContext across concurrent page requests that construct this control.
					lock (typeof(LicenseManager)) {
						licctx = LicenseManager.CurrentContext;

						try {
							// The replacement context has to be installed before LockContext,
							// because once the context is locked any further assignment to
							// CurrentContext throws until UnlockContext is called with the same
							// key.
							LicenseManager.CurrentContext = new nsoftware.core.ipw61a8();
							LicenseManager.LockContext(licenseManagerLock);
							// Validate throws LicenseException when no valid license is found,
							// which moves control to the catch block. The License it returns on
							// this path is not stored in lob.
							LicenseManager.Validate(typeof(Htmlmailer), this);
						} catch(Exception) {
							// On a failed validation, a zeroed licenseState is passed by reference
							// to ipw61e5.a together with the same id and type that the
							// initialization-string path uses.
							int licenseState = 0;
							nsoftware.core.ipw61e5.a(42, typeof(Htmlmailer), ref licenseState);
						}
						finally
						{
							// Unlocking has to come before restoring licctx, because assigning
							// CurrentContext while it is still locked would throw. Being in
							// finally, both steps run whether validation succeeded or failed.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = licctx;
						}
					}
				} else {
					// Outside a served request, or when not in Runtime mode, the normal
					// LicenseManager context decides. A failure throws out of the constructor, and
					// a success keeps the License in lob for disposal.
					lob = LicenseManager.Validate(typeof(Htmlmailer), this);
				}
			}
		}
		/// <summary>
		/// Being static, this key is created by the type initializer before any constructor runs,
		/// so it is non-null when the constructor uses it even though it is declared further down.
		/// </summary>
		private static readonly object licenseManagerLock = new object();
		/// <summary>
		/// Disposes the stored License first and then nulls lob, so a second call skips it;
		/// obj.Dispose is called on every call.
		/// </summary>
		private void MyDispose() {
			if(lob != null) {
				lob.Dispose();
				lob = null;
			}
			obj.Dispose();
		}
		/// <summary>
		/// base.Dispose sits in finally so the control's own disposal still happens if releasing
		/// the License or obj throws.
		/// </summary>
		public override void Dispose() {
			try	{
				MyDispose();
			}
			finally	{
				base.Dispose();
			}
		}

		// Rendering
		private static string aspxRenderTemplate = @"<table cellpadding=4 cellspacing=0 style=""font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">
              <tr><td nowrap><span style=""font-weight:bold"">{0}</span> - {1}</td></tr>
              <tr><td>{2}</td></tr>
            </table>";		
		/// <summary>
		/// Writes the descriptive box only when no HTTP request is active, which is the
		/// design-surface case; during a real page request the control renders nothing. Placeholder
		/// {0} is the control itself, {1} its ID and {2} the vendor line.
		/// </summary>
		protected override void Render(System.Web.UI.HtmlTextWriter output) {
			if (System.Web.HttpContext.Current == null)
				output.Write(String.Format(aspxRenderTemplate, this, ID, "Mail Components V6 from Component Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
		}
		// End of rendering
		
		
		// Property handlers
		// About property
		[EditorAttribute(typeof(AboutHtmlmailerTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
		public string About { get
			{
				// About always returns an empty string and its setter discards the value; it
				// exists so the designer can show the About editor.
				string retval = "";
				return retval;
			}
			set {}
		}

		// Event handlers/dispatchers/delegates/etc.
		public delegate void OnConnectionStatusHandler(object sender, HtmlmailerConnectionStatusEventArgs e);
		/// <summary>
		/// Each event below is raised by one of the explicit ipw61b0 callbacks further down. With
		/// no subscriber, that callback builds no event-args object at all.
		/// </summary>
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;

		public delegate void OnEndTransferHandler(object sender, HtmlmailerEndTransferEventArgs e);
		[Description("Fired when the message text completes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;

		public delegate void OnErrorHandler(object sender, HtmlmailerErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		public delegate void OnPITrailHandler(object sender, HtmlmailerPITrailEventArgs e);
		[Description("Traces the commands sent to the mail server, and the respective replies.")]
		public event OnPITrailHandler OnPITrail;

		public delegate void OnStartTransferHandler(object sender, HtmlmailerStartTransferEventArgs e);
		[Description("Fired when the message text starts transferring.")]
		public event OnStartTransferHandler OnStartTransfer;

		public delegate void OnTransferHandler(object sender, HtmlmailerTransferEventArgs e);
		[Description("Fired while the message text gets transferred to MailServer .")]
		public event OnTransferHandler OnTransfer;

		/// <summary>
		/// Connection-state callback: converts both ipw61aa strings into .NET strings on the args
		/// before calling the handlers.
		/// </summary>
		void nsoftware.core.ipw61b0.a(nsoftware.core.j2cs.ipw61aa connectionEvent, int statusCode, nsoftware.core.j2cs.ipw61aa description) {
			if (this.OnConnectionStatus != null) {
				HtmlmailerConnectionStatusEventArgs e = new HtmlmailerConnectionStatusEventArgs();
				e._ConnectionEvent = nsoftware.core.j2cs.ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					// Any exception thrown by a subscriber is swallowed, so a failing handler
					// never propagates back into obj while it is mid-operation. This holds for all
					// six callbacks.
					OnConnectionStatus(this, e);
				} catch {}
			}
		}

		/// <summary>
		/// The parameterless a() is the end-of-transfer callback; the parameterless b() further
		/// down is the start-of-transfer callback.
		/// </summary>
		void nsoftware.core.ipw61b0.a() {
			if (this.OnEndTransfer != null) {
				HtmlmailerEndTransferEventArgs e = new HtmlmailerEndTransferEventArgs();
				try {
					OnEndTransfer(this, e);
				} catch {}
			}
		}

		/// <summary>
		/// Error callback: the code and text come from obj, and handlers see them only through
		/// OnError, since swallowed handler exceptions cannot carry them on.
		/// </summary>
		void nsoftware.core.ipw61b0.a(int errorCode, nsoftware.core.j2cs.ipw61aa description) {
			if (this.OnError != null) {
				HtmlmailerErrorEventArgs e = new HtmlmailerErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = nsoftware.core.j2cs.ipw61aa.a(description);
				try {
					OnError(this, e);
				} catch {}
			}
		}

		/// <summary>
		/// Protocol-trail callback: direction is passed through as a raw int, and only the message
		/// is converted to a string.
		/// </summary>
		void nsoftware.core.ipw61b0.b(int direction, nsoftware.core.j2cs.ipw61aa message) {
			if (this.OnPITrail != null) {
				HtmlmailerPITrailEventArgs e = new HtmlmailerPITrailEventArgs();
				e._Direction = direction;
				e._Message = nsoftware.core.j2cs.ipw61aa.a(message);
				try {
					OnPITrail(this, e);
				} catch {}
			}
		}

		/// <summary>
		/// Fires OnStartTransfer with an empty args object, because obj passes no data for this
		/// callback.
		/// </summary>
		void nsoftware.core.ipw61b0.b() {
			if (this.OnStartTransfer != null) {
				HtmlmailerStartTransferEventArgs e = new HtmlmailerStartTransferEventArgs();
				try {
					OnStartTransfer(this, e);
				} catch {}
			}
		}

		/// <summary>
		/// Transfer-progress callback; the long count obj supplies is copied unchanged into
		/// BytesTransferred.
		/// </summary>
		void nsoftware.core.ipw61b0.a(long bytesTransferred) {
			if (this.OnTransfer != null) {
				HtmlmailerTransferEventArgs e = new HtmlmailerTransferEventArgs();
				e._BytesTransferred = bytesTransferred;
				try {
					OnTransfer(this, e);
				} catch {}
			}
		}

		/* Begin Property setup */
		/// <summary>
		/// The number of file attachments to the message.
		/// </summary>
		[Category("HTMLMailer")]
		[Description("The number of file attachments to the message.")]
		[DefaultValue(0)]
		[Browsable(true)]
				public int AttachmentCount {
			// Getters do not catch ipw61cs, while setters wrap it in BribeNexHtmlmailerException.
			// The same split holds for every property below.
			get {
				// Reads the count straight from obj with no caching, so it reflects any change
				// made through AddAttachment or the Attachments indexer.
				int retval = obj.c();
				return retval;
			}
			set {
            try { 
				// j(int) is also the first call the constructor makes, passing 0.
				obj.j(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
		/// <summary>
		/// The getter returns the indexer built in the constructor. The setter swaps in any other
		/// AttachmentsIndexer, or null, without touching obj, and nothing wraps either accessor in
		/// a try block.
		/// </summary>
		public AttachmentsIndexer Attachments  { 
			get {
				AttachmentsIndexer retval = _Attachments;
				return retval;
			}
			set {
				_Attachments = value;
			}
		}
			/// <summary>
			/// The authentication mechanism to be used when connecting to the mail server.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The authentication mechanism to be used when connecting to the mail server.")]
		[DefaultValue(0)]
		[Browsable(true)]
				public HtmlmailerAuthMechanisms AuthMechanism {
			get {
				// The int from obj is cast to the enum without a range check, so a value obj holds
				// outside the enum's members comes back as an unnamed enum value rather than an
				// error.
				HtmlmailerAuthMechanisms retval = (HtmlmailerAuthMechanisms) obj.b5();
				return retval;
			}
			set {
            try { 
				obj.ao((int)value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A comma separated list of addresses for blind carbon copies (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A comma separated list of addresses for blind carbon copies (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string BCc {
			get {
				// Every string getter converts the ipw61aa returned by obj with ipw61aa.a, and
				// every string setter converts the other way before the call.
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ar());
				return retval;
			}
			set {
            try { 
				obj.aa(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A comma separated list of addresses for carbon copies (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A comma separated list of addresses for carbon copies (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string Cc {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ag());
				return retval;
			}
			set {
            try { 
				obj.ah(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Can be used to send additional commands directly to the server.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Can be used to send additional commands directly to the server.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string Command {
			set {
            try { 
				// Write-only: there is no getter, so a value set here cannot be read back through
				// this property.
				obj.w(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Shows whether the component is connected.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Shows whether the component is connected.")]
		[DefaultValue(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public bool Connected {
			get {
				// Connected is read through obj directly, but its setter goes through obj viewed
				// as ipw61cc.
				bool retval = obj.bs();
				return retval;
			}
			// Assigning true or false hands the request to the ipw61cc view of obj; an ipw61cs
			// raised there surfaces as BribeNexHtmlmailerException.
			set {
            try { 
				((nsoftware.core.ipw61cc) obj).e(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Email address to send a delivery notification to.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Email address to send a delivery notification to.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string DeliveryNotificationTo {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.av());
				return retval;
			}
			set {
            try { 
				obj.y(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Name or IP address of firewall (optional).
			/// </summary>
		[Category("Firewall")]
		[Description("Name or IP address of firewall (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string FirewallHost {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cl());
				return retval;
			}
			set {
            try { 
				obj.bg(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A password if authentication is to be used when connecting through the firewall.
			/// </summary>
		[Category("Firewall")]
		[Description("A password if authentication is to be used when connecting through the firewall.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string FirewallPassword {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cv());
				return retval;
			}
			set {
            try { 
				obj.bb(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Port of the firewall to connect to.
			/// </summary>
		[Category("Firewall")]
		[Description("Port of the firewall to connect to.")]
		[DefaultValue(0)]
		[Browsable(true)]
				public int FirewallPort {
			get {
				// The constructor starts this at 0 through ar(0), matching DefaultValue(0).
				int retval = obj.cq();
				return retval;
			}
			set {
            try { 
				obj.ar(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Determines the type of firewall to connect through.
			/// </summary>
		[Category("Firewall")]
		[Description("Determines the type of firewall to connect through.")]
		[DefaultValue(0)]
		[Browsable(true)]
				public HtmlmailerFirewallTypes FirewallType {
			get {
				HtmlmailerFirewallTypes retval = (HtmlmailerFirewallTypes) obj.cm();
				return retval;
			}
			set {
            try { 
				obj.@as((int)value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A user name if authentication is to be used connecting through a firewall.
			/// </summary>
		[Category("Firewall")]
		[Description("A user name if authentication is to be used connecting through a firewall.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string FirewallUser {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cc());
				return retval;
			}
			set {
            try { 
				obj.bc(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The email address of the sender (required).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The email address of the sender (required).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string From {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ab());
				return retval;
			}
			set {
            try { 
				obj.q(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The path to a local HTML file.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The path to a local HTML file.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string HTMLFile {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.p());
				return retval;
			}
			set {
            try { 
				obj.m(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The current status of the component.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The current status of the component.")]
		[DefaultValue(true)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public bool Idle {
			get {
				// Read-only: Idle has a getter only.
				bool retval = obj.r();
				return retval;
			}
		}
			/// <summary>
			/// The number of embedded images in the HTML message.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The number of embedded images in the HTML message.")]
		[DefaultValue(0)]
		[Browsable(true)]
				public int ImageCount {
			get {
				// The constructor starts this at 0 through i(0); i(string) is a different call,
				// used by the MessageHTML setter.
				int retval = obj.s();
				return retval;
			}
			set {
            try { 
				obj.i(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
		/// <summary>
		/// Same pattern as Attachments: the setter replaces the shared indexer object held in
		/// _ImageIds, and obj is not touched.
		/// </summary>
		public ImageIdsIndexer ImageIds  { 
			get {
				ImageIdsIndexer retval = _ImageIds;
				return retval;
			}
			set {
				_ImageIds = value;
			}
		}
		/// <summary>
		/// Same pattern: the getter returns _Images, and the setter replaces it without reaching
		/// obj.
		/// </summary>
		public ImagesIndexer Images  { 
			get {
				ImagesIndexer retval = _Images;
				return retval;
			}
			set {
				_Images = value;
			}
		}
		/// <summary>
		/// Same pattern: the getter returns _ImageTypes, and the setter replaces it without
		/// reaching obj.
		/// </summary>
		public ImageTypesIndexer ImageTypes  { 
			get {
				ImageTypesIndexer retval = _ImageTypes;
				return retval;
			}
			set {
				_ImageTypes = value;
			}
		}
			/// <summary>
			/// Importance of the mail message (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Importance of the mail message (optional).")]
		[DefaultValue(0)]
		[Browsable(true)]
				public HtmlmailerImportances Importance {
			get {
				// Same unchecked int-to-enum cast as AuthMechanism; the setter passes (int)value
				// into m(int).
				HtmlmailerImportances retval = (HtmlmailerImportances) obj.ac();
				return retval;
			}
			set {
            try { 
				obj.m((int)value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The last reply from the server.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The last reply from the server.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string LastReply {
			get {
				// Read-only text taken from obj on each access.
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.b6());
				return retval;
			}
		}
			/// <summary>
			/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[DefaultValue("")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string LocalHost {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.cd());
				return retval;
			}
			set {
            try { 
				// The constructor does not set this, so it starts with whatever obj holds after it
				// is created.
				obj.ba(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The server port for SMTP (default 25).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The server port for SMTP (default 25).")]
		[DefaultValue(25)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public int MailPort {
			get {
				// The constructor passes no port value, so the starting value is whatever obj
				// holds after creation, whatever the DefaultValue attribute says.
				int retval = obj.aq();
				return retval;
			}
			set {
            try { 
				obj.q(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The name or address of a mail server (mail relay).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The name or address of a mail server (mail relay).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string MailServer {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.al());
				return retval;
			}
			set {
            try { 
				obj.r(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The Date of the mail message (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The Date of the mail message (optional).")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string MessageDate {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.an());
				return retval;
			}
			set {
            try { 
				obj.z(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The HTML version of the message.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The HTML version of the message.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string MessageHTML {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.q());
				return retval;
			}
			set {
            try { 
				// i(string) here and i(int) in the ImageCount setter are distinct calls on obj,
				// chosen by argument type.
				obj.i(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The MessageId for the message.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The MessageId for the message.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string MessageId {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.aa());
				return retval;
			}
			set {
            try { 
				obj.aj(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The plain text version of the message.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The plain text version of the message.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string MessageText {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.m());
				return retval;
			}
			set {
            try { 
				obj.d(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// An RFC 822 compliant string consisting of extra headers.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("An RFC 822 compliant string consisting of extra headers.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string OtherHeaders {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.h());
				return retval;
			}
			set {
            try { 
				obj.e(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Controls the behavior of the MessageHTML property.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Controls the behavior of the MessageHTML property.")]
		[DefaultValue(true)]
		[Browsable(true)]
				public bool ParseHTML {
			get {
				// Starts as true because the constructor calls a(true).
				bool retval = obj.d();
				return retval;
			}
			set {
            try { 
				obj.a(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A login password to login with in the MailServer .
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A login password to login with in the MailServer .")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string Password {
			get {
				// The constructor does not set this; the getter returns whatever obj currently
				// holds.
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.z());
				return retval;
			}
			set {
            try { 
				obj.af(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Priority of the mail message (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Priority of the mail message (optional).")]
		[DefaultValue(0)]
		[Browsable(true)]
				public HtmlmailerPriorities Priority {
			get {
				HtmlmailerPriorities retval = (HtmlmailerPriorities) obj.au();
				return retval;
			}
			set {
            try { 
				obj.o((int)value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Email address to send a read receipt to.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Email address to send a read receipt to.")]
		[DefaultValue("")]
		[Browsable(true)]
				public string ReadReceiptTo {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.x());
				return retval;
			}
			set {
            try { 
				obj.v(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A mail address to reply to (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A mail address to reply to (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string ReplyTo {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ak());
				return retval;
			}
			set {
            try { 
				obj.t(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A comma separated list of addresses for destinations (required).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A comma separated list of addresses for destinations (required).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string SendTo {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.ao());
				return retval;
			}
			set {
            try { 
				obj.ae(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// Sensitivity of the mail message (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("Sensitivity of the mail message (optional).")]
		[DefaultValue(0)]
		[Browsable(true)]
				public HtmlmailerSensitivities Sensitivity {
			get {
				HtmlmailerSensitivities retval = (HtmlmailerSensitivities) obj.@as();
				return retval;
			}
			set {
            try { 
				obj.l((int)value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// The subject of the mail message (optional).
			/// </summary>
		[Category("HTMLMailer")]
		[Description("The subject of the mail message (optional).")]
		[DefaultValue("")]
		[Browsable(true)]
				public string Subject {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.am());
				return retval;
			}
			set {
            try { 
				obj.u(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A timeout for the component.
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A timeout for the component.")]
		[DefaultValue(60)]
		[Browsable(true)]
				public int Timeout {
			get {
				// The constructor starts this at 60 through al(60).
				int retval = obj.cy();
				return retval;
			}
			set {
            try { 
				obj.al(value);
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}
			/// <summary>
			/// A user id to login as in the MailServer .
			/// </summary>
		[Category("HTMLMailer")]
		[Description("A user id to login as in the MailServer .")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public string User {
			get {
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.at());
				return retval;
			}
			set {
            try { 
				obj.ad(nsoftware.core.j2cs.ipw61aa.a(value));
            } catch (nsoftware.core.ipw61cs ex) { 
                throw new BribeNexHtmlmailerException(ex);
            }
			}
		}

		/* End of Property setup */
		/* Begin Method setup */

			/// <summary>
			/// Applies a configuration string and returns the result.
			/// </summary>
		public string Config(string configurationString) {
			try {
				// The configuration string is converted to ipw61aa, passed to obj.bi, and the
				// result converted back to a .NET string.
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.bi(nsoftware.core.j2cs.ipw61aa.a(configurationString)));
				return retval;
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// AddAttachment adds a file to the list of file attachments.
		/// </summary>
		public void AddAttachment(string fileName) {
			try {
				// g(string) is this method's call; Send uses g() and the ImageTypes setter uses
				// g(int, string), distinguished only by their arguments.
				obj.g(nsoftware.core.j2cs.ipw61aa.a(fileName));
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// This method is used to initiate a connection to the SMTP server.
		/// </summary>
		public void Connect() {
			// Every method below turns ipw61cs into BribeNexHtmlmailerException. Other exception
			// types pass through unchanged.
			try {
				// Delegates to obj.ae() with no arguments; the SendTo setter's ae(string) is a
				// different call.
				obj.ae();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// This method closes the connection.
		/// </summary>
		public void Disconnect() {
			try {
				// Delegates to obj.aj() with no arguments, which is distinct from the MessageId
				// setter's aj(string).
				obj.aj();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// This method processes events in the event queue.
		/// </summary>
		public void DoEvents() {
			try {
				// Delegates to obj.cx(), so any ipw61cs thrown from it reaches the caller as
				// BribeNexHtmlmailerException.
				obj.cx();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// This method interrupts any in-process operation.   
		/// </summary>
		public void Interrupt() {
			try {
				// Delegates to obj.n() and returns once that call returns.
				obj.n();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// Sends the messages in queueDir.
		/// </summary>
		public void ProcessQueue(string queueDir) {
			try {
				// ag(string) takes the queue directory; the Cc getter's ag() with no arguments is
				// a separate call.
				obj.ag(nsoftware.core.j2cs.ipw61aa.a(queueDir));
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// Saves the message in queueDir and returns the ID of the queued message.
		/// </summary>
		public string Queue(string queueDir) {
			try {
				// The identifier returned by obj.s(string) is converted back to a .NET string;
				// ImageCount's getter uses the argument-less s().
				string retval = nsoftware.core.j2cs.ipw61aa.a(obj.s(nsoftware.core.j2cs.ipw61aa.a(queueDir)));
				return retval;
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// Resets the list of extra headers to empty.
		/// </summary>
		public void ResetHeaders() {
			try {
				// Delegates to obj.w() with no arguments, which is distinct from the Command
				// setter's w(string).
				obj.w();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/// <summary>
		/// Sends the message to the mail server.
		/// </summary>
		public void Send() {
			try {
				// Delegates to obj.g() with no arguments, whose progress is reported through the
				// OnStartTransfer, OnTransfer and OnEndTransfer callbacks above.
				obj.g();
			}
			catch(nsoftware.core.ipw61cs ex) {
				throw new BribeNexHtmlmailerException(ex);
			}
		}

		/* End of Method setup */
		public class AttachmentsIndexer {
			/// <summary>
			/// Each indexer keeps its own reference to the control's engine instead of going back
			/// through the control.
			/// </summary>
			private nsoftware.core.ipw61e9 obj;

			internal AttachmentsIndexer(object obj) {
				// The argument is typed object and cast here, so passing anything other than an
				// ipw61e9 throws InvalidCastException, which is not wrapped; the control's
				// constructor always passes its obj.
				this.obj = (nsoftware.core.ipw61e9) obj;
			}
			/// <summary>
			/// The index range is checked inside obj against AttachmentCount. Out-of-range access
			/// comes back as BribeNexHtmlmailerException.
			/// </summary>
			public string this[int index]  { 
				get {
					try {
						// Reads entry index through obj.f(int); an ipw61cs from obj is rethrown as
						// BribeNexHtmlmailerException.
						return nsoftware.core.j2cs.ipw61aa.a(obj.f(index));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
				set {
					try {
						// Writes entry index through obj.h(int, string); the OtherHeaders getter's
						// h() is a separate call.
						obj.h(index, nsoftware.core.j2cs.ipw61aa.a(value));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
			}
		}
		/// <summary>
		/// Indexed access to the image identifiers, stored in the same obj as Images and
		/// ImageTypes.
		/// </summary>
		public class ImageIdsIndexer {
			private nsoftware.core.ipw61e9 obj;

			internal ImageIdsIndexer(object obj) {
				this.obj = (nsoftware.core.ipw61e9) obj;
			}
			public string this[int index]  { 
				get {
					try {
						// h(int) is the read call for image identifiers; the Attachments indexer
						// writes through h(int, string), a different call.
						return nsoftware.core.j2cs.ipw61aa.a(obj.h(index));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
				set {
					try {
						obj.i(index, nsoftware.core.j2cs.ipw61aa.a(value));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
			}
		}
		/// <summary>
		/// Indexed access to the image entries, through obj.g(int) for reads and obj.j(int, string)
		/// for writes.
		/// </summary>
		public class ImagesIndexer {
			private nsoftware.core.ipw61e9 obj;

			internal ImagesIndexer(object obj) {
				this.obj = (nsoftware.core.ipw61e9) obj;
			}
			public string this[int index]  { 
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.g(index));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
				set {
					try {
						obj.j(index, nsoftware.core.j2cs.ipw61aa.a(value));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
			}
		}
		/// <summary>
		/// Indexed access to image types, through obj.k(int) for reads and obj.g(int, string) for
		/// writes.
		/// </summary>
		public class ImageTypesIndexer {
			private nsoftware.core.ipw61e9 obj;

			internal ImageTypesIndexer(object obj) {
				this.obj = (nsoftware.core.ipw61e9) obj;
			}
			public string this[int index]  { 
				get {
					try {
						return nsoftware.core.j2cs.ipw61aa.a(obj.k(index));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
				set {
					try {
						// g(int, string) is distinct from Send's g() and AddAttachment's
						// g(string), selected by argument list.
						obj.g(index, nsoftware.core.j2cs.ipw61aa.a(value));
					}
					catch(nsoftware.core.ipw61cs ex) {
						throw new BribeNexHtmlmailerException(ex);
					}
				}
			}
		}
		/// <summary>
		/// Backing fields for the four indexer properties, assigned in the constructor; their
		/// public setters can later replace them with other instances or null.
		/// </summary>
		AttachmentsIndexer _Attachments;
		ImageIdsIndexer _ImageIds;
		ImagesIndexer _Images;
		ImageTypesIndexer _ImageTypes;
	}
}
