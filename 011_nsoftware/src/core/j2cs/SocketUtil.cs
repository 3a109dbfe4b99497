namespace nsoftware.core.j2cs {
using System;
using System.Net;

/// <summary> A utilities class for resolving host names to addresses.  </summary>

internal class SocketUtil {
	
	/// <summary> Returns an IPAddress given a hostname.
	/// <p>
	/// The host name can either be a machine name or a textual
	/// representation of its IP address. If a literal IP address is
	/// supplied, it is parsed without a lookup.
	/// </summary>
	/// <param name="host"> the host name to get an IPAddress for.
	/// </param>
	/// <returns> an IPAddress for the specified host
	/// </returns>
	internal static System.Net.IPAddress GetIP(ipw61aa host)
	{
		System.Net.IPAddress addr = GetIPHelper(host);
		return addr;
	}
	
	/// <summary> Just like GetIP but this method requires a non-empty
	/// host.
	/// </summary>
	internal static System.Net.IPAddress ResolveHost(ipw61aa host)
	{
		// An empty host is rejected here, while GetIP passes it on to the lookup.
		if (host.d() == 0)
			throw new ipw61f();
		
		System.Net.IPAddress addr = GetIPHelper(host);
		return addr;
	}
	
	private static System.Net.IPAddress GetIPHelper(ipw61aa host)
	{
		IPHostEntry hostEntry;
		System.Net.IPAddress ip;
		try
		{
			// A literal address is parsed first so no lookup is made; any parse failure falls
			// through to the name lookup.
			ip = System.Net.IPAddress.Parse(ipw61aa.a(host));
			return ip;
		}
		catch (System.Exception)
		{
		}
		
		hostEntry = Dns.Resolve(ipw61aa.a(host));
		// Only the first resolved address is used; an empty list throws instead of returning null.
		if (hostEntry.AddressList.Length > 0)
			ip = hostEntry.AddressList[0];
		else
			throw new ipw61f();
		return ip;
	}
	
	/// <summary> Returns the system LocalHost as an IPAddress.</summary>
	internal static System.Net.IPAddress LocalHost()
	{
		// An empty host name goes through the lookup path, which resolves to the local machine.
		System.Net.IPAddress lh = GetIP(ipw61aa.a(""));
		return lh;
	}
	
	/// <summary> Converts an IPaddress to Bytes.</summary>
	internal static byte[] ToBytes(System.Net.IPAddress inetaddress)
	{
        byte[] addr = new byte[4];
		uint ip = (uint)inetaddress.Address;
		int i;
		
		for (i = 0; i < 4; i++)
		{
			addr[i] = (byte) ip;
			ip >>= 8;
		}
		
		return addr;
	}
}

}
