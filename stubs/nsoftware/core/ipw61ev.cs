// Stand-in for nsoftware.core.ipw61ev (missing): the library's socket, as the present trace
// sockets derive from it: the recording socket ipw61x, the socket that connects through the trace
// server (ipw61a4) and the replaying socket ipw61eh. Each call goes to the socket it wraps (the
// replaying socket wraps none and answers every call itself). The stand-in TCP core works on
// System.Net.Sockets and does not use it.
using System;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.core
{
	internal class ipw61ev
	{
		private readonly ipw61ev inner;

		internal ipw61ev(ipw61ev inner)
		{
			this.inner = inner;
		}

		// Bind, Connect, BeginConnect, EndConnect.
		public virtual void b(EndPoint localEP) { inner.b(localEP); }
		public virtual void a(EndPoint remoteEP) { inner.a(remoteEP); }
		public virtual IAsyncResult a(EndPoint remoteEP, AsyncCallback callback, object state) { return inner.a(remoteEP, callback, state); }
		public virtual void b(IAsyncResult asyncResult) { inner.b(asyncResult); }

		// BeginReceive, EndReceive, Send, BeginSend, EndSend, Shutdown, Close.
		public virtual IAsyncResult a(byte[] buffer, int offset, int size, SocketFlags flags, AsyncCallback callback, object state) { return inner.a(buffer, offset, size, flags, callback, state); }
		public virtual int a(IAsyncResult asyncResult) { return inner.a(asyncResult); }
		public virtual int a(byte[] buffer, int offset, int size, SocketFlags flags) { return inner.a(buffer, offset, size, flags); }
		public virtual IAsyncResult b(byte[] buffer, int offset, int size, SocketFlags flags, AsyncCallback callback, object state) { return inner.b(buffer, offset, size, flags, callback, state); }
		public virtual void c(IAsyncResult asyncResult) { inner.c(asyncResult); }
		public virtual void a(SocketShutdown how) { inner.a(how); }
		public virtual void c() { inner.c(); }

		// Blocking (read and set), Connected, GetSocketOption, LocalEndPoint, Poll, RemoteEndPoint,
		// SetSocketOption.
		public virtual bool e() { return inner.e(); }
		public virtual void a(bool value) { inner.a(value); }
		public virtual bool b() { return inner.b(); }
		public virtual object a(SocketOptionLevel level, SocketOptionName name) { return inner.a(level, name); }
		public virtual EndPoint d() { return inner.d(); }
		public virtual bool a(int microSeconds, SelectMode mode) { return inner.a(microSeconds, mode); }
		public virtual EndPoint a() { return inner.a(); }
		public virtual void a(SocketOptionLevel level, SocketOptionName name, int value) { inner.a(level, name, value); }
		public virtual void a(SocketOptionLevel level, SocketOptionName name, object value) { inner.a(level, name, value); }
	}
}
