// Stand-in for nsoftware.core.ipw61ez (missing): the root of the library's component classes,
// holding the lock object of each instance and shared constant values.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61ez
	{
		// The empty string.
		internal static readonly j2cs.ipw61aa r = j2cs.ipw61aa.a("");
		// No bytes.
		internal static readonly byte[] p = new byte[0];
		// A colon.
		internal static readonly j2cs.ipw61aa v = j2cs.ipw61aa.a(":");
		// Line end as bytes and as text.
		internal static readonly byte[] y = new byte[] { 13, 10 };
		internal static readonly j2cs.ipw61aa u = j2cs.ipw61aa.a("\r\n");
		// A bare line feed as bytes.
		internal static readonly byte[] x = new byte[] { 10 };

		// The local line end as bytes.
		internal static readonly byte[] ab = System.Text.Encoding.ASCII.GetBytes(Environment.NewLine);

		// Lock object of this instance (an engine may share its owner's).
		internal object ah = new object();
	}
}
