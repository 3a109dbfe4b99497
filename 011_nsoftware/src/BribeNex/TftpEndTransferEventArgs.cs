/*
 * Event arguments for OnEndTransfer; they carry no data.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TftpEndTransferEventArgs : EventArgs {
    
    public TftpEndTransferEventArgs() {}
  }
}
