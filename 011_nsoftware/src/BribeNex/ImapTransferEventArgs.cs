using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.Transfer event.</summary>
//
//	This event is fired while a file (message or folder) is in the process of being uploaded or downloaded.
//	The BytesTransferred parameter indicates the number of bytes transferred.
//
//	From server:
//
//		CombinedEventArgs = BytesTransferred, Text
//
public class ImapTransferEventArgs : EventArgs {
	/// <summary>
	/// BytesTransferred is a long, so transfers over 2 GB still count correctly.
	/// </summary>
	internal long	_BytesTransferred;
	/// <summary>
	/// Text holds the content in transit for this progress step.
	/// </summary>
	internal string	_Text;

	/// <summary>Indicates the total number of bytes transferred.</summary>
	public long BytesTransferred { get { return _BytesTransferred; } }

	/// <summary>The content of the message in transit.</summary>
	public string Text { get { return _Text; } }

}
}
