// Stand-ins for the missing public types of the Smpp component: its enums (no member is named by
// any caller; the values are the engine's numbers) and its exception.
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public enum SmppFirewallTypes
	{
	}

	public enum SmppMessagePriorities
	{
	}

	public enum SmppRecipientTypes
	{
	}

	public enum SmppServiceTypes
	{
	}

	public enum SmppSMPPVersions
	{
	}

	[Serializable]
	public class BribeNexSmppException : BribeNexException
	{
		public BribeNexSmppException() : base() {}
		public BribeNexSmppException(string msg) : base(msg) {}
		public BribeNexSmppException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexSmppException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexSmppException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
