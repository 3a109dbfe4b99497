using System;
using System.Runtime.Serialization;

namespace nsoftware.BribeNex {
	#region BribeNexMimeException
	/// <summary>
	/// Serializable so the exception can cross application-domain or remoting boundaries; the
	/// protected constructor below restores it.
	/// </summary>
	[Serializable]
	public class BribeNexMimeException : BribeNexException {
		public BribeNexMimeException() : base() { 
		} 
		public BribeNexMimeException(string msg)
			: base(msg) { 
		} 
		public BribeNexMimeException(string msg, Exception e) 
			: base(msg, e) { 
		} 
		protected BribeNexMimeException(SerializationInfo info, 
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
		internal BribeNexMimeException(nsoftware.core.ipw61cs e) : base(e) {}
		#endregion
	}
	#endregion
}
