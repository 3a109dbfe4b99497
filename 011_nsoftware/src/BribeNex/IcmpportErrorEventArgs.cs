using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Icmpport.Error event.</summary>
//
//	Information about errors during ICMP delivery.
//
//	From server:
//
//		CombinedEventArgs = ErrorCode, Description
//
public class IcmpportErrorEventArgs : EventArgs {
	/// <summary>
	/// Filled by the Icmpport.Error handler just before the event is raised.
	/// </summary>
	internal int	_ErrorCode;
	internal string	_Description;

	/// <summary>An error code indicating the cause of the problem.</summary>
	public int ErrorCode { get { return _ErrorCode; } }

	/// <summary>A text description of the problem.</summary>
	public string Description { get { return _Description; } }

}
}
