// Stand-ins for the missing public enums of the Dns component (no member is named by any
// caller; the values are the engine's numbers).
namespace nsoftware.BribeNex
{
	public enum DnsQueryTypes
	{
	}

	public enum DnsRecordSources
	{
	}

	public enum DnsRecordTypes
	{
	}
}
