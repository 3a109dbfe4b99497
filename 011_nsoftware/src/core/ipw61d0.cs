#region Using directives

using System.IO;
using nsoftware.core.j2cs;

#endregion


namespace nsoftware.core
{
	/// <summary>
	/// Input stream that reads from another stream and stops at each occurrence of a boundary.
	/// </summary>
	internal class ipw61d0 : ipw61ac
	{
		private const int ChunkSize = 20000;
		private ipw61ac source;
		private bool moreData;
		private byte[] boundary;
		private int bufferSize;
		private int totalRead;
		private int position;
		/*
		* this is the point to which we read to in ReadUntilPresent, e.g. if the boundary is at
		* index == this, we have found it. Also if this is == bufflengh, we have not found it yet.
		*/
		private int boundaryIndex;
		// this is the point to which we must read before we attempt to find the boundary.
		private int searchLimit;
		private int bufferEnd;
		private byte[] buffer;
		internal IOException l;
		/// <summary>
		/// Searches the buffered data for the boundary.
		/// </summary>
		private void FindBoundary()
		{
			// we must buffer enough data for us to find a boundary string.
			searchLimit = bufferEnd - boundary.Length + 1;
			int index = ipw61ap.b(buffer, boundary, position, bufferEnd);
			// When no boundary is found, bufferEnd + 1 is stored. No in-buffer position can equal
			// it, so the position == boundaryIndex tests stay false.
			boundaryIndex = index != -1 ? index : bufferEnd + 1;
		}

		/// <summary>
		/// Sets the boundary to look for.
		/// </summary>
		/// <param name="newBoundary" />
		internal void a(byte[] newBoundary)
		{
			boundary = newBoundary;
			// make sure we have enough in the buffer to find the boundary.
			if (position + newBoundary.Length > bufferEnd)
			{
				Rebuffer();
			}
			FindBoundary();
		}

		/// <summary>
		/// Moves the unread data to the start of the buffer and fills the rest.
		/// </summary>
		private void Rebuffer()
		{
			// here we move the still needed data to the start of the buffer.
			int remaining = bufferEnd - position;
			nsoftware.core.j2cs.ipw61c.a(buffer, position, buffer, 0, remaining);
			position = 0;
			try
			{
				// here we attempt to fill the buffer again.
				int count = source.a(buffer, remaining, bufferSize - remaining);
				// moreData turns false only at end of stream. After that, reads no longer look for
				// the boundary and just drain the buffer.
				if (!(moreData = count != -1))
				{
					// end of stream; nothing was read.
					count = 0;
				}
				bufferEnd = remaining + count;
				totalRead += count;
			}
			catch (IOException ioe)
			{
				// since we could not report an IOException here, we save it to be thrown next read.
				l = ioe;
			}
		}

		/// <summary>
		/// Resizes the buffer and fills it.
		/// </summary>
		/// <param name="newSize" />
		private void Resize(int newSize)
		{
			/* here we simply need to move the important data to the beginning of the new buffer,
			* and then fill the rest of it. */
			int remaining = bufferEnd - position;
			// save the old buffer
			byte[] oldBuffer = buffer;
			// create the new buffer, of the size needed.
			buffer = new byte[bufferSize = newSize];
			// copy old data in.
			nsoftware.core.j2cs.ipw61c.a(oldBuffer, position, buffer, 0, remaining);
			// set the read point accordingly.
			position = 0;
			try
			{
				/* read into the buffer until it's full, and record how many bytes read including the
				* old data. */
				int count = source.a(buffer, remaining, newSize - remaining);
				if (!(moreData = count != -1))
				{
					// end of stream; nothing was read.
					count = 0;
				}
				bufferEnd = remaining + count;
				totalRead += count;
			}
			catch (IOException ioe)
			{
				// since we could not report an IOException here, we save it to be thrown next read.
				l = ioe;
			}
		}

		public override int b()
		{
			if (l != null)
			{
				throw l;
			}
			int result;
			if (!moreData)
			{
				// regular read.
				int r;
				if (position >= bufferEnd)
				{
					r = -1;
				}
				else
				{
					r = buffer[position++] & 255;
				}
				result = r;
			}
			else if (position == boundaryIndex)
			{
				// we have found the boundary, and are about to skip past it.
				position += boundary.Length;
				FindBoundary();
				// boundary found
				result = -2;
			}
			else if (position >= searchLimit)
			{
				// we need to rebuffer some data to look for the boundary.
				Rebuffer();
				FindBoundary();
				// The recursion reads from the refilled buffer, where position is now 0.
				result = b();
			}
			else
			{
				// if we have not read far enough into the buffer to find the boundary.
				result = buffer[position++] & 255;
			}
			return result;
		}

		public override int a(byte[] target, int offset, int count)
		{
			if (l != null)
			{
				throw l;
			}
			int available, untilBoundary, result;
			if (!moreData)
			{
				// regular read.
				available = count < bufferEnd - position ? count : bufferEnd - position;
				if (available == 0)
				{
					result = -1;
				}
				else
				{
					nsoftware.core.j2cs.ipw61c.a(buffer, position, target, offset, available);
					position += available;
					result = available;
				}
			}
			else if (position == boundaryIndex)
			{
				// we have found the boundary, and are about to skip past it.
				position += boundary.Length;
				FindBoundary();
				// boundary found
				result = -2;
			}
			else if (position + count >= boundaryIndex && boundaryIndex < bufferEnd)
			{
				/* if we would read past the boundary, and have found the boundary, read up to
				* the boundary. */
				untilBoundary = boundaryIndex - position;
				nsoftware.core.j2cs.ipw61c.a(buffer, position, target, offset, untilBoundary);
				position = boundaryIndex;
				result = untilBoundary;
			}
			else if (position + count > bufferEnd)
			{
				// if we would have to rebuffer. Resize the buffer (which rebuffers too).
				Resize(count + boundary.Length);
				FindBoundary();
				result = a(target, offset, count);
			}
			else if (position + count > searchLimit)
			{
				/* If we would read beyond the point where we should start checking the buffer
				* for the boundary, rebuffer.*/
				Rebuffer();
				FindBoundary();
				result = a(target, offset, count);
			}
			else
			{
				nsoftware.core.j2cs.ipw61c.a(buffer, position, target, offset, count);
				position += count;
				result = count;
			}
			return result;
		}

		/// <summary>
		/// Reads the data up to the next boundary.
		/// </summary>
		internal j2cs.ipw61aa g()
		{
			byte[] data = new byte[ChunkSize];
			ipw61ap messageData = new ipw61ap();
			try
			{
				int bytesRead;
				// The loop stops on -1 at end of stream or on -2 at a boundary. The collected
				// bytes exclude the boundary.
				while ((bytesRead = b(data)) >= 0)
				{
					messageData.a(data, 0, bytesRead);
				}
				return ipw61em.b(messageData.f());
			}
			catch (IOException ioe)
			{
				throw new ipw61cs(ioe);
			}
		}

		internal long h()
		{
			// Bytes handed to callers so far. For example, totalRead 5000, bufferEnd 300 and
			// position 100 give 4800.
			long consumed = totalRead - (bufferEnd - position);
			return consumed;
		}

		internal bool i()
		{
			byte[] data = new byte[ChunkSize];
			int ret;
			try
			{
				while ((ret = b(data)) >= 0)
				{
				}
			}
			catch (IOException)
			{
				throw new ipw61a(305, j2cs.ipw61aa.a("Could not read file."));
			}
			// True when reading stopped at a boundary, false when the stream ended first.
			bool found = ret == -2;
			return found;
		}

		public override void c()
		{
			source.c();
		}
	}
}
