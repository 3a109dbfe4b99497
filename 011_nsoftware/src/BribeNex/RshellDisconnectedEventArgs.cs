using System;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  ///  This event is fired when a connection is closed.
  /// </summary>
  public class RshellDisconnectedEventArgs : EventArgs {

    /// <summary>
    /// Status code reported when the connection closed.
    /// </summary>
    internal int _StatusCode;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }

    /// <summary>
    /// Text describing why or how the connection closed.
    /// </summary>
    internal String _Description;
    public String Description {
      get {
        return _Description;
      }
    }

  }
}
