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
	/// AddressFamily.Unspecified is passed as given here.
	/// </summary>
	private System.Net.Sockets.Socket ss = new Socket(AddressFamily.Unspecified,
		SocketType.Stream, ProtocolType.Tcp);
	
	private int mTimeout = 0;
	
	internal ListenSocket(int port, int queueSize, IPAddress addr)
	{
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
		// The timeout is in milliseconds and Poll takes microseconds. A timeout of 0 polls without
		// waiting, so Accept throws unless a connection is already pending.
		if (ss.Poll(mTimeout*1000,SelectMode.SelectRead))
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
