using System;

namespace nsoftware.BribeNex {

  /// <summary>Used to pass parameters to the IpdaemonError event handler.</summary>
  public class IpdaemonErrorEventArgs : EventArgs {
    /// <summary>
    /// Holds the value of the ErrorCode property.
    /// </summary>
    internal int _ErrorCode; 
    /// <summary>
    /// Holds the value of the Description property.
    /// </summary>
    internal string _Description;


    /// <summary>
    ///   Contains an IP related error code.
    /// </summary>
    public int ErrorCode { get { return _ErrorCode; } }

    /// <summary>
    ///   A human-readable description of the event.
    /// </summary>
    public string Description { get { return _Description; } }

  }// IpdaemonErrorEventArgs

} // namespace
