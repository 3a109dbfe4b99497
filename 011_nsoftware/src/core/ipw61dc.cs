/*
 * Limits reads from another stream to a counted number of bytes: b takes bytes from the source
 * until the count runs out, and a fills an array byte by byte through b.
 */
#region Using directives

using System.IO;
using nsoftware.core.j2cs;

#endregion


namespace nsoftware.core
{
	/// <summary>
	/// Input stream that represents a section of another stream.
	/// </summary>
	internal class ipw61dc : ipw61ac
	{
		private ipw61ac source;
		/// <summary>
		/// Bytes still allowed; -1 means no limit, and 0 makes each further read return -1.
		/// </summary>
		private long remaining;
		private IOException pendingError;
		public override int a(byte[] target, int offset, int count)
		{
			if (offset + count > target.Length)
			{
				count = target.Length - offset;
			}
			int read = 0;
			int value;
			for (; read < count; read++)
			{
				value = b();
				if (value == -1)
				{
					break;
				}
				target[offset++] = (byte) value;
			}
			// -1 only when nothing was read though bytes were asked for; a zero count returns 0.
			int result = (read == 0 && count > 0) ? -1 : read;
			return result;
		}

		public override int b()
		{
			if (pendingError != null)
			{
				throw pendingError;
			}
			int value;
			if (remaining == -1)
			{
				value = source.b();
			}
			else
			{
				if (remaining > 0)
				{
					remaining--;
					value = source.b();
				}
				else
				{
					value = -1;
				}
			}
			return value;
		}

		public override void c()
		{
			source.c();
		}
	}
}
