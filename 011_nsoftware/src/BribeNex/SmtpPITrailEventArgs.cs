using System;

namespace nsoftware.BribeNex {
/// <summary>Use this event to log the data being transferred.</summary>
public class SmtpPITrailEventArgs : System.EventArgs {
    //Constructors
        public SmtpPITrailEventArgs() { }

  /// <summary>
  /// Set only inside the assembly; the meaning of each numeric value is defined by the component,
  /// not here.
  /// </summary>
  internal int _Direction;
  /// <summary>The direction of the message.</summary>
  public int Direction {
      get {
            int localValue = _Direction; return localValue;
      }
  }

  /// <summary>
  /// Holds one protocol line as text; null if never assigned.
  /// </summary>
  internal string _Message;
  /// <summary>The message in String format.</summary>
  public string Message {
      get {
            string localValue = _Message; return localValue;
      }
  }
}
}
