/*
 * Defines an internal exception that carries an integer error code and a description held as a
 * j2cs.ipw61aa value. Callers either give a description directly or give only a code, in which
 * case GetDescription fills in a fixed text for that code on first use and keeps it. The Message
 * property is built from GetDescription, so a code-only exception still reports readable text.
 */
using System;


using nsoftware.MibeNo;

using nsoftware.core.j2cs;

namespace nsoftware.core {
    internal class BribeNexException : System.Exception {
    // error codes
        public const int SystemError = 700;
        public const int Timeout = 201;
        public const int InvalidArgument = 202;
        public const int TempFileError = 285;
        public const int Interrupted = 301;
        public const int NotAvailable = 702;

    // data
        virtual public void Prepare() {}
        /// <summary>
        /// Stays 0 unless the two-argument, code-only or exception-wrapping constructor sets it.
        /// </summary>
        internal int code = 0;
        internal j2cs.ipw61aa description = j2cs.ipw61aa.a("");

    // constructors/destructors
        public BribeNexException() : base() {} //empty constructor

        /// <summary>
        /// Keeps code at 0, so GetCode reports 0 for exceptions built from a description alone.
        /// </summary>
        public BribeNexException(j2cs.ipw61aa adesc) : base() {
            code = 0;
            description = adesc;
        }
        public BribeNexException(int acode, j2cs.ipw61aa adesc) : base() {
            code = acode;
            description = adesc;
        }
        /// <summary>
        /// Passing a null description makes GetDescription pick the text from the code table below.
        /// </summary>
        public BribeNexException(int acode) : this(acode, null) {
        }
        /// <summary>
        /// SystemError has no entry in the table, so this constructor supplies its own text built
        /// from the wrapped exception's message.
        /// </summary>
        public BribeNexException(System.Exception e) : this(SystemError, j2cs.ipw61aa.a("System error: " + e.Message)) {
        }
    // public methods
        virtual public int GetCode() { 
            int temp = code;
            return temp;
        }

        virtual public j2cs.ipw61aa GetDescription() {
            j2cs.ipw61aa temp;
            // The chosen text is stored in the field, so later calls return it without running the
            // switch again.
            if (description == null) {
                switch (code) {
                    case Timeout:
                        description = j2cs.ipw61aa.a("Timeout.");
                        break;
                    case InvalidArgument:
                        description = j2cs.ipw61aa.a("Invalid argument.");
                        break;
                    case TempFileError:
                        description = j2cs.ipw61aa.a("Could not create a temporary file to decode the data.");
                        break;
                    case Interrupted:
                        description = j2cs.ipw61aa.a("Interrupted.");
                        break;
                    case NotAvailable:
                        description = j2cs.ipw61aa.a("This functionality is not available.");
                        break;
                    // For example, code 999 yields "Unknown error (code 999).", and so does
                    // SystemError when it was created without a description.
                    default:
                        description = j2cs.ipw61aa.a("Unknown error (code " + code.ToString() + ").");
                        break;
                }
            }
            temp = this.description;
            return temp;
        }

        public override String Message {
            get {
            String temp = j2cs.ipw61aa.a(this.GetDescription());
            return temp;
            }
        }

        /// <summary>
        /// Builds a j2cs.ipw61aa from any exception's Message without creating a BribeNexException.
        /// </summary>
        static public j2cs.ipw61aa FromException(System.Exception e) {
            j2cs.ipw61aa temp = j2cs.ipw61aa.a(e.Message);
            return temp;
        }
    }
}
