// Stand-ins for the missing public types of the socket components: the firewall types of Ipport,
// Whois, Telnet and Rshell (callers name no member) and the exception of Ipdaemon.
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public enum IpportFirewallTypes
	{
	}

	public enum WhoisFirewallTypes
	{
	}

	public enum TelnetFirewallTypes
	{
	}

	[Serializable]
	public class BribeNexIpdaemonException : BribeNexException
	{
		public BribeNexIpdaemonException() : base() {}
		public BribeNexIpdaemonException(string msg) : base(msg) {}
		public BribeNexIpdaemonException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexIpdaemonException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexIpdaemonException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
