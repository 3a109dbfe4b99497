// Stand-in for nsoftware.core.ipw61cc (missing): the library's TCP client core, and the engine of
// the Ipport component. It connects to a remote host and port (optionally from a given local
// address and port) with the component's timeout, and reads and writes lines and bytes. Connected
// through c(host, port) or e(true), a reader thread hands on the data as it arrives, split at EOL
// while AcceptData is set and kept for GetLine while it is not; an owner that is the Ipport event
// interface (ipw61d2) gets the events. The firewall settings are kept; no firewall or proxy is
// used by this stand-in.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61cc : ipw61b7
	{
		protected object context;
		private Socket socket;
		private NetworkStream stream;
		private readonly byte[] inBuffer = new byte[8192];
		private int inStart;
		private int inEnd;

		private string remoteHost = "";
		private int remotePort;
		private string localHost = "";
		private string firewallHost = "";
		private string firewallUser = "";
		private string firewallPassword = "";
		private int firewallPort;
		private int firewallType;

		// The local port to connect from (0: any; -1: one below 1024).
		protected int LocalPort;
		private byte[] eol = new byte[0];
		private bool singleLineMode;
		private bool acceptData = true;
		private int maxLineLength = 2048;
		private int inBufferSize = 8192;
		private int outBufferSize = 8192;
		private bool keepAlive;
		private bool linger = true;
		private int bytesSent;
		// Turns received bytes into text and text to send into bytes (the lines of an FTP listing,
		// the XMPP stream).
		internal TextCodec ag = new TextCodec();
		// Data the reader thread received and has not handed on yet.
		private readonly MemoryStream received = new MemoryStream();
		private bool reading;

		internal ipw61cc(object owner, object context) : base(owner)
		{
			this.context = context;
			// A plain lock object given as context (a data connection gets its owner's) is shared.
			if (context != null && context.GetType() == typeof(object))
				ah = context;
		}

		// Takes over a socket that is already connected (an accepted connection).
		protected void Adopt(Socket accepted)
		{
			socket = accepted;
			stream = new NetworkStream(accepted, false);
			inStart = inEnd = 0;
		}

		// Connect (or disconnect; force: at once, without a clean shutdown). When the connection
		// is made, a(null) is called; a failure is thrown.
		internal void a(bool connect, bool force)
		{
			if (connect) {
				if (!bs())
					OpenConnection(remoteHost, remotePort);
				a((ipw61cs)null);
			} else if (force) {
				if (socket != null)
					socket.LingerState = new LingerOption(true, 0);
				CloseConnection();
			} else {
				CloseConnection();
			}
		}

		// Called when a connection attempt has ended (null: connected).
		public virtual void a(ipw61cs error)
		{
		}

		// Events that the holder of an engine's pending event (ipw61bd) fires: an error of the IQ
		// of an id, and of a presence, a connection made (of a type), a message received (body,
		// from, to, type, whether encrypted) and an error (with its sender and parameter). No
		// engine here raises or handles them.
		public virtual void a(j2cs.ipw61aa id, ipw61cs error)
		{
		}

		public virtual void b(ipw61cs error)
		{
		}

		public virtual void a(j2cs.ipw61aa type)
		{
		}

		public virtual void a(byte[] body, j2cs.ipw61aa from, j2cs.ipw61aa to, j2cs.ipw61aa type, bool[] encrypted)
		{
		}

		public virtual void a(ipw61cs error, object sender, object param)
		{
		}

		// Connects to host:port and starts a thread that hands on the data as it arrives (b, holding
		// the lock, then waking the threads that wait on it) until the connection closes.
		internal void c(j2cs.ipw61aa host, int port)
		{
			OpenConnection(j2cs.ipw61aa.a(host), port);
			StartReader();
		}

		protected void StartReader()
		{
			lock (ah) {
				received.SetLength(0);
				reading = true;
			}
			Thread reader = new Thread(new ThreadStart(Receive));
			reader.IsBackground = true;
			reader.Start();
		}

		private void Receive()
		{
			NetworkStream from = stream;
			byte[] buffer = new byte[inBufferSize];
			try {
				int n;
				while (from != null && (n = from.Read(buffer, 0, buffer.Length)) > 0) {
					lock (ah) {
						au(n);
						received.Write(buffer, 0, n);
						Deliver(false);
						Monitor.PulseAll(ah);
					}
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}
			lock (ah) {
				reading = false;
				if (stream == from) {
					Deliver(true);
					CloseConnection();
				}
				Monitor.PulseAll(ah);
			}
		}

		// Hands on the received data while AcceptData is set: each line at EOL, or the data as it
		// came when no EOL is set (or a line grows past MaxLineLength, or the connection ends).
		private void Deliver(bool end)
		{
			while (acceptData && received.Length > 0) {
				byte[] data = received.ToArray();
				int at = eol.Length == 0 ? -1 : ipw61ap.b(data, eol, 0, data.Length);
				byte[] piece;
				bool line = at >= 0;
				if (line) {
					piece = new byte[at];
					Array.Copy(data, piece, at);
					at += eol.Length;
				} else if (eol.Length == 0 || end || data.Length >= maxLineLength) {
					piece = data;
					at = data.Length;
				} else {
					return;
				}
				received.SetLength(0);
				received.Write(data, at, data.Length - at);
				try {
					b(piece, line);
				} catch (ipw61cs error) {
					g(error);
				}
			}
		}

		// GetLine: the next line of the data kept while AcceptData is not set, waiting for it
		// within the timeout; null when the connection ends first.
		internal j2cs.ipw61aa cs()
		{
			lock (ah) {
				ap();
				while (true) {
					byte[] data = received.ToArray();
					int at = Array.IndexOf(data, (byte)10);
					if (at >= 0 || (!reading && data.Length > 0)) {
						int end = at >= 0 ? at : data.Length;
						received.SetLength(0);
						received.Write(data, Math.Min(end + 1, data.Length), data.Length - Math.Min(end + 1, data.Length));
						if (end > 0 && data[end - 1] == 13)
							end--;
						return new j2cs.ipw61aa(data, 0, end);
					}
					if (!reading)
						return null;
					c0();
				}
			}
		}

		// SendLine: sends text and a line end.
		internal void bd(j2cs.ipw61aa text)
		{
			h(nsoftware.core.j2cs.ipw61i.a(j2cs.ipw61aa.a(text) + "\r\n"));
		}

		// The error that ended the current operation (null: none).
		internal ipw61cs c1()
		{
			return fp;
		}

		// Reports an error that does not end the operation (Error event).
		internal void c(ipw61cs error)
		{
			g(error);
		}

		// Disconnects.
		internal void aj()
		{
			CloseConnection();
		}

		// Connects to RemoteHost:RemotePort unless already connected.
		internal void ca()
		{
			if (!bs())
				OpenConnection(remoteHost, remotePort);
		}

		// AcceptData. Set on the thread that drives the connection (a(Thread)), it reads and hands
		// on all data until the other side closes.
		internal void g(bool value)
		{
			acceptData = value;
			if (value && pumpThread == System.Threading.Thread.CurrentThread && bs())
				Pump();
			else if (value)
				lock (ah)
					Deliver(!reading);
		}

		internal bool cb()
		{
			return acceptData;
		}

		// EOL: the line end at which incoming data is split (none: data as it comes).
		internal void j(byte[] value)
		{
			eol = value == null ? new byte[0] : value;
		}

		internal byte[] ci()
		{
			return eol;
		}

		internal void j(bool value)
		{
			singleLineMode = value;
		}

		internal bool cu()
		{
			return singleLineMode;
		}

		// MaxLineLength and the buffer sizes (kept).
		internal void k(int value) { maxLineLength = value; }
		internal int cz() { return maxLineLength; }
		internal void aq(int value) { maxLineLength = value; }
		public virtual void u(int size) { inBufferSize = size; }
		internal int ce() { return inBufferSize; }
		public virtual void v(int size) { outBufferSize = size; }
		internal int cp() { return outBufferSize; }

		// Timeout (seconds).
		internal void n(int seconds)
		{
			((ipw61b7)this).c = seconds;
		}

		// DataToSend and SetDataToSend: sends bytes.
		internal void h(byte[] data)
		{
			WriteBytes(data);
			bytesSent = data.Length;
			au(data.Length);
		}

		// BytesSent: the bytes of the last send.
		internal int cj()
		{
			return bytesSent;
		}

		// SetEOL from a part of an array.
		internal void f(byte[] value, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(value, offset, part, 0, length);
			j(part);
		}

		// KeepAlive and Linger (applied to each new connection; without Linger a connection is
		// reset when it is closed).
		internal void f(bool value) { keepAlive = value; }
		internal bool br() { return keepAlive; }
		internal void i(bool value) { linger = value; }
		internal bool ck() { return linger; }

		// LocalPort.
		internal void at(int port)
		{
			if (bs())
				throw new ipw61cs(1119, j2cs.ipw61aa.a("Cannot change the LocalPort while connected."));
			LocalPort = port;
		}

		internal int co()
		{
			if (socket != null && LocalPort == 0)
				return ((IPEndPoint)socket.LocalEndPoint).Port;
			return LocalPort;
		}

		internal void c(byte[] data)
		{
			h(data);
		}

		internal void c(byte[] data, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, offset, part, 0, length);
			h(part);
		}

		// Connection events: status, connected, disconnected, ready to send.
		// An owner that is the Ipport event interface gets them; engines override them.
		public virtual void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).a(connectionEvent, code, description);
		}

		public virtual void d(int code, j2cs.ipw61aa description)
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).a(code, description);
		}

		public virtual void b(int code, j2cs.ipw61aa description)
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).b(code, description);
		}

		public virtual void bu()
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).a();
		}

		public override void j(int code, j2cs.ipw61aa description)
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).c(code, description);
		}

		// Data received: a line (eol true) or a piece of data.
		public virtual void b(byte[] data, bool eol)
		{
			if (owner is ipw61d2)
				((ipw61d2)owner).a(data, eol);
		}

		// Reads until the other side closes, handing on lines (when EOL is set) or pieces.
		private void Pump()
		{
			System.IO.MemoryStream pending = new System.IO.MemoryStream();
			try {
				while (stream != null) {
					int n;
					if (inStart < inEnd) {
						n = inEnd - inStart;
					} else {
						try {
							n = stream.Read(inBuffer, 0, inBuffer.Length);
						} catch (IOException ex) {
							throw new ipw61cs(10060, j2cs.ipw61aa.a("Error reading from the server: " + ex.Message));
						}
						if (n <= 0)
							break;
						inStart = 0;
						inEnd = n;
					}
					byte[] chunk = new byte[n];
					Array.Copy(inBuffer, inStart, chunk, 0, n);
					inStart = inEnd;
					au(n);
					if (eol.Length == 0) {
						b(chunk, false);
						continue;
					}
					pending.Write(chunk, 0, chunk.Length);
					byte[] data = pending.ToArray();
					int start = 0;
					int at;
					while ((at = ipw61ap.b(data, eol, start, data.Length)) >= 0) {
						byte[] line = new byte[at - start];
						Array.Copy(data, start, line, 0, line.Length);
						b(line, true);
						start = at + eol.Length;
					}
					pending = new System.IO.MemoryStream();
					pending.Write(data, start, data.Length - start);
				}
				if (pending.Length > 0)
					b(pending.ToArray(), false);
			} finally {
				CloseConnection();
			}
		}

		// Whether a line or data can be read without waiting.
		protected bool DataAvailable()
		{
			return inStart < inEnd || (socket != null && socket.Available > 0);
		}

		// Connected: true opens the connection, false closes it.
		internal virtual void e(bool connect)
		{
			if (connect) {
				if (!bs()) {
					OpenConnection(remoteHost, remotePort);
					StartReader();
				}
			} else {
				CloseConnection();
			}
		}

		internal bool bs()
		{
			return socket != null && socket.Connected;
		}

		internal j2cs.ipw61aa bt()
		{
			return j2cs.ipw61aa.a(remoteHost);
		}

		internal void be(j2cs.ipw61aa host)
		{
			remoteHost = j2cs.ipw61aa.a(host);
		}

		internal int bq()
		{
			return remotePort;
		}

		internal void ap(int port)
		{
			remotePort = port;
		}

		// LocalHost: the local address to connect from ("" for any).
		internal void ba(j2cs.ipw61aa host)
		{
			if (bs())
				throw new ipw61cs(1119, j2cs.ipw61aa.a("Cannot change the LocalHost while connected."));
			localHost = j2cs.ipw61aa.a(host);
		}

		internal j2cs.ipw61aa cd()
		{
			if (localHost.Length == 0 && socket != null && socket.LocalEndPoint != null)
				return j2cs.ipw61aa.a(((IPEndPoint)socket.LocalEndPoint).Address.ToString());
			return j2cs.ipw61aa.a(localHost);
		}

		// Firewall settings (kept only).
		internal void bg(j2cs.ipw61aa host) { firewallHost = j2cs.ipw61aa.a(host); }
		internal j2cs.ipw61aa cl() { return j2cs.ipw61aa.a(firewallHost); }
		internal void bb(j2cs.ipw61aa password) { firewallPassword = j2cs.ipw61aa.a(password); }
		internal j2cs.ipw61aa cv() { return j2cs.ipw61aa.a(firewallPassword); }
		internal void bc(j2cs.ipw61aa user) { firewallUser = j2cs.ipw61aa.a(user); }
		internal j2cs.ipw61aa cc() { return j2cs.ipw61aa.a(firewallUser); }
		internal void ar(int port) { firewallPort = port; }
		internal int cq() { return firewallPort; }
		internal void @as(int type) { firewallType = type; }
		internal int cm() { return firewallType; }

		protected void OpenConnection(string host, int port)
		{
			if (host == null || host.Trim().Length == 0)
				throw new ipw61cs(102, j2cs.ipw61aa.a("The RemoteHost address is invalid."));
			if (port <= 0 || port > 65535)
				throw new ipw61cs(1120, j2cs.ipw61aa.a("RemotePort cannot be zero. Please specify a valid service port number."));
			IPAddress address;
			try {
				address = ResolveHost(host.Trim());
			} catch (Exception ex) {
				throw new ipw61cs(102, j2cs.ipw61aa.a("The RemoteHost address is invalid: " + ex.Message));
			}
			Socket s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			try {
				IPAddress local = localHost.Length > 0 ? ResolveHost(localHost) : IPAddress.Any;
				if (LocalPort > 0) {
					s.Bind(new IPEndPoint(local, LocalPort));
				} else if (LocalPort < 0) {
					// A port below 1024, as rsh servers require of their clients.
					for (int p = 1023; p >= 512; p--) {
						try {
							s.Bind(new IPEndPoint(local, p));
							break;
						} catch (SocketException) {
						}
					}
				} else if (localHost.Length > 0) {
					s.Bind(new IPEndPoint(local, 0));
				}
				IAsyncResult ar = s.BeginConnect(new IPEndPoint(address, port), null, null);
				int ms = cy() > 0 ? cy() * 1000 : -1;
				if (!ar.AsyncWaitHandle.WaitOne(ms, false)) {
					s.Close();
					throw new ipw61cs(10060, j2cs.ipw61aa.a("Timeout while connecting to " + host + ":" + port + "."));
				}
				s.EndConnect(ar);
				s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, keepAlive);
				s.ReceiveTimeout = cy() > 0 ? cy() * 1000 : 0;
				s.SendTimeout = s.ReceiveTimeout;
			} catch (ipw61cs) {
				throw;
			} catch (Exception ex) {
				s.Close();
				throw new ipw61cs(10061, j2cs.ipw61aa.a("Cannot connect to " + host + ":" + port + ": " + ex.Message));
			}
			socket = s;
			stream = new NetworkStream(s, false);
			inStart = inEnd = 0;
			a(j2cs.ipw61aa.a("Remote host connected"), 0, j2cs.ipw61aa.a("Connected to " + host + ":" + port), null);
			d(0, j2cs.ipw61aa.a("OK"));
			bu();
		}

		internal static IPAddress ResolveHost(string host)
		{
			IPAddress address;
			if (IPAddress.TryParse(host, out address))
				return address;
			IPAddress[] list = System.Net.Dns.GetHostAddresses(host);
			foreach (IPAddress a in list)
				if (a.AddressFamily == AddressFamily.InterNetwork)
					return a;
			if (list.Length == 0)
				throw new ipw61cs(102, j2cs.ipw61aa.a("Host not found: " + host));
			return list[0];
		}

		protected void CloseConnection()
		{
			Socket s = socket;
			bool wasConnected = s != null;
			socket = null;
			if (stream != null) {
				stream.Close();
				stream = null;
			}
			if (s != null) {
				if (!linger)
					s.LingerState = new LingerOption(true, 0);
				try {
					s.Shutdown(SocketShutdown.Both);
				} catch (Exception) {
				}
				s.Close();
			}
			if (wasConnected)
				b(0, j2cs.ipw61aa.a("OK"));
		}

		private void Fill()
		{
			if (stream == null)
				throw new ipw61cs(1117, j2cs.ipw61aa.a("Action impossible while not connected."));
			int n;
			try {
				n = stream.Read(inBuffer, 0, inBuffer.Length);
			} catch (IOException ex) {
				CloseConnection();
				throw new ipw61cs(10060, j2cs.ipw61aa.a("Error reading from the server: " + ex.Message));
			}
			if (n <= 0) {
				CloseConnection();
				throw new ipw61a2(ipw61a2.w);
			}
			inStart = 0;
			inEnd = n;
		}

		// Reads one line as bytes, without its line end.
		protected byte[] ReadLineBytes()
		{
			MemoryStream line = new MemoryStream();
			while (true) {
				if (inStart >= inEnd)
					Fill();
				int i = Array.IndexOf(inBuffer, (byte)10, inStart, inEnd - inStart);
				if (i < 0) {
					line.Write(inBuffer, inStart, inEnd - inStart);
					inStart = inEnd;
					continue;
				}
				line.Write(inBuffer, inStart, i - inStart);
				inStart = i + 1;
				byte[] result = line.ToArray();
				if (result.Length > 0 && result[result.Length - 1] == 13) {
					byte[] trimmed = new byte[result.Length - 1];
					Array.Copy(result, trimmed, trimmed.Length);
					result = trimmed;
				}
				return result;
			}
		}

		protected string ReadLine()
		{
			return nsoftware.core.j2cs.ipw61i.a(ReadLineBytes());
		}

		// Reads exactly count bytes.
		protected byte[] ReadBytes(int count)
		{
			byte[] data = new byte[count];
			int done = 0;
			while (done < count) {
				if (inStart >= inEnd)
					Fill();
				int n = Math.Min(count - done, inEnd - inStart);
				Array.Copy(inBuffer, inStart, data, done, n);
				inStart += n;
				done += n;
			}
			return data;
		}

		protected void WriteBytes(byte[] data)
		{
			if (stream == null)
				throw new ipw61cs(1117, j2cs.ipw61aa.a("Action impossible while not connected."));
			try {
				stream.Write(data, 0, data.Length);
			} catch (IOException ex) {
				CloseConnection();
				throw new ipw61cs(10054, j2cs.ipw61aa.a("Error writing to the server: " + ex.Message));
			}
		}

		protected void WriteLine(string line)
		{
			WriteBytes(nsoftware.core.j2cs.ipw61i.a(line + "\r\n"));
		}

		internal override void Dispose()
		{
			CloseConnection();
			base.Dispose();
		}
	}
}
