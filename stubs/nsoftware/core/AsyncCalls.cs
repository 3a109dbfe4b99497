// Stand-ins for the library's missing asynchronous socket calls, as the present replaying socket
// ipw61eh and the call helpers ipw61bc (a send) and ipw61ed (a receive) use them: the result of a
// call, ipw61c4, complete once fg is set, with the results of a connect (ipw61m), a receive
// (ipw61b2) and a send (ipw61ci: the bytes sent, a, or the error, b), and the base of the helpers,
// ipw61co, which holds the socket (a) and the callback (b). Nothing that the components run makes
// these calls; the stand-in TCP core reads and writes its socket itself.
using System;
using System.Net.Sockets;
using System.Threading;

namespace nsoftware.core
{
	internal class ipw61c4 : IAsyncResult
	{
		internal bool fg;
		private readonly object state;

		internal ipw61c4(object state)
		{
			this.state = state;
		}

		public object AsyncState { get { return state; } }
		public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(fg); } }
		public bool CompletedSynchronously { get { return false; } }
		public bool IsCompleted { get { return fg; } }
	}

	internal class ipw61m : ipw61c4
	{
		internal ipw61m(object state) : base(state)
		{
		}
	}

	internal class ipw61b2 : ipw61c4
	{
		internal ipw61b2(object state) : base(state)
		{
		}
	}

	internal class ipw61ci : ipw61c4
	{
		internal int a;
		internal Exception b;

		internal ipw61ci(object state) : base(state)
		{
		}
	}

	internal class ipw61co
	{
		protected Socket a;
		protected AsyncCallback b;

		internal ipw61co(Socket socket, AsyncCallback callback)
		{
			a = socket;
			b = callback;
		}
	}
}
