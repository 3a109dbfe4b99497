namespace nsoftware.core.j2cs {

using System;
using System.Text;

/// <summary> CharBuffer is a replacement class for Java's StringBuffer.  It provides
/// a few methods that Java's StringBuffer does not allow access to.
/// </summary>
internal class CharBuffer {
	public int Length
	{
		get {
			return builder.Length;
		}
		
		set {
			// Setting a smaller value truncates the text; setting a larger value pads it with
			// '\0'.
			builder.Length = value;
		}
	}
	protected const int DefaultSize = 2048;
	private System.Text.StringBuilder builder;
	/// <summary>
	/// Bytes are decoded with Encoding.Default, which differs between machines.
	/// </summary>
	internal CharBuffer(byte[] value):this()
	{
		Append(value);
	}
	internal CharBuffer(string value):this()
	{
		Append(value);
	}
	internal CharBuffer():this(DefaultSize)
	{
	}
	
	internal CharBuffer(int size)
	{
		builder = new System.Text.StringBuilder(size);
	}
	
	/// <summary> Sets the length of the buffer.</summary>
	internal void SetLength(int newLength)
	{
		Length = newLength;
	}
	
	/// <summary> Appends a single byte to the Buffer before returning it.</summary>
	public virtual CharBuffer Append(byte value)
	{
		// StringBuilder.Append(byte) appends the decimal digits, so 65 adds "65", not 'A'.
		builder.Append(value);
		return this;
	}
	
	/// <summary> Same as Append(value.ToString())</summary>
	public virtual CharBuffer Append(object value)
	{
		CharBuffer it = Append(value.ToString());
		return it;
	}
	
	/// <summary> Appends the text of another buffer.</summary>
	public virtual CharBuffer Append(CharBuffer bytes)
	{
		CharBuffer it = Append(ipw61aa.a(bytes.GetText()));
		return it;
	}
	
	/// <summary> Same as Append(value, 0, value.Length)</summary>
	public virtual CharBuffer Append(byte[] value)
	{
		CharBuffer it = Append(value, 0, value.Length);
		return it;
	}
	
	/// <summary> Appends the bytes decoded with the default character set.</summary>
	public virtual CharBuffer Append(byte[] value, int startIdx, int length)
	{
		// Uses the platform's default code page, so the result depends on the machine.
		builder.Append(System.Text.Encoding.Default.GetChars(value, startIdx, length));
		return this;
	}
	
	/// <summary> Appends a string to the Buffer before returning it.</summary>
	public virtual CharBuffer Append(string value)
	{
		builder.Append(value);
		return this;
	}
	
	/// <summary> Appends a character to the Buffer before returning it.</summary>
	public virtual CharBuffer Append(char ch)
	{
		builder.Append(ch);
		return this;
	}
	
	/// <summary> Appends characters to the Buffer before returning it.</summary>
	public virtual CharBuffer Append(char[] data, int offset, int length)
	{
		builder.Append(data, offset, length);
		return this;
	}
	
	/// <summary> Returns the character at the specified position.</summary>
	public char CharAt(int index)
	{
        char value = builder[index];
		return value;
	}
	
	/// <summary> Sets the character at the specified position.</summary>
	public void SetCharAt(int index, char value)
	{
		builder[index] = value;
	}
	
	/// <summary> The bytes that make up this buffer are returned.</summary>
	public virtual byte[] GetBytes()
	{
		byte[] it = ipw61em.c(GetText());
		return it;
	}
	
	/// <summary> The contents of this buffer are returned as a String.
	/// </summary>
	public ipw61aa GetText()
	{
		ipw61aa it = ipw61aa.a(builder.ToString());
		return it;
	}
}

}
