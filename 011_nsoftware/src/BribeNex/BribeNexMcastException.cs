using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
	#region BribeNexMcastException
	/// <summary>
	/// Serializable so the exception can cross application-domain or remoting boundaries; the
	/// protected constructor below restores it.
	/// </summary>
	[Serializable]
	public class BribeNexMcastException : BribeNexException {
		public BribeNexMcastException() : base() { 
		} 
		public BribeNexMcastException(string msg)
			: base(msg) { 
		} 
		public BribeNexMcastException(string msg, Exception e) 
			: base(msg, e) { 
		} 
		protected BribeNexMcastException(SerializationInfo info, 
			StreamingContext context) 
			: base(info, context) { 
		} 
		public override void GetObjectData(SerializationInfo info, 
			StreamingContext context) { 
			base.GetObjectData(info, context); 
		} 
		#region Internal Members
		/// <summary>
		/// Wraps an internal library exception so callers only ever see the public BribeNex
		/// exception type.
		/// </summary>
		internal BribeNexMcastException(nsoftware.core.ipw61cs e) : base(e) {}
		#endregion
	}
	#endregion
}
