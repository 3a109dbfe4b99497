/*
 * Event data with no members; raising the event is the whole signal.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpportReadyToSendEventArgs : System.EventArgs
	{
	}
}
