// Stand-in for nsoftware.core.ipw61a0 (missing): the TCP server engine of the Ipdaemon component.
// While Listening it accepts connections on LocalHost:LocalPort on its own thread, asks the
// component (ConnectionRequest) whether to keep each one, numbers the connections from 1 and
// reads each on a thread of the TCP core (ipw61cc), so that the component gets Connected,
// ReadyToSend, DataIn (split at the connection's EOL), Disconnected and Error through its event
// interface ipw61ab. The events of all connections hold one lock, this engine's.
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61a0 : ipw61b7
	{
		private readonly ipw61ab sink;
		private readonly Hashtable connections = new Hashtable();
		private int lastId;
		private Socket listener;
		private string localHost = "";
		private int localPort;
		private int backlog = 5;
		private bool keepAlive;
		private bool linger = true;

		internal ipw61a0(object owner, object context) : base(owner)
		{
			sink = owner as ipw61ab;
		}

		// An accepted connection: the TCP core on the accepted socket, reporting to the engine.
		private sealed class Connection : ipw61cc
		{
			internal readonly int Id;
			internal readonly Socket Socket;
			private readonly ipw61a0 daemon;

			internal Connection(ipw61a0 daemon, int id, Socket socket) : base(null, daemon.ah)
			{
				this.daemon = daemon;
				Id = id;
				Socket = socket;
				Adopt(socket);
			}

			internal void Start()
			{
				StartReader();
			}

			public override void b(byte[] data, bool eol)
			{
				if (daemon.sink != null)
					daemon.sink.a(Id, data, eol);
			}

			public override void b(int code, j2cs.ipw61aa description)
			{
				daemon.connections.Remove(Id);
				if (daemon.sink != null)
					daemon.sink.b(Id, code, description);
			}

			public override void j(int code, j2cs.ipw61aa description)
			{
				daemon.j(code, description);
			}
		}

		private Connection Find(int id)
		{
			Connection c = (Connection)connections[id];
			if (c == null)
				throw new ipw61cs(1130, j2cs.ipw61aa.a("Invalid ConnectionId: " + id + "."));
			return c;
		}

		// Listening: true binds and listens, false stops accepting (connections stay).
		internal void b(bool value)
		{
			lock (ah) {
				if (value == (listener != null))
					return;
				if (!value) {
					listener.Close();
					listener = null;
					return;
				}
				Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				try {
					IPAddress address = localHost.Length > 0 ? ipw61cc.ResolveHost(localHost) : IPAddress.Any;
					s.Bind(new IPEndPoint(address, localPort));
					s.Listen(backlog);
				} catch (SocketException ex) {
					s.Close();
					throw new ipw61cs(10048, j2cs.ipw61aa.a("Cannot listen on port " + localPort + ": " + ex.Message));
				}
				listener = s;
				Thread accepter = new Thread(new ThreadStart(delegate { Accept(s); }));
				accepter.IsBackground = true;
				accepter.Start();
			}
		}

		internal bool r()
		{
			return listener != null;
		}

		private void Accept(Socket s)
		{
			while (true) {
				Socket accepted;
				try {
					accepted = s.Accept();
				} catch (Exception) {
					return;
				}
				lock (ah) {
					bool[] accept = new bool[] { true };
					if (sink != null)
						sink.a(accept);
					if (!accept[0]) {
						accepted.Close();
						continue;
					}
					accepted.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, keepAlive);
					Connection c = new Connection(this, ++lastId, accepted);
					c.i(linger);
					connections[c.Id] = c;
					if (sink != null) {
						sink.a(c.Id, 0, j2cs.ipw61aa.a("OK"));
						sink.a(c.Id);
					}
					c.Start();
				}
			}
		}

		public override void j(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.a(code, description);
		}

		// LocalHost, LocalPort (the port listened on when it was 0), ConnectionBacklog.
		internal void a(j2cs.ipw61aa host)
		{
			if (listener != null)
				throw new ipw61cs(1119, j2cs.ipw61aa.a("Cannot change the LocalHost while listening."));
			localHost = j2cs.ipw61aa.a(host);
		}

		internal j2cs.ipw61aa c()
		{
			return j2cs.ipw61aa.a(localHost);
		}

		internal void j(int port)
		{
			if (listener != null)
				throw new ipw61cs(1119, j2cs.ipw61aa.a("Cannot change the LocalPort while listening."));
			if (port < 0 || port > 65535)
				throw new ipw61cs(1120, j2cs.ipw61aa.a("Invalid port number."));
			localPort = port;
		}

		internal int d()
		{
			Socket s = listener;
			return s != null ? ((IPEndPoint)s.LocalEndPoint).Port : localPort;
		}

		internal void f(int value) { backlog = value; }
		internal int q() { return backlog; }

		// KeepAlive and Linger, for the connections accepted from now on.
		internal void c(bool value) { keepAlive = value; }
		internal bool h() { return keepAlive; }
		internal void a(bool value) { linger = value; }
		internal bool p() { return linger; }

		// ConnectionCount.
		internal int k()
		{
			return connections.Count;
		}

		// Per connection: AcceptData, BytesSent, Connected, DataToSend, EOL, LocalAddress,
		// RemoteHost, RemotePort, SingleLineMode.
		internal new bool b(int id) { return Find(id).cb(); }
		internal void d(int id, bool value) { Find(id).g(value); }
		internal int i(int id) { return Find(id).cj(); }

		internal bool h(int id)
		{
			Connection c = (Connection)connections[id];
			return c != null && c.bs();
		}

		internal void b(int id, bool value)
		{
			if (!value)
				a(id);
			else if (!h(id))
				throw new ipw61cs(1130, j2cs.ipw61aa.a("Invalid ConnectionId: " + id + "."));
		}

		internal void a(int id, byte[] data) { Find(id).h(data); }
		internal byte[] g(int id) { return Find(id).ci(); }
		internal void b(int id, byte[] value) { Find(id).j(value); }
		internal j2cs.ipw61aa q(int id) { return j2cs.ipw61aa.a(((IPEndPoint)Find(id).Socket.LocalEndPoint).Address.ToString()); }
		internal j2cs.ipw61aa k(int id) { return j2cs.ipw61aa.a(((IPEndPoint)Find(id).Socket.RemoteEndPoint).Address.ToString()); }
		internal int m(int id) { return ((IPEndPoint)Find(id).Socket.RemoteEndPoint).Port; }
		internal bool p(int id) { return Find(id).cu(); }
		internal void c(int id, bool value) { Find(id).j(value); }

		// Disconnect, Send, SendLine.
		internal void a(int id)
		{
			Find(id).aj();
		}

		internal void c(int id, byte[] data)
		{
			Find(id).h(data);
		}

		internal void a(int id, j2cs.ipw61aa text)
		{
			Find(id).bd(text);
		}

		// Shutdown: stops listening and closes every connection.
		internal void j()
		{
			b(false);
			lock (ah) {
				foreach (Connection c in new ArrayList(connections.Values))
					c.aj();
			}
		}

		internal override void Dispose()
		{
			j();
			base.Dispose();
		}
	}
}
