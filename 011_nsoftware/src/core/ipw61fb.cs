/*
 * Runs one RCP file transfer at a time on the ipw61dh base. j() and l() start operations 1 and 2
 * through c(int) and a(int), while k() passes 0, which only calls bx(). Operation 1 expects a "C"
 * reply carrying a byte count, and t() then writes that many received bytes to a file opened on
 * bp(). Operation 2 opens base.m and sends a "C" line built from fileMode, sourceFile.n() and
 * remoteFile. transferState, checked under a lock on ah, keeps transfers from overlapping.
 */
using System;
using System.Net.Sockets;
using System.IO;

using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.core {
	internal class ipw61fb : ipw61dh {
		internal const int amq = 0;

		internal const int amr = 1;

		internal const int ams = 2;

		internal const int amt = 0;

		internal const int e = 1;

		ipw61ey eventSink;

		public ipw61fb(Object owner, Object context) : base(context) {
			if (owner is ipw61ey) eventSink = (ipw61ey) owner;
		}

		private global::nsoftware.core.j2cs.ipw61r localFile;

		private ipw61aa fileMode = ipw61aa.a("0600");

		/// <summary>
		/// -1 means no byte count has been parsed yet, and t() hands data to base.t. Otherwise this
		/// holds the bytes still to be written.
		/// </summary>
		private int bytesRemaining = 0;

		private ipw61aa remoteFile = ipw61aa.a("");

		private ipw61ap responseBuffer = new ipw61ap();

		private int serviceType = 0;

		public void j()
		{
			c(1);
		}

		public void k()
		{
			c(0);
		}

		public void l()
		{
			c(2);
		}

		/// <summary>
		/// 0 when idle, otherwise the operation in progress; a() is true only at 0.
		/// </summary>
		private int transferState = 0;

		public int g()
		{
			int result = transferState;
			return result;
		}

		public ipw61aa h()
		{
			ipw61aa result = fileMode;
			return result;
		}

		public void d(ipw61aa value)
		{
			fileMode = value != null?value:ipw61ez.r;
			return;
		}

		public ipw61aa b()
		{
			ipw61aa result = remoteFile;
			return result;
		}

		public void a(ipw61aa value)
		{
			remoteFile = value != null?value:ipw61ez.r;
			return;
		}

		public ipw61aa m()
		{
			ipw61aa result = q();
			return result;
		}

		public void b(ipw61aa value)
		{
			h(value);
			return;
		}

		public ipw61aa d()
		{
			ipw61aa result = n();
			return result;
		}

		public void c(ipw61aa value)
		{
			f(value);
			return;
		}

		public int c()
		{
			int result = serviceType;
			return result;
		}

		/// <summary>
		/// 0 calls ap(512) and 1 calls ap(514), the codes ipw61eo and ipw61d1 pass in their
		/// constructors. Other values throw ipw61cs(202) and leave serviceType unchanged.
		/// </summary>
		public void b(int value)
		{
			int type = value;
			switch(type)
			{
				case 0:
					ap(512);
					break;

				case 1:
					ap(514);
					break;

				default:
					throw new ipw61cs(202);
			}
			serviceType = value;
		}

		public bool a()
		{
			bool result = transferState == 0;
			return result;
		}

		public void c(int operation)
		{
			a(operation);
		}

		private void a(int operation)
		{
			if(operation == 0)
			{
				bx();
				return;
			}
			// The check and the store of transferState share one lock, so a second caller during a
			// transfer gets ipw61b4(305).
			lock(((ipw61ez) this).ah)
			{
				if(transferState != 0)
				{
					throw new ipw61b4(305);
				}
				ap();
				transferState = operation;
			}
			int sizeStart = 0;
			int sizeEnd = 0;
			ipw61x sourceFile = null;
			ipw61cs pendingError = null;
			try
			{
				if(bp().d() == 0)
				{
					throw new ipw61b4(306);
				}
				if(remoteFile.d() == 0)
				{
					throw new ipw61b4(307);
				}
				responseBuffer.c();
				j(ipw61ez.x);
				bytesRemaining = -1;
				switch(operation)
				{
					case 1:
					{
						a((ipw61aa.a(ipw61aa.a(""), remoteFile)), (false));
						((ipw61e3) this).g(ipw61dh.mm);
						// g(mm) runs a second time when l starts with "D", and l must then start
						// with "C".
						if(((ipw61e3) this).l.g("D"))
						{
							((ipw61e3) this).g(ipw61dh.mm);
						}
						if(!((ipw61e3) this).l.g("C"))
						{
							throw new ipw61b4(9311, (ipw61aa.a(ipw61aa.a("RCP protocol error. "), (((ipw61e3) this).l.g((ipw61aa.a(ipw61dh.ml))) ? ((ipw61e3) this).l : responseBuffer.a()))));
						}
						// The count lies between the first two spaces: in "C0644 1024 name"
						// sizeStart is 6, sizeEnd is 10 and bytesRemaining becomes 1024.
						sizeStart = ((ipw61e3) this).l.b(' ') + 1;
						sizeEnd = ((ipw61e3) this).l.b(' ', sizeStart);
						try
						{
							bytesRemaining = System.Int32.Parse(((ipw61e3) this).l.a(sizeStart, sizeEnd));
						}
						catch(System.Exception)
						{
							throw new ipw61b4(9311, (ipw61aa.a("RCP protocol error. Invalid server response")));
						}
						try
						{
							// An IOException while opening becomes error 304 passed to g.
							localFile = new ipw61r((ipw61aa.a(bp())));
						}
						catch(System.IO.IOException)
						{
							((ipw61b7) this).g(new ipw61a(304, (ipw61aa.a(ipw61aa.a(ipw61aa.a("Cannot write to file \""), bp()), (ipw61aa.a("\"."))))));
						}
						j(ipw61ez.p);
						((ipw61cc) this).h(ipw61dh.mm);
						((ipw61cc) this).g(true);
						b8();
						break;
					}
					case 2:
					{
						a((ipw61aa.a(ipw61aa.a(""), remoteFile)), (false));
						sourceFile = new ipw61x((ipw61aa.a(base.m)));
						if(sourceFile == null)
						{
							throw new ipw61a(305, (ipw61aa.a(ipw61aa.a(ipw61aa.a("Could not open file \""), base.m), (ipw61aa.a("\".")))));
						}
						j(ipw61dh.mm);
						((ipw61e3) this).g((ipw61em.c((ipw61aa.a(ipw61aa.a(ipw61aa.a(ipw61aa.a(ipw61aa.a(ipw61aa.a(ipw61aa.a("C"), fileMode), (ipw61aa.a(" "))), (ipw61aa.a(ipw61aa.a((Object) sourceFile.n())))), (ipw61aa.a(" "))), remoteFile), ipw61ez.t)))));
						if(((ipw61e3) this).l.d() > 0)
						{
							throw new ipw61b4(9311, (ipw61aa.a(ipw61aa.a(ipw61aa.a("RCP protocol error. "), ((ipw61e3) this).l), (ipw61aa.a(".")))));
						}
						ak(1);
						base.e(false);
						break;
					}
				}
			}
			catch(ipw61cs error)
			{
				((ipw61b7) this).g(error);
			}
			finally
			{
				// Text left in base.l after either operation is reported as error 311.
				if(base.l.d() > 0)
				{
					((ipw61b7) this).g(new ipw61b4(311, (ipw61aa.a(ipw61aa.a(ipw61aa.a("RCP protocol error. "), base.l), (ipw61aa.a("."))))));
				}
				lock(((ipw61ez) this).ah)
				{
					if(localFile != null)
					{
						try
						{
							localFile.c();
						}
						catch(System.IO.IOException)
						{
							((ipw61b7) this).g(new ipw61a(304, (ipw61aa.a("Cannot write to local file."))));
						}
					}
					// The error held in fp is rethrown only after a(false, false), transferState =
					// 0 and bw() have run, so the object is idle when the caller sees the error.
					pendingError = ((ipw61cc) this).fp;
					((ipw61cc) this).a((false), false);
					transferState = 0;
					bw();
					if(pendingError != null)
					{
						throw pendingError;
					}
				}
			}
		}

		public override void d(int code, ipw61aa text)
		{
			if(eventSink != null)
			{
				eventSink.a(code, text);
			}
			return;
		}

		public override void a(ipw61aa source, int code, ipw61aa text, ipw61aa detail)
		{
			if(eventSink != null)
			{
				eventSink.a(source, code, text);
			}
			return;
		}

		public override void b(int code, ipw61aa text)
		{
			if(eventSink != null)
			{
				eventSink.b(code, text);
			}
			return;
		}

		public override void t(byte[] data, bool isFinal)
		{
			if(bytesRemaining == -1)
			{
				base.t(data, isFinal);
				return;
			}
			try
			{
				// At most bytesRemaining bytes of the chunk are written, so data past the
				// announced count does not reach the file.
				localFile.b(data, 0, data.Length < bytesRemaining ? data.Length : bytesRemaining);
			}
			catch(System.IO.IOException)
			{
				((ipw61b7) this).g(new ipw61a(304, (ipw61aa.a("Cannot write to file."))));
				try
				{
					((ipw61cc) this).a((false), false);
				}
				catch(ipw61cs)
				{
				}
				return;
			}
			bytesRemaining = bytesRemaining - data.Length;
			// Once the count is reached, h(mm) and base.e(false) run with their ipw61cs errors
			// ignored. With 100 bytes left and a 150-byte chunk, 100 bytes are written and
			// bytesRemaining becomes -50.
			if(bytesRemaining <= 0)
			{
				try
				{
					((ipw61cc) this).h(ipw61dh.mm);
				}
				catch(ipw61cs)
				{
				}
				try
				{
					base.e(false);
				}
				catch(ipw61cs)
				{
				}
			}
			return;
		}

		/// <summary>
		/// Data from this callback goes to responseBuffer, which operation 1 quotes in its error
		/// when l does not match ipw61dh.ml.
		/// </summary>
		public override void a(byte[] data, bool isFinal)
		{
			responseBuffer.e(data);
		}
	}

}
