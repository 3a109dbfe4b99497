/*
 * Adds HTTP and URL error codes on top of ipw61a2, with messages for 143, 151, 152, 153, 155 and
 * 156. When the ipw61cs field h is empty, a() stores the matching message there. Any other code
 * goes to ipw61a2.a(), which tries the connection codes and then the root method, so one instance
 * can report codes from either class.
 */
namespace nsoftware.core {
    internal class ipw61an : nsoftware.core.ipw61a2 {
        /// <summary>
        /// These hide the ipw61a2 constants of the same names, so inside this class za means 151,
        /// not 100. zj and d are both 153.
        /// </summary>
        public const int za = 151;
        public const int b = 152;
        public const int zj = 153;
        public const int d = 153;
        public const int e = 143;
        public const int f = 155;
        public const int g = 156;

        internal ipw61an(int code, nsoftware.core.j2cs.ipw61aa error) : base(code, error) {
        }

        internal ipw61an(int code) : base(code, null) {
        }

        public override nsoftware.core.j2cs.ipw61aa a() {
            // A bare g here is this class's constant 156, and a bare h or base.h resolves to the
            // ipw61a2 constant 112. Casting to ipw61cs is how these lines reach the fields.
            if (((ipw61cs)this).h == null) {
                switch (((ipw61cs)this).g) {
                    case 151:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("HTTP protocol error.");
                        break;

                    case 152:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("No server specified in URL.");
                        break;

                    // Both zj and d equal 153, so either one yields this message.
                    case 153:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("Specified URLScheme is invalid.");
                        break;

                    case 143:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("Busy performing other action.");
                        break;

                    case 155:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("Range operation is not supported by server. Set range to empty to retrieve the entire page.");
                        break;

                    case 156:
                        ((ipw61cs)this).h = nsoftware.core.j2cs.ipw61aa.a("Invalid cookie index.");
                        break;

                    // Example: code 116 misses every case here, so ipw61a2.a() stores its
                    // RemotePort message in the shared field and the return below hands it back.
                    default:
                        base.a();
                        break;
                }
            }

            return ((ipw61cs)this).h;
        }

    }

}
