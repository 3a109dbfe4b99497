using System;
using nsoftware.core;

namespace nsoftware.BribeNex {
  /// <summary>
  ///  This event gives information about any errors that occur while sending data.
  /// </summary>
  public class RshellErrorEventArgs : EventArgs {

    /// <summary>
    /// Error code passed through unchanged from the native layer.
    /// </summary>
    internal int _ErrorCode;
    public int ErrorCode {
      get {
        return _ErrorCode;
      }
    }

    /// <summary>
    /// Readable description that goes with ErrorCode.
    /// </summary>
    internal String _Description;
    public String Description {
      get {
        return _Description;
      }
    }

  }
}
