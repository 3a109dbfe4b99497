/*
 * Exception that carries a numeric code for XMPP failures (600–607) or SMPP failures (620–627),
 * plus an optional reason text. The message is built lazily. The first call to a() runs b(), which
 * picks a fixed text for the code in g, adds the reason in parentheses when it has content, and
 * ends with a period. The result is kept in h for later calls.
 */
using System;

using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.core {
	internal class ipw61af : nsoftware.core.ipw61cs {

		/// <summary>
		/// Constructor for the exception class.
		/// </summary>
		public ipw61af(int code) : this(code, j2cs.ipw61aa.a("")) {
		}

		/// <summary>
		/// Constructor for the exception class.
		/// </summary>
		public ipw61af(int code, j2cs.ipw61aa reason) : base(code, null) {
			this.reason = reason;
		}

		/// <summary>
		/// Constructs a description of the exception.
		/// </summary>
		public override void b() {
			// Any code without a case here, including codes outside both ranges, gets the general
			// text, so a() always returns some description.
			switch (g) {
				case XMPPPROTOCOLERROR :
					h = j2cs.ipw61aa.a("XMPP protocol error");
					break;
				case XMPPAUTHERROR :
					h = j2cs.ipw61aa.a("Cannot complete connection");
					break;
				case XMPPENCRYPTERROR :
					h = j2cs.ipw61aa.a("Cannot complete authorization");
					break;
				case XMPPFIXEDUSER :
					h = j2cs.ipw61aa.a("Cannot encrypt password");
					break;
				case XMPPFIXEDRESOURCE :
					h = j2cs.ipw61aa.a("Cannot change user during a connection");
					break;
				case XMPPXMLERROR :
					h = j2cs.ipw61aa.a("Cannot change resource during a connection");
					break;
				case XMPPARRAYINDEX :
					h = j2cs.ipw61aa.a("XML data is invalid");
					break;
				case XMPPINVALIDPARAM :
					h = j2cs.ipw61aa.a("Array index out of bounds");
					break;
				case SMPPPROTOCOLERROR1 :
					h = j2cs.ipw61aa.a("SMPP server error");
					break;
				case SMPPFIXEDUSER :
					h = j2cs.ipw61aa.a("You cannot change UserId while connected");
					break;
				case SMPPFIXEDPASSWORD :
					h = j2cs.ipw61aa.a("You cannot change Password while connected");
					break;
				case SMPPFIXEDVERSION :
					h = j2cs.ipw61aa.a("You cannot change SMPPVersion while connected");
					break;
				case SMPPINVALIDFIELD :
					h = j2cs.ipw61aa.a("Field value out of range");
					break;
				case SMPPINVALIDVERSION :
					h = j2cs.ipw61aa.a("Unsupported SMPP Version");
					break;
				case SMPPARRAYINDEX :
					h = j2cs.ipw61aa.a("Recipient index out of bounds");
					break;
				case SMPPPARAMTOOLONG :
					h = j2cs.ipw61aa.a("Message parameter too long");
					break;
				default :
					h = j2cs.ipw61aa.a("General unspecified error");
					break;
			}
			// Example: code 624 with reason "x" gives "Field value out of range (x).". A null or
			// zero-length reason gives just "Field value out of range.".
			if (reason != null && reason.d() > 0)
				h = j2cs.ipw61aa.a(h, j2cs.ipw61aa.a(j2cs.ipw61aa.a(j2cs.ipw61aa.a(" ("), reason), j2cs.ipw61aa.a(")")));
			h = j2cs.ipw61aa.a(h, j2cs.ipw61aa.a("."));
		}

		/// <summary>
		/// Returns a description of the exception condition.
		/// </summary>
		/// <returns>A description of the exception condition.</returns>
		public override j2cs.ipw61aa a() {
			if (h == null)
				b();
			return h;
		}

      // xmpp
      public const int XMPPPROTOCOLERROR = 600;
      /// <summary>
      /// This has the same value as XMPPPROTOCOLERROR, so b() describes this code with the
      /// protocol-error text.
      /// </summary>
      public const int XMPPCONNECTERROR = 600;
		public const int XMPPAUTHERROR = 601;
		public const int XMPPENCRYPTERROR = 602;
		public const int XMPPFIXEDUSER = 603;
		public const int XMPPFIXEDRESOURCE = 604;
		public const int XMPPXMLERROR = 605;
		public const int XMPPARRAYINDEX = 606;
		public const int XMPPINVALIDPARAM = 607;
			
		// smpp
		public const int SMPPPROTOCOLERROR1 = 620;
		public const int SMPPFIXEDUSER = 621;
		public const int SMPPFIXEDPASSWORD = 622;
		public const int SMPPFIXEDVERSION = 623;
		public const int SMPPINVALIDFIELD = 624;
		public const int SMPPINVALIDVERSION = 625;
		public const int SMPPARRAYINDEX = 626;
		public const int SMPPPARAMTOOLONG = 627;

		#region Fields
		/// <summary>
		/// The optional detail shown in parentheses. The one-argument constructor passes an ipw61aa
		/// built from an empty string here.
		/// </summary>
		j2cs.ipw61aa reason;
		#endregion
	}
}
