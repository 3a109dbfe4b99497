using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.MailboxList event.</summary>
//
//	This event is fired for each mailbox/folder returned by the ListMailboxes method.
//	The Mailbox property shows the name of an individual mailbox/folder while the Separator
//	property indicates mailbox/folder hierarchy level used by the mail server. The Flags
//	property is set when the mailbox/folder has special whose value can
//	be found in <b>Message Flags</b>.
//
//	From server:
//
//		CombinedEventArgs = Mailbox, Separator, Flags
//
public class ImapMailboxListEventArgs : EventArgs {
	/// <summary>
	/// There is one event for each mailbox returned by ListMailboxes.
	/// </summary>
	internal string	_Mailbox;
	/// <summary>
	/// Mailbox is a full path. Split it on Separator to get hierarchy levels, because the separator
	/// depends on the server.
	/// </summary>
	internal string	_Separator;
	internal string	_Flags;

	/// <summary>Mailbox name expressed as a path from the root of the hierarchy.</summary>
	public string Mailbox { get { return _Mailbox; } }

	/// <summary>Mailbox hierarchy separator character.</summary>
	public string Separator { get { return _Separator; } }

	/// <summary>A set of message flags for the specified mailbox (see Message Types).</summary>
	public string Flags { get { return _Flags; } }

}
}
