/*
 * Wraps an ipw61ev socket and logs each call to an ipw61e8 trace: a start record, then the inner
 * call, then a completion record with Exception=null or the exception, which is then rethrown.
 * Calls that move data add Return and DataChunkSize fields followed by the raw bytes, which is the
 * form ipw61cq replays. Option, state and address queries pass straight through without records.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace nsoftware.core {
	internal class ipw61x : ipw61ev {
		internal ipw61ev inner;
		private ipw61e8 trace;
		/// <summary>
		/// A non-null receive buffer marks a BeginReceive that is waiting for its EndReceive, and
		/// sendBuffer does the same for sends, so only one of each may be outstanding.
		/// </summary>
		private byte[] receiveBuffer;
		private int receiveOffset;
		private int receiveSize;
		private byte[] sendBuffer;
		private int sendOffset;
		private int sendSize;

		internal ipw61x(ipw61ev socket, ipw61e8 stream) : base(socket) {
			inner = socket;
			trace = stream;
		}

		public override void b(EndPoint localEP) {
			this.trace.a("Bind");
			try {
				this.inner.b(localEP);
				this.trace.b("Bind");
			}
			catch(Exception exception) {
				this.trace.a("Bind", exception);
				throw exception;
			}
		}

		/// <summary>
		/// ipw61cq's matcher stops at Connect and BeginConnect start records when a search reaches
		/// a connection boundary.
		/// </summary>
		public override void a(EndPoint remoteEP) {
			this.trace.a("Connect");
			try {
				this.inner.a(remoteEP);
				this.trace.b("Connect");
			}
			catch(Exception exception) {
				this.trace.a("Connect", exception);
				throw exception;
			}
		}

		public override IAsyncResult a(EndPoint remoteEP, AsyncCallback callback, object state) {
			this.trace.a("BeginConnect");
			try {
				IAsyncResult asyncResult = this.inner.a(remoteEP, callback, state);
				this.trace.b("BeginConnect");
				return asyncResult;
			}
			catch(Exception exception) {
				this.trace.a("BeginConnect", exception);
				throw exception;
			}
		}

		public override void b(IAsyncResult asyncResult) {
			this.trace.a("EndConnect");
			try {
				this.inner.b(asyncResult);
				this.trace.b("EndConnect");
			}
			catch(Exception exception) {
				this.trace.a("EndConnect", exception);
				throw exception;
			}
		}

		/// <summary>
		/// The buffer is kept because the received bytes can only be logged at EndReceive; a failed
		/// begin clears it so the call may be retried.
		/// </summary>
		public override IAsyncResult a(byte[] buffer, int offset, int size, SocketFlags socketFlags_, AsyncCallback callback, object state) {
			if(this.receiveBuffer != null) {
				throw new Exception("Call out of sequence [BeginReceive].");
			}
			this.trace.a("BeginReceive");
			try {
				this.receiveBuffer = buffer;
				this.receiveOffset = offset;
				this.receiveSize = size;
				IAsyncResult asyncResult = this.inner.a(buffer, offset, size, socketFlags_, callback, state);
				this.trace.b("BeginReceive");
				return asyncResult;
			}
			catch(Exception exception) {
				this.receiveBuffer = null;
				this.trace.a("BeginReceive", exception);
				throw exception;
			}
		}

		public override int a(IAsyncResult asyncResult) {
			if(this.receiveBuffer == null) {
				throw new Exception("Call out of sequence [EndReceive].");
			}
			this.trace.a("EndReceive");
			try {
				int num = this.inner.a(asyncResult);
				// Return and DataChunkSize both carry the received count, and exactly that many
				// bytes from the saved buffer follow the record.
				this.trace.b("EndReceive", new string[]{"Return", num.ToString(), "DataChunkSize", num.ToString()});
				this.trace.a(this.receiveBuffer, this.receiveOffset, num);
				int num1 = num;
				return num1;
			}
			catch(Exception exception) {
				this.trace.a("EndReceive", exception);
				throw exception;
			} finally {
				// The buffer is cleared after both success and failure, so the next BeginReceive
				// is accepted.
				this.receiveBuffer = null;
			}
		}

		public override int a(byte[] buffer, int offset, int size, SocketFlags socketFlags_) {
			this.trace.a("Send");
			try {
				int num = this.inner.a(buffer, offset, size, socketFlags_);
				// Logs the count that the inner send reports, together with only that many bytes.
				this.trace.b("Send", new string[]{"Return", num.ToString(), "DataChunkSize", num.ToString()});
				this.trace.a(buffer, offset, num);
				int num1 = num;
				return num1;
			}
			catch(Exception exception) {
				this.trace.a("Send", exception);
				throw exception;
			}
		}

		public override IAsyncResult b(byte[] buffer, int offset, int size, SocketFlags socketFlags_, AsyncCallback callback, object state) {
			if(this.sendBuffer != null) {
				throw new Exception("Call out of sequence [BeginSend].");
			}
			this.trace.a("BeginSend");
			try {
				this.sendBuffer = buffer;
				this.sendOffset = offset;
				this.sendSize = size;
				IAsyncResult asyncResult = this.inner.b(buffer, offset, size, socketFlags_, callback, state);
				this.trace.b("BeginSend");
				return asyncResult;
			}
			catch(Exception exception) {
				this.sendBuffer = null;
				this.trace.a("BeginSend", exception);
				throw exception;
			}
		}

		public override void c(IAsyncResult asyncResult) {
			if(this.sendBuffer == null) {
				throw new Exception("Call out of sequence [EndSend].");
			}
			this.trace.a("EndSend");
			try {
				this.inner.c(asyncResult);
				// The size given to BeginSend is logged along with the whole saved segment,
				// because the inner EndSend returns no count.
				this.trace.b("EndSend", new string[]{"DataChunkSize", this.sendSize.ToString()});
				this.trace.a(this.sendBuffer, this.sendOffset, this.sendSize);
			}
			catch(Exception exception) {
				this.trace.a("EndSend", exception);
				throw exception;
			} finally {
				this.sendBuffer = null;
			}
		}

		public override void a(SocketShutdown how) {
			this.trace.a("Shutdown");
			try {
				this.inner.a(how);
				this.trace.b("Shutdown");
			}
			catch(Exception exception) {
				this.trace.a("Shutdown", exception);
				throw exception;
			}
		}

		public override void c() {
			this.trace.a("Close");
			try {
				this.inner.c();
				this.trace.b("Close");
			}
			catch(Exception exception) {
				this.trace.a("Close", exception);
				throw exception;
			}
		}

		/// <summary>
		/// From here on, calls are forwarded unchanged and leave no trace records.
		/// </summary>
		public override bool e() {
			bool result = this.inner.e();
			return result;
		}

		public override void a(bool value) {
			this.inner.a(value);
		}

		public override bool b() {
			bool result = this.inner.b();
			return result;
		}

		public override object a(SocketOptionLevel optionLevel, SocketOptionName optionName) {
			object result = this.inner.a(optionLevel, optionName);
			return result;
		}

		public override EndPoint d() {
			EndPoint result = this.inner.d();
			return result;
		}

		public override bool a(int microSeconds, SelectMode mode) {
			bool result = this.inner.a(microSeconds, mode);
			return result;
		}

		public override EndPoint a() {
			EndPoint result = this.inner.a();
			return result;
		}

		public override void a(SocketOptionLevel optionLevel, SocketOptionName optionName, int optionValue) {
			this.inner.a(optionLevel, optionName, optionValue);
		}

		public override void a(SocketOptionLevel optionLevel, SocketOptionName optionName, object optionValue) {
			this.inner.a(optionLevel, optionName, optionValue);
		}
	}
}
