namespace nsoftware.core.j2cs {

using System;
using System.IO;

/// <summary> Functionally similar to the Java RandomAccessFile.  It implements
/// some of the same methods as RandomAccessFile however it does
/// NOT extend RandomAccessFile.
/// </summary>
internal class RandomFile {
	private System.IO.FileStream mFile;

	private void  Open(ipw61aa file, ipw61aa mode)
	{
		try
		{
			// mode is matched exactly against "r", "w" and "rw"; anything else throws.
			if (mode.c("r"))
			{
				mFile = System.IO.File.OpenRead(ipw61aa.a(file));
			}
			else if (mode.c("w"))
			{
				// OpenWrite does not truncate, so old bytes past the new data remain.
				mFile = System.IO.File.OpenWrite(ipw61aa.a(file));
			}
			else if (mode.c("rw"))
			{
				mFile = System.IO.File.Open(ipw61aa.a(file), FileMode.OpenOrCreate, FileAccess.ReadWrite);
			}
			else
			{
				throw new IOException("Invalid argument to RandomAccessFile constructor.");
			}
		}
		catch (UnauthorizedAccessException e)
		{
			throw new IOException(e.Message);
		}
	}
	
	internal RandomFile()
	{
	}
	
	internal RandomFile(ipw61x file, ipw61aa mode)
	{
		Open(file.i(), mode);
	}
	
	internal RandomFile(ipw61aa file, ipw61aa mode)
	{
		Open(file, mode);
	}
	
	public void Close()
	{
		mFile.Close();
	}
	
	public long GetFilePointer()
	{
        long result = this.mFile.Position;
		return result;
	}
	
	internal long Length
	{
		get {
			return this.mFile.Length;
		}
	}
	
	/// <summary> Reads a single byte from the underlying file</summary>
	public int ReadByte()
	{
		int result = (int)this.mFile.ReadByte();
		
		return result;
	}
	
	public int Read(byte[] buf)
	{
		int retVal = Read(buf, 0, buf.Length);
		return retVal;
	}
	
	public virtual int Read(byte[] buf, int start, int length)
	{
		int ret;
		if (length == 0)
		{
			ret = 0;
		}
		else
		{
			ret = (int) this.mFile.Read(buf, start, length);
			// As in Java, end of file is -1, while a zero-length request returns 0.
			ret = (ret == 0?-1:ret);
		}
		
		return ret;
	}
	
	/// <summary> Reads a line from the file input stream.</summary>
	/// <returns> a string containing the data read, an empty string if there is
	/// no more data to read.
	/// </returns>
	public virtual string ReadLine()
	{
		ipw61ap baos = new ipw61ap();
		int readval = - 1;
		while ((readval = (int) this.mFile.ReadByte()) != - 1)
		{
			// Handles CR, LF and CRLF. A lone CR rewinds one byte so the next byte is read by the
			// next call.
			if ((int) readval == '\r')
			{
				readval = this.mFile.ReadByte();
				if ((int) readval != '\n' && readval != - 1)
				{
                    System.IO.FileStream r = this.mFile; r.Position = r.Position - 1;
				}
				break;
			}
			if ((int) readval == '\n')
				break;
			baos.a((byte) readval);
		}
		
		// At end of file this returns an empty string, the same as for a blank line.
		string aString = ipw61aa.a(ipw61em.c(baos.f()));
		
		return aString;
	}
	
	/// <summary> Reads 1 byte and returns it; throws at the end of the file.</summary>
	public byte ReadRequiredByte()
	{
		int readVal = (int) this.mFile.ReadByte();
		if (readVal == - 1)
		{
			throw new IOException("EOF");
		}
		
		byte b = (byte) readVal;
		
		return b;
	}
	
	/// <summary> Sets the file position to the given spot</summary>
	public void Seek(long where)
	{
        this.mFile.Seek(where, SeekOrigin.Begin);
	}
	
	/// <summary> Sets the length of the file.</summary>
	public void SetLength(long length)
	{
        this.mFile.SetLength(length);
	}
	
	/// <summary> Writes a byte to the underlying file</summary>
	public void Write(int value)
	{
		this.mFile.WriteByte((byte) value);
	}
	
	/// <summary> Writes the bytes to the underlying file</summary>
	public void Write(byte[] buf)
	{
		Write(buf, 0, buf.Length);
	}
	
	/// <summary> Writes the bytes to the underlying file</summary>
	public void Write(byte[] buf, int start, int length)
	{
		this.mFile.Write(buf, start, length);
	}
	
	/// <summary> Reads a certain number of bytes from the file and returns the number
	/// read.
	/// </summary>
	/// <param name="bytes">is the number of bytes to read
	/// </param>
	/// <returns> the actual number of bytes read.
	/// </returns>
	public int SkipBytes(int bytes)
	{
		if (bytes < 1)
		{
			return 0;
		}
		// Reads into a scratch buffer instead of seeking, so it stops at end of file and returns
		// the actual count.
		byte[] buf = new byte[(int) (uint) bytes];
		int readvar = Read(buf, 0, bytes);
		return (readvar > 0?readvar:0);
	}
}

}
