// Stand-in for nsoftware.core.j2cs.ipw61aa, the library's own string type (missing from the
// vendored part). It wraps a .NET string; the members are those the present files call.
using System;
using System.Text;

namespace nsoftware.core.j2cs
{
	internal sealed class ipw61aa
	{
		private readonly string s;

		internal ipw61aa(string value)
		{
			s = value == null ? "" : value;
		}

		internal ipw61aa(byte[] data, int offset, int length)
		{
			s = nsoftware.core.j2cs.ipw61i.Text.GetString(data, offset, length);
		}

		// .NET string to library string; null stays null.
		internal static ipw61aa a(string value)
		{
			return value == null ? null : new ipw61aa(value);
		}

		// Library string to .NET string; null stays null.
		internal static string a(ipw61aa value)
		{
			return value == null ? null : value.s;
		}

		internal static ipw61aa a(object value)
		{
			return value == null ? null : new ipw61aa(Text(value));
		}

		// Concatenation of two values (strings, library strings, numbers, booleans).
		internal static ipw61aa a(object x, object y)
		{
			return new ipw61aa(Text(x) + Text(y));
		}

		private static string Text(object value)
		{
			if (value == null)
				return "null";
			if (value is bool)
				return (bool)value ? "true" : "false";
			return value.ToString();
		}

		// Length.
		internal int d()
		{
			return s.Length;
		}

		// Character at an index.
		internal char b(int index)
		{
			return s[index];
		}

		// Substrings (as .NET strings).
		internal string a(int start)
		{
			return s.Substring(start);
		}

		internal string a(int start, int end)
		{
			return s.Substring(start, end - start);
		}

		// Searches.
		internal int b(char c)
		{
			return s.IndexOf(c);
		}

		internal int b(char c, int from)
		{
			if (from >= s.Length)
				return -1;
			return s.IndexOf(c, Math.Max(from, 0));
		}

		internal int f(string value)
		{
			return s.IndexOf(value, StringComparison.Ordinal);
		}

		internal int b(string value, int from)
		{
			if (from > s.Length)
				return -1;
			return s.IndexOf(value, Math.Max(from, 0), StringComparison.Ordinal);
		}

		internal int a(char c)
		{
			return s.LastIndexOf(c);
		}

		internal int a(char c, int from)
		{
			if (from < 0)
				return -1;
			return s.LastIndexOf(c, Math.Min(from, s.Length - 1));
		}

		// The text as bytes.
		internal byte[] f()
		{
			return nsoftware.core.j2cs.ipw61i.a(s);
		}

		// Without leading and trailing blanks.
		internal ipw61aa b()
		{
			return new ipw61aa(s.Trim());
		}

		// In lower case (as a .NET string).
		internal string e()
		{
			return s.ToLower();
		}

		// Comparisons.
		internal bool g(string prefix)
		{
			return s.StartsWith(prefix, StringComparison.Ordinal);
		}

		internal bool b(string suffix)
		{
			return s.EndsWith(suffix, StringComparison.Ordinal);
		}

		internal bool e(string other)
		{
			return s == other;
		}

		internal bool c(string other)
		{
			return String.Compare(s, other, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public override string ToString()
		{
			return s;
		}

		public override bool Equals(object other)
		{
			ipw61aa o = other as ipw61aa;
			return o != null && o.s == s;
		}

		public override int GetHashCode()
		{
			return s.GetHashCode();
		}
	}
}
