namespace nsoftware.core.j2cs {

using System;

/// <summary> ByteBuffer is a growable buffer of bytes, a byte-oriented
/// replacement for Java's StringBuffer.
/// </summary>
internal class ByteBuffer {
	public int Length
	{
		get {
			return this.count;
		}
		
		set {
			if (value > this.data.Length)
			{
				// Grows to exactly the new length, with no extra room. Bytes past the old count
				// are zero only when the array is new.
				byte[] temp = new byte[(int) (uint) value];
				System.Array.Copy((System.Array) this.data, 0, (System.Array) temp, 0, this.count);
				this.data = temp;
				this.capacity = value;
			}
			this.count = value;
		}
	}
	protected const int DefaultSize = 2048;
	protected int count;
	protected int capacity;
	protected byte[] data;
	
	internal ByteBuffer():this(DefaultSize)
	{
	}
	
	internal ByteBuffer(byte[] value):this()
	{
		Append(value);
	}
	
	internal ByteBuffer(string value):this(ipw61em.c(ipw61aa.a(value)))
	{
	}
	
	internal ByteBuffer(int size)
	{
		capacity = size;
		data = new byte[(int) (uint) capacity];
	}
	
	/// <summary> Sets the length of the buffer.</summary>
	internal void SetLength(int newLength)
	{
		Length = newLength;
	}
	
	/// <summary> Appends a single byte to the Buffer before returning it.</summary>
	public virtual ByteBuffer Append(byte value)
	{
		if (this.count == this.capacity)
		{
			// Grows by half. A capacity of 0 or 1 would never grow, and the write below would then
			// go out of range.
			this.capacity += this.capacity / 2;
			byte[] oldBytes = this.data;
			this.data = new byte[(int) (uint) this.capacity];
			System.Array.Copy((System.Array) oldBytes, 0, (System.Array) this.data, 0, this.count);
		}
		this.data[count++] = value;
		return this;
	}
	
	/// <summary> Same as Append(value.ToString())</summary>
	public virtual ByteBuffer Append(object value)
	{
		ByteBuffer it = Append(value.ToString());
		return it;
	}
	
	/// <summary> Appends the text of another buffer.</summary>
	public virtual ByteBuffer Append(ByteBuffer bytes)
	{
		ByteBuffer it = Append(ipw61aa.a(bytes.GetText()));
		return it;
	}
	
	/// <summary> Same as Append(value, 0, value.Length)</summary>
	public virtual ByteBuffer Append(byte[] value)
	{
		ByteBuffer it = Append(value, 0, value.Length);
		return it;
	}
	
	/// <summary> Appends a range of bytes, growing the buffer as needed.</summary>
	public virtual ByteBuffer Append(byte[] value, int startIdx, int length)
	{
		if (this.count + length > this.capacity)
		{
			// Adds half the capacity plus the incoming length, so a single grow always fits the
			// append. For example, capacity 2048 with count 2000 and length 100 grows to 2048 +
			// 1024 + 100 = 3172.
			this.capacity += this.capacity / 2 + length;
			byte[] oldBytes = this.data;
			this.data = new byte[(int) (uint) this.capacity];
			System.Array.Copy((System.Array) oldBytes, 0, (System.Array) this.data, 0, this.count);
		}
		System.Array.Copy((System.Array) value, startIdx, (System.Array) this.data, this.count, length);
		this.count += length;
		return this;
	}
	
	/// <summary> Appends a string to the Buffer before returning it.</summary>
	public virtual ByteBuffer Append(string value)
	{
		ByteBuffer it = Append(ipw61em.c(ipw61aa.a(value)));
		return it;
	}
	
	/// <summary> Appends a character to the Buffer before returning it.</summary>
	public virtual ByteBuffer Append(char ch)
	{
		// Keeps only the low 8 bits of the char, so chars above 255 lose data.
		ByteBuffer it = Append((byte) ch);
		return it;
	}
	
	/// <summary> Appends characters to the Buffer before returning it.</summary>
	public virtual ByteBuffer Append(char[] chars, int offset, int length)
	{
		byte[] temp = new byte[(int) (uint) length];
		for (int i = 0; i < length; ++i)
			temp[i] = (byte) chars[i + offset];
		ByteBuffer it = Append(temp, 0, length);
		return it;
	}
	
	/// <summary> Returns the character at the specified position.</summary>
	public char CharAt(int index)
	{
		char value = (char) this.data[index];
		return value;
	}
	
	/// <summary> Sets the character at the specified position.</summary>
	public void SetCharAt(int index, char value)
	{
		this.data[index] = (byte) value;
	}
	
	/// <summary> The bytes that make up this buffer are returned.</summary>
	public virtual byte[] ToArray()
	{
		// Returns a copy of exactly count bytes, without the spare capacity.
		byte[] trimed = new byte[(int) (uint) this.count];
		System.Array.Copy((System.Array) this.data, 0, (System.Array) trimed, 0, this.count);
		return trimed;
	}
	
	/// <summary> The bytes that make up this buffer are returned as a String.
	/// </summary>
	public ipw61aa GetText()
	{
		ipw61aa it = ipw61em.b(ToArray(), 0, count);
		return it;
	}
}

}
