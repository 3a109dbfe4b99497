using System;

namespace nsoftware.BribeNex {

  /// <summary>Used to pass parameters to the IpdaemonDisconnected event handler.</summary>
  public class IpdaemonDisconnectedEventArgs : EventArgs {
    /// <summary>
    /// Holds the value of the ConnectionId property.
    /// </summary>
    internal int _ConnectionId; 
    /// <summary>
    /// Holds the value of the StatusCode property.
    /// </summary>
    internal int _StatusCode; 
    /// <summary>
    /// Holds the value of the Description property.
    /// </summary>
    internal string _Description; 

    /// <summary>
    ///   The ID of the incoming connection.
    /// </summary>
    public int ConnectionId { get { return _ConnectionId; } }

    /// <summary>
    ///   Numeric code indicating the reason the client was disconnected.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }

    /// <summary>
    ///   A description of the incoming <i>StatusCode</i>.
    /// </summary>
    public string Description { get { return _Description; } }

  }// IpdaemonDisconnectedEventArgs

} // namespace
