namespace nsoftware.core.j2cs {

using System;

/// <summary>  A byte buffer that is bounded in size. The
/// size of the buffer can be specified when the instance is created.  If
/// the size is exceeded, data will wrap around inside the buffer, losing any
/// of the old data that has been wrapped.  This class is ideal for collecting data
/// in a known size, where limited memory is required, such as a socket input
/// stream.
/// </summary>
internal class RingBuffer : ByteBuffer {
	/// <summary>
	/// head is the read position and count is the write position, modulo capacity. head == count is
	/// ambiguous, so the empty flag tells full apart from empty.
	/// </summary>
	private int Size
	{
		get {
			return DataLength();
		}
	}

	private int head = 0;
	private byte[] sequence = new byte[0];
	private bool empty = true;

	internal RingBuffer()
	{
	}
	
	internal RingBuffer(byte[] value)
	{
		Append(value);
	}

	public void SetSequence(byte[] bytes)
	{
		if (bytes == null || bytes.Length == 0)
		{
			this.sequence = new byte[0];
		}
		else
		{
			this.sequence = new byte[(int) (uint) bytes.Length];
			System.Array.Copy((System.Array) bytes, 0, (System.Array) this.sequence, 0, bytes.Length);
		}
	}
	
	public byte[] GetSequence()
	{
		byte[] copiedBytes;
		if (this.sequence.Length == 0)
		{
			copiedBytes = new byte[0];
		}
		else
		{
			copiedBytes = new byte[(int) (uint) this.sequence.Length];
			System.Array.Copy((System.Array) this.sequence, 0, (System.Array) copiedBytes, 0, this.sequence.Length);
		}
		return copiedBytes;
	}
	
	public void Resize(int size)
	{
		byte[] oldBytes = ToArray();
		this.data = new byte[(int) (uint) size];
		this.capacity = size;
		this.head = this.count = 0;
		if (oldBytes.Length > 0)
		{
			// Appending again packs the old data from index 0. If size is smaller than the old
			// data, the wrapping Append overwrites the oldest bytes.
			Append(oldBytes, 0, oldBytes.Length);
		}
	}
	
	/// <summary> Returns the number of bytes held in the buffer.</summary>
	internal int DataLength()
	{
		if (this.empty)
		{
			return 0;
		}
		else if (!this.empty && this.head == this.count)
		{
			// Full: the positions are equal but the buffer is not empty.
			return this.capacity;
		}
		else if (this.head < this.count)
		{
			return this.count - this.head;
		}
		else
		{
			// Wrapped case. For example, capacity 10, head 7 and count 3 gives 10 - 7 + 3 = 6
			// bytes.
			return this.capacity - this.head + this.count;
		}
	}
	
	/// <summary> Returns the actual maximum size of the internal data buffer.
	/// </summary>
	public int GetCapacity()
	{
		return this.capacity;
	}
	
	/// <summary> Same as Append(value, startIdx, length) with wrapping.</summary>
	public new void Append(byte[] value, int startIdx, int length)
	{
		// Strict < so that exactly reaching capacity takes the split path, where the second copy
		// has length 0. Head is never advanced here, so an overrun silently overwrites unread
		// data.
		if (this.count + length < this.capacity)
		{
			System.Array.Copy((System.Array) value, startIdx, (System.Array) this.data, this.count, length);
		}
		else
		{
			System.Array.Copy((System.Array) value, startIdx, (System.Array) this.data, this.count, this.capacity - this.count);
			System.Array.Copy((System.Array) value, startIdx + (this.capacity - this.count), (System.Array) this.data, 0, length - (this.capacity - this.count));
		}
		
		// The write position wraps. For example, capacity 10, count 8 and length 5 gives 3.
		this.count = (this.count + length) % this.capacity;
		this.empty = false;
	}
	
	internal int FreeSpace()
	{
		if (this.empty)
		{
			return this.capacity;
		}
		else if (this.head == this.count)
		{
			// Full: the positions are equal but the buffer is not empty, so no space is free.
			return 0;
		}
		else if (this.head < this.count)
		{
			return this.head + (this.capacity - this.count);
		}
		else
		{
			return this.head - this.count;
		}
	}
	
	/// <summary> Searches through the buffer to see if the sequence of bytes has been received.</summary>
	/// <param name="startIndex">Where the sequence of Bytes begins in the buffer (if found),
	/// If <b>FindSequence</b> returns false, this value will be undefined.
	/// The value returned is the actual position in the buffer itself.
	/// 	To get position relative to the starting point, you take the (start - head)
	/// </param>
	/// <param name="endIndex">one past where the sequence of Bytes ends in the buffer (if found)
	/// this value is undefined if FindSequence returns false.  This value
	/// can be used as the new start value for searching through the rest of the
	/// buffer.
	/// </param>
	/// <returns> true if the sequence was found, false otherwise; always false
	/// when no sequence is set.
	/// </returns>
	internal bool FindSequence(ref int startIndex, ref int endIndex)
	{
		if (sequence.Length == 0)
			return false;
		
		int i = 0;
		int j = Size;
		int k = head;
		int s = 0;
		// The scan runs over the logical contents starting from head. On a mismatch s resets to 0
		// without re-testing the current byte, so overlapping prefixes can be missed.
		while (i < j && s != sequence.Length)
		{
			if (data[k] == sequence[s])
				++s;
			else
				s = 0;
			k = (head + ++i) % capacity;
		}
		if (s != sequence.Length)
			return false;
		
		// k is one past the match; adding capacity keeps the result non-negative when the match
		// wraps around. For example, capacity 10, k 1 and s 3 gives 8.
		startIndex = (capacity + k - s) % capacity;
		endIndex = (k);
		return true;
	}

	/// <summary> Searches through the buffer to see if an "end of line (EOL)" has been
	/// received.
	/// <p>
	/// If the EOL sequence is found within the buffer, the data before it is
	/// returned through <paramref name="value"/> and removed from the buffer along
	/// with the sequence.  If no sequence is set, or the buffer is full, the whole
	/// content is returned and the buffer is cleared.
	/// </summary>
	/// <returns> true if the sequence was found, false otherwise
	/// </returns>
	internal bool ReadLine(ref byte[] value)
	{
		if (empty)
			return false;
		
		int startIdx = 0, endIdx = 0;
		bool retVal;
		if (retVal = FindSequence(ref startIdx, ref endIdx))
		{
			// The line excludes the sequence; head skips past it so the sequence is consumed.
			value = Slice(head, startIdx, false);
			head = endIdx;
		}
		else if (sequence.Length == 0 || (head == count && !empty))
		{
			value = ToArray();
			head = count = 0;
		}
		
		// Recomputed after any move of head or count, so an emptied buffer reads as empty.
		this.empty = (head == count);
		
		return retVal;
	}
	
	/// <summary> The bytes that make up this buffer are returned.</summary>
	public override byte[] ToArray()
	{
		if (empty)
		{
			return new byte[0];
		}
		else
		{
			// When head == count and the buffer is not empty it is full, so the whole capacity is
			// sliced.
			return Slice(head, count, head == count);
		}
	}
	
	internal byte[] Slice(int start, int end, bool fullInd)
	{
		if (start == end && !fullInd)
		{
			return new byte[0];
		}
		else
		{
			int length;
			// The wrapped length is the tail plus the head part. For example, capacity 10, start 8
			// and end 2 gives 4.
			length = (start < end)?(end - start):(capacity - start + end);
			byte[] trimed = new byte[(int) (uint) length];
			if (start < end)
			{
				System.Array.Copy((System.Array) data, start, (System.Array) trimed, 0, length);
			}
			else
			{
				System.Array.Copy((System.Array) data, start, (System.Array) trimed, 0, capacity - start);
				System.Array.Copy((System.Array) data, 0, (System.Array) trimed, capacity - start, end);
			}
			
			return trimed;
		}
	}
}

}
