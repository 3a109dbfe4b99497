/*
 * Connects the wrapped ipw61ev to the address that an ipw61av reported instead of the one
 * requested. It keeps the requested endpoint and returns it from a(), so callers still see the
 * remote end they asked for.
 */
using System;
using System.Net;

namespace nsoftware.core
{
	using EndPoint = System.Net.EndPoint;
	
	internal class ipw61a4 : ipw61ev
	{
		private IPEndPoint traceEndPoint;
		
		private IPEndPoint remoteEndPoint;
		
		internal ipw61a4(ipw61ev inner, ipw61av trace):base(inner)
		{
			traceEndPoint = trace.c;
		}
		
		public override void a(EndPoint endPoint)
		{
			remoteEndPoint = (IPEndPoint) endPoint;
			base.a(traceEndPoint);
		}
		
		public override System.IAsyncResult a(EndPoint endPoint, AsyncCallback callback, Object state)
		{
			remoteEndPoint = (IPEndPoint) endPoint;
			System.IAsyncResult result = base.a(traceEndPoint, callback, state);
			return result;
		}
		
		public override EndPoint a()
		{
			EndPoint result = remoteEndPoint;
      return result;
		}
	}
}
