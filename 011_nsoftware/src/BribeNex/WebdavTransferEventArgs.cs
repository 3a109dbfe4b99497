using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavTransferEventArgs</summary>
  public class WebdavTransferEventArgs : System.EventArgs {
    /// <summary>
    /// BytesTransferred is a long, so large transfers do not overflow an int count.
    /// </summary>
    internal long _BytesTransferred;
    internal byte[] _TextB;
    /// <summary> Specifies the number of bytes that were transferred during the current file transfer.</summary>
    public long BytesTransferred { get { return _BytesTransferred; } }
    /// <summary>Contains the text that was transferred from the server.</summary>
    public byte[] TextB { get { return _TextB; } }
    /// <summary>Contains the text that was transferred from the server.</summary>
    public string Text { get {return nsoftware.core.j2cs.ipw61i.a( TextB); } }
    public WebdavTransferEventArgs() : base() {
    }
  }

}
