namespace nsoftware.core.j2cs {

using System;

/// <summary> A utility class for converting between strings and bytes.</summary>
internal class StringBytes {
	
	/// <summary> Converts the given String to bytes.
	/// </summary>
	public static byte[] ToBytes(string text)
	{
		// Converts through the library's text type rather than through System.Text.Encoding.
		byte[] result = ipw61em.c(ipw61aa.a(text));
		return result;
	}
	
	/// <summary> Converts the given byte array to a String.</summary>
	public static string ToText(byte[] raw)
	{
		string result = ipw61aa.a(ipw61em.c(raw));
		return result;
	}
}

}
