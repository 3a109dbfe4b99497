// Stand-ins for the missing event arguments and exception of the Mx component (from the fields
// Mx.cs sets and the pattern of the present *EventArgs/BribeNex*Exception classes).
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	public class MxErrorEventArgs : EventArgs
	{
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode { get { return _ErrorCode; } }
		public string Description { get { return _Description; } }
	}

	public class MxResponseEventArgs : EventArgs
	{
		internal int _RequestId;
		internal string _Domain;
		internal string _MailServer;
		internal int _Precedence;
		internal int _TimeToLive;
		internal int _StatusCode;
		internal string _Description;
		internal bool _Authoritative;

		public int RequestId { get { return _RequestId; } }
		public string Domain { get { return _Domain; } }
		public string MailServer { get { return _MailServer; } }
		public int Precedence { get { return _Precedence; } }
		public int TimeToLive { get { return _TimeToLive; } }
		public int StatusCode { get { return _StatusCode; } }
		public string Description { get { return _Description; } }
		public bool Authoritative { get { return _Authoritative; } }
	}

	[Serializable]
	public class BribeNexMxException : BribeNexException
	{
		public BribeNexMxException() : base() {}
		public BribeNexMxException(string msg) : base(msg) {}
		public BribeNexMxException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexMxException(SerializationInfo info, StreamingContext context) : base(info, context) {}
		internal BribeNexMxException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
