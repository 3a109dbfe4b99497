using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.MessageInfo event.</summary>
//
//	This event is used to provide information about each message in the selected mailbox.
//	This event is fired after the ListMessageInfo method retrieves the header information
//	of messages in the mailbox selected by SelectedFolder. Header information includes
//	message ID, subject, message date, sender, message flags, and message size.
//
//	From server:
//
//		CombinedEventArgs = MessageId, Subject, MessageDate, From, Flags, Size
//
public class ImapMessageInfoEventArgs : EventArgs {
	/// <summary>
	/// There is one event for each message in SelectedFolder after ListMessageInfo runs.
	/// </summary>
	internal string	_MessageId;
	internal string	_Subject;
	/// <summary>
	/// The date is kept as the raw header text and is not parsed.
	/// </summary>
	internal string	_MessageDate;
	internal string	_From;
	internal string	_Flags;
	/// <summary>
	/// The size is in bytes and is held in an int.
	/// </summary>
	internal int	_Size;

	/// <summary>The ID property identifies the message on the IMAP server.</summary>
	public string MessageId { get { return _MessageId; } }

	/// <summary>The <c>Subject</c> property provides information from the Subject header about the message.</summary>
	public string Subject { get { return _Subject; } }

	/// <summary>The <c>MessageDate</c> property provides information from the Date header about the message.</summary>
	public string MessageDate { get { return _MessageDate; } }

	/// <summary>The From property provides information from the From header about the message.</summary>
	public string From { get { return _From; } }

	/// <summary>The Flags property shows whether the message has one or more of the following flags set:</summary>
	public string Flags { get { return _Flags; } }

	/// <summary>The <c>Size</c> property indicates the size (in bytes) of the message.</summary>
	public int Size { get { return _Size; } }

}
}
