using System;

namespace nsoftware.BribeNex {
/// <summary>Fired when the message transfer starts.</summary>
public class SmtpStartTransferEventArgs : System.EventArgs {
    //Constructors
        public SmtpStartTransferEventArgs() { }
}
}
