/*
 * Stands in for a socket by replaying the calls recorded in an ipw61cq. Each operation names its
 * call and passes it first to CheckCall and then to PerformCall, which repeats the trace lookup
 * with its last argument true. PerformCall starts the pending async callback on a new thread when
 * the trace names the matching End call next, then rethrows any exception the trace records for
 * the call. Once a call is not found, the error is kept, and every later CheckCall or PerformCall
 * throws it.
 */
using System;
using System.Threading;

namespace nsoftware.core
{
	using EndPoint = System.Net.EndPoint;
	
	internal class ipw61eh : ipw61ev
	{
		private ipw61cq trace;
		
		/// <summary>
		/// When true, Send compares the caller's bytes with the bytes taken from the trace.
		/// </summary>
		private bool verifySent;
		
		/// <summary>
		/// Each callback is cleared under a lock the first time it is invoked, so it runs at most
		/// once.
		/// </summary>
		private AsyncCallback connectCallback;
		
		private AsyncCallback receiveCallback;
		
		private AsyncCallback sendCallback;
		
		private ipw61c4 connectResult;
		
		private ipw61c4 receiveResult;
		
		private ipw61c4 sendResult;
		
		private byte[] receiveBuffer;
		
		private int receiveOffset;
		
		private int receiveCount;
		
		private byte[] sendBuffer;
		
		private int sendOffset;
		
		private int sendCount;
		
		/// <summary>
		/// Once set, this error is rethrown by CheckCall and PerformCall on every later call.
		/// </summary>
		private Exception error;
		
		private bool connected;
		
		/// <summary>
		/// Only stored and returned; replay does not depend on it.
		/// </summary>
		private bool blocking = true;

		internal ipw61eh(ipw61cq socketTrace, bool verify):base(null)
		{
			trace = socketTrace;
			verifySent = verify;
		}
		
		/// <summary>
		/// Returns true only when name starts with "Begin" and the trace reports the matching End
		/// call next; for example, BeginConnect followed by EndConnect gives true. A missing call
		/// sets error without throwing here, so the PerformCall that follows throws it.
		/// </summary>
		private bool CheckCall(String name)
		{
			if(error != null)
			{
				throw error;
			}
			
			String next = "";
			if(! trace.a(name, ref next, false))
			{
				error = new Exception("Call not found [" + name + "].");
			}
			
			// return true iff the matching End call follows right away
      bool result = name.StartsWith("Begin") && next.Equals("End" + name.Substring("Begin".Length));
			return result;
		}
		
		private void PerformCall(String name)
		{
			if(error != null)
			{
				throw error;
			}
			
			String next = "";
			if(! trace.a(name, ref next, true))
			{
				error = new Exception("Call not found [" + name + "].");
			}
			
			// notify
			StartCallbacks(next);
			
			// exception checking
			String exception = trace.a("Exception");
			// The trace stores "null" when the call succeeded. Otherwise it stores the type name,
			// and for SocketException also a colon and the error code, which is passed to the new
			// exception.
			if(!exception.Equals("null"))
			{
				String[] parts = exception.Split(":".ToCharArray());
				{
				String typeName = parts[0];
				switch(typeName)
				{
					case "System.Net.Sockets.SocketException":
						throw new System.Net.Sockets.SocketException(Int32.Parse(parts[1]));
						
					default:
						// Any other type is created through its parameterless constructor, so its
						// name must resolve through Type.GetType from here.
						throw (Exception) Type.GetType(parts[0]).Assembly.CreateInstance(parts[0]);
				}
				}
			}
		}

    /// <summary>
    /// The callback is taken and cleared under the lock so that threads racing on the same callback
    /// run it at most once. The handler itself runs outside the lock, and a null callback does
    /// nothing.
    /// </summary>
    private void InvokeCallback(ref AsyncCallback callback, IAsyncResult result)
    {
      // call the callback handler
      AsyncCallback handler;
      lock (this)
      {
        if (callback == null)
        {
          return; // we have nothing to do, not an error
        }
        handler = callback;
        callback = null; // so that it does not get called more than once
      }
      handler(result);
    }

    private void InvokeConnectCallback()
    {
      InvokeCallback(ref connectCallback, (IAsyncResult) connectResult);
    }
		
    private void InvokeReceiveCallback()
    {
      InvokeCallback(ref receiveCallback, (IAsyncResult) receiveResult);
    }
		
    private void InvokeSendCallback()
    {
      InvokeCallback(ref sendCallback, (IAsyncResult) sendResult);
    }

    /// <summary>
    /// When the lookup in PerformCall has just failed, this is where the new error is first thrown.
    /// Before that, every pending callback is started so that waiting callers resume and then hit
    /// the error in their End call.
    /// </summary>
    private void StartCallbacks(String next)
    {
			// we are called from within the watcher thread, so we must return asap
			if(error != null)
			{
				// we call one of these three as appropriate, and throw it
				if(connectCallback != null)
				{
          new Thread((ThreadStart) InvokeConnectCallback).Start();
				}
				if(receiveCallback != null)
				{
          new Thread((ThreadStart) InvokeReceiveCallback).Start();
				}
				if(sendCallback != null)
				{
          new Thread((ThreadStart) InvokeSendCallback).Start();
				}
				throw error;
			}
			
			String call = next;
      {
        String callName = call;
        // Only the callback for the End call that comes next is started, on a new thread, so the
        // current call can return first. Any other name starts nothing.
        switch (callName)
        {
          case "EndConnect":
            if (connectCallback != null)
            {
              new Thread((ThreadStart) InvokeConnectCallback).Start();
            }
            break;
          case "EndReceive":
            if (receiveCallback != null)
            {
              new Thread((ThreadStart) InvokeReceiveCallback).Start();
            }
            break;
          case "EndSend":
            if (sendCallback != null)
            {
              new Thread((ThreadStart) InvokeSendCallback).Start();
            }
            break;
        }
      }
    }
		
		public override void b(EndPoint endPoint)
		{
			CheckCall("Bind");
			PerformCall("Bind");
		}
		
		/// <summary>
		/// Connect replays the call but leaves connected unchanged; only EndConnect sets it.
		/// </summary>
		public override void a(EndPoint endPoint)
		{
			CheckCall("Connect");
			PerformCall("Connect");
		}

    public override System.IAsyncResult a(EndPoint endPoint, AsyncCallback callback, Object state)
    {
      // A second BeginConnect throws while connectCallback is still set, that is, before the
      // callback has run or EndConnect has cleared it.
      if(connectCallback != null)
      {
        throw new Exception("Call out of sequence [BeginConnect].");
      }
			
			connectCallback = callback;
			
      connectResult = new ipw61m(state);
			connectResult.fg = CheckCall("BeginConnect");
			PerformCall("BeginConnect");
      System.IAsyncResult result = connectResult;
			return result;
		}
		
		public override void b(System.IAsyncResult asyncResult)
		{
			CheckCall("EndConnect");
			PerformCall("EndConnect");
			// Clearing the pending state lets a later BeginConnect through, and b() now reports
			// connected.
			connectResult.fg = true;
			
			connectResult = null;
			connectCallback = null;
      connected = true;
    }

    public override bool b()
    {
      bool result = connected;
      return result;
    }
		
		public override System.IAsyncResult a(byte[] buffer, Int32 offset, Int32 size, System.Net.Sockets.SocketFlags flags, AsyncCallback callback, Object state)
		{
			// Kept so that EndReceive can copy the trace's data into the caller's buffer.
			receiveBuffer = buffer;
			receiveOffset = offset;
			receiveCount = size;
			receiveCallback = callback;
			
			receiveResult = new ipw61b2(state);
			receiveResult.fg = CheckCall("BeginReceive");
			// When EndReceive comes next, the callback runs here on the calling thread. Because
			// InvokeCallback clears it, StartCallbacks in PerformCall has nothing left to start.
			if(receiveResult.fg)
			{
				InvokeCallback(ref receiveCallback, (IAsyncResult) receiveResult);
			}
			PerformCall("BeginReceive");
      System.IAsyncResult result = receiveResult;
			return result;
		}
		
		public override Int32 a(System.IAsyncResult asyncResult)
		{
			CheckCall("EndReceive");
			PerformCall("EndReceive");
			// we never read more than was asked for
      Int32 available = Math.Min(trace.received.b(), receiveCount);
			// Copies the smaller of trace.received.b() and the requested count; for example, 100
			// available bytes and a request of 40 copy 40.
			trace.b(receiveBuffer, receiveOffset, available);
      Int32 result = available;
      return result;
		}
		
		public override Int32 a(byte[] buffer, Int32 offset, Int32 size, System.Net.Sockets.SocketFlags flags)
		{
			// this should always return the full amount asked for
      byte[] expected = new byte[(uint) size];
      Int32 read = 0;
      // Replays Send calls until size bytes have been gathered into expected. For example, size 10
      // recorded as 6 and then 4 bytes takes two calls.
      while (read < size)
      {
        CheckCall("Send");
        PerformCall("Send");
        read += trace.a(expected, read, size - read);
      }
			// The first byte that differs from expected sets error, so this call and every later
			// one throw.
			if(verifySent)
			{
        Int32 index = 0;
        while (index < size)
        {
          if (buffer[offset++] != expected[index++])
          {
            error = new Exception("Sent data does not match recorded data [Send].");
            throw error;
          }
        }
			}
      Int32 result = size;
      return result;
		}
		
		public override bool e()
		{
			bool result = blocking;
      return result;
		}
		
		public override void a(bool value)
		{
			blocking = value;
		}
		
		public override Object a(System.Net.Sockets.SocketOptionLevel level, System.Net.Sockets.SocketOptionName name)
		{
			// unnecessary
			Object result = null;
      return result;
		}
		
		public override EndPoint d()
		{
			// unnecessary
			EndPoint result = null;
      return result;
		}
		
		public override bool a(Int32 microSeconds, System.Net.Sockets.SelectMode mode)
		{
			// we're running with Blocking Sockets (that is, Poll will always return false)
			bool result = false;
      return result;
		}
		
		public override EndPoint a()
		{
			// unnecessary
			EndPoint result = null;
      return result;
		}
		
		public override void a(System.Net.Sockets.SocketOptionLevel level, System.Net.Sockets.SocketOptionName name, Int32 value)
		{
			// unnecessary
		}
		
		public override void a(System.Net.Sockets.SocketOptionLevel level, System.Net.Sockets.SocketOptionName name, Object value)
		{
			// unnecessary
		}
		
		/// <summary>
		/// BeginSend replays nothing and returns null, and c(IAsyncResult) does nothing.
		/// </summary>
		public override System.IAsyncResult b(byte[] buffer, Int32 offset, Int32 size, System.Net.Sockets.SocketFlags flags, AsyncCallback callback, Object state)
		{
			System.IAsyncResult result = null;
      return result;
		}
		
		public override void c(System.IAsyncResult asyncResult)
		{
		}
		
		public override void c()
		{
			CheckCall("Close");
			PerformCall("Close");
			// Close and Shutdown both replay their call and clear connected, so b() returns false
			// afterwards.
			connected = false;
		}
		
		public override void a(System.Net.Sockets.SocketShutdown how)
		{
			CheckCall("Shutdown");
			PerformCall("Shutdown");
			connected = false;
		}
	}
}
