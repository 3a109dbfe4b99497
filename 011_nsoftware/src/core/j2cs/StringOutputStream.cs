namespace nsoftware.core.j2cs {
using System.Text;

/// <summary> A replacement class for the Java StringWriter.  This class allows access
/// to methods that the Java version does not.
/// </summary>
internal class StringOutputStream:StreamAdapter {
	
	internal StringOutputStream()
	{
	}
	
	/// <returns> a string containing the data written
	/// </returns>
	public override string ToString()
	{
		byte[] buf = GetBytes();
		// Decodes with Encoding.Default, the same encoding StreamAdapter.Write(string) uses.
		string s = System.Text.Encoding.Default.GetString(buf, 0, buf.Length);
		return s;
	}
}

}
