/*
 * Binds an ipw61dh object to an owner: when the owner is an ipw61db it receives every callback
 * below, otherwise the callbacks do nothing. The constructor calls ap(514), the same code
 * ipw61fb.b(1) passes, and ignores any ipw61cs it throws.
 */
using System;
using System.Net.Sockets;

using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.core {
	internal class ipw61d1 : ipw61dh {
		private ipw61db eventSink = null;

		internal const int anj = 514;

		public ipw61d1(Object owner, Object context) : base(context) {
			if (owner is ipw61db) eventSink = (ipw61db) owner;
			try {
			ap(anj);
			}
			catch (ipw61cs) {}
		}

		public j2cs.ipw61aa a()
		{
			j2cs.ipw61aa result = n();
			return result;
		}

		/// <summary>
		/// When the value b() currently returns has d() equal to zero, the new value is also stored
		/// through b(value) before f(value) runs.
		/// </summary>
		public void a(j2cs.ipw61aa value)
		{
			if(b().d() == 0)
			{
				b(value);
			}
			f(value);
		}

		public j2cs.ipw61aa b()
		{
			j2cs.ipw61aa result = q();
			return result;
		}

		public void b(j2cs.ipw61aa value)
		{
			h(value);
			return;
		}

		public override void d(int code, j2cs.ipw61aa text)
		{
			if(eventSink != null)
			{
				eventSink.a(code, text);
			}
			return;
		}

		/// <summary>
		/// detail is not forwarded; the sink gets only source, code and text.
		/// </summary>
		public override void a(j2cs.ipw61aa source, int code, j2cs.ipw61aa text, j2cs.ipw61aa detail)
		{
			if(eventSink != null)
			{
				eventSink.a(source, code, text);
			}
			return;
		}

		public override void b(int code, j2cs.ipw61aa text)
		{
			if(eventSink != null)
			{
				eventSink.b(code, text);
			}
			return;
		}

		public override void c(byte[] data, bool isFinal)
		{
			if(eventSink != null)
			{
				eventSink.b(data, isFinal);
			}
			return;
		}

		public override void a(byte[] data, bool isFinal)
		{
			if(eventSink != null)
			{
				eventSink.a(data, isFinal);
			}
			return;
		}

		public override void r(ipw61cs error)
		{
			if(eventSink != null)
			{
				eventSink.c(error.c(), error.a());
			}
			return;
		}
	}

}
