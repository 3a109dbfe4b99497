using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Icmpport.ReadyToSend event.</summary>
//
//	Fired when the component is ready to send data.
//
public class IcmpportReadyToSendEventArgs : EventArgs  {
}
}
