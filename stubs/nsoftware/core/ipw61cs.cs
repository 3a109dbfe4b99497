// Stand-in for nsoftware.core.ipw61cs (missing): the library's root exception, with an error
// code (g) and a message (h) that the present subclasses fill in.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61cs : Exception
	{
		protected internal int g;
		protected internal j2cs.ipw61aa h;

		internal ipw61cs()
		{
		}

		internal ipw61cs(int code)
		{
			g = code;
		}

		internal ipw61cs(j2cs.ipw61aa message)
		{
			h = message;
		}

		internal ipw61cs(int code, j2cs.ipw61aa message)
		{
			g = code;
			h = message;
		}

		internal ipw61cs(Exception e) : base(e.Message, e)
		{
			h = j2cs.ipw61aa.a(e.Message);
		}

		// The message, built on first use; subclasses fill it in from their code tables.
		public virtual j2cs.ipw61aa a()
		{
			if (h == null)
				b();
			return h;
		}

		// Builds the message from the code.
		public virtual void b()
		{
			h = j2cs.ipw61aa.a(g == 0 ? "Error." : "Error " + g + ".");
		}

		// The error code.
		public int c()
		{
			return g;
		}

		public override string Message
		{
			get { return j2cs.ipw61aa.a(a()); }
		}
	}
}
