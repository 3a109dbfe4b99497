// Stand-ins for the missing public types of the Rexec component: the event arguments it raises
// (from the fields Rexec.cs sets), its firewall enum and its exception.
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public class RexecConnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;

		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RexecConnectionStatusEventArgs : EventArgs
	{
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;

		public string ConnectionEvent { get { return _ConnectionEvent; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	public class RexecDisconnectedEventArgs : EventArgs
	{
		internal int _StatusCode;
		internal string _Description;

		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
	}

	/// <summary>
	/// No member is defined here, unlike the library's enum, so any value prints as its number.
	/// </summary>
	public enum RexecFirewallTypes
	{
	}

	[Serializable]
	public class BribeNexRexecException : BribeNexException
	{
		public BribeNexRexecException() : base() {}
		public BribeNexRexecException(string msg) : base(msg) {}
		public BribeNexRexecException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexRexecException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexRexecException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
