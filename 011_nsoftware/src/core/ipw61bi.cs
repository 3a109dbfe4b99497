/*
 * Maps certificate and certificate-store codes in the 10000 range to ipw61aa text and hands any
 * other code to ipw61cs. a() assigns h only while it is null, so the first call picks the text and
 * later calls return that same object. ipw61ai derives from this class and sends its unmatched
 * codes here.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ipw61bi : ipw61cs {

		// Constants.
		public const int WBSX_BASE						= 10000;
		public const int WBSX_CERTSTORE_ERROR			= 10270;
		public const int WBSX_CERTSTORE_NOT_OPENED 		= 10271;
		public const int WBSX_CERTIFICATE_NOT_FOUND		= 10272;
		public const int WBSX_CERTIFICATE_NOT_CACHED	= 10273;
		public const int WBSX_CANT_GET_CETIFICATE_CHAIN	= 10274;
		public const int WBSX_NO_CERTS_RETURNED		  	= 10275;
		public const int WBSX_NO_CLIENT_CERT_FOUND		= 10276;
		public const int WBSX_CANT_FIND_SERVER_NAME		= 10283;
		public const int WBSX_CANT_USE_CERT_CONTEXT		= 10284;
		/// <summary>
		/// The values are not in numeric order: this one is 10279, below the 10283 and 10284 above
		/// it.
		/// </summary>
		public const int WBSX_COULD_NOT_BUILD_CHAIN		= 10279;
		public const int WBSX_CERT_CANT_BE_DECODED 		= 10280;
		public const int WBSX_CANT_FIND_SECURITY_PROVIDER = 10281;
		/// <summary>
		/// The value 10280 is shared with WBSX_CERT_CANT_BE_DECODED, and 10281 below with
		/// WBSX_CANT_FIND_SECURITY_PROVIDER, so a() gives those messages for these codes; C#
		/// rejects a second case label with the same value.
		/// </summary>
		public const int WBSX_ISSUER_REVOKED			= 10280;
		public const int WBSX_ISSUER_EXPIRED			= 10281;
		public const int WBSX_NOT_TRUSTED			   	= 10282;
		/// <summary>
		/// The value 10282 is shared with WBSX_NOT_TRUSTED; a() has no case for it, nor for 10285
		/// to 10288, so these reach ipw61cs.
		/// </summary>
		public const int WBSX_CANT_EVAL_REVOCATION		= 10282;
		public const int WBSX_MAX_CERT			   		= 10285;
		public const int WBSX_CERT_EXPIRED				= 10286;
		public const int WBSX_CERT_NOT_YET_VALID		= 10287;
		public const int WBSX_CERT_REVOKED				= 10288;

		/// <summary>
		/// These two sit at 10221 and 10222, below the store block, and have no case in a().
		/// </summary>
		public const int WBSX_NO_CLIENT_CERT_SELECTED	= 10221;
		public const int WBSX_NO_KEY_SELECTED		  	= 10222;

		internal ipw61bi(int code, j2cs.ipw61aa msg) : base(code, msg) {}
		internal ipw61bi(int code) : base(code, null) {}

		/// <summary>
		/// The message is created on the first call and then kept in h.
		/// </summary>
		public override j2cs.ipw61aa a() {
			if (h == null) {
				switch (g) {
				case WBSX_CERTSTORE_ERROR:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_CERTSTORE_NOT_OPENED:
					h = j2cs.ipw61aa.a("The certificate store could not be opened.");
					break;
				case WBSX_CERTIFICATE_NOT_FOUND:
					h = j2cs.ipw61aa.a("The certificate could not be found.");
					break;
				case WBSX_CERTIFICATE_NOT_CACHED:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_CANT_GET_CETIFICATE_CHAIN:
					h = j2cs.ipw61aa.a("Can't get certificate chain");
					break;
				case WBSX_NO_CERTS_RETURNED:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_NO_CLIENT_CERT_FOUND:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_CANT_FIND_SERVER_NAME:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_CANT_USE_CERT_CONTEXT:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_COULD_NOT_BUILD_CHAIN:
					h = j2cs.ipw61aa.a("to implement");
					break;
				case WBSX_CERT_CANT_BE_DECODED:
					h = j2cs.ipw61aa.a("The certificate could not be decoded");
					break;
				case WBSX_CANT_FIND_SECURITY_PROVIDER:
					h = j2cs.ipw61aa.a("Cannot find the security provider.");
					break;
				default:
					// The result of base.a() is discarded; h is returned as it stands after that
					// call.
					base.a();
					break;					
				}
			}
			return h;
		}
	}
}
