/*
 * Read-only transfer direction given to OnStartTransfer handlers.
 */
using System;
using nsoftware.BribeNex;
using nsoftware.core;

namespace nsoftware.BribeNex {
  public class HttpStartTransferEventArgs : EventArgs {
    public int Direction {
      get { return _Direction; }
    }
    internal int _Direction;

  }
}
