// Stand-in for nsoftware.core.ipw61em (missing): the library's byte and text helpers.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal sealed class ipw61em
	{
		// Text to bytes and back.
		internal static byte[] c(ipw61aa text)
		{
			return ipw61i.a(ipw61aa.a(text));
		}

		internal static ipw61aa c(byte[] data)
		{
			return ipw61aa.a(ipw61i.a(data));
		}
	}
}
