/*
 * Defines NNTP error codes 181 to 187 as constants. On a call to a(), it sets h to the message
 * text matching g when h is still null, and passes any other code to base.a().
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class NntpError : ipw61cs {
        /// <summary>
        /// The codes run from 181 to 187 and match the case labels in a(), so a new code needs both
        /// a constant here and a case there.
        /// </summary>
        public const int ProtocolError = 181;
        public const int CommunicationError = 182;
        public const int InvalidNewsServer = 183;
        public const int MissingSender = 184;
        public const int MissingSubject = 185;
        public const int MissingNewsgroup = 186;
        public const int Busy = 187;

        /// <summary>
        /// Passes null as the cause to the base constructor.
        /// </summary>
        internal NntpError(int code): base(code, null) {
        }
        
        internal NntpError(int code, j2cs.ipw61aa cause): base(code, cause) {
        }


        /// <summary>
        /// Builds the text lazily: h is set only while it is null, so later calls return what the
        /// first call stored.
        /// </summary>
        public override j2cs.ipw61aa a() {
            if (h == null) {
                // Cases use the literal numbers rather than the constants above; for example, a g
                // of 184 yields the missing-sender text.
                switch(g) {

                    case 181: {
                        h = j2cs.ipw61aa.a("NNTP protocol error.");
                        break;

                    }

                    case 182: {
                        h = j2cs.ipw61aa.a("Error communicating with server.");
                        break;

                    }

                    case 183: {
                        h = j2cs.ipw61aa.a("Please specify a valid NewsServer");
                        break;

                    }

                    case 184: {
                        h = j2cs.ipw61aa.a("Please specify a sender (From).");
                        break;

                    }

                    case 185: {
                        h = j2cs.ipw61aa.a("Please specify a subject (Subject).");
                        break;

                    }

                    case 186: {
                        h = j2cs.ipw61aa.a("Please specify at least a newsgroup to post to (CurrentGroup or Newsgroups).");
                        break;

                    }

                    case 187: {
                        h = j2cs.ipw61aa.a("Busy performing current action.");
                        break;

                    }
                
                    // Codes outside 181 to 187 go to base.a(). Its return value is not kept here,
                    // so the result is whatever h holds afterwards.
                    default: {
                        base.a();
                        break;

                    }

                }
            }

            return h;
        }
    }
}
