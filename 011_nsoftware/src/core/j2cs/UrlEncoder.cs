namespace nsoftware.core.j2cs {
/// <summary> A utility class for performing URLEncoding. </summary>

internal class UrlEncoder
{	
	/// <summary> Performs an URLEncode with the default character set.</summary>
	internal static string Encode(string s)
	{
		// Encodes with HttpUtility's default encoding, so spaces become '+'.
		string ss = System.Web.HttpUtility.UrlEncode(s);
		return ss;
	}
	
	/// <summary> Performs an URLEncode of the given bytes.
	/// </summary>
	internal static string Encode(byte[] bytes)
	{	
		string s = System.Web.HttpUtility.UrlEncode(bytes);
		return s;
	}
}

}
