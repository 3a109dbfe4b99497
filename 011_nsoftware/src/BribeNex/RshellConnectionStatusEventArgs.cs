using System;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  ///  This event is fired to indicate changes in the connection state.
  /// </summary>
  public class RshellConnectionStatusEventArgs : EventArgs {

    /// <summary>
    /// Name of the connection stage reported by the native layer, converted to a .NET string.
    /// </summary>
    internal String _ConnectionEvent;
    public String ConnectionEvent {
      get {
        return _ConnectionEvent;
      }
    }

    /// <summary>
    /// Status code for this stage, passed through unchanged.
    /// </summary>
    internal int _StatusCode;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }

    /// <summary>
    /// Text describing the stage or its status.
    /// </summary>
    internal String _Description;
    public String Description {
      get {
        return _Description;
      }
    }

  }
}
