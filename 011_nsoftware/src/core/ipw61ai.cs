/*
 * Adds two certificate codes to the ipw61bi lookup; a() builds text itself only for 10144 and
 * passes every other code, 10143 included, to ipw61bi.a().
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ipw61ai : ipw61bi {

		// Constants.
		public const int WBSX_CERTIFICATE_VALIDATION_FAILED = 10143;
		public const int WBSX_NO_CERTIFICATE_SELECTED 		= 10144;

		/// <summary>
		/// With no arguments the code is 0, which no case here matches.
		/// </summary>
		internal ipw61ai() : this(0, null) {}
		internal ipw61ai(int code) : this(code, null) {}
		internal ipw61ai(int code, j2cs.ipw61aa msg) : base(code, msg) {}

		public override j2cs.ipw61aa a() {
			if (h == null) {
				switch (g) {
				case WBSX_NO_CERTIFICATE_SELECTED :
					h = j2cs.ipw61aa.a("No certificate selected.  Please select a certificate first.");
					break;
				default:
					base.a();
					break;					
				}
			}
			return h;
		}
	}
}
