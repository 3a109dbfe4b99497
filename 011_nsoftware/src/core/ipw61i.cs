/*
 * Subclass of ipw61cs that maps four index-out-of-range codes (158, 159, 169, 301) to message
 * text, and hands every other code to the base class's a(). The one-argument constructor passes
 * null as the base's second argument, while the other forwards the caller's value.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    
    
    internal class ipw61i : ipw61cs {
        
        public const int IPW_ERR_FILEINDEX = 158;
        
        public const int IPW_ERR_FORMVARINDEX = 159;
        
        public const int IPW_ERR_OBJECTINDEX = 301;
        
        public const int IPW_ERR_PARAMINDEX = 169;
        
        internal ipw61i(int A_0, j2cs.ipw61aa A_1) : 
                base(A_0, A_1) {
        }
        
        internal ipw61i(int A_0) : 
                base(A_0, null) {
        }
        
        /// <summary>
        /// A non-null h is returned as is. Otherwise g selects one of four messages; for example, g
        /// = 159 stores the form-variable text. Unmatched codes call base.a(), and h is returned
        /// afterwards in every case.
        /// </summary>
        public override j2cs.ipw61aa a() {
            if ((this.h == null)) {
                switch (this.g) {
                    case 158:
                        this.h = j2cs.ipw61aa.a("Invalid file index (out of range).");
                        break;
                    case 159:
                        this.h = j2cs.ipw61aa.a("Invalid form variable index (out of " +
                                "range).");
                        break;
                    case 301:
                        this.h = j2cs.ipw61aa.a("Invalid object index (out of range).");
                        break;
                    case 169:
                        this.h = j2cs.ipw61aa.a("Invalid param index (out of range).");
                        break;
                    // Any code not listed above falls through to the base implementation.
                    default:
                        base.a();
                        break;
                }
            }
            return this.h;
        }
    }
}
