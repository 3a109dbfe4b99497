// Stand-ins for the missing public types of the Ftp component: its enums (the members its
// DefaultValue attributes name) and its exception.
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public enum FtpFirewallTypes
	{
		ftNone = 0
	}

	public enum FtpTransferModes
	{
		ftDefault = 0
	}

	[Serializable]
	public class BribeNexFtpException : BribeNexException
	{
		public BribeNexFtpException() : base() {}
		public BribeNexFtpException(string msg) : base(msg) {}
		public BribeNexFtpException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexFtpException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexFtpException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
