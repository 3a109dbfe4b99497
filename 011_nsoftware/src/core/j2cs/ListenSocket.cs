namespace nsoftware.core.j2cs {

using System;
using System.Net;
using System.Net.Sockets;

/// <summary> A listening server socket.  It throws an InterruptedIOException
/// when no connection arrives within the timeout.
/// </summary>
internal class ListenSocket
{
	/// <summary>
	/// Made for the address family of the address it is bound to.
	/// </summary>
	private System.Net.Sockets.Socket ss;
	
	private int mTimeout = 0;
	
	internal ListenSocket(int port, int queueSize, IPAddress addr)
	{
		ss = new Socket(addr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
		ss.Bind(new IPEndPoint(addr, port));
		// The backlog is fixed at 5; queueSize is ignored.
		ss.Listen(5);
	}
	
	internal ListenSocket(int port, int queueSize, string addr):this(port, queueSize, SocketUtil.GetIP(ipw61aa.a(addr)))
	{
	}
	
	internal ListenSocket(int port, int queueSize):this(port, queueSize, SocketUtil.LocalHost())
	{
	}
	
	/// <summary>
	/// The default binds to the address resolved for the local host, not to every interface.
	/// </summary>
	internal ListenSocket(int port):this(port, 50, SocketUtil.LocalHost())
	{
	}
	
	internal void SetTimeout(int timeout)
	{
		mTimeout = timeout;
	}
	
	internal int GetLocalPort()
	{
		int result = ((IPEndPoint)ss.LocalEndPoint).Port;
		return result;
	}
	
	internal System.Net.Sockets.Socket Accept()
	{
		System.Net.Sockets.Socket result;
		// The timeout is in milliseconds and Poll takes microseconds. A timeout of 0 waits until a
		// connection comes (Poll waits without limit for -1).
		if (ss.Poll(mTimeout == 0 ? -1 : mTimeout*1000,SelectMode.SelectRead))
		{
			result = ss.Accept();
		}
		else
		{
			throw new InterruptedIOException();
		}
		return result;
	}
	
	internal System.IAsyncResult BeginAccept(System.AsyncCallback callback, object state)
	{
		System.IAsyncResult result = ss.BeginAccept(callback, state);
		return result;
	}
	
	internal System.Net.Sockets.Socket EndAccept(System.IAsyncResult asyncResult)
	{
		System.Net.Sockets.Socket result = ss.EndAccept(asyncResult);
		return result;
	}
	
	internal void Close()
	{
		ss.Close();
	}
}

}
