/*
 * Read-only transfer direction given to OnEndTransfer handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpEndTransferEventArgs : EventArgs {
    public int Direction {
      get { return _Direction; }
    }
    internal int _Direction;

  }
}
