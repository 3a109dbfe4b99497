using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavStartTransferEventArgs</summary>
  public class WebdavStartTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Carries no data; the event alone marks the start of a transfer.
    /// </summary>
    public WebdavStartTransferEventArgs() : base() {
    }
  }

}
