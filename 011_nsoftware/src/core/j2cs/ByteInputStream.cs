namespace nsoftware.core.j2cs {
using System.IO;

/// <summary> A stream that reads from an array of bytes.
/// </summary>
internal class ByteInputStream:StreamAdapter {
	
	internal ByteInputStream(byte[] value):base(new MemoryStream(value))
	{
	}
	
	/// <summary>
	/// MemoryStream takes an index and a count, so end is a length.
	/// </summary>
	internal ByteInputStream(byte[] buf, int start, int end):base(new MemoryStream(buf, start, end))
	{
	}
}

}
