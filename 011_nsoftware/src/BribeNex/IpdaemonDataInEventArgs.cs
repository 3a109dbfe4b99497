using System;

namespace nsoftware.BribeNex {

  /// <summary>Used to pass parameters to the IpdaemonDataIn event handler.</summary>
  public class IpdaemonDataInEventArgs : EventArgs {
    /// <summary>
    /// Holds the value of the ConnectionId property.
    /// </summary>
    internal int _ConnectionId; 
    /// <summary>
    /// Holds the value of the TextB property.
    /// </summary>
    internal byte[] _TextB; 
    /// <summary>
    /// Holds the value of the EOL property.
    /// </summary>
    internal bool _EOL; 

    /// <summary>
    ///   The ID of the incoming connection.
    /// </summary>
    public int ConnectionId { get { return _ConnectionId; } }

    /// <summary>
    ///   Contains the text data sent over the connection.
    /// </summary>
    public byte[] TextB { get { return _TextB; } }

    /// <summary>
    ///   Contains the text data sent over the connection.
    /// </summary>
    public string Text { get { return nsoftware.core.j2cs.ipw61i.a(TextB); } }

    /// <summary>
    ///   Returns true if linebreak (CR/LF) is found in Text.
    /// </summary>
    public bool EOL { get { return _EOL; } }

  }// IpdaemonDataInEventArgs

} // namespace
