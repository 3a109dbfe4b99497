/*
 * Defines an exception type derived from ipw61cs that carries seven LDAP-style error codes, each
 * paired with a fixed English message that a() looks up only when asked for it.
 */
using System;

namespace nsoftware.core {
	internal class LdapException : ipw61cs {
		internal const int ErrorRangeStart=7000;
		public const int BRIBENEXLDAP_ERROR_BADATT = 331;	/* Bad attribute index.  */
		public const int BRIBENEXLDAP_ERROR_ATTCNT = 332;	/* Attribute count too large.  */
		public const int BRIBENEXLDAP_ERROR_BADACTN = 333;	/* Invalid action code.  */
		public const int BRIBENEXLDAP_ERROR_BUSYACTN = 334;	/* Busy performing current action.  */
		public const int BRIBENEXLDAP_ERROR_FILTER = 335;	/* Error in filter.  */
		public const int BRIBENEXLDAP_ERROR_PROTOCOL = 336;	/* Protocol error.  */
		/// <summary>
		/// This is the one listed code above the ErrorRangeStart value of 7000; the other six run
		/// from 331 to 336.
		/// </summary>
		public const int BRIBENEXLDAP_ERROR_BADIDX = 7301;	/* Index out of range.  */

		internal LdapException(int code,nsoftware.core.j2cs.ipw61aa message)
			: base(code,message) {
		}

		/// <summary>
		/// Passes null as the message, so a() can pick text by code when asked for it.
		/// </summary>
		internal LdapException(int code)
			: base(code,null) {
		}

		/// <summary>
		/// Fills h only while it is null, so later calls return the stored value unchanged; for
		/// example, g equal to 335 yields "Error in filter.".
		/// </summary>
		public override nsoftware.core.j2cs.ipw61aa a() {
			if(this.h==null) {
				switch(this.g) {
				case 331: this.h = nsoftware.core.j2cs.ipw61aa.a("Bad attribute index.");
					break;
				case 332: this.h = nsoftware.core.j2cs.ipw61aa.a("Attribute count too large.");
					break;
				case 333: this.h = nsoftware.core.j2cs.ipw61aa.a("Invalid action code.");
					break;
				case 334: this.h = nsoftware.core.j2cs.ipw61aa.a("Busy performing current action.");
					break;
				case 335: this.h = nsoftware.core.j2cs.ipw61aa.a("Error in filter.");
					break;
				case 336: this.h = nsoftware.core.j2cs.ipw61aa.a("Protocol error.");
					break;
				case 7301: this.h = nsoftware.core.j2cs.ipw61aa.a("Index out of range.");
					break;
				// For values outside the seven cases, base.a() is called, its return value is
				// discarded, and h is then returned as it stands.
				default:
					base.a();
					break;
				}
			}
			nsoftware.core.j2cs.ipw61aa message = this.h;
			return message;
		}
	}
}
