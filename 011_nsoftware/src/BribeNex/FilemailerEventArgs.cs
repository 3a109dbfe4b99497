/*
 * Holds the exception type thrown by every Filemailer wrapper and the argument classes for its
 * events. Each argument class has internal fields that Filemailer's ipw61bx callbacks fill before
 * raising the event, and public read-only properties for handlers.
 */
namespace nsoftware.BribeNex {
	using System;
	using nsoftware.core;
	using nsoftware.core.j2cs;
	using System.Runtime.Serialization;

	/// <summary>
	/// Marked [Serializable] with the protected serialization constructor, so it can be serialized
	/// like other exceptions.
	/// </summary>
	[Serializable]
	public class BribeNexFilemailerException : BribeNexException {
		public BribeNexFilemailerException() : base() {}
		public BribeNexFilemailerException(string msg) : base(msg) {}
		public BribeNexFilemailerException(string msg, Exception e) : base(msg, e) {}
		protected BribeNexFilemailerException(SerializationInfo info, StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Only defers to the base; this class adds no fields to serialize.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// The constructor Filemailer uses whenever it rethrows an ipw61cs from the inner object.
		/// </summary>
		internal BribeNexFilemailerException(ipw61cs e) : base(e) { }
	}

	/// <summary>
	/// The fields are internal, so only this assembly sets them; handlers can only read them
	/// through the properties.
	/// </summary>
	public class FilemailerConnectionStatusEventArgs : EventArgs {
		
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;
		
		public string ConnectionEvent {
			get { 
				string val;
				val = _ConnectionEvent;
				return val;
			}
		}
		
		public int StatusCode {
			get { 
				int val;
				val = _StatusCode;
				return val;
			}
		}
		
		public string Description {
			get { 
				string val;
				val = _Description;
				return val;
			}
		}
		
		
		public FilemailerConnectionStatusEventArgs() {
		}
	}
	
	/// <summary>
	/// Carries no data; the event itself is the signal.
	/// </summary>
	public class FilemailerEndTransferEventArgs : EventArgs {
		
		
		public FilemailerEndTransferEventArgs() {
		}
	}
	
	public class FilemailerErrorEventArgs : EventArgs {
		
		internal int _ErrorCode;
		internal string _Description;
		
		public int ErrorCode {
			get { 
				int val;
				val = _ErrorCode;
				return val;
			}
		}
		
		public string Description {
			get { 
				string val;
				val = _Description;
				return val;
			}
		}
		
		
		public FilemailerErrorEventArgs() {
		}
	}
	
	public class FilemailerPITrailEventArgs : EventArgs {
		
		/// <summary>
		/// The direction is the raw int from the trace callback, with no enum mapping.
		/// </summary>
		internal int _Direction;
		internal string _Message;
		
		public int Direction {
			get { 
				int val;
				val = _Direction;
				return val;
			}
		}
		
		public string Message {
			get { 
				string val;
				val = _Message;
				return val;
			}
		}
		
		
		public FilemailerPITrailEventArgs() {
		}
	}
	
	public class FilemailerStartTransferEventArgs : EventArgs {
		
		
		public FilemailerStartTransferEventArgs() {
		}
	}
	
	public class FilemailerTransferEventArgs : EventArgs {
		
		/// <summary>
		/// A long, so byte counts above the int range still fit.
		/// </summary>
		internal long _BytesTransferred;
		
		public long BytesTransferred {
			get { 
				long val;
				val = _BytesTransferred;
				return val;
			}
		}
		
		
		public FilemailerTransferEventArgs() {
		}
	}
}
