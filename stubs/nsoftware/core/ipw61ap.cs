// Stand-in for nsoftware.core.ipw61ap (missing): a growable byte buffer, as the DNS engine uses
// it to build queries and take records apart. The present ByteBuffer (core/mibeno_ipw61ap.jsj.cs)
// is the same kind of buffer with readable names.
using System;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61ap
	{
		private byte[] data = new byte[64];
		private int length;

		private void Grow(int more)
		{
			if (length + more > data.Length)
				Array.Resize(ref data, Math.Max(data.Length * 2, length + more));
		}

		// Clears the buffer.
		internal void c()
		{
			length = 0;
		}

		// Appends a byte, bytes, or bytes [start, end) of an array.
		internal void a(byte value)
		{
			Grow(1);
			data[length++] = value;
		}

		internal void e(byte[] bytes)
		{
			a(bytes, 0, bytes.Length);
		}

		internal void a(byte[] bytes, int start, int end)
		{
			Grow(end - start);
			Array.Copy(bytes, start, data, length, end - start);
			length += end - start;
		}

		// Replaces the content with the first count bytes of an array.
		internal void a(byte[] bytes, int count)
		{
			length = 0;
			a(bytes, 0, count);
		}

		internal int b()
		{
			return length;
		}

		// A buffer of an array's bytes (c: in place of the content; a: after it), for chained calls.
		internal ipw61ap c(byte[] bytes)
		{
			length = 0;
			return a(bytes);
		}

		internal ipw61ap a(byte[] bytes)
		{
			e(bytes);
			return this;
		}

		// The first position of a pattern, -1 if absent.
		internal int d(byte[] pattern)
		{
			return b(data, pattern, 0, length);
		}

		// The last position of a pattern, -1 if absent.
		internal int b(byte[] pattern)
		{
			for (int i = length - pattern.Length; i >= 0; i--) {
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
					j++;
				if (j == pattern.Length)
					return i;
			}
			return -1;
		}

		// A copy of all bytes, of [start, end), or from start on.
		internal byte[] f()
		{
			return b(0, length);
		}

		internal byte[] b(int start, int end)
		{
			byte[] copy = new byte[end - start];
			Array.Copy(data, start, copy, 0, end - start);
			return copy;
		}

		internal byte[] d(int start)
		{
			return b(start, length);
		}

		// The first position of pattern in source[start, end), -1 if absent.
		internal static int b(byte[] source, byte[] pattern, int start, int end)
		{
			for (int i = start; i + pattern.Length <= end; i++) {
				int j = 0;
				while (j < pattern.Length && source[i + j] == pattern[j])
					j++;
				if (j == pattern.Length)
					return i;
			}
			return -1;
		}

		internal static bool a(byte[] first, byte[] second)
		{
			if (first.Length != second.Length)
				return false;
			for (int i = 0; i < first.Length; i++)
				if (first[i] != second[i])
					return false;
			return true;
		}

		// The content as text.
		internal j2cs.ipw61aa d()
		{
			return ipw61em.c(f());
		}
	}
}
