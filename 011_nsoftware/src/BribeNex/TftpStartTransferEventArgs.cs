/*
 * Event arguments for OnStartTransfer; they carry no data.
 */
using System;

namespace nsoftware.BribeNex
{
  public class TftpStartTransferEventArgs : EventArgs {
    
    public TftpStartTransferEventArgs() {}
  }
}
