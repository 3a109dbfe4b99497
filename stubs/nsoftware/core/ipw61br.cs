// Stand-in for nsoftware.core.ipw61br (missing): the engine of the Snmpmgr component, an SNMP
// manager on the present SNMP core ipw61b1: it sends requests (get, get-next, get-bulk, set,
// inform, discovery) and waits for their responses, takes responses, reports, traps and informs
// (answering each inform with its objects and the error its InformRequest handler sets), and
// hands them to the component through its event interface ipw61u. It signs and checks SNMPv3
// messages with its own user (User, Password, AuthenticationProtocol, EncryptionPassword).
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61br : SnmpEngine
	{
		private readonly ipw61u sink;

		internal ipw61br(object owner, object context) : base(owner, context, 1)
		{
			sink = context as ipw61u;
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

		// The credentials that check and decrypt a received SNMPv3 message.
		public override void a(ipw61cv message)
		{
			message.q = w();
			message.r = asi;
			message.s = ap;
		}

		// Response and Report.
		public override void c(ipw61cv message)
		{
			if (sink != null)
				sink.b(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, message.ab, message.aa, h(message.aa));
		}

		public override void i(ipw61cv message)
		{
			if (sink != null)
				sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, message.ab, message.aa, h(message.aa));
		}

		// Trap (version 1 or 2).
		public override void f(ipw61cv message)
		{
			if (sink != null)
				sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.b(), message.e(), message.asz, message.ata);
		}

		// InformRequest: answered with a response to its sender, holding its objects and the error
		// the handler sets; the manager's own settings are kept.
		public override void d(ipw61cv message)
		{
			int[] index = new int[1];
			int[] status = new int[1];
			if (sink != null)
				sink.a(message.z, message.i(), message.ac, message.m, Level(message), message.asz, message.ata, index, status, h(0));
			int version = g();
			int requestId = aj();
			j2cs.ipw61aa community = p();
			string host = bb();
			int port = bd();
			try {
				role = 0;
				ad(message.i());
				j(message.atb);
				m(message.z);
				b(message.ac);
				f(message.asz);
				ag(message.ata);
				t(status[0]);
				l(index[0]);
				v(4);
			} catch (ipw61cs e) {
				g(e.c(), e.a());
			} finally {
				role = 1;
				ad(version);
				m(requestId);
				b(community);
				f(j2cs.ipw61aa.a(host));
				ag(port);
			}
		}

		// BadPacket, DiscoveryRequest (an unknown engine id, or a time out of the window), and
		// DiscoveryResponse (the agent's engine id, or its time).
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

		public override void e(ipw61cv message, bool[] accept)
		{
			if (sink != null)
				sink.a(message.atf, Boots(message), Time(message), message.m, RequestedLevel(message), message.asz, message.ata);
		}

		public override void d(ipw61cv message, bool[] accept)
		{
			e(message, accept);
		}
	}
}
