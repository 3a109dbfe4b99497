namespace nsoftware.core.j2cs {
using System.IO;

/// <summary> A generic stream class.  Data types that inherit from this
/// object provide a consistent interface to various data sources.
/// </summary>
internal class StreamAdapter {
	
	/// <summary>
	/// Exposed to subclasses, which replace it after the base constructor has created a
	/// MemoryStream.
	/// </summary>
	protected internal System.IO.Stream stream;
	
	internal StreamAdapter(System.IO.Stream streamIn)
	{
		this.stream = streamIn;
	}
	
	internal StreamAdapter():this(new System.IO.MemoryStream())
	{
	}
	
	internal StreamAdapter(string s):this(new System.IO.MemoryStream())
	{
		Write(s);
	}
	
	internal StreamAdapter(byte[] bytes):this(new System.IO.MemoryStream())
	{
		Write(bytes);
	}
	
	public static implicit operator System.IO.Stream(StreamAdapter adapter){
		return adapter.stream;
	}
	
	/// <summary>
	/// Each conversion wraps the stream in a new adapter, so subclass state such as a pushback
	/// queue is not carried over.
	/// </summary>
	public static implicit operator StreamAdapter(System.IO.Stream streamIn){
		return new StreamAdapter(streamIn);
	}
	
	/// <summary> Returns the number of bytes left in the underlying stream.
	/// </summary>
	public virtual int Available()
	{
        // Needs a seekable stream; Length and Position throw on network streams.
        int result = (int)(this.stream.Length - this.stream.Position);
		return result;
	}
	
	public virtual long Seek(long l)
	{
        long result = this.stream.Seek(l, SeekOrigin.Begin);
		return result;
	}
	
	/// <summary> Reads a single byte from the underlying stream.
	/// </summary>
	public virtual int ReadByte()
	{
		// Returns -1 at end of stream, as Stream.ReadByte does.
		return (int)this.stream.ReadByte();
	}
	/// <summary> Reads a block of bytes from the underlying input stream.
	/// If the end of the stream is reached, -1 is returned.
	/// </summary>
	/// <returns>the number of bytes read
	/// </returns>
	public virtual int Read(byte[] buf)
	{
        int result = this.Read(buf, 0, buf.Length);
        return result;
	}
	
	/// <summary> Same as Read(byte[]) except that you are allowed to specify the
	/// start index and count.
	/// </summary>
	public virtual int Read(byte[] buf, int start, int end)
	{
        int read = this.stream.Read(buf, start, end);
        // A read of 0 bytes is reported as -1, as in Java, so callers cannot tell a zero-length
        // request from end of stream.
        int result = (read == 0?-1:read);
        
		return result;
	}
	
	/// <summary> Writes a string to the underlying output stream using the platform's
	/// default character set encoding.
	/// </summary>
	public virtual void Write(string s)
	{
		// Encoding.Default makes the bytes depend on the machine's code page.
		Write(System.Text.Encoding.Default.GetBytes(s));
	}
	
	/// <summary> Writes the specified byte to the underlying output stream.
	/// </summary>
	public virtual void WriteByte(int b)
	{
		this.stream.WriteByte((byte)b);
	}
	
	/// <summary> Writes the specified byte to the underlying output stream.
	/// </summary>
	public virtual void WriteByte(long b)
	{
		this.stream.WriteByte((byte)b);
	}
	
	/// <summary> Writes the specified char to the underlying stream.
	/// </summary>
	public virtual void Write(char c)
	{
		// Only the low byte of the char is written.
		this.stream.WriteByte((byte)c);
	}
	
	/// <summary> Writes the given byte array (or portion thereof) to the underlying
	/// output stream.
	/// </summary>
	public virtual void Write(byte[] byteArray, int startIdx, int length)
	{
		this.stream.Write(byteArray, startIdx, length);
	}
	
	/// <summary> Writes the given byte array the the underlying output stream.</summary>
	public virtual void Write(byte[] bytes)
	{
		this.stream.Write(bytes, 0, bytes.Length);
	}

	/// <summary> This method returns a byte array containing the contents of the 
	/// data that was written to this object.
	/// </summary>
	public virtual byte[] GetBytes()
	{
		// Only a MemoryStream can give back its contents; any other stream returns null.
		byte[] result = (this.stream is System.IO.MemoryStream)?((MemoryStream)this.stream).ToArray():null;
		return result;
	}
	
	/// <summary> Closes the underlying stream.</summary>
	public virtual void Close()
	{
		if (this.stream != null)
			this.stream.Close();
	}
	
	/// <summary> Flushes the underlying data stream.</summary>
	public virtual void Flush()
	{
		this.stream.Flush();
	}
}

}
