// Stand-in for nsoftware.core.ipw61dh (missing): the remote-execution client under the rexec
// engine (ipw61eo, port 512) and the rsh engine (ipw61d1, port 514). Execute connects, sends the
// request of the protocol (stderr port "0", then user and password for rexec or local and
// remote user for rsh, then the command, each ended by a zero byte), reads the server's status byte and then hands on the command's
// output until the server closes the connection. The output comes on this one connection.
using System;
using System.Net;
using System.Net.Sockets;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61dh : ipw61e3
	{
		// Status bytes of the protocol: success, and the start of an error message.
		internal static readonly byte[] mm = new byte[] { 0 };
		internal static readonly j2cs.ipw61aa ml = j2cs.ipw61aa.a("\u0001");

		private j2cs.ipw61aa command = ipw61ez.r;
		private j2cs.ipw61aa firstUser = ipw61ez.r;
		private j2cs.ipw61aa remoteUser = ipw61ez.r;
		private j2cs.ipw61aa errorMessage = ipw61ez.r;
		private byte[] errEol = new byte[0];

		internal ipw61dh(object context) : base(null, context)
		{
		}

		// Command.
		internal void g(j2cs.ipw61aa value) { command = value == null ? ipw61ez.r : value; }
		internal j2cs.ipw61aa s() { return command; }
		// The password (rexec) or the local user (rsh), and the remote user.
		internal void f(j2cs.ipw61aa value) { firstUser = value == null ? ipw61ez.r : value; }
		internal j2cs.ipw61aa n() { return firstUser; }
		internal void h(j2cs.ipw61aa value) { remoteUser = value == null ? ipw61ez.r : value; }
		internal j2cs.ipw61aa q() { return remoteUser; }
		// The server's error message.
		internal j2cs.ipw61aa p() { return errorMessage; }
		// ErrEOL.
		internal void b(byte[] value) { errEol = value == null ? new byte[0] : value; }
		internal byte[] r() { return errEol; }
		internal void b(byte[] value, int offset, int length) { b(Part(value, offset, length)); }

		// Stdin: sends data to the command.
		internal void a(byte[] data)
		{
			h(data);
		}

		internal void a(byte[] data, int offset, int length)
		{
			a(Part(data, offset, length));
		}

		private static byte[] Part(byte[] data, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, offset, part, 0, length);
			return part;
		}

		// Disconnect.
		internal void aj()
		{
			a(false, false);
		}

		// Execute: runs the command and hands on its output until the server closes.
		internal void e(j2cs.ipw61aa value)
		{
			g(value);
			if (bs())
				a(false, true);
			// rsh needs a local port below 1024 and takes one when LocalPort is 0.
			bool rsh = bq() == 514;
			int localPort = LocalPort;
			if (rsh && localPort == 0)
				LocalPort = -1;
			try {
				a(true, false);
			} finally {
				LocalPort = localPort;
			}
			// rexec: user, password; rsh: local user, remote user.
			string first = rsh ? j2cs.ipw61aa.a(firstUser) : j2cs.ipw61aa.a(remoteUser);
			string second = rsh ? j2cs.ipw61aa.a(remoteUser) : j2cs.ipw61aa.a(firstUser);
			string request = "0\0" + first + "\0" + second + "\0" + j2cs.ipw61aa.a(command) + "\0";
			h(ipw61em.c(j2cs.ipw61aa.a(request)));
			byte[] status = ReadBytes(1);
			if (status[0] != 0) {
				errorMessage = j2cs.ipw61aa.a(ReadLine());
				a(false, true);
				throw new ipw61cs(700, j2cs.ipw61aa.a("Server error: " + j2cs.ipw61aa.a(errorMessage)));
			}
			System.Threading.Thread previous = pumpThread;
			a(System.Threading.Thread.CurrentThread);
			try {
				g(true);
			} finally {
				a(previous);
			}
		}

		// The command's output: lines (or pieces) are handed on as Stdout.
		public override void b(byte[] data, bool eol)
		{
			c(data, eol);
		}

		// Hooks: Stdout, Stderr.
		public virtual void c(byte[] data, bool eol)
		{
		}

		public virtual void a(byte[] data, bool eol)
		{
		}
	}
}
