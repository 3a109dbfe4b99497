/*
 * An event-args type that adds no data to EventArgs.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNex {

  public class SmtpEndTransferEventArgs : EventArgs {
  }
}
