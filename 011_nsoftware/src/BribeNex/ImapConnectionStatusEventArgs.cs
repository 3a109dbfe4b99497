using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.ConnectionStatus event.</summary>
//
//	This event is fired to indicate changes in the connection state or with information coming from the server.
//	It is intended for informational and logging purposes.
//
//	From server:
//
//		CombinedEventArgs = ConnectionEvent, StatusCode, Description
//
public class ImapConnectionStatusEventArgs : EventArgs {
	/// <summary>
	/// These are set inside the assembly before the event is raised. Consumers only get read-only
	/// access.
	/// </summary>
	internal string	_ConnectionEvent;
	/// <summary>
	/// A numeric code that goes with ConnectionEvent. Its meaning depends on that event.
	/// </summary>
	internal int	_StatusCode;
	internal string	_Description;

	/// <summary>A short string showing the event which took place or information being returned from the server.</summary>
	public string ConnectionEvent { get { return _ConnectionEvent; } }

	/// <summary>The numeric code of an event which took place or information being returned from the server.</summary>
	public int StatusCode { get { return _StatusCode; } }

	/// <summary>The full text of an event which took place or information being returned from the server.</summary>
	public string Description { get { return _Description; } }

}
}
