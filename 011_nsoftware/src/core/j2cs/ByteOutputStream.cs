namespace nsoftware.core.j2cs {
/// <summary> A replacement class for the Java ByteArrayOutputStream.  This class allows access
/// to methods that the Java version does not.
/// </summary>
internal class ByteOutputStream:StreamAdapter {
	public long Size()
	{
        // This is the stream length, not the position, so bytes overwritten after a Seek are not
        // counted twice.
        long result = this.stream.Length;
		return result;
	}
	
	/// <returns> a byte[] containing the data written
	/// </returns>
	public byte[] ToByteArray()
	{
		byte[] buf = GetBytes();
		return buf;
	}
}

}
