/*
 * Reads a string's characters forward from one position shared by both read methods, handing each
 * character out as its low byte and returning -1 once all are consumed.
 */
namespace nsoftware.core.j2cs {
using System;

/// <summary> A utility class for reading from a string as a character array.
/// </summary>
internal class CharReader {
	
	private char[] src;
	private int next = 0;
	
	public CharReader(string s)
	{
		// A null string reads as empty.
		src = (s == null?new char[0]:s.ToCharArray());
	}
	
	public int Length()
	{
		return this.src.Length;
	}
	
	private int Read(char[] cbuf, int off, int len)
	{
		if (next >= src.Length)
		{
			return - 1;
		}
		if (next + len > this.src.Length)
		{
			// A request past the end is cut to what remains: 5 characters, next at 3, len 4 copies
			// 2.
			len = src.Length - next;
		}
		System.Array.Copy((System.Array) src, next, (System.Array) cbuf, off, len);
		next += len;
		return len;
	}
	
	public int Read(byte[] buf, int start, int end)
	{
		char[] cbuf = new char[(int) (uint) end];
		
		end = Read(cbuf, 0, end);
		if (end == - 1)
		{
			return - 1;
		}
		else
		{
			byte[] byteBuf = new byte[end];
			for (int i = 0; i < end; ++i)
				byteBuf[i] = (byte) cbuf[i];
			System.Array.Copy((System.Array) byteBuf, 0, (System.Array) buf, start, end);
			return end;
		}
	}
	
	public int ReadByte()
	{
		if (next < src.Length)
		{
			return src[next++] & 0xFF;
		}
		else
		{
			return - 1;
		}
	}
}

}
