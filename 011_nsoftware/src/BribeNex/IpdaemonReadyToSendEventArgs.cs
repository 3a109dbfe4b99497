using System;

namespace nsoftware.BribeNex {
  /// <summary>Used to pass parameters to the IpdaemonReadyToSend event handler.</summary>
  public class IpdaemonReadyToSendEventArgs : EventArgs {
    /// <summary>
    /// Holds the value of the ConnectionId property.
    /// </summary>
    internal int _ConnectionId; 

    /// <summary>
    ///   The ID of the incoming connection.
    /// </summary>
    public int ConnectionId { get { return _ConnectionId; } }

  }// IpdaemonReadyToSendEventArgs

} // namespace
