/*
 * Defines the exception that Icmpport's members throw when they wrap a native ipw61cs failure.
 * Every constructor only forwards its arguments to BribeNexException, so this type adds no state
 * of its own.
 */
using System;
using nsoftware.core;
namespace nsoftware.BribeNex {
	[Serializable]
	public class BribeNexIcmpportException : BribeNexException {

		public BribeNexIcmpportException() { }
		public BribeNexIcmpportException(String msg) : base(msg) { }
		public BribeNexIcmpportException(String msg, Exception e) : base(msg, e) { }
		/// <summary>
		/// This constructor lets a serialized instance be rebuilt. It belongs with the
		/// [Serializable] attribute.
		/// </summary>
		protected BribeNexIcmpportException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		/// <summary>
		/// There are no extra fields to store, so serialization defers entirely to the base class.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
		
		/// <summary>
		/// Wraps the internal exception type so callers only see the public BribeNex exception.
		/// </summary>
		internal BribeNexIcmpportException(ipw61cs e) : base(e) { }
	}
}
