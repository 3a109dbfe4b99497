using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ipw61ai : ipw61bi {

		// Constants.
		public const int WBSX_CERTIFICATE_VALIDATION_FAILED = 10143;
		public const int WBSX_NO_CERTIFICATE_SELECTED 		= 10144;

		internal ipw61ai() : this(0, null) {}
		internal ipw61ai(int code) : this(code, null) {}
		internal ipw61ai(int code, ipw61aa msg) : base(code, msg) {}

		/// <summary>
		/// Only 10144 gets its own text here. Other codes, 10143 included, go to the parent's
		/// lookup.
		/// </summary>
		public override ipw61aa getErrorText() {
			if (sInfo == null) {
				switch (code) {
				case WBSX_NO_CERTIFICATE_SELECTED :
					sInfo = ipw61aa.a("No certificate selected.  Please select a certificate first.");
					break;
				default:
					base.getErrorText();
					break;					
				}
			}
			return sInfo;
		}
	}
}
