using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Imap.PITrail event.</summary>
//
//	This event traces PI (often termed "control") information sent to and from the server.
//
//	From server:
//
//		CombinedEventArgs = Direction, Message
//
public class ImapPITrailEventArgs : EventArgs {
	/// <summary>
	/// Direction is a numeric traffic direction for each traced line.
	/// </summary>
	internal int	_Direction;
	internal string	_Message;

	/// <summary>The traffic direction.</summary>
	public int Direction { get { return _Direction; } }

	/// <summary>The actual trace message.</summary>
	public string Message { get { return _Message; } }

}
}
