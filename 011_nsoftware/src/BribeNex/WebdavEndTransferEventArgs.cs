using System;

namespace nsoftware.BribeNex
{
  /// <summary>The event arguments for the WebdavEndTransferEventArgs</summary>
  public class WebdavEndTransferEventArgs : System.EventArgs {
    /// <summary>
    /// Carries no data; the event alone marks the end of a transfer.
    /// </summary>
    public WebdavEndTransferEventArgs() : base() {
    }
  }

}
