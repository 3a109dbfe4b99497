/*
 * A news-server client exposed as an ASP.NET server control that forwards everything to one
 * ipw61e7 core object held in obj. Public properties and methods are thin pass-throughs: values go
 * into the core through ipw61aa.a, and any ipw61cs thrown by a core setter or method is rethrown
 * as BribeNexNntpException. Data flows back the other way through the explicit ipw61t members,
 * which the core can reach because the constructor hands it this. Those members package their
 * arguments into event-args objects and raise the matching public events. The constructor also
 * sets up the core's starting values and runs a licence check, which depends on how and where the
 * control is created. Dispose releases both the licence and the core.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;
using Microsoft.Win32;

#pragma warning disable

namespace nsoftware.BribeNex {
	/// <summary>
	/// LicenseManager.Validate reads this attribute to choose the licence provider, so the Validate
	/// calls in the constructor go through NntpExtraValues. DefaultEvent makes OnTransfer the event
	/// a designer wires first.
	/// </summary>
	[System.ComponentModel.LicenseProviderAttribute(typeof(NntpExtraValues))]
	[System.ComponentModel.DefaultEventAttribute("OnTransfer")]
	public class Nntp
	
	: System.Web.UI.Control
	

	, ipw61t {
		/// <summary>
		/// The single core instance that every property, method and Dispose call goes to. It is
		/// assigned once, as the first step of the constructor's try block, and is never replaced
		/// afterwards.
		/// </summary>
		internal ipw61e7 obj;
		/// <summary>
		/// Set only by the plain LicenseManager.Validate branch of the constructor. It stays null
		/// on the HTTP-request branch, on the init-string branch and for local callers, which is
		/// why MyDispose checks it for null first.
		/// </summary>
		private System.ComponentModel.License lob;

		/// <summary>
		/// Returns HttpContext.Current typed as object, so the result is null whenever the code is
		/// not running inside an ASP.NET request, for example in a designer or a console host.
		/// </summary>
		private object /*System.Web.HttpContextBase*/ GetHttpContextBase() {
			object /*System.Web.HttpContextBase*/ ctx = (object /*System.Web.HttpContextBase*/) System.Web.HttpContext.Current;
			return ctx;
		}

		/// <summary>
		/// Wraps GetHttpContextBase so that any exception from reaching the web stack becomes null.
		/// Callers can then treat "no context" and "context unavailable" the same way.
		/// </summary>
		private object GetHttpContext() {
			try {
				return this.GetHttpContextBase();
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Decides whether the current request comes from this machine; the constructor skips
		/// licence validation entirely when this returns true. With no HTTP context it returns
		/// false, so desktop and designer hosts always go on to the licence branches.
		/// </summary>
		private bool FromLocalHostBase() {
			object oRequest = this.GetHttpContext();
			if (oRequest != null) {
				try {
					System.Web.HttpContext request = (System.Web.HttpContext)oRequest; 
					// Takes the first address that DNS returns for this machine's own host name. A
					// request counts as local when its UserHostAddress equals that string exactly.
					String localHost = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
					if (request.Request.UserHostAddress.Equals(localHost))
						return true;
					if (request.Request.UserHostAddress.StartsWith("127.0.0.")) 
					  return true;
				} catch (Exception) { }
			}
			// This point is also reached when DNS resolution or request access throws, because the
			// empty catch swallows the exception and falls through to false.
			return false;
		
		}

		/// <summary>
		/// A second guard around FromLocalHostBase, so that any exception escaping it (including
		/// one from the context lookup) yields false. That value then sends the constructor on to
		/// licence validation.
		/// </summary>
		private bool FromLocalHost() {
			try {
				return this.FromLocalHostBase();
			} catch {
				return false;
			}
		}


		/// <summary>
		/// The three shorter constructors all delegate to the four-argument one, passing null for
		/// whichever of the container or init string they lack.
		/// </summary>
		public Nntp() : this(null, null) { }
		public Nntp(System.ComponentModel.IContainer container) : this(container, null) { }
		public Nntp(String initstr) : this (null, initstr) { }
		/// <summary>
		/// Construction runs in a fixed order: register with the container, create and seed the
		/// core, then perform the licence step. Of the licence branches, the init-string one takes
		/// priority over the local-host test.
		/// </summary>
		public Nntp(System.ComponentModel.IContainer container, String initstr) {
			String initstrLocal = initstr;
			// Adding to the container lets that container's disposal reach this control's Dispose.
			if (container!=null)
			container.Add(this);

			
			// If any call here throws ipw61cs, the remaining seeding calls are skipped and the
			// exception is discarded, so construction still carries on to the licence step.
			try {
				// The core receives this twice, once for each of its two constructor parameters.
				// This is how it gets the ipw61t callback target used by the event-raising members
				// further down.
				obj = new ipw61e7 (this, this);
				// These calls use the same core setters that CurrentArticle, CurrentGroup,
				// FirewallHost, FirewallPassword, FirewallPort, FirewallType, FirewallUser,
				// NewsServer, Password, Timeout and User use, in that order apart from where the
				// listing differs.
				obj.p(ipw61aa.a(""));
				obj.s(ipw61aa.a(""));
				obj.bg(ipw61aa.a(""));
				obj.bb(ipw61aa.a(""));
				obj.ar(0);
				obj.@as(0);
				obj.bc(ipw61aa.a(""));
				obj.v(ipw61aa.a(""));
				obj.u(ipw61aa.a(""));
				// Timeout is seeded with 60 here, which matches the DefaultValue attribute on the
				// Timeout property.
				obj.al(60);
				obj.i(ipw61aa.a(""));
			}
			catch (ipw61cs e) {
			}
			
			// When a caller supplies an init string, it goes to ipw61e5.a together with the
			// numeric 25 and the Nntp type, and neither LicenseManager path runs.
			if (initstrLocal != null) {
				ipw61e5.a(25, typeof(Nntp), initstrLocal);
			}
			else if (!this.FromLocalHost()) {
				// This path is taken only inside a live HTTP request at runtime. Everything else,
				// including design time and any host without HttpContext, falls to the plain
				// Validate call in the else branch.
				if (GetHttpContext() != null && System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime){
					// LicenseManager.CurrentContext is process-wide. Locking on the LicenseManager
					// type keeps two Nntp constructors in different requests from swapping
					// contexts over each other, though only code that takes the same lock is held
					// back.
					lock (typeof(LicenseManager)) {
						LicenseContext oldContext = LicenseManager.CurrentContext;
						try {
							// The old context is saved first so that the finally block can put it
							// back. Validation then runs against an ipw61a8 context instead of the
							// host's context.
							LicenseManager.CurrentContext = new ipw61a8();
							// Locking the context stops other code from replacing CurrentContext
							// until the matching UnlockContext call with the same
							// licenseManagerLock key.
							LicenseManager.LockContext(licenseManagerLock);
							// The result of Validate is not stored on this path, so lob remains
							// null here. A failure surfaces as an exception, which the catch below
							// handles.
							LicenseManager.Validate(typeof(Nntp), this);
						}
						catch (Exception ex){
							int errCode = 0;
							// A failed validation is handed to ipw61e5.a with the same 25 and type
							// used for init strings, passing an error code that starts at 0.
							// Whatever that call does decides whether construction fails.
							ipw61e5.a(25, typeof(Nntp), ref errCode);
						}
						finally {
							// The unlock has to come before restoring the old context, because
							// setting LicenseManager.CurrentContext while it is locked throws
							// InvalidOperationException.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = oldContext;
						}
					}
				} else {
					// On this path the granted licence is kept in lob so that MyDispose can
					// release it. If the licence is refused, LicenseManager.Validate throws, and
					// the exception leaves the constructor.
					lob = LicenseManager.Validate(typeof(Nntp), this);
				}
			}
		}
		/// <summary>
		/// A composite-format template for the design-time box drawn by Render. {0} is shown in
		/// bold in the title row next to {1}, and {2} fills the body row. The StringBuilder only
		/// joins the literal pieces once, when the class is loaded.
		/// </summary>
		static private readonly string aspxRenderTemplate = new StringBuilder(
		"<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface" +
		";border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighli" +
		"ght;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n              " +
		"<tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n " +
		"             <tr><td>{2}</td></tr>\r\n            </table>").ToString();
		/// <summary>
		/// A process-wide key shared by every Nntp instance, used only as the lock/unlock token for
		/// LicenseManager in the constructor.
		/// </summary>
		private static readonly object licenseManagerLock = new object();

		
		/// <summary>
		/// Releases the licence, if one was kept, before disposing the core. Setting lob to null
		/// makes a second call skip the licence step.
		/// </summary>
		private void MyDispose() {
		
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}
		
			// The core is disposed without a null check, so this relies on the constructor having
			// assigned obj.
			obj.Dispose();
			 
		}

		/// <summary>
		/// The finally block ensures that base Control disposal still runs even when releasing the
		/// licence or the core throws. The exception still propagates after that.
		/// </summary>
		public override void Dispose() {
			try {
				this.MyDispose();
				 
			} finally {
				base.Dispose();
			}
		}
		 
		/// <summary>
		/// Output is produced only when there is no current HTTP context, which is the case in a
		/// designer. During real requests the control writes nothing to the page.
		/// </summary>
		override protected void Render(HtmlTextWriter output) {
			if (System.Web.HttpContext.Current == null){
				// Fills the template with the control's own ToString() result for {0}, its ID for
				// {1} and a fixed product line for {2}.
				output.Write(String.Format(aspxRenderTemplate, this, this.ID, "IP*Works! V6 from Vendor - <a href='http://www.vendor.example/'>www.vendor.example</a>."));
			}
		}

		
		/// <summary>
		/// Backing delegate for OnConnectionStatus. The ipw61t connection-status member reads it
		/// directly instead of going through the event.
		/// </summary>
		private OnConnectionStatusHandler bgn;

        /// <summary>Fired to indicate changes in connection state.</summary>
		[System.ComponentModel.DescriptionAttribute("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus {
			// MethodImplOptions.Synchronized on an instance accessor locks on this. Adding and
			// removing handlers from different threads therefore cannot lose a combine, but the
			// lock is also shared with any other code that locks on the control.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgn += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgn -= value;
			}
		}

		/// <summary>
		/// Each event has its own delegate type declared right after it. Handlers always receive
		/// this control as the sender.
		/// </summary>
		public delegate void OnConnectionStatusHandler(object sender, NntpConnectionStatusEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnEndTransfer. Its args type carries no fields, so the event only
		/// signals the moment.
		/// </summary>
		private OnEndTransferHandler bgo;

        /// <summary>Fired when the article text completes transferring.</summary>
		[System.ComponentModel.DescriptionAttribute("Fired when the article text completes transferring.")]
		public event OnEndTransferHandler OnEndTransfer {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgo += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgo -= value;
			}
		}

		public delegate void OnEndTransferHandler(object sender, NntpEndTransferEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnError. It is raised from the ipw61t member that takes an int code
		/// and a description.
		/// </summary>
		private OnErrorHandler bgp;

        /// <summary>Information about errors during data delivery.</summary>
		[System.ComponentModel.DescriptionAttribute("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgp -= value;
			}
		}

		public delegate void OnErrorHandler(object sender, NntpErrorEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnGroupList, which receives one group name with its first and last
		/// article numbers and a posting flag per call.
		/// </summary>
		private OnGroupListHandler bgq;

        /// <summary>Fired while group data transfers (during group listings).</summary>
		[System.ComponentModel.DescriptionAttribute("Fired while group data transfers (during group listings).")]
		public event OnGroupListHandler OnGroupList {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgq += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgq -= value;
			}
		}

		public delegate void OnGroupListHandler(object sender, NntpGroupListEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnGroupOverview, which is filled from the nine-argument ipw61t
		/// member.
		/// </summary>
		private OnGroupOverviewHandler bgr;

        /// <summary>Fired for each line of article overview data (during group overviews).</summary>
		[System.ComponentModel.DescriptionAttribute("Fired for each line of article overview data (during group overviews).")]
		public event OnGroupOverviewHandler OnGroupOverview {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgr += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgr -= value;
			}
		}

		public delegate void OnGroupOverviewHandler(object sender, NntpGroupOverviewEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnGroupSearch, which is raised from ipw61t.b with an article number
		/// and one header string.
		/// </summary>
		private OnGroupSearchHandler bgs;

        /// <summary>Fired for each line of group search data (during group searches).</summary>
		[System.ComponentModel.DescriptionAttribute("Fired for each line of group search data (during group searches).")]
		public event OnGroupSearchHandler OnGroupSearch {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgs += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgs -= value;
			}
		}

		public delegate void OnGroupSearchHandler(object sender, NntpGroupSearchEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnHeader, which is raised once per field/value pair the core passes
		/// to the two-string ipw61t member.
		/// </summary>
		private OnHeaderHandler bgt;

        /// <summary>Fired for every article header being retrieved during article retrieval.</summary>
		[System.ComponentModel.DescriptionAttribute("Fired for every article header being retrieved during article retrieval.")]
		public event OnHeaderHandler OnHeader {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgt += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgt -= value;
			}
		}

		public delegate void OnHeaderHandler(object sender, NntpHeaderEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnPITrail. Its direction is passed through as a raw int, with no
		/// enum conversion.
		/// </summary>
		private OnPITrailHandler bgu;

        /// <summary>Traces the commands sent to the news server, and the respective replies.</summary>
		[System.ComponentModel.DescriptionAttribute("Traces the commands sent to the news server, and the respective replies.")]
		public event OnPITrailHandler OnPITrail {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgu += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgu -= value;
			}
		}

		public delegate void OnPITrailHandler(object sender, NntpPITrailEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnStartTransfer, which is raised from the parameterless ipw61t.b.
		/// </summary>
		private OnStartTransferHandler bgv;

        /// <summary>Fired when the article text starts transferring.</summary>
		[System.ComponentModel.DescriptionAttribute("Fired when the article text starts transferring.")]
		public event OnStartTransferHandler OnStartTransfer {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgv += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgv -= value;
			}
		}

		public delegate void OnStartTransferHandler(object sender, NntpStartTransferEventArgs e);
		
		
		/// <summary>
		/// Backing delegate for OnTransfer, the only event whose payload is raw bytes instead of
		/// converted strings.
		/// </summary>
		private OnTransferHandler bgw;

        /// <summary>Fired while the article text gets transferred (to or from the NewsServer ).</summary>
		[System.ComponentModel.DescriptionAttribute("Fired while the article text gets transferred (to or from the NewsServer ).")]
		public event OnTransferHandler OnTransfer {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				bgw += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				bgw -= value;
			}
		}

		public delegate void OnTransferHandler(object sender, NntpTransferEventArgs e);
		

		/// <summary>
		/// Every ipw61t member follows the same pattern. It does nothing when no handler is
		/// attached, so no args object is built. Otherwise it converts each core string argument
		/// with ipw61aa.a and invokes the delegate.
		/// </summary>
		void ipw61t.a(ipw61aa connectionEvent, int statusCode, ipw61aa description) {
			if (bgn != null) {
				NntpConnectionStatusEventArgs e = new NntpConnectionStatusEventArgs();
				e._ConnectionEvent = ipw61aa.a(connectionEvent);
				e._StatusCode = statusCode;
				e._Description = ipw61aa.a(description);

				// An exception thrown by a handler is caught and dropped here, so it never reaches
				// the code that raised the callback. That includes the core's work in progress.
				try {
					bgn(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// The parameterless a() raises OnEndTransfer, while the parameterless b() further down
		/// raises OnStartTransfer.
		/// </summary>
		void ipw61t.a() {
			if (bgo != null) {
				NntpEndTransferEventArgs e = new NntpEndTransferEventArgs();

				try {
					bgo(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// The int/string overload raises OnError. The error code is copied unchanged and the
		/// description is converted.
		/// </summary>
		void ipw61t.a(int errorCode, ipw61aa description) {
			if (bgp != null) {
				NntpErrorEventArgs e = new NntpErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description = ipw61aa.a(description);

				try {
					bgp(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnGroupList. The article numbers and the canPost flag go across as-is; only the
		/// group name is converted.
		/// </summary>
		void ipw61t.a(ipw61aa group, int firstArticle, int lastArticle, bool canPost) {
			if (bgq != null) {
				NntpGroupListEventArgs e = new NntpGroupListEventArgs();
				e._Group = ipw61aa.a(group);
				e._FirstArticle = firstArticle;
				e._LastArticle = lastArticle;
				e._CanPost = canPost;

				try {
					bgq(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnGroupOverview. Numeric fields are copied directly and each of the six strings
		/// goes through ipw61aa.a.
		/// </summary>
		void ipw61t.a(int articleNumber, ipw61aa subject, ipw61aa from, ipw61aa articleDate, ipw61aa messageId, ipw61aa references, int articleSize, int articleLines, ipw61aa otherHeaders) {
			if (bgr != null) {
				NntpGroupOverviewEventArgs e = new NntpGroupOverviewEventArgs();
				e._ArticleNumber = articleNumber;
				e._Subject = ipw61aa.a(subject);
				e._From = ipw61aa.a(from);
				e._ArticleDate = ipw61aa.a(articleDate);
				e._MessageId = ipw61aa.a(messageId);
				e._References = ipw61aa.a(references);
				e._ArticleSize = articleSize;
				e._ArticleLines = articleLines;
				e._OtherHeaders = ipw61aa.a(otherHeaders);

				try {
					bgr(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnGroupSearch. It is told apart from the Error overload by its name b, even
		/// though both take an int and an ipw61aa.
		/// </summary>
		void ipw61t.b(int articleNumber, ipw61aa header) {
			if (bgs != null) {
				NntpGroupSearchEventArgs e = new NntpGroupSearchEventArgs();
				e._ArticleNumber = articleNumber;
				e._Header = ipw61aa.a(header);

				try {
					bgs(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnHeader with one field name and its value, both converted to string.
		/// </summary>
		void ipw61t.a(ipw61aa field, ipw61aa value) {
			if (bgt != null) {
				NntpHeaderEventArgs e = new NntpHeaderEventArgs();
				e._Field = ipw61aa.a(field);
				e._Value = ipw61aa.a(value);

				try {
					bgt(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnPITrail, pairing the direction int with the converted message text.
		/// </summary>
		void ipw61t.c(int direction, ipw61aa message) {
			if (bgu != null) {
				NntpPITrailEventArgs e = new NntpPITrailEventArgs();
				e._Direction = direction;
				e._Message = ipw61aa.a(message);

				try {
					bgu(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnStartTransfer. Its args object is created empty.
		/// </summary>
		void ipw61t.b() {
			if (bgv != null) {
				NntpStartTransferEventArgs e = new NntpStartTransferEventArgs();

				try {
					bgv(this, e);
				} catch {
				}
			}
		}

		/// <summary>
		/// Raises OnTransfer. The byte array and the running byte count are handed over without
		/// string conversion, alongside the EOL flag.
		/// </summary>
		void ipw61t.a(long bytesTransferred, byte[] text, bool EOL) {
			if (bgw != null) {
				NntpTransferEventArgs e = new NntpTransferEventArgs();
				e._BytesTransferred = bytesTransferred;
				e._TextB = text;
				e._EOL = EOL;

				try {
					// As with the other callbacks, a handler that throws does not stop the
					// transfer; its exception is swallowed.
					bgw(this, e);
				} catch {
				}
			}
		}

		
		/// <summary>
		/// The getter returns a fixed empty string and the setter discards what it is given. The
		/// property has no state; its attributes attach AboutNntpTypeEditor as the designer editor
		/// and parenthesise the name in the property grid.
		/// </summary>
		[System.ComponentModel.EditorAttribute(typeof(AboutNntpTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.ParenthesizePropertyNameAttribute(true)]
		public String About {
			get {
				String retVal = "";
				return retVal;
			}
			set {}
		}

		/// <summary>The estimated number of articles in CurrentGroup.</summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("The estimated number of articles in CurrentGroup .")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ArticleCount {
			get {
				// Read-only value computed by the core. Like every getter here, it is not wrapped,
				// so a core exception escapes under its own type.
				int retVal = obj.a1();
				return retVal;
			}
		}
		

		/// <summary>The date of the current article.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The date of the current article.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String ArticleDate {
			get {
				// String getters all convert the core's value with ipw61aa.a before returning it.
				String retVal = ipw61aa.a(obj.r());
				return retVal;
			}
		}
		

		/// <summary>The email address of the author (for posting articles).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The email address of the author (for posting articles).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ArticleFrom {
			get {
				String retVal = ipw61aa.a(obj.af());
				return retVal;
			}
			// Each setter turns the core's ipw61cs into BribeNexNntpException, so callers see only
			// the public exception type. Getters have no such wrapping.
			set {
				try {
					obj.n(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The full headers of the article as retrieved from the server.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The full headers of the article as retrieved from the server.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String ArticleHeaders {
			get {
				String retVal = ipw61aa.a(obj.ai());
				return retVal;
			}
		}
		

		/// <summary>The message-id of the current article.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The message-id of the current article.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String ArticleId {
			get {
				String retVal = ipw61aa.a(obj.ae());
				return retVal;
			}
		}
		

		/// <summary>Articles the posted article follows up to.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("Articles the posted article follows up to.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ArticleReferences {
			get {
				String retVal = ipw61aa.a(obj.y());
				return retVal;
			}
			set {
				try {
					obj.f(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The address to reply to (for posting articles).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The address to reply to (for posting articles).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ArticleReplyTo {
			get {
				String retVal = ipw61aa.a(obj.@as());
				return retVal;
			}
			set {
				try {
					obj.h(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The article subject (for posted articles).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The article subject (for posted articles).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ArticleSubject {
			get {
				String retVal = ipw61aa.a(obj.ax());
				return retVal;
			}
			set {
				try {
					obj.t(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The full text of the article (without the headers).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The full text of the article (without the headers).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String ArticleText {
			get {
				String retVal = ipw61aa.a(obj.aw());
				return retVal;
			}
			set {
				try {
					obj.x(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A file name of which the contents will be appended to ArticleText when posting articles.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("A file name of which the contents will be appended to ArticleText when posting articles" +
			".")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String AttachedFile {
			get {
				String retVal = ipw61aa.a(obj.b7());
				return retVal;
			}
			set {
				try {
					obj.a9(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The date (format YYMMDD HHMMSS) to check for creation of new groups. If the group was created after the date specified, it is considered new.</summary>
		[System.ComponentModel.DefaultValueAttribute("000101 000000")]
		[System.ComponentModel.DescriptionAttribute("The date (format YYMMDD HHMMSS) to check for creation of new groups. If the group " +
			"was created after the date specified, it is considered new.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String CheckDate {
			get {
				String retVal = ipw61aa.a(obj.at());
				return retVal;
			}
			set {
				try {
					obj.w(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>Can be used to send additional commands directly to the server.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("Can be used to send additional commands directly to the server.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String Command {
			// Write-only: there is no getter, so the sent command cannot be read back. Any server
			// reply has to be read elsewhere, for example through LastReply.
			set {
				try {
					obj.q(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>Shows whether the component is connected.</summary>
		[System.ComponentModel.DefaultValueAttribute(false)]
		[System.ComponentModel.DescriptionAttribute("Shows whether the component is connected.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public bool Connected {
			get {
				// Connected reads one core member and writes through another. Setting it is the
				// property-style alternative to the Connect and Disconnect methods.
				bool retVal = obj.bs();
				return retVal;
			}
			// Setting this connects or disconnects through the core, and an ipw61cs from that call
			// is rethrown as BribeNexNntpException.
			set {
				try {
					obj.e(value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The number or message-id of the current article.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The number or message-id of the current article.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String CurrentArticle {
			get {
				// The constructor seeds this value through the same setter, p, that the setter
				// below uses.
				String retVal = ipw61aa.a(obj.ab());
				return retVal;
			}
			set {
				try {
					// Unlike the read-only article properties above, this one can be set, so a
					// caller chooses the article before invoking the Fetch methods.
					obj.p(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The name of the current group.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("The name of the current group.")]
		public String CurrentGroup {
			get {
				String retVal = ipw61aa.a(obj.k());
				return retVal;
			}
			set {
				try {
					// CurrentGroup also gets its starting value from the constructor, through s.
					obj.s(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>Name or IP address of firewall (optional).</summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("Name or IP address of firewall (optional).")]
		[System.ComponentModel.CategoryAttribute("Firewall")]
		public String FirewallHost {
			get {
				// The firewall host, password, port, type and user are all seeded by the
				// constructor through the same setters that their property setters call.
				String retVal = ipw61aa.a(obj.cl());
				return retVal;
			}
			set {
				try {
					obj.bg(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A password if authentication is to be used when connecting through the firewall.</summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.CategoryAttribute("Firewall")]
		[System.ComponentModel.DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")]
		public String FirewallPassword {
			get {
				String retVal = ipw61aa.a(obj.cv());
				return retVal;
			}
			set {
				try {
					obj.bb(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>Port of the firewall to connect to.</summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("Port of the firewall to connect to.")]
		[System.ComponentModel.CategoryAttribute("Firewall")]
		public int FirewallPort {
			get {
				int retVal = obj.cq();
				return retVal;
			}
			set {
				try {
					obj.ar(value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>Determines the type of firewall to connect through.</summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("Determines the type of firewall to connect through.")]
		[System.ComponentModel.CategoryAttribute("Firewall")]
		public NntpFirewallTypes FirewallType {
			get {
				// The core stores the type as an int, and the cast back to NntpFirewallTypes is
				// unchecked. A number with no matching enum member comes out as an undefined enum
				// value rather than an error.
				NntpFirewallTypes retVal = (NntpFirewallTypes) obj.cm();
				return retVal;
			}
			set {
				try {
					// The enum is cast to int for the core. The constructor's seed of 0 for this
					// setter corresponds to whichever NntpFirewallTypes member has value 0.
					obj.@as((int) value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A user name if authentication is to be used connecting through a firewall.</summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")]
		[System.ComponentModel.CategoryAttribute("Firewall")]
		public String FirewallUser {
			get {
				String retVal = ipw61aa.a(obj.cc());
				return retVal;
			}
			set {
				try {
					obj.bc(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The number of the first article in CurrentGroup.</summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("The number of the first article in CurrentGroup.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int FirstArticle {
			get {
				int retVal = obj.az();
				return retVal;
			}
		}
		

		/// <summary>The current status of the component.</summary>
		[System.ComponentModel.DefaultValueAttribute(true)]
		[System.ComponentModel.DescriptionAttribute("The current status of the component.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Idle {
			get {
				// A read-only flag taken straight from the core, with no caching in this class.
				bool retVal = obj.aa();
				return retVal;
			}
		}
		

		/// <summary>The number of the last article in CurrentGroup.</summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("The number of the last article in CurrentGroup .")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		public int LastArticle {
			get {
				int retVal = obj.ad();
				return retVal;
			}
		}
		

		/// <summary>The last reply from the server.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The last reply from the server.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String LastReply {
			get {
				String retVal = ipw61aa.a(obj.b6());
				return retVal;
			}
		}
		

		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The name of the local host or user-assigned IP interface through which connecti" +
			"ons are initiated or accepted.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String LocalHost {
			get {
				String retVal = ipw61aa.a(obj.cd());
				return retVal;
			}
			set {
				try {
					obj.ba(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The maximum number of message lines besides headers to retrieve.</summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.DescriptionAttribute("The maximum number of message lines besides headers to retrieve.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public int MaxLines {
			get {
				// MaxLines and Connected both write through core overloads named e, one taking an
				// int and one a bool.
				int retVal = obj.x();
				return retVal;
			}
			set {
				try {
					obj.e(value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A comma separated list of newsgroups in which to post the article.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("A comma separated list of newsgroups in which to post the article.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String Newsgroups {
			get {
				String retVal = ipw61aa.a(obj.v());
				return retVal;
			}
			set {
				try {
					obj.l(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The server port for NNTP (default 119).</summary>
		[System.ComponentModel.DefaultValueAttribute(119)]
		[System.ComponentModel.DescriptionAttribute("The server port for NNTP (default 119).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public int NewsPort {
			get {
				int retVal = obj.z();
				return retVal;
			}
			set {
				try {
					// No range check happens here; whatever port number is given goes to the core
					// as-is, and only an ipw61cs from the core is turned into
					// BribeNexNntpException.
					obj.c(value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The name or address of a news server.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("The name or address of a news server.")]
		public String NewsServer {
			get {
				String retVal = ipw61aa.a(obj.q());
				return retVal;
			}
			set {
				try {
					// The constructor seeds the server name through this same setter, v.
					obj.v(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>The organization of the author (for posting articles).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("The organization of the author (for posting articles).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String Organization {
			get {
				String retVal = ipw61aa.a(obj.ah());
				return retVal;
			}
			set {
				try {
					obj.y(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>An RFC850 compliant string consisting of extra headers (for posting articles).</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.DescriptionAttribute("An RFC850 compliant string consisting of extra headers (for posting articles).")]
		public String OtherHeaders {
			get {
				String retVal = ipw61aa.a(obj.s());
				return retVal;
			}
			set {
				try {
					obj.r(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A range for the GroupOverview method (first-last).</summary>
		[System.ComponentModel.DefaultValueAttribute("-")]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("A range for the GroupOverview method (first-last).")]
		public String OverviewRange {
			get {
				// OverviewRange and SearchRange both declare "-" as their designer default, but
				// that default is not seeded by the constructor.
				String retVal = ipw61aa.a(obj.aq());
				return retVal;
			}
			set {
				try {
					obj.o(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A login password to login with in the NewsServer.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("A login password to login with in the NewsServer .")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.BrowsableAttribute(true)]
		public String Password {
			get {
				String retVal = ipw61aa.a(obj.p());
				return retVal;
			}
			set {
				try {
					obj.u(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A header for the GroupSearch method.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.DescriptionAttribute("A header for the GroupSearch method.")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String SearchHeader {
			get {
				String retVal = ipw61aa.a(obj.av());
				return retVal;
			}
			set {
				try {
					obj.j(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A search pattern for the GroupSearch method.</summary>
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("A search pattern for the GroupSearch method.")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		public String SearchPattern {
			get {
				String retVal = ipw61aa.a(obj.am());
				return retVal;
			}
			set {
				try {
					obj.d(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A range for the GroupSearch method (first-last).</summary>
		[System.ComponentModel.DefaultValueAttribute("-")]
		[System.ComponentModel.DescriptionAttribute("A range for the GroupSearch method (first-last).")]
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute((DesignerSerializationVisibility)0)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public String SearchRange {
			get {
				String retVal = ipw61aa.a(obj.u());
				return retVal;
			}
			set {
				try {
					obj.m(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A timeout for the component.</summary>
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.DescriptionAttribute("A timeout for the component.")]
		[System.ComponentModel.DefaultValueAttribute(60)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Timeout {
			get {
				// The getter reads back the value the constructor seeds as 60, unless a caller has
				// changed it since.
				int retVal = obj.cy();
				return retVal;
			}
			set {
				try {
					obj.al(value);
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		

		/// <summary>A user id to login as in the NewsServer.</summary>
		[System.ComponentModel.CategoryAttribute("NNTP")]
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DescriptionAttribute("A user id to login as in the NewsServer .")]
		[System.ComponentModel.DefaultValueAttribute("")]
		public String User {
			get {
				String retVal = ipw61aa.a(obj.ay());
				return retVal;
			}
			set {
				try {
					obj.i(ipw61aa.a(value));
				} catch (ipw61cs e) {
					throw new BribeNexNntpException(e);
				}
			}
		}
		
 		
		/// <summary>This method sets or retrieves a configuration setting.</summary>
		public String Config(String configurationString) {
			try {
				// The one method that both sends and returns a string. The argument is converted
				// in, the core's answer is converted out, and any ipw61cs becomes
				// BribeNexNntpException.
				return ipw61aa.a(obj.bi(ipw61aa.a(configurationString)));
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Connects to an NNTP newsserver.</summary>
		public void Connect() {
			try {
				// Connect and Disconnect are wrapped like every other method here: an ipw61cs from
				// the core is rethrown as BribeNexNntpException.
				obj.a2();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Disconnects the control from an NNTP newsserver. </summary>
		public void Disconnect() {
			try {
				obj.aj();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Processes pending events.</summary>
		public void DoEvents() {
			try {
				// This only calls into the core. Any events that result are raised through the
				// ipw61t members above on whatever thread the core uses.
				obj.cx();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Requests the current article with its headers.</summary>
		public void FetchArticle() {
			try {
				// The Fetch methods take no arguments, so which article they act on comes from the
				// core's current state, such as CurrentArticle.
				obj.w();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Requests the body of the current article.</summary>
		public void FetchArticleBody() {
			try {
				obj.ar();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Requests the headers of the current article.</summary>
		public void FetchArticleHeaders() {
			try {
				obj.an();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Lists article overview data from CurrentGroup.</summary>
		public void GroupOverview() {
			try {
				// GroupOverview returns nothing itself; whatever it produces can reach the caller
				// only through this class's properties or events.
				obj.ac();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Searches through articles for lines matching a certain pattern.</summary>
		public void GroupSearch() {
			try {
				// GroupSearch takes no parameters, so the SearchHeader, SearchPattern and
				// SearchRange values must be set before calling it.
				obj.al();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Interrupt the current method.</summary>
		public void Interrupt() {
			try {
				// Interrupt is forwarded like the other methods; what it stops depends entirely on
				// the core.
				obj.au();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Lists the groups on the newsserver.</summary>
		public void ListGroups() {
			try {
				// ListGroups and ListNewGroups return nothing, so any group data they produce
				// reaches the caller only through properties or events such as OnGroupList.
				obj.ao();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Uses the CheckDate date to check for any new groups on the newsserver.</summary>
		public void ListNewGroups() {
			try {
				// Takes no argument; any date it depends on has to be set beforehand, for example
				// through CheckDate.
				obj.n();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Converts a date to local time.</summary>
		public String LocalizeDate(String dateTime) {
			try {
				// The string round-trips through ipw61aa.a in both directions, like Config, so
				// callers get a plain string back.
				return ipw61aa.a(obj.g(ipw61aa.a(dateTime)));
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Posts an article based on the stored headers, and article text.</summary>
		public void PostArticle() {
			try {
				// No arguments are passed, so the article is built from whatever the posting
				// properties hold at the moment of the call.
				obj.ak();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
 		
		/// <summary>Clears all header values.</summary>
		public void ResetHeaders() {
			try {
				// Calls the core's m method, which is separate from the per-property setters
				// above, and wraps its failures like every other method.
				obj.m();
			}
			catch (ipw61cs e) {
				throw new BribeNexNntpException(e);
			}
		}
		
	}
	

}
