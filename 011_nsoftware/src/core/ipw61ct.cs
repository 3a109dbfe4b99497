/*
 * Reads through the base stream and writes each '.' that directly follows a line feed twice, so
 * "a\n.b" comes out as "a\n..b". Bytes that were fetched but not yet emitted wait in pending
 * across calls.
 */
using System.Net.Sockets;

using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.core {
	internal class ipw61ct : global::nsoftware.core.j2cs.ipw61ac {
		private static byte Dot = 46;

		private byte[] pending = new byte[0];

		private int pendingOffset;

		private int pendingCount;

		/// <summary>
		/// True when the last byte emitted was a line feed. It is carried across calls so that a
		/// dot at the start of the next call is still doubled.
		/// </summary>
		private bool afterLineFeed;

		private static byte LineFeed = 10;

		public override int a(byte[] buffer, int offset, int count)
		{
			byte[] previous;
			int bytesRead;
			int written;
			int end;
			int result;
			// The base read happens only when fewer than count bytes are pending. A -1 result with
			// leftover bytes still lets those bytes drain.
			if(count > pendingCount)
			{
				previous = pending;
				pending = new byte[count];
				global::nsoftware.core.j2cs.ipw61c.a(previous, pendingOffset, pending, 0, pendingCount);
				bytesRead = base.a(pending, pendingCount, count - pendingCount);
				if(bytesRead == -1)
				{
					if(pendingCount == 0)
					{
						int endOfStream = -1;
						return endOfStream;
					}
				}
				else
				{
					pendingCount = pendingCount + bytesRead;
				}
				pendingOffset = 0;
			}
			written = 0;
			end = pendingOffset + pendingCount;
			while(written < count && pendingOffset < end)
			{
				// pendingOffset is not advanced here, so the next pass, with afterLineFeed now
				// false, copies the same dot again. If the buffer fills first, that copy happens
				// on the next call.
				if(pending[pendingOffset] == Dot && afterLineFeed)
				{
					buffer[offset + written++] = Dot;
					afterLineFeed = false;
				}
				else
				{
					afterLineFeed = pending[pendingOffset] == LineFeed;
					buffer[offset + written++] = pending[pendingOffset++];
				}
			}
			pendingCount = end - pendingOffset;
			result = written;
			return result;
		}
	}

}
