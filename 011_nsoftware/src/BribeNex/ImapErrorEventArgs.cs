using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.Error event.</summary>
//
//	This event shows any errors that occurred while an operation was in progress and allows the
//	user to decide how to continue based on the error. If the error is encountered during one of
//	the following methods - <b>Connect</b>, <b>Disconnect</b>, <b>BeginTransaction</b>, <b>EndTransaction</b>,
//	or <b>Rollback</b> - the component will immediately raise an exception.
//
//	From server:
//
//		CombinedEventArgs = ErrorCode, Description
//
public class ImapErrorEventArgs : EventArgs {
	/// <summary>
	/// The code and text come from the server through the component. Errors in Connect, Disconnect
	/// or the transaction methods throw instead of raising this event.
	/// </summary>
	internal int	_ErrorCode;
	internal string	_Description;

	/// <summary>The error code within the server (see Reply Codes).</summary>
	public int ErrorCode { get { return _ErrorCode; } }

	/// <summary>The description of the error within the server.</summary>
	public string Description { get { return _Description; } }

}
}
