using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.StartTransfer event.</summary>
//
//	This event is fired to indicate the start of a file transfer.
//
public class ImapStartTransferEventArgs : EventArgs  {
}
}
