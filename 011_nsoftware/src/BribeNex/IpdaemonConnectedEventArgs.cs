using System;

namespace nsoftware.BribeNex {

  /// <summary>Used to pass parameters to the IpdaemonConnected event handler.</summary>
  public class IpdaemonConnectedEventArgs : EventArgs {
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
    ///   A numeric code indicating either a successful connection or the reason a connection failed.
    /// </summary>
    public int StatusCode { get { return _StatusCode; } }

    /// <summary>
    ///   A description of the incoming status code.
    /// </summary>
    public string Description { get { return _Description; } }

  }// IpdaemonConnectedEventArgs

} // namespace
