// Stand-ins for the missing event interfaces through which the present engines report to their
// components (each declared from the component's explicit implementations).
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Dns: Error, Response.
	internal interface ipw61bp
	{
		void a(int errorCode, ipw61aa description);
		void a(int requestId, ipw61aa domain, int statusCode, ipw61aa description, bool authoritative);
	}

	// Mcast: DataIn, Error, ReadyToSend.
	internal interface ipw61bv
	{
		void a(byte[] datagram, ipw61aa sourceAddress, int sourcePort);
		void a(int errorCode, ipw61aa description);
		void a();
	}

	// Syslog: Error, PacketIn.
	internal interface ipw61cw
	{
		void a(int errorCode, ipw61aa description);
		void a(int facilityCode, ipw61aa facility, int severityCode, ipw61aa severity, ipw61aa timestamp, ipw61aa hostname, ipw61aa message, bool conforms, byte[] packet, ipw61aa sourceAddress, int sourcePort);
	}

	// Traceroute: Error, Hop, HopResolved.
	internal interface ipw61b5
	{
		void a(int errorCode, ipw61aa description);
		void a(int hopNumber, ipw61aa hostAddress, int duration);
		void a(int hopNumber, int statusCode, ipw61aa hopHostName);
	}

	// Udpport: DataIn, Error, ReadyToSend.
	internal interface ipw61bk
	{
		void a(byte[] datagram, ipw61aa sourceAddress, int sourcePort);
		void a(int errorCode, ipw61aa description);
		void a();
	}

	// The echo (ping) engine ipw61ds, which no component wraps: Error, Response.
	internal interface ipw61aw
	{
		void a(int errorCode, ipw61aa description);
		void a(int requestId, ipw61aa responseSource, ipw61aa responseStatus, int responseTime);
	}

	// The telnet engine ipw61dw, which no component wraps: Command, Connected, ConnectionStatus,
	// Disconnected, SubOption, Do, Dont, Error, ReadyToSend, DataIn, Will, Wont.
	internal interface ipw61b3
	{
		void a(int command);
		void a(int code, ipw61aa description);
		void a(ipw61aa connectionEvent, int code, ipw61aa description);
		void b(int code, ipw61aa description);
		void a(byte[] subOption);
		void b(int option);
		void c(int option);
		void c(int code, ipw61aa description);
		void a();
		void b(byte[] data);
		void d(int option);
		void e(int option);
	}

	// Rexec: Connected, ConnectionStatus, Disconnected, Error, Stderr, Stdout.
	internal interface ipw61c2
	{
		void a(int code, ipw61aa description);
		void a(ipw61aa connectionEvent, int code, ipw61aa description);
		void b(int code, ipw61aa description);
		void c(int code, ipw61aa description);
		void a(byte[] text, bool eol);
		void b(byte[] text, bool eol);
	}

	// Netdial: ConnectedEntry, Device, Error, PhonebookEntry, Status.
	internal interface ipw61cf
	{
		void a(object handle, ipw61aa entry, ipw61aa deviceName, ipw61aa deviceType, ipw61aa statusDescription);
		void a(ipw61aa deviceName, ipw61aa deviceType);
		void a(int errorCode, ipw61aa description);
		void a(ipw61aa entry);
		void a(int operation, int statusCode, ipw61aa operationDescription, ipw61aa statusDescription);
	}
}
