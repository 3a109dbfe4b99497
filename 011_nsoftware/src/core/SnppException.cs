using nsoftware.core.j2cs;
namespace nsoftware.core
{
    internal class SnppException : ipw61cs
    {
        /// <summary>
        /// Constant representing the SNPP protocol error.
        /// </summary>
        public const int ProtocolError = 321;
        /// <summary>
        /// Constant representing the communication error.
        /// </summary>
        public const int CommunicationError = 322;
        /// <summary>
        /// Constant representing the busy error.
        /// </summary>
        public const int BusyError = 323;
        /// <summary>
        /// Constant representing the pagerid error.
        /// </summary>
        public const int PagerIdError = 324;
        /// <summary>
        /// No message, so a() supplies one from the code.
        /// </summary>
        internal SnppException(int code) : base(code, null)
        {
        }

        internal SnppException(int code, j2cs.ipw61aa message) : base(code, message)
        {
        }

        /// <summary>
        /// Returns a detailed description of the error.
        /// </summary>
        /// <returns>  The message that describes the cause of the exception. </returns>
        public override j2cs.ipw61aa a()
        {
            // A message given to the constructor, or built by an earlier call, is kept; text is
            // filled in only while h is null.
            if (this.h == null)
            {
                switch (this.g)
                {
                    // These labels repeat the constants above; a constant changed without its
                    // label loses its message.
                    case 321:
                        this.h = j2cs.ipw61aa.a("SNPP protocol error.");
                        return this.h;

                    case 324:
                        this.h = j2cs.ipw61aa.a("Please specify a pagerId.");
                        return this.h;

                    case 323:
                        this.h = j2cs.ipw61aa.a("Busy performing current action.");
                        return this.h;

                    case 322:
                        this.h = j2cs.ipw61aa.a("Error communicating with server.");
                        return this.h;
                }
                // Other codes go to base.a(), whose result is ignored; h is returned as it then
                // stands.
                base.a();
            }
            j2cs.ipw61aa s = this.h;
            return s;
        }
    }
}
