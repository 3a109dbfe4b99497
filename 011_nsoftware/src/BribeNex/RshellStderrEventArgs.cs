using System;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
  /// <summary>
  ///  This event is fired when data (complete lines) come in through stderr.
  /// </summary>
  public class RshellStderrEventArgs : EventArgs {

    /// <summary>
    /// Raw bytes as received. The array is stored as given, so a handler that changes it changes
    /// what later handlers see.
    /// </summary>
    internal byte[] _TextB;
    public byte[] TextB {
      get {
        return _TextB;
      }
    }

    /// <summary>
    /// Decodes TextB again on every read, so cache the result when it is read more than once.
    /// </summary>
    public String Text {
      get {
        return ipw61i.a(TextB);
      }
    }

    /// <summary>
    /// True when the chunk ended at the ErrEOL separator. False means a partial chunk with no
    /// terminator yet.
    /// </summary>
    internal bool _EOL;
    public bool EOL {
      get {
        return _EOL;
      }
    }

  }
}
