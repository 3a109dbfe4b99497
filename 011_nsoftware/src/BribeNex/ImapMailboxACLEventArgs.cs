using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.MailboxACL event.</summary>
//
//	Represents an access control list entry for each acl entry on the server.
//	A mailbox has a set of access control entries which govern
//	which users and groups may select the mailbox and for what purposes. For example, a user may
//	have administer rights (the ability to change the mailbox acl), or a user may only be able to read the
//	messages that belong to a particular mailbox. Access control is important in a multiuser
//	environment like IMAP where users can share messages and mailbox information. The value of
//	the Rights property determines what rights have been granted or revoked for the specific
//	MailboxACL, and the User property indicates the identifier for the user who is granted or
//	denied access.
//
//	From server:
//
//		CombinedEventArgs = Mailbox, User, Rights
//
public class ImapMailboxACLEventArgs : EventArgs {
	/// <summary>
	/// There is one event for each ACL entry, so a mailbox with several entries raises it several
	/// times.
	/// </summary>
	internal string	_Mailbox;
	internal string	_User;
	/// <summary>
	/// Rights is the rights string for User on Mailbox, as reported by the server.
	/// </summary>
	internal string	_Rights;

	/// <summary>The Mailbox for which ACL entry is returned.</summary>
	public string Mailbox { get { return _Mailbox; } }

	/// <summary>The name of the ACL entry.</summary>
	public string User { get { return _User; } }

	/// <summary>The rights of the ACL entry for the mailbox.</summary>
	public string Rights { get { return _Rights; } }

}
}
