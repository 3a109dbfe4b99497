// Stand-in for nsoftware.core.j2cs.ipw61i (missing): converts between byte arrays and .NET
// strings with the platform's default encoding, as the wrappers' *Data/*DataB pairs need.
using System;
using System.Text;

namespace nsoftware.core.j2cs
{
	internal sealed class ipw61i
	{
		internal static readonly Encoding Text = Encoding.Default;

		internal static string a(byte[] data)
		{
			return data == null ? "" : Text.GetString(data);
		}

		internal static byte[] a(string text)
		{
			return text == null ? new byte[0] : Text.GetBytes(text);
		}
	}
}
