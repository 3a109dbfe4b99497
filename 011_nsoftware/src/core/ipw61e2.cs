/*
 * Subclass of ipw61cs that supplies a busy message for code 530 and hands every other code to its
 * base class.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    
    
    internal class ipw61e2 : ipw61cs {
        
        public const int IPW_ERR_HTTP_BUSY = 530;
        
        internal ipw61e2(int A_0) : 
                base(A_0, null) {
        }
        
        internal ipw61e2(int A_0, j2cs.ipw61aa A_1) : 
                base(A_0, A_1) {
        }
        
        /// <summary>
        /// Acts only while h is null, so a value already in h is returned unchanged. If g is 530 it
        /// stores the busy text, and any other g goes to base.a() before h is returned.
        /// </summary>
        public override j2cs.ipw61aa a() {
            if ((this.h == null)) {
                if ((this.g != 530)) {
                    base.a();
                } else {
                    this.h = j2cs.ipw61aa.a("Busy performing current action.");
                }
            }
            return this.h;
        }
    }
}
