// Stand-in for nsoftware.core.ipw61bm (missing): the engine of the Snmpagent component, an SNMP
// agent on the present SNMP core ipw61b1: it takes get, get-next, get-bulk and set requests and
// reports, hands them to the component through its event interface ipw61b9 (whose request
// handlers set the objects and the error of the response, which the core then sends), asks the
// component for the passwords of an SNMPv3 user (GetUserPassword), and sends traps. It has no
// timeout of its own: it waits for no answer.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Snmpagent: BadPacket, DiscoveryRequest, Error, GetBulkRequest, GetNextRequest, GetRequest,
	// GetUserPassword, PacketTrace, Report, SetRequest.
	internal interface ipw61b9
	{
		void a(byte[] packet, j2cs.ipw61aa sourceAddress, int sourcePort, int errorCode, j2cs.ipw61aa errorDescription, bool[] report);
		void a(byte[] engineId, int engineBoots, int engineTime, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, bool[] respond);
		void a(int errorCode, j2cs.ipw61aa description);
		void a(int requestId, int snmpVersion, j2cs.ipw61aa community, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, int nonRepeaters, int maxRepetitions, int[] errorIndex, int[] errorStatus, j2cs.ipw61aa errorDescription);
		void a(int requestId, int snmpVersion, j2cs.ipw61aa community, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, j2cs.ipw61aa errorDescription);
		void b(int requestId, int snmpVersion, j2cs.ipw61aa community, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, j2cs.ipw61aa errorDescription);
		void a(int passwordType, j2cs.ipw61aa user, j2cs.ipw61aa[] password);
		void a(byte[] packet, int direction, j2cs.ipw61aa packetAddress, int packetPort);
		void a(int requestId, int snmpVersion, j2cs.ipw61aa community, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, int errorIndex, int errorStatus, j2cs.ipw61aa errorDescription);
		void c(int requestId, int snmpVersion, j2cs.ipw61aa community, j2cs.ipw61aa user, int securityLevel, j2cs.ipw61aa sourceAddress, int sourcePort, int[] errorIndex, int[] errorStatus, j2cs.ipw61aa errorDescription);
	}

	internal class ipw61bm : SnmpEngine
	{
		// The kinds of request a handler answers.
		private const int Get = 0, GetNext = 1, Set = 2;

		private readonly ipw61b9 sink;

		internal ipw61bm(object owner, object context) : base(owner, context, 2)
		{
			sink = context as ipw61b9;
			al(0);
		}

		protected override void Trace(byte[] packet, int direction, j2cs.ipw61aa host, int port)
		{
			if (sink != null)
				sink.a(packet, direction, host, port);
		}

		public override void g(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.a(code, description);
		}

		// The passwords of the user of a received SNMPv3 message (1 authentication, 2 privacy),
		// from the GetUserPassword handler.
		public override void a(ipw61cv message)
		{
			message.r = ipw61em.i(Password(1, message.m));
			message.s = ipw61em.i(Password(2, message.m));
		}

		private j2cs.ipw61aa Password(int type, j2cs.ipw61aa user)
		{
			j2cs.ipw61aa[] password = new j2cs.ipw61aa[] { ipw61ez.r };
			if (sink != null)
				sink.a(type, user, password);
			return password[0];
		}

		// GetRequest, GetNextRequest, SetRequest, GetBulkRequest: the handler's error goes into the
		// response.
		public override void b(ipw61cv message)
		{
			Request(message, Get);
		}

		public override void h(ipw61cv message)
		{
			Request(message, GetNext);
		}

		public override void e(ipw61cv message)
		{
			Request(message, Set);
		}

		public override void g(ipw61cv message)
		{
			int[] index = new int[1];
			int[] status = new int[1];
			if (sink != null)
				sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, message.ai, message.aj, index, status, h(0));
			message.ab = index[0];
			message.aa = status[0];
		}

		private void Request(ipw61cv message, int kind)
		{
			int[] index = new int[1];
			int[] status = new int[1];
			if (sink != null) {
				if (kind == Get)
					sink.b(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, index, status, h(0));
				else if (kind == GetNext)
					sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, index, status, h(0));
				else
					sink.c(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, index, status, h(0));
			}
			message.ab = index[0];
			message.aa = status[0];
		}

		// Report, BadPacket, DiscoveryRequest (an unknown engine id, or a time out of the window).
		public override void i(ipw61cv message)
		{
			if (sink != null)
				sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, message.ab, message.aa, h(message.aa));
		}

		public override void b(ipw61cv message, bool[] report)
		{
			if (sink != null)
				sink.a(message.u, message.asz, message.ata, ErrorCode(message), ErrorText(message), report);
		}

		public override void c(ipw61cv message, bool[] respond)
		{
			if (sink != null)
				sink.a(message.atf, Boots(message), Time(message), message.m, RequestedLevel(message), message.asz, message.ata, respond);
		}

		public override void a(ipw61cv message, bool[] respond)
		{
			c(message, respond);
		}
	}
}
