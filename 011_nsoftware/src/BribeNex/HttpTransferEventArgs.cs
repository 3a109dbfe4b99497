/*
 * Transfer progress for OnTransfer handlers: direction, byte count and the raw chunk. Text decodes
 * the chunk with j2cs.ipw61i.a on each read, while TextB exposes the array only internally.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpTransferEventArgs : EventArgs {
    public int Direction {
      get { return _Direction; }
    }
    internal int _Direction;

    public long BytesTransferred {
      get { return _BytesTransferred; }
    }
    internal long _BytesTransferred;

    public string Text {
      get { return nsoftware.core.j2cs.ipw61i.a(_TextB); }
    }
    internal byte[] TextB {
      get { return _TextB; }
    }
    internal byte[] _TextB;

  }
}
