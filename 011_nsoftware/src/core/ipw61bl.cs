using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ipw61bl : ipw61cs {

		// Constants.
		public const int ERR_ENCODING = 305+140;
		/// <summary>
		/// ERR_ENCODING above is 305+140 = 445, so these are 446 and 447.
		/// </summary>
		public const int ERR_DECODING = 305+141;
		public const int ERR_MORE_DATA = 305+142;
		/// <summary>
		/// Equals 305 itself.
		/// </summary>
		public const int ERR_UNSUPP_VER = 305+0;

		internal ipw61bl(int code, ipw61aa msg) : base(code, msg) {}
		internal ipw61bl(int code) : base(code, null) {}

		/// <summary>
		/// Builds the message only while sInfo is null; later calls return the cached text.
		/// </summary>
		override public ipw61aa getInfo() {
			if (sInfo == null) {
				switch (code) {
				case ERR_ENCODING:
					sInfo = ipw61aa.a("Error encoding.");
					break;
				case ERR_DECODING:
					sInfo = ipw61aa.a("Error decoding.");
					break;
				case ERR_MORE_DATA:
					sInfo = ipw61aa.a("No more data.");
					break;
				case ERR_UNSUPP_VER:
					sInfo = ipw61aa.a("Unsupported version.");
					break;
				default:
					base.getInfo();
					break;					
				}
			}
			return sInfo;
		}
	}
}
