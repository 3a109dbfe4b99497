/*
 * Exception type for the Ipport component, a thin subclass of BribeNexException whose constructors
 * all forward to the base, including the serialization constructor and the internal one that wraps
 * a core ipw61cs error.
 */
using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex
{
	[Serializable]
	public class BribeNexIpportException : BribeNexException
	{
		public BribeNexIpportException() : base() { }
			public BribeNexIpportException(String msg) : base(msg) { }
			public BribeNexIpportException(String msg, System.Exception e) : base(msg, e) { }
			protected BribeNexIpportException(SerializationInfo info, StreamingContext context) : base(info, context) {}
	
			/// <summary>
			/// Adds no fields of its own, so serialization is left entirely to the base.
			/// </summary>
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
			}
	
			/// <summary>
			/// Wraps a core error so callers see an BribeNex exception type.
			/// </summary>
			internal BribeNexIpportException(nsoftware.core.ipw61cs e) : base(e) {}
	}
}
