/*
 * Maps encoding, decoding and version codes, each offset from 305, to ipw61aa text, fills h once,
 * and passes unknown codes to ipw61cs.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ipw61bl : ipw61cs {

		// Constants.
		public const int ERR_ENCODING = 305+140;
		/// <summary>
		/// With the offset, ERR_ENCODING through ERR_UNSUPP_VER are 445, 446, 447 and 305.
		/// </summary>
		public const int ERR_DECODING = 305+141;
		public const int ERR_MORE_DATA = 305+142;
		public const int ERR_UNSUPP_VER = 305+0;

		internal ipw61bl(int code, j2cs.ipw61aa msg) : base(code, msg) {}
		internal ipw61bl(int code) : base(code, null) {}

		/// <summary>
		/// Builds the message only while h is null; later calls return the cached text.
		/// </summary>
		override public j2cs.ipw61aa a() {
			if (h == null) {
				switch (g) {
				case ERR_ENCODING:
					h = j2cs.ipw61aa.a("Error encoding.");
					break;
				case ERR_DECODING:
					h = j2cs.ipw61aa.a("Error decoding.");
					break;
				case ERR_MORE_DATA:
					h = j2cs.ipw61aa.a("No more data.");
					break;
				case ERR_UNSUPP_VER:
					h = j2cs.ipw61aa.a("Unsupported version.");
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
