/*
 * Hands the base dispatcher's two overridden callbacks to an ipw61bk listener, passing certificate
 * bytes, subject and validity, or a status code and description, through unchanged; with no such
 * listener both calls do nothing.
 */
using nsoftware.core.j2cs;
 
namespace nsoftware.core {
	internal class ipw61ao : ipw61dr {

		private ipw61bk listener;

		internal ipw61ao(object param, object defaultEventDispatcher) : base(defaultEventDispatcher) {
			if(param != null) {
				if(param is ipw61bk) {
					this.listener = (ipw61bk) param;
				}
			}
		}
		
		public override void h(byte[] certEncoded, j2cs.ipw61aa subjectDN, int validFrom) {
			if(this.listener != null) {
				this.listener.a(certEncoded, subjectDN, validFrom);
			}
		}
		
		public override void g(int statusCode, j2cs.ipw61aa description) {
			if(this.listener != null) {
				this.listener.a(statusCode, description);
			}
		}
	}
}
