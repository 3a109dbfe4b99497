/*
 * Subclass of ipw61cs whose constructor forwards both arguments unchanged to its base.
 */
namespace nsoftware.core {
    using nsoftware.core.j2cs;
    
    
    internal class ipw61cd : ipw61cs {
        
        internal ipw61cd(int A_0, j2cs.ipw61aa A_1) : 
                base(A_0, A_1) {
        }
        
        internal const int a = 1000;
    }
}
