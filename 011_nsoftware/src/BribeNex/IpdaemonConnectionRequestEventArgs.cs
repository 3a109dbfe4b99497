using System;

namespace nsoftware.BribeNex {
  /// <summary>Used to pass parameters to the IpdaemonConnectionRequest event handler.</summary>
  public class IpdaemonConnectionRequestEventArgs : EventArgs {
    /// <summary>
    /// Holds the value of the Accept property.
    /// </summary>
    internal bool _Accept; 


    /// <summary>
    ///   Returns true if the external component or client requesting the connection is allowed to connect.
    /// </summary>
    public bool Accept { get { return _Accept; } set { _Accept = value; } }

  }// IpdaemonConnectionRequestEventArgs

} // namespace
