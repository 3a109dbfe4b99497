using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.EndTransfer event.</summary>
//
//	This event is fired when a complete file (message or folder) has been transferred (i.e. downloaded/uploaded).
//
public class ImapEndTransferEventArgs : EventArgs  {
}
}
