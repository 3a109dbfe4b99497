// Stand-ins for the missing event interfaces through which the present engines report to their
// components (each declared from the component's explicit implementations).
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Dns: Error, Response.
	internal interface ipw61bp
	{
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int requestId, j2cs.ipw61aa domain, int statusCode, j2cs.ipw61aa description, bool authoritative);
	}

	// Mcast: DataIn, Error, ReadyToSend.
	internal interface ipw61bv
	{
		void a(byte[] datagram, j2cs.ipw61aa sourceAddress, int sourcePort);
		void a(int errorCode, j2cs.ipw61aa description);
		void a();
	}

	// Syslog: Error, PacketIn.
	internal interface ipw61cw
	{
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int facilityCode, j2cs.ipw61aa facility, int severityCode, j2cs.ipw61aa severity, j2cs.ipw61aa timestamp, j2cs.ipw61aa hostname, j2cs.ipw61aa message, bool conforms, byte[] packet, j2cs.ipw61aa sourceAddress, int sourcePort);
	}

	// Traceroute: Error, Hop, HopResolved.
	internal interface ipw61b5
	{
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int hopNumber, j2cs.ipw61aa hostAddress, int duration);
		void a(int hopNumber, int statusCode, j2cs.ipw61aa hopHostName);
	}

	// Udpport: DataIn, Error, ReadyToSend.
	internal interface ipw61bk
	{
		void a(byte[] datagram, j2cs.ipw61aa sourceAddress, int sourcePort);
		void a(int errorCode, j2cs.ipw61aa description);
		void a();
	}

	// The echo (ping) engine ipw61ds, which no component wraps: Error, Response.
	internal interface ipw61aw
	{
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int requestId, j2cs.ipw61aa responseSource, j2cs.ipw61aa responseStatus, int responseTime);
	}

	// Telnet (engine ipw61dw): Command, Connected, ConnectionStatus, Disconnected, DataIn, Do,
	// Dont, Error, ReadyToSend, SubOption, Will, Wont.
	internal interface ipw61b3
	{
		void a(int command);
		void a(int code, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description);
		void b(int code, j2cs.ipw61aa description);
		void a(byte[] data);
		void b(int option);
		void c(int option);
		void c(int code, j2cs.ipw61aa description);
		void a();
		void b(byte[] subOption);
		void d(int option);
		void e(int option);
	}

	// Rexec: Connected, ConnectionStatus, Disconnected, Error, Stderr, Stdout.
	internal interface ipw61c2
	{
		void a(int code, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description);
		void b(int code, j2cs.ipw61aa description);
		void c(int code, j2cs.ipw61aa description);
		void a(byte[] text, bool eol);
		void b(byte[] text, bool eol);
	}

	// Ipport: Connected, ConnectionStatus, DataIn, Disconnected, Error, ReadyToSend.
	internal interface ipw61d2
	{
		void a(int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void a(byte[] text, bool eol);
		void b(int statusCode, j2cs.ipw61aa description);
		void c(int errorCode, j2cs.ipw61aa description);
		void a();
	}

	// Ipdaemon: Connected, ConnectionRequest (the handler may clear accept[0]), DataIn,
	// Disconnected, Error, ReadyToSend.
	internal interface ipw61ab
	{
		void a(int connectionId, int statusCode, j2cs.ipw61aa description);
		void a(bool[] accept);
		void a(int connectionId, byte[] text, bool eol);
		void b(int connectionId, int statusCode, j2cs.ipw61aa description);
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int connectionId);
	}

	// Ipinfo: Error, RequestComplete.
	internal interface ipw61bw
	{
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int requestId, int statusCode, j2cs.ipw61aa description);
	}

	// Netdial: ConnectedEntry, Device, Error, PhonebookEntry, Status.
	internal interface ipw61cf
	{
		void a(object handle, j2cs.ipw61aa entry, j2cs.ipw61aa deviceName, j2cs.ipw61aa deviceType, j2cs.ipw61aa statusDescription);
		void a(j2cs.ipw61aa deviceName, j2cs.ipw61aa deviceType);
		void a(int errorCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa entry);
		void a(int operation, int statusCode, j2cs.ipw61aa operationDescription, j2cs.ipw61aa statusDescription);
	}

	// Smpp: Connected, ConnectionStatus, Disconnected, Error, PITrail. Its short name is the string
	// type's, which is therefore written j2cs.ipw61aa in nsoftware.core.
	internal interface ipw61aa
	{
		void a(int statusCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void b(int statusCode, j2cs.ipw61aa description);
		void c(int errorCode, j2cs.ipw61aa description);
		void a(int direction, byte[] pdu);
	}
}
