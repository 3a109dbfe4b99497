using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// <summary>
    /// Codes 181 to 187 belong to the news-posting component. Any other code is passed on to the
    /// base class when the message is asked for.
    /// </summary>
    internal class NntpError : CoreError {
        public const int ProtocolError = 181;
        public const int CommunicationError = 182;
        public const int InvalidNewsServer = 183;
        public const int MissingSender = 184;
        public const int MissingSubject = 185;
        public const int MissingNewsgroup = 186;
        public const int Busy = 187;

        /// <summary>
        /// Use this when there is no cause; it passes null to the base constructor.
        /// </summary>
        internal NntpError(int code): base(code, null) {
        }
        
        internal NntpError(int code, JavaString cause): base(code, cause) {
        }


        public override JavaString GetMessage() {
            // The message is built on the first call and then reused, so a message that is already
            // set is never rebuilt.
            if (message == null) {
                // The cases repeat the constant values above, so any renumbered constant needs its
                // case changed to match.
                switch(base.code) {

                    case 181: {
                        message = JavaString.FromString("NNTP protocol error.");
                        break;

                    }

                    case 182: {
                        message = JavaString.FromString("Error communicating with server.");
                        break;

                    }

                    case 183: {
                        message = JavaString.FromString("Please specify a valid NewsServer");
                        break;

                    }

                    case 184: {
                        message = JavaString.FromString("Please specify a sender (From).");
                        break;

                    }

                    case 185: {
                        message = JavaString.FromString("Please specify a subject (Subject).");
                        break;

                    }

                    case 186: {
                        message = JavaString.FromString("Please specify at least a newsgroup to post to (CurrentGroup or Newsgroups).");
                        break;

                    }

                    case 187: {
                        message = JavaString.FromString("Busy performing current action.");
                        break;

                    }
                
                    default: {
                        base.GetMessage();
                        break;

                    }

                }
            }

            return message;
        }
    }
}
