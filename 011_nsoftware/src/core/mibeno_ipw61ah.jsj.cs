/*
 * Serves one byte array as a read-only, non-seekable stream that starts the array over each time
 * it runs out, until 1,048,576 bytes have been returned in all, after which Read returns 0. Seek,
 * SetLength, Write and the Position setter do nothing.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	
	internal class RepeatingStream : System.IO.Stream
	{
		private byte[] data;
		
		private int remainingInPass;
		
		private int remainingTotal = 1048576;
		
		internal RepeatingStream(byte[] data) {
			this.data = data;
			this.remainingInPass = data.Length;
		}
		
		public override bool CanRead {
			get { return true; }
		}
		
		public override bool CanSeek {
			get { return false; }
		}
		
		public override bool CanWrite {
			get { return false; }
		}
		
		public override void Flush() {
		}
		
		public override long Seek(long offset, System.IO.SeekOrigin origin) {
			return 0L;
		}
		
		public override long Length {
			get { return 1048576L; }
		}
		
		public override void SetLength(long value) {
		}
		
		public override long Position {
			get { return 1048576 - this.remainingTotal; }
			set { }
		}
		
		public override void Write(byte[] buffer, int offset, int count) {
		}
		
		public override int Read(byte[] buffer, int offset, int count) {
			int read = count;
			if (read > this.remainingInPass) {
				read = this.remainingInPass;
			}
			if (read > this.remainingTotal) {
				read = this.remainingTotal;
			}
			// Each call is capped at what is left of the current pass, so a read never wraps
			// mid-call. For example, with a 10-byte array and 4 bytes left in the pass, the source
			// offset is 6.
			System.Array.Copy(this.data, this.data.Length - this.remainingInPass, buffer, offset, read);
			this.remainingInPass -= read;
			this.remainingTotal -= read;
			if (this.remainingInPass == 0) {
				this.remainingInPass = this.data.Length;
			}
			return read;
		}
	}
}
