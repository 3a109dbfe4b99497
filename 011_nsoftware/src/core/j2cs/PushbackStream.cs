/*
 * Lets a reader push bytes back in front of a wrapped stream: pushed-back bytes wait in a queue
 * that both read methods drain before the stream, and Available counts them.
 */
namespace nsoftware.core.j2cs {
using System;
using System.IO;

/// <summary> Class that implements a PushBackReader using a Queue
/// of bytes.
/// </summary>
internal class PushbackStream:StreamAdapter {
	
	private byte[] queue;
	private int bpos;
	private int queueSize;

	internal PushbackStream(StreamAdapter input):this(input, 1024)
	{
	}
	
	internal PushbackStream(StreamAdapter input, int chunkSize):base((System.IO.Stream) input)
	{
		this.queue = new byte[(int) (uint) chunkSize];
		this.bpos = 0;
		this.queueSize = 0;
	}
	
	public override int ReadByte()
	{
		if (this.queueSize > 0)
		{
			return ReadQueuedByte();
		}
		else
		{
			return base.ReadByte();
		}
	}
	
	public override int Read(byte[] buf, int start, int end)
	{
		// While anything is queued, a read is served only from the queue, even when it holds fewer
		// bytes than asked.
		if (this.queueSize > 0)
		{
			return ReadQueued(buf, start, end);
		}
		else
		{
			return base.Read(buf, start, end);
		}
	}
	
	public override int Available()
	{
		return queueSize + base.Available();
	}
	
	private int ReadQueuedByte()
	{
		this.queueSize--;
		return this.queue[this.bpos++];
	}
	
	private int ReadQueued(byte[] dest, int start, int end)
	{
		// With 3 bytes queued and 10 asked, 3 are copied from bpos and 3 returned.
		end = System.Math.Min(this.queueSize, end);
		System.Array.Copy((System.Array) this.queue, this.bpos, (System.Array) dest, start, end);
		this.bpos += end;
		this.queueSize -= end;
		return end;
	}
	
	public int Unread(int b)
	{
		byte[] dest = new byte[]{(byte) b};
		Unread(dest);
		return b;
	}
	
	public int Unread(byte[] buffer)
	{
		int ret = Unread(buffer, 0, buffer.Length);
		
		return ret;
	}
	
	public int Unread(byte[] dest, int start, int end)
	{
		// Shifts the remaining queue to index 0 so new bytes go right after it; they are read back
		// after bytes already queued.
		System.Array.Copy((System.Array) this.queue, this.bpos, (System.Array) this.queue, 0, this.queueSize);
		this.bpos = 0;
		System.Array.Copy((System.Array) dest, start, (System.Array) this.queue, this.queueSize, end);
		this.queueSize += end;
		return end;
	}
}

}
