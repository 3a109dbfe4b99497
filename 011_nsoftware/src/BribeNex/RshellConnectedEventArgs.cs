using System;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  ///  This event is fired immediately after a connection completes (or fails).
  /// </summary>
  public class RshellConnectedEventArgs : EventArgs {

    /// <summary>
    /// Status code reported for the connection attempt; it is copied in unchanged from the native
    /// layer.
    /// </summary>
    internal int _StatusCode;
    public int StatusCode {
      get {
        return _StatusCode;
      }
    }

    /// <summary>
    /// Text describing the status, converted from the native string type before the event is
    /// raised.
    /// </summary>
    internal String _Description;
    public String Description {
      get {
        return _Description;
      }
    }

  }
}
