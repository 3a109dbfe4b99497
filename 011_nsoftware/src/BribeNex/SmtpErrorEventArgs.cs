using System;

namespace nsoftware.BribeNex {
/// <summary>Fired when an exception occurs in the component's dispatch thread.</summary>
public class SmtpErrorEventArgs : System.EventArgs {
    //Constructors
        public SmtpErrorEventArgs() { }

  /// <summary>
  /// Internal so the component can set it before raising the event; handlers see it read-only
  /// through ErrorCode. It stays zero when no code was assigned.
  /// </summary>
  internal int _ErrorCode;
  /// <summary>The error code as a numeric value (if available).</summary>
  public int ErrorCode { 
      get {
            int localValue = _ErrorCode; return localValue;
      }
  }

  /// <summary>
  /// Null until the component assigns text, so handlers may receive null.
  /// </summary>
  internal string _Description;
  /// <summary>Holds the error text provided by the component internals.</summary>
  public string Description { 
      get {
            string localValue = _Description; return localValue;
      }
  }
}
}
