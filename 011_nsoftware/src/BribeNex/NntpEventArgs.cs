/*
 * Read-only event-argument classes for the NNTP component: each keeps internal fields that code
 * inside this assembly fills before raising an event, and handlers see them only through get-only
 * properties. Warning 1591 for missing XML doc comments is switched off around them because these
 * public members carry none. Two classes hold no data at all, and the transfer arguments derive
 * their text form from the raw bytes.
 */
using System;
using nsoftware.BribeNex;

#pragma warning disable 1591

namespace nsoftware.BribeNex {
	public class NntpConnectionStatusEventArgs : EventArgs {
		/// <summary>
		/// Internal rather than private so the raising code in this assembly can set it directly,
		/// while outside callers cannot.
		/// </summary>
		internal string _ConnectionEvent;
		internal int _StatusCode;
		internal string _Description;

		public string ConnectionEvent {
			get {return _ConnectionEvent;}
		}

		public int StatusCode {
			get {return _StatusCode;}
		}

		public string Description {
			get {return _Description;}
		}

	}

	/// <summary>
	/// Carries no fields, so a handler learns only that the event fired.
	/// </summary>
	public class NntpEndTransferEventArgs : EventArgs {
	}

	public class NntpErrorEventArgs : EventArgs {
		internal int _ErrorCode;
		internal string _Description;

		public int ErrorCode {
			get {return _ErrorCode;}
		}

		public string Description {
			get {return _Description;}
		}

	}

	public class NntpGroupListEventArgs : EventArgs {
		internal string _Group;
		internal int _FirstArticle;
		internal int _LastArticle;
		internal bool _CanPost;

		public string Group {
			get {return _Group;}
		}

		public int FirstArticle {
			get {return _FirstArticle;}
		}

		public int LastArticle {
			get {return _LastArticle;}
		}

		public bool CanPost {
			get {return _CanPost;}
		}

	}

	public class NntpGroupOverviewEventArgs : EventArgs {
		internal int _ArticleNumber;
		internal string _Subject;
		internal string _From;
		internal string _ArticleDate;
		internal string _MessageId;
		internal string _References;
		internal int _ArticleSize;
		internal int _ArticleLines;
		internal string _OtherHeaders;

		public int ArticleNumber {
			get {return _ArticleNumber;}
		}

		public string Subject {
			get {return _Subject;}
		}

		public string From {
			get {return _From;}
		}

		public string ArticleDate {
			get {return _ArticleDate;}
		}

		public string MessageId {
			get {return _MessageId;}
		}

		public string References {
			get {return _References;}
		}

		public int ArticleSize {
			get {return _ArticleSize;}
		}

		public int ArticleLines {
			get {return _ArticleLines;}
		}

		public string OtherHeaders {
			get {return _OtherHeaders;}
		}

	}

	public class NntpGroupSearchEventArgs : EventArgs {
		internal int _ArticleNumber;
		internal string _Header;

		public int ArticleNumber {
			get {return _ArticleNumber;}
		}

		public string Header {
			get {return _Header;}
		}

	}

	public class NntpHeaderEventArgs : EventArgs {
		internal string _Field;
		internal string _Value;

		public string Field {
			get {return _Field;}
		}

		public string Value {
			get {return _Value;}
		}

	}

	public class NntpPITrailEventArgs : EventArgs {
		internal int _Direction;
		internal string _Message;

		public int Direction {
			get {return _Direction;}
		}

		public string Message {
			get {return _Message;}
		}

	}

	public class NntpStartTransferEventArgs : EventArgs {
	}

	public class NntpTransferEventArgs : EventArgs {
		/// <summary>
		/// A long, so counts beyond int's limit of 2,147,483,647 bytes are still held.
		/// </summary>
		internal long _BytesTransferred;
		/// <summary>
		/// The getter hands out this same array, so a handler that edits it changes the bytes later
		/// handlers see.
		/// </summary>
		internal byte[] _TextB;
		internal bool _EOL;

		public long BytesTransferred {
			get {return _BytesTransferred;}
		}

		public byte[] TextB {
			get {return _TextB;}
		}

		/// <summary>
		/// Recomputed from TextB through ipw61i.a on every read and never cached, so repeated reads
		/// redo the conversion.
		/// </summary>
		public string Text {
		  get {return core.j2cs.ipw61i.a(TextB);}
		}

		public bool EOL {
			get {return _EOL;}
		}

	}

}
#pragma warning restore 1591
