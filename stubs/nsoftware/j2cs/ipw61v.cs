// Stand-in for nsoftware.core.j2cs.ipw61v (missing): address helpers.
using System;
using System.Net;

namespace nsoftware.core.j2cs
{
	internal sealed class ipw61v
	{
		internal static byte[] a(IPAddress address)
		{
			return address.GetAddressBytes();
		}

		internal static IPAddress c(ipw61aa host)
		{
			try {
				return nsoftware.core.ipw61cc.ResolveHost(ipw61aa.a(host));
			} catch (Exception) {
				throw new ipw61f();
			}
		}
	}
}
