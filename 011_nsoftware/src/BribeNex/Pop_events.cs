using System;

namespace nsoftware.BribeNex {
	/// <summary>
	///   The data associated with a Pop.ConnectionStatus event.
	/// </summary>
	public class PopConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// Set only by Pop when the event is raised. Handlers see read-only copies through the
		/// properties below.
		/// </summary>
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;

		/// <summary>
		/// Strings start as null, not empty, and stay null for any field the raising code does not
		/// set.
		/// </summary>
		internal PopConnectionStatusEventArgs() {
			_ConnectionEvent = null;
			_StatusCode = 0;
			_Description = null;
		}

        /// <summary>
        ///   The type of connection event that is being reported.
        /// </summary>
		public string ConnectionEvent { get { return _ConnectionEvent; } }
        /// <summary>
        ///   The status code associated with the event.
        /// </summary>
		public int StatusCode { get { return _StatusCode; } }
        /// <summary>
        ///   The event message that is being reported.
        /// </summary>
		public string Description { get { return _Description; } }
	} // ConnectionStatus

	/// <summary>
	///   The data associated with a Pop.EndTransfer event.
	/// </summary>
	public class PopEndTransferEventArgs : EventArgs {

		/// <summary>
		/// Carries no data. Only the event's timing matters.
		/// </summary>
		internal PopEndTransferEventArgs() {}

	} // EndTransfer

	/// <summary>
	///   The data associated with a Pop.Error event.
	/// </summary>
	public class PopErrorEventArgs : EventArgs {
		internal int _ErrorCode;
		internal string _Description;

		/// <summary>
		/// ErrorCode is 0 until Pop fills it in from the inner error.
		/// </summary>
		internal PopErrorEventArgs() {
			_ErrorCode = 0;
			_Description = null;
		}

        /// <summary>
        ///   The error code associated with this error.
        /// </summary>
		public int ErrorCode { get { return _ErrorCode; } }
        /// <summary>
        ///   A description of the error.
        /// </summary>
		public string Description { get { return _Description; } }
	} // Error

	/// <summary>
	///   The data associated with a Pop.Header event.
	/// </summary>
	public class PopHeaderEventArgs : EventArgs {
		internal string _Field;
		internal string _Value;

		/// <summary>
		/// Field and Value are null until set, so handlers should not assume empty strings for a
		/// default-built instance.
		/// </summary>
		internal PopHeaderEventArgs() {
			_Field = null;
			_Value = null;
		}

        /// <summary>
        ///   The name of the header field.
        /// </summary>
		public string Field { get { return _Field; } }
        /// <summary>
        ///   The contents of the specified header field.
        /// </summary>
		public string Value { get { return _Value; } }
	} // Header

	/// <summary>
	///   The data associated with a Pop.MessageList event.
	/// </summary>
	public class PopMessageListEventArgs : EventArgs {
		internal int _MessageNumber;
		internal string _MessageUID;
		internal int _MessageSize;

		/// <summary>
		/// Number and size start at 0 and the UID at null. Pop fills in all three for each listed
		/// message.
		/// </summary>
		internal PopMessageListEventArgs() {
			_MessageNumber = 0;
			_MessageUID = null;
			_MessageSize = 0;
		}

        /// <summary>
        ///   The message number of the message.
        /// </summary>
		public int MessageNumber { get { return _MessageNumber; } }
        /// <summary>
        ///   The unique id of the message.
        /// </summary>
		public string MessageUID { get { return _MessageUID; } }
        /// <summary>
        ///   The size in bytes of the message.
        /// </summary>
		public int MessageSize { get { return _MessageSize; } }
	} // MessageList

	/// <summary>
	///   The data associated with a Pop.PITrail event.
	/// </summary>
	public class PopPITrailEventArgs : EventArgs {
		internal int _Direction;
		internal string _Message;

		/// <summary>
		/// Direction is a raw int with no enum, so its meaning comes from the raising code.
		/// </summary>
		internal PopPITrailEventArgs() {
			_Direction = 0;
			_Message = null;
		}

        /// <summary>
        ///   The direction of the message.
        /// </summary>
		public int Direction { get { return _Direction; } }
        /// <summary>
        ///   The data that was sent or received.
        /// </summary>
		public string Message { get { return _Message; } }
	} // PITrail

	/// <summary>
	///   The data associated with a Pop.StartTransfer event.
	/// </summary>
	public class PopStartTransferEventArgs : EventArgs {

		/// <summary>
		/// Carries no data, like PopEndTransferEventArgs.
		/// </summary>
		internal PopStartTransferEventArgs() {}

	} // StartTransfer

	/// <summary>
	///   The data associated with a Pop.Transfer event.
	/// </summary>
	public class PopTransferEventArgs : EventArgs {
		internal long _BytesTransferred;
		internal byte[] _TextB;
		internal bool _EOL;

		/// <summary>
		/// TextB starts as an empty array, not null, though Pop then replaces it with the array it
		/// received, which may hold anything the inner code passed in.
		/// </summary>
		internal PopTransferEventArgs() {
			_BytesTransferred = 0;
			// A default-built instance still gives handlers an array they can read without a null
			// check.
			_TextB = new byte[0];
			_EOL = false;
		}

        /// <summary>
        ///   The total number of bytes that have been transferred.
        /// </summary>
		public long BytesTransferred { get { return _BytesTransferred; } }
        /// <summary>
        ///   A line of the message being transferred.
        /// </summary>
		public byte[] TextB { get { return _TextB; } }
        /// <summary>
        ///   Indicates if the line is EOL terminated or not.
        /// </summary>
		public bool EOL { get { return _EOL; } }
	} // Transfer

}
