/*
 * Subclass of ipw61cs that turns MIME error codes into message text on demand. a() checks h, fills
 * it from g through a switch, and returns it. Codes without a case here defer to the base class's
 * a(). The two constructors differ only in whether a caller-supplied second argument or null
 * reaches the base.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    
    
    
    internal class ipw61z : ipw61cs {
        
        public const int IPW_ERR_MIME_INVALID_PARTINDEX = 280;
        
        public const int IPW_ERR_MIME_INVALID_TYPE = 281;
        
        public const int IPW_ERR_MIME_NOBOUNDARY = 282;
        
        public const int IPW_ERR_MIME_NO_FILE = 283;
        
        public const int IPW_ERR_MIME_BUSY = 284;
        
        public const int IPW_ERR_MIME_READ = 286;
        
        public const int IPW_ERR_MIME_UUDINDEX = 287;
        
        public const int IPW_ERR_MIME_UUENCODE_FILE = 289;
        
        internal ipw61z(int A_0, j2cs.ipw61aa A_1) : 
                base(A_0, A_1) {
        }
        
        internal ipw61z(int A_0) : 
                base(A_0, null) {
        }
        
        /// <summary>
        /// Runs the switch only while h is null. For example, g = 282 stores the missing-boundary
        /// text, and once h is non-null, later calls return it without reaching the switch again.
        /// </summary>
        public override j2cs.ipw61aa a() {
            if ((this.h == null)) {
                switch (this.g) {
                    case 280:
                        this.h = j2cs.ipw61aa.a("Invalid PartIdx index.");
                        break;
                    case 281:
                        this.h = j2cs.ipw61aa.a("Unknown MIME type.");
                        break;
                    case 282:
                        this.h = j2cs.ipw61aa.a("No MIME-boundary found.");
                        break;
                    case 283:
                        this.h = j2cs.ipw61aa.a("No file given.");
                        break;
                    // Code 284 yields the same busy text that ipw61e2 uses for its code 530.
                    case 284:
                        this.h = j2cs.ipw61aa.a("Busy performing current action.");
                        break;
                    case 286:
                        this.h = j2cs.ipw61aa.a("Can\'t read from Message file.");
                        break;
                    // Codes outside these six cases reach base.a(), and whatever h then holds is
                    // returned.
                    default:
                        base.a();
                        break;
                }
            }
            return this.h;
        }
    }
}
