// Stand-in for nsoftware.core.j2cs.ipw61b (missing): the library's string builder.
using System;
using System.Text;

namespace nsoftware.core.j2cs
{
	internal sealed class ipw61b
	{
		private readonly StringBuilder sb = new StringBuilder();

		internal ipw61b a(char c)
		{
			sb.Append(c);
			return this;
		}

		internal ipw61b a(string value)
		{
			sb.Append(value);
			return this;
		}

		internal ipw61b a(ipw61aa value)
		{
			sb.Append(ipw61aa.a(value));
			return this;
		}

		internal ipw61b a(object value)
		{
			sb.Append(value);
			return this;
		}

		// Length.
		internal int a()
		{
			return sb.Length;
		}

		internal ipw61aa b()
		{
			return ipw61aa.a(sb.ToString());
		}

		// Sets the length (truncates).
		internal void b(int length)
		{
			sb.Length = length;
		}
	}
}
