using System;

namespace nsoftware.BribeNex {
/// <summary>
/// Carries one address per event, so a lookup returning several addresses raises it repeatedly.
/// </summary>
public class SmtpExpandEventArgs : System.EventArgs {
    //Constructors
        public SmtpExpandEventArgs() { }

  internal string _Address;
  /// <summary>The e-mail address that was expanded.</summary>
  public string Address { 
      get {
            string localValue = _Address; return localValue;
      }
  }
}
}
