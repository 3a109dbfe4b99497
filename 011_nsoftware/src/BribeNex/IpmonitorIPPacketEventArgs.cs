/*
 * Event data for OnIPPacket. Ipmonitor fills each internal field from the core's packet callback,
 * and handlers read them through get-only properties.
 */
using System;

namespace nsoftware.BribeNex
{
	public class IpmonitorIPPacketEventArgs : System.EventArgs
	{
		internal String _SourceAddress;
		public String SourceAddress { get {return _SourceAddress;}}
	
		internal int _SourcePort;
		public int SourcePort { get {return _SourcePort;}}
	
		internal String _DestinationAddress;
		public String DestinationAddress { get {return _DestinationAddress;}}
	
		internal int _DestinationPort;
		public int DestinationPort { get {return _DestinationPort;}}
	
		internal int _IPVersion;
		public int IPVersion { get {return _IPVersion;}}
	
		internal int _TOS;
		public int TOS { get {return _TOS;}}
	
		internal int _Id;
		public int Id { get {return _Id;}}
	
		internal int _Flags;
		public int Flags { get {return _Flags;}}
	
		internal int _Offset;
		public int Offset { get {return _Offset;}}
	
		internal int _TTL;
		public int TTL { get {return _TTL;}}
	
		internal int _Checksum;
		public int Checksum { get {return _Checksum;}}
	
		internal int _IPProtocol;
		public int IPProtocol { get {return _IPProtocol;}}
	
		/// <summary>
		/// Holds the same array reference that the callback received, so any change a handler makes
		/// is visible to every other holder of that array.
		/// </summary>
		internal byte[] _PayloadB;
		public byte[] PayloadB { get {return _PayloadB;}}
	
		/// <summary>
		/// Converts PayloadB with ipw61i.a anew on each read, the same conversion
		/// Ipmonitor.IPPacket uses.
		/// </summary>
		public String Payload { get {return nsoftware.core.j2cs.ipw61i.a(PayloadB);}}
	
	}
}
