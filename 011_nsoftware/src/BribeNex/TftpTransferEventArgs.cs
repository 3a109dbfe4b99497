/*
 * Progress data for OnTransfer: a byte count and the raw bytes.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex
{
  public class TftpTransferEventArgs : EventArgs {
 
    internal long _BytesTransferred;
    internal byte[] _TextB;

    public long BytesTransferred { get { return _BytesTransferred; } }
    public byte[] TextB { get { return _TextB; } }
    /// <summary>
    /// Converted from TextB through ipw61i.a on every read; TextB null is passed straight to it.
    /// </summary>
    public string Text { get { return ipw61i.a(TextB); } }
    public TftpTransferEventArgs() {}
  }
}
