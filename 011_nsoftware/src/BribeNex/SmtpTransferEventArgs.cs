using System;

namespace nsoftware.BribeNex {
public class SmtpTransferEventArgs : System.EventArgs {
    //Constructors
        public SmtpTransferEventArgs() { }

  /// <summary>
  /// Long so running totals past the int range do not overflow; it defaults to zero before anything
  /// is sent.
  /// </summary>
  internal long _BytesTransferred;
  /// <summary>Qualifies how much data has been transferred.</summary>
  public long BytesTransferred { 
      get {
            long localValue = _BytesTransferred; return localValue;
      }
  }
}
}
