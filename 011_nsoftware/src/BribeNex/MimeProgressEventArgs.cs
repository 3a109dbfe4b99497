/*
 * Event data that exposes a single internally set integer to handlers as the read-only
 * PercentDone.
 */
using System;

namespace nsoftware.BribeNex {
	#region MimeProgressEventArgs
	public class MimeProgressEventArgs : EventArgs {
		public int PercentDone {
			get { 
				int PercentDone_ = _PercentDone;
				return PercentDone_; 
				}
		}
		#region Internal Members
		internal int _PercentDone;
		#endregion
	}
	#endregion
}
