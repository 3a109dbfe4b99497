// Stand-in for nsoftware.core.ipw61g (missing): the engine of the Ipmonitor component. While
// Active it reads the IP packets of ICMP, TCP and UDP that reach LocalHost (any local address when
// empty) through one raw socket each, and hands each packet's header fields, ports and payload to
// the component (IPPacket) while AcceptData is set; ListIPAddresses reports the local IPv4
// addresses. Raw sockets need the system's permission (root here); without it Active is refused
// with the system's error.
using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61g : ipw61b7
	{
		private static readonly ProtocolType[] Protocols = { ProtocolType.Icmp, ProtocolType.Tcp, ProtocolType.Udp };

		private readonly ipw61ei sink;
		private readonly ArrayList sockets = new ArrayList();
		private bool acceptData = true;
		private string localHost = "";
		private byte[] packet = new byte[0];

		internal ipw61g(object owner, object context) : base(owner)
		{
			sink = owner as ipw61ei;
		}

		// Active.
		internal void c(bool value)
		{
			lock (ah) {
				if (value == (sockets.Count > 0))
					return;
				if (!value) {
					Close();
					return;
				}
				IPAddress address = localHost.Length > 0 ? ipw61cc.ResolveHost(localHost) : IPAddress.Any;
				try {
					foreach (ProtocolType protocol in Protocols) {
						Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Raw, protocol);
						sockets.Add(s);
						s.Bind(new IPEndPoint(address, 0));
					}
				} catch (SocketException ex) {
					Close();
					throw new ipw61cs(ex.ErrorCode, j2cs.ipw61aa.a("Cannot open a raw socket: " + ex.Message));
				}
				foreach (Socket s in sockets) {
					Socket reading = s;
					Thread reader = new Thread(new ThreadStart(delegate { Read(reading); }));
					reader.IsBackground = true;
					reader.Start();
				}
			}
		}

		internal bool z()
		{
			return sockets.Count > 0;
		}

		private void Close()
		{
			foreach (Socket s in sockets)
				s.Close();
			sockets.Clear();
		}

		private void Read(Socket s)
		{
			byte[] buffer = new byte[65535];
			while (true) {
				int n;
				try {
					n = s.Receive(buffer);
				} catch (Exception) {
					return;
				}
				if (n < 20)
					continue;
				byte[] data = new byte[n];
				Array.Copy(buffer, data, n);
				lock (ah) {
					packet = data;
					if (acceptData)
						Report(data);
				}
			}
		}

		// Takes an IPv4 packet apart: header fields, the ports of TCP and UDP, the payload.
		private void Report(byte[] p)
		{
			int headerLength = (p[0] & 15) * 4;
			int protocol = p[9];
			byte[] payload = new byte[Math.Max(p.Length - headerLength, 0)];
			Array.Copy(p, headerLength, payload, 0, payload.Length);
			int sourcePort = 0, destinationPort = 0;
			if ((protocol == 6 || protocol == 17) && payload.Length >= 4) {
				sourcePort = payload[0] << 8 | payload[1];
				destinationPort = payload[2] << 8 | payload[3];
			}
			if (sink != null)
				sink.a(Address(p, 12), sourcePort, Address(p, 16), destinationPort, p[0] >> 4, p[1],
					p[4] << 8 | p[5], p[6] >> 5, (p[6] & 31) << 8 | p[7], p[8], p[10] << 8 | p[11], protocol, payload);
		}

		private static j2cs.ipw61aa Address(byte[] p, int at)
		{
			return j2cs.ipw61aa.a(p[at] + "." + p[at + 1] + "." + p[at + 2] + "." + p[at + 3]);
		}

		// AcceptData.
		internal void i(bool value) { acceptData = value; }
		internal bool a4() { return acceptData; }

		// IPPacket: the last packet read, header included.
		internal byte[] b() { return packet; }

		// LocalHost.
		internal void c(string value)
		{
			if (z())
				throw new ipw61cs(1119, j2cs.ipw61aa.a("Cannot change the LocalHost while active."));
			localHost = value == null ? "" : value;
		}

		internal string a5() { return localHost; }

		// ListIPAddresses.
		internal void c()
		{
			foreach (NetworkInterface i in NetworkInterface.GetAllNetworkInterfaces())
				foreach (UnicastIPAddressInformation u in i.GetIPProperties().UnicastAddresses)
					if (u.Address.AddressFamily == AddressFamily.InterNetwork && sink != null)
						sink.a(j2cs.ipw61aa.a(u.Address.ToString()));
		}

		internal override void Dispose()
		{
			lock (ah)
				Close();
			base.Dispose();
		}
	}
}
