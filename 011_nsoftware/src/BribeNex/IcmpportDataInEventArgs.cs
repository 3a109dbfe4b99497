using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNex {
/// <summary>The event args object for the Icmpport.DataIn event.</summary>
//
// Called when new ICMP messages come in.
//
// From server:
//
//    CombinedEventArgs = MessageType, MessageSubType, MessageData, Checksum, SourceAddress
//
public class IcmpportDataInEventArgs : EventArgs {
	/// <summary>
	/// The Icmpport.DataIn handler fills these fields before raising the event. They are not set
	/// anywhere else.
	/// </summary>
	internal int _MessageType;
	internal int _MessageSubType;
	/// <summary>
	/// This array is passed in by reference and is not copied. Changes made by a handler are
	/// visible to anyone else holding it.
	/// </summary>
	internal byte[] _MessageDataB;
	internal int _Checksum;
	internal string _SourceAddress;

	/// <summary>The type of the ICMP message. Returns first byte of the DataIn buffer.</summary>
	public int MessageType { get { return _MessageType; } }

	/// <summary>The subtype of the ICMP message. Returns the second byte of the DataIn buffer.</summary>
	public int MessageSubType { get { return _MessageSubType; } }

	/// <summary>The data of the ICMP message. Returns all the actual data from the DataIn buffer.</summary>
	public byte[] MessageDataB { get { return _MessageDataB; } }

	/// <summary>The data of the ICMP message. Returns all the actual data from the DataIn buffer.</summary>
	public string MessageData { get { return nsoftware.core.j2cs.ipw61i.a(MessageDataB); } }

	/// <summary>The checksum of the ICMP message. Returns the checksum in bytes 2 and 3 of the DataIn buffer.</summary>
	public int Checksum { get { return _Checksum; } }

	/// <summary>The source address. Returns the IP address of the host which sent the ICMP message.</summary>
	public string SourceAddress { get { return _SourceAddress; } }

}
}
