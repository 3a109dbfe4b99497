// Stand-ins for nsoftware.core.j2cs.ipw61h (missing: a string tokenizer), ipw61p (missing: a
// listening socket) and ipw61w (missing: the time-out of a wait for a connection).
using System;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.core.j2cs
{
	internal class ipw61h
	{
		private readonly string text;
		private string delimiters;
		private int position;

		internal ipw61h(ipw61aa text) : this(text, ipw61aa.a(" \t\r\n"))
		{
		}

		internal ipw61h(ipw61aa text, ipw61aa delimiters)
		{
			this.text = ipw61aa.a(text);
			this.delimiters = ipw61aa.a(delimiters);
		}

		private void SkipDelimiters()
		{
			while (position < text.Length && delimiters.IndexOf(text[position]) >= 0)
				position++;
		}

		// Whether a token is left.
		internal bool a()
		{
			SkipDelimiters();
			return position < text.Length;
		}

		internal bool f()
		{
			return a();
		}

		// The next token.
		internal ipw61aa d()
		{
			SkipDelimiters();
			if (position >= text.Length)
				throw new InvalidOperationException("No more tokens.");
			int start = position;
			while (position < text.Length && delimiters.IndexOf(text[position]) < 0)
				position++;
			return ipw61aa.a(text.Substring(start, position - start));
		}

		// The next token up to one of new delimiters (none: the rest of the text).
		internal ipw61aa a(ipw61aa newDelimiters)
		{
			delimiters = ipw61aa.a(newDelimiters);
			if (delimiters.Length == 0) {
				string rest = text.Substring(position);
				position = text.Length;
				return ipw61aa.a(rest);
			}
			return d();
		}

		// The number of tokens left.
		internal int e()
		{
			int saved = position, count = 0;
			while (a()) {
				d();
				count++;
			}
			position = saved;
			return count;
		}
	}

	internal class ipw61p
	{
		private readonly Socket socket;
		private int timeout;

		internal ipw61p(int port, int backlog, IPAddress address)
		{
			socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			socket.Bind(new IPEndPoint(address, port));
			socket.Listen(backlog);
		}

		// Time to wait in c() for a connection, in milliseconds.
		internal void a(int milliseconds)
		{
			timeout = milliseconds;
		}

		internal int b()
		{
			return ((IPEndPoint)socket.LocalEndPoint).Port;
		}

		// Accepts a connection; ipw61w when none comes in time.
		internal Socket c()
		{
			if (timeout > 0 && !socket.Poll(timeout * 1000, SelectMode.SelectRead))
				throw new ipw61w();
			return socket.Accept();
		}

		internal void a()
		{
			socket.Close();
		}
	}

	internal class ipw61w : Exception
	{
	}
}
