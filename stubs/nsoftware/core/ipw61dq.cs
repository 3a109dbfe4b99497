// Stand-in for nsoftware.core.ipw61dq (missing): the socket error that the present engines
// throw. It is the present NetException (core/ipw61dq.cs) under its obfuscated name.
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61dq : NetException
	{
		internal ipw61dq(int code) : base(code)
		{
		}

		internal ipw61dq(int code, j2cs.ipw61aa message) : base(code, message)
		{
		}
	}
}
