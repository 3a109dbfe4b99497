// Stand-in (no counterpart in the library's present files): what the engines of the Snmpmgr and
// Snmpagent components (ipw61br, ipw61bm) share on the present SNMP core ipw61b1, which sends
// and receives the messages (ipw61cv takes each received one apart and hands it to the engine):
// the role that decides which messages the engine sends and takes (1 manager, 2 agent), and the
// values the components' events give of a message.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal abstract class SnmpEngine : ipw61b1
	{
		internal SnmpEngine(object owner, object context, int role) : base(owner, context)
		{
			this.role = role;
		}

		// Every packet sent (direction 2) or received (1) goes to the PacketTrace event. A response,
		// trap or report that goes out ends its operation there: nothing answers it, so the core
		// does not wait for an answer.
		public override void a(byte[] packet, int direction, j2cs.ipw61aa host, int port)
		{
			if (direction == 2 && (asm == 4 || asm == 5 || asm == 10 || asm == 11))
				asp = true;
			Trace(packet, direction, host, port);
		}

		protected abstract void Trace(byte[] packet, int direction, j2cs.ipw61aa host, int port);

		// The security level of a message (0 none, 1 authentication, 2 also privacy): as checked,
		// or, for a discovery message, as its flags ask.
		protected static int Level(ipw61cv message)
		{
			return (message.ar & 2) != 0 ? arl : (message.ar & 1) != 0 ? ark : arj;
		}

		protected static int RequestedLevel(ipw61cv message)
		{
			return (message.ate & 2) != 0 ? arl : (message.ate & 1) != 0 ? ark : arj;
		}

		// The engine boots and time a message carries.
		protected static int Boots(ipw61cv message)
		{
			return (int)(message.atg >> 32);
		}

		protected static int Time(ipw61cv message)
		{
			return (int)(message.atg & 0xFFFFFFFFL);
		}

		// The error of a message that could not be taken (none: 0).
		protected static int ErrorCode(ipw61cv message)
		{
			return message.at == null ? 0 : message.at.c();
		}

		protected static j2cs.ipw61aa ErrorText(ipw61cv message)
		{
			return message.at == null ? ipw61ez.r : message.at.a();
		}
	}
}
