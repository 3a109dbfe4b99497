// Stand-in for nsoftware.core.ipw61em (missing): the library's byte and text helpers.
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal sealed class ipw61em
	{
		// Protocol text and bytes map one to one (ISO-8859-1), so binary data survives a round
		// trip.
		private static readonly System.Text.Encoding Octets = System.Text.Encoding.GetEncoding(28591);

		// Text to bytes and back.
		internal static byte[] c(j2cs.ipw61aa text)
		{
			return Octets.GetBytes(j2cs.ipw61aa.a(text));
		}

		internal static j2cs.ipw61aa c(byte[] data)
		{
			return j2cs.ipw61aa.a(Octets.GetString(data));
		}

		// Hexadecimal digits (separators skipped) to the text of their bytes.
		internal static j2cs.ipw61aa b(int flags, j2cs.ipw61aa hex)
		{
			return c(b(flags, c(hex)));
		}

		// Hexadecimal digits (separators skipped) to their bytes.
		internal static byte[] b(int flags, byte[] hex)
		{
			string digits = "";
			foreach (byte ch in hex)
				if (Uri.IsHexDigit((char)ch))
					digits += (char)ch;
			byte[] data = new byte[digits.Length / 2];
			for (int i = 0; i < data.Length; i++)
				data[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
			return data;
		}

		internal static j2cs.ipw61aa b(byte[] data)
		{
			return c(data);
		}

		internal static j2cs.ipw61aa b(byte[] data, int offset, int length)
		{
			return a(data, offset, length);
		}

		// Bytes in a named character set to text.
		internal static j2cs.ipw61aa a(byte[] data, int offset, int length, j2cs.ipw61aa charset)
		{
			string name = j2cs.ipw61aa.a(charset);
			System.Text.Encoding encoding = name == null || name.Length == 0 ? nsoftware.core.j2cs.ipw61i.Text : System.Text.Encoding.GetEncoding(name);
			return j2cs.ipw61aa.a(encoding.GetString(data, offset, length));
		}

		// A number as decimal text bytes.
		internal static byte[] c(int value)
		{
			return c(j2cs.ipw61aa.a(value.ToString()));
		}

		internal static byte[] b(j2cs.ipw61aa text)
		{
			return c(text);
		}

		internal static j2cs.ipw61aa a(byte[] data, int offset, int length)
		{
			return j2cs.ipw61aa.a(Octets.GetString(data, offset, length));
		}

		// Big-endian numbers.
		internal static long c(byte[] data, int offset, int length)
		{
			return d(data, offset, length);
		}

		// A big-endian number written in hexadecimal (no leading zeros), as bytes.
		internal static byte[] a(int flags, byte[] data, int offset, int length)
		{
			return c(j2cs.ipw61aa.a(d(data, offset, length).ToString("x")));
		}

		internal static int e(byte[] data, int offset, int length)
		{
			return (int)d(data, offset, length);
		}

		internal static long d(byte[] data, int offset, int length)
		{
			long value = 0;
			for (int i = 0; i < length; i++)
				value = (value << 8) | data[offset + i];
			return value;
		}

		// Bytes to text (the SNMP core's community names and object identifiers).
		internal static j2cs.ipw61aa a(byte[] data)
		{
			return c(data);
		}

		// Text to bytes and back where the value may be missing (null: none, empty).
		internal static byte[] i(j2cs.ipw61aa text)
		{
			return text == null ? new byte[0] : c(text);
		}

		internal static j2cs.ipw61aa j(j2cs.ipw61aa text)
		{
			return text == null ? j2cs.ipw61aa.a("") : text;
		}

		// A copy of bytes, of all (null: none) or of [offset, offset + length).
		internal static byte[] j(byte[] data)
		{
			return data == null ? new byte[0] : (byte[])data.Clone();
		}

		internal static byte[] g(byte[] data, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, offset, part, 0, length);
			return part;
		}

		// Bytes transformed: 7 their SHA-1 hash, 8 their hexadecimal digits (lower case).
		internal static byte[] a(int transform, byte[] data)
		{
			if (transform == 7)
				return System.Security.Cryptography.SHA1.Create().ComputeHash(data);
			if (transform == 8)
				return c(j2cs.ipw61aa.a(BitConverter.ToString(data).Replace("-", "").ToLower()));
			throw new ipw61cs(j2cs.ipw61aa.a("Unknown transformation " + transform + "."));
		}

		// Text transformed: 1 its bytes in base64.
		internal static j2cs.ipw61aa a(int transform, j2cs.ipw61aa text)
		{
			if (transform == 1)
				return j2cs.ipw61aa.a(Convert.ToBase64String(c(text)));
			throw new ipw61cs(j2cs.ipw61aa.a("Unknown transformation " + transform + "."));
		}

		// A decimal number.
		internal static int f(j2cs.ipw61aa text)
		{
			return Int32.Parse(j2cs.ipw61aa.a(text).Trim());
		}
	}
}
