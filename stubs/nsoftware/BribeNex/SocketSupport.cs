// Stand-ins for the missing public types of the socket components: the firewall types of Ipport,
// Whois, Telnet and Rshell (callers name only Rshell's ftNone, no firewall), the exception of
// Ipdaemon and the about-box editor of Rshell.
using System;
using System.Drawing.Design;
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

	public enum RshellFirewallTypes
	{
		ftNone = 0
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

	// The about-box editor of Rshell's About property (design time).
	public class AboutRshellTypeEditor : UITypeEditor
	{
	}
}
