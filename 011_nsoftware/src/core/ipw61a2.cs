/*
 * Maps numeric codes for connection and socket state errors to fixed messages, for an error type
 * built on ipw61cs. The first time a() finds the inherited field h null, it fills it from a switch
 * on the inherited code g. Later calls return the stored value without switching again. Codes with
 * no case here go to ipw61cs.a(), and ipw61an checks its own codes first and passes the rest to
 * this method.
 */
namespace nsoftware.core {
    internal class ipw61a2 : ipw61cs {
        /// <summary>
        /// These codes are for callers to pass to the constructors. Several have no case in a(),
        /// such as m (109), k (117), t (118), q (1118), u and v, so they reach the base method.
        /// </summary>
        public const int za = 100;
        public const int b = 101;
        public const int zi = 102;
        public const int d = 104;
        public const int e = 106;
        public const int f = 211;
        /// <summary>
        /// The constants g and h share names with inherited fields, so a bare g or h in this class
        /// means 212 or 112. That is why a() reads and writes the fields as base.g and base.h.
        /// </summary>
        public const int g = 212;
        public const int h = 112;
        public const int i = 116;
        public const int j = 135;
        public const int k = 117;
        public const int l = 113;
        public const int m = 109;
        internal const int n = 1000;
        /// <summary>
        /// The constants d (104) and o (1105) both refuse a new connection: d while connected and o
        /// while still connecting.
        /// </summary>
        public const int o = 1105;
        public const int p = 1117;
        public const int q = 1118;
        public const int r = 1119;
        public const int s = 1120;
        public const int t = 118;
        public const int u = 13001;
        public const int v = 13003;
        public const int w = 32000;

        /// <summary>
        /// Passes the code and the message object straight to the ipw61cs constructor.
        /// </summary>
        internal ipw61a2(int code, nsoftware.core.j2cs.ipw61aa error) : base(code, error) {
        }

        /// <summary>
        /// No message is given, so a() builds one from the code on its first call.
        /// </summary>
        internal ipw61a2(int code) : base(code, null) {
        }

        /// <summary>
        /// Example: new ipw61a2(116).a() finds base.h null, matches case 116 and stores the
        /// RemotePort message, so a second call returns that same object at once.
        /// </summary>
        public override nsoftware.core.j2cs.ipw61aa a() {
            // The null check makes the lookup happen once and leaves any message already held in h
            // untouched.
            if (base.h == null) {
                switch (base.g) {
                    case 100:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Cannot change the RemotePort at this time. A connection is in progress.");
                        break;

                    case 101:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Cannot change the RemoteHost at this time. A connection is in progress.");
                        break;

                    case 102:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("The RemoteHost address is invalid.");
                        break;

                    case 104:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Already connected. If you want to reconnect, close the current connection first.");
                        break;

                    case 1105:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Already connecting. If you want to reconnect, close the current connection first.");
                        break;

                    case 106:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Cannot change the LocalPort at this time. A connection is in progress.");
                        break;

                    case 211:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Action impossible in control's present state.");
                        break;

                    case 212:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Action impossible while connected.");
                        break;

                    case 112:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Cannot change MaxLineLength at this time. A connection is in progress.");
                        break;

                    case 1117:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Action impossible while not connected.");
                        break;

                    case 1119:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Cannot change the LocalHost at this time. A connection is in progress.");
                        break;

                    case 1120:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Connection dropped by remote host.");
                        break;

                    case 116:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("RemotePort cannot be zero. Please specify a valid service port number.");
                        break;

                    case 135:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Operation would block.");
                        break;

                    case 32000:
                        base.h = nsoftware.core.j2cs.ipw61aa.a("Connection closed.");
                        break;

                    // Any other code, including the unmatched constants above, is left to the base
                    // implementation, whose return value is ignored. The result is read back from
                    // base.h below.
                    default:
                        base.a();
                        break;
                }
            }

            return base.h;
        }

    }

}
