/*
 * Sends ICMP echo requests and Wake-on-LAN magic packets, and turns incoming ICMP replies into
 * events for an owner object. a(host) builds a payload stamped with a sequence number and a
 * millisecond timestamp and sends it; when cy() is nonzero it then waits under the shared lock ah
 * while z() holds. The override a(type, code, data, ...) matches replies by sequence number,
 * records round-trip time and source, and forwards them to the owner. The sequenceNumber,
 * requestTime and unreachableCode fields are shared by the send and receive paths, so a request
 * sets them before its reply is handled.
 */
using nsoftware.core.j2cs;
using nsoftware.Sys.Internal.Private;
using System;
using System.Threading;

namespace nsoftware.core
{
	internal class ipw61ds : ipw61w
	{
		private int packetSize;
		private int unreachableCode;
		private int sequenceNumber;
		/// <summary>
		/// Holds the send timestamp in milliseconds until a reply arrives, then the elapsed
		/// milliseconds; it is zeroed when sending throws.
		/// </summary>
		private long requestTime;
		/// <summary>
		/// Performance-counter counts per millisecond, or zero when the frequency is unavailable,
		/// which makes GetTimestamp fall back to the clock.
		/// </summary>
		private long ticksPerMillisecond;
		private string responseSource;

		private ipw61aw owner;

		internal ipw61ds(object ownerObject, object lockObject) : base(null, lockObject)
		{
			if (ownerObject is ipw61aw)
			{
				owner = (ipw61aw)ownerObject;
			}
			packetSize = 64;
			sequenceNumber = 0;
			responseSource = "";
			unreachableCode = -1;
			c(8);
			((ipw61dr)this).h(true);
			ticksPerMillisecond = 0L;
			if (!CSystem.QueryPerformanceFrequency(ref ticksPerMillisecond))
			{
				ticksPerMillisecond = 0L;
			}
			// Example: a frequency of 10,000,000 counts per second gives 10,000 counts per
			// millisecond.
			ticksPerMillisecond /= 1000L;
		}

		/// <summary>
		/// Returns milliseconds on an arbitrary base: counter divided by counts per millisecond, or
		/// DateTime ticks (100 ns each) divided by 10,000. The two bases differ, so both ends of
		/// one measurement must come from the same branch.
		/// </summary>
		private long GetTimestamp()
		{
			long counter = 0L;
			long timestamp;
			if (ticksPerMillisecond != 0L && CSystem.QueryPerformanceCounter(ref counter))
			{
				timestamp = counter / ticksPerMillisecond;
			}
			else
			{
				timestamp = System.DateTime.Now.Ticks / 10000L;
			}
			return timestamp;
		}

		public void h()
		{
		}

		protected internal override j2cs.ipw61aa p(ipw61y packet)
		{
			j2cs.ipw61aa result = base.p(packet);
			return result;
		}

		internal int c()
		{
			int result = packetSize;
			return result;
		}

		internal void d(int value)
		{
			// Sizes below 16 are raised to 16 so the sequence number and timestamp fit.
			packetSize = value < 16 ? 16 : value;
		}

		internal void c(int value)
		{
			i(value);
		}

		internal int g()
		{
			int result = l();
			return result;
		}

		internal int d()
		{
			int result = sequenceNumber;
			return result;
		}

		internal void b(int value)
		{
			sequenceNumber = value;
		}

		internal string b()
		{
			string result = responseSource;
			return result;
		}

		internal int j()
		{
			int result = (int)requestTime;
			return result;
		}

		/// <summary>
		/// Builds a 102-byte Wake-on-LAN magic packet: six 0xFF bytes, then sixteen copies of the
		/// decoded address from offset 6. With a 6-byte address, 6 + 16 × 6 = 102 fills it exactly.
		/// </summary>
		internal void a(string host, string macAddress)
		{
			ipw61ao socket = new ipw61ao(null, ((ipw61ez)this).ah);
			byte[] packet = new byte[102];
			byte[] address = ipw61em.c(ipw61em.b(8, j2cs.ipw61aa.a(macAddress)));
			for (int index = 0; index < 6; index++)
			{
				packet[index] = 255;
			}
			for (int repeat = 0; repeat < 16; repeat++)
			{
				address.CopyTo(packet, 6 + repeat * address.Length);
			}
			socket.f(j2cs.ipw61aa.a(host));
			socket.ag(9);
			socket.c(true);
			socket.h(packet);
		}

		internal void a(string host)
		{
			try
			{
				try
				{
					ipw61ap buffer = new ipw61ap();
					responseSource = j2cs.ipw61aa.a(ipw61ez.r);
					// A null or empty host calls base.c(false) and returns without sending.
					if (string.IsNullOrEmpty(host))
					{
						base.c(false);
						return;
					}
					if (cy() != 0)
					{
						base.c(false);
						((ipw61dr)this).h(true);
					}
					int index;
					// With the default packetSize of 64 this adds 60 filler bytes of value 42.
					for (index = 0; index < packetSize - 4; index++)
					{
						buffer.a((byte)42);
					}
					f(j2cs.ipw61aa.a(host));
					if (cy() == 0 && !z())
					{
						((ipw61dr)this).h(false);
					}
					unreachableCode = -1;
					byte[] payload = buffer.f();
					requestTime = GetTimestamp();
					// The timestamp is added to the previous number and masked with 0x7FFFFFFF,
					// which keeps the result non-negative. For example, time 5000 and previous 7
					// give 5007.
					sequenceNumber = (int)(requestTime + sequenceNumber & 2147483647L);
					byte[] bytes = BitConverter.GetBytes(sequenceNumber);
					// Payload layout: bytes 0-3 hold the sequence number, bytes 4-11 the 8-byte
					// timestamp; the filler loop leaves packetSize - 4 bytes, so packetSize must
					// be at least 16 for both to fit.
					Array.Copy(bytes, 0, payload, 0, bytes.Length);
					bytes = BitConverter.GetBytes(requestTime);
					Array.Copy(bytes, 0, payload, 4, bytes.Length);
					if (!z())
					{
						base.c(true);
					}
					bv();
					base.a(payload);
					// When cy() is zero, the method returns right after sending without waiting
					// for a reply.
					if (cy() == 0)
					{
						return;
					}
					g(null);
					string message;
					object syncRoot;
					Monitor.Enter(syncRoot = ((ipw61ez)this).ah);
					try
					{
						// Repeats c0() under the lock ah until z() turns false.
						while (z())
						{
							c0();
						}
					}
					finally
					{
						Monitor.Exit(syncRoot);
					}
					// A code recorded by the reply handler is turned into an error object and
					// passed to g with code 127.
					if (unreachableCode != -1)
					{
						message = GetUnreachableMessage(unreachableCode);
						g(new ipw61dq(127, j2cs.ipw61aa.a(message)));
					}
				}
				catch (Exception)
				{
					// Zeroes requestTime so that j() reports no time for a failed send.
					requestTime = 0L;
					throw;
				}
			}
			finally
			{
				if (cy() != 0 && z())
				{
					base.c(false);
				}
				// Any error stored in fp is rethrown after cleanup, even when the try block
				// returned normally.
				if ((object)fp != null)
				{
					throw fp;
				}
			}
		}

		/// <summary>
		/// Codes 0 to 12 have fixed texts; any other code is formatted, so 13 gives "Destination
		/// unreachable: 13.".
		/// </summary>
		private string GetUnreachableMessage(int code)
		{
			string message;
			switch (code)
			{
				case 0:
				{
					message = "Network unreachable.";
					break;
				}
				case 1:
				{
					message = "Host unreachable.";
					break;
				}
				case 2:
				{
					message = "Protocol unreachable.";
					break;
				}
				case 3:
				{
					message = "Port unreachable.";
					break;
				}
				case 4:
				{
					message = "Fragmentation needed and DF is set.";
					break;
				}
				case 5:
				{
					message = "Source route failed.";
					break;
				}
				case 6:
				{
					message = "Destination network down.";
					break;
				}
				case 7:
				{
					message = "Destination host unknown.";
					break;
				}
				case 8:
				{
					message = "Source host isolated.";
					break;
				}
				case 9:
				{
					message = "Communication with destination network administratively prohibited.";
					break;
				}
				case 10:
				{
					message = "Communication with destination host administratively prohibited.";
					break;
				}
				case 11:
				{
					message = "Network unreachable for this type of service.";
					break;
				}
				case 12:
				{
					message = "Host unreachable for this type of service.";
					break;
				}
				default:
				{
					message = string.Format("Destination unreachable: {0}.", (object)code);
					break;
				}
			}
			return message;
		}

		public override void a(int type, int code, byte[] data, bool flag, string source)
		{
			int sequence = 0;
			int sentTime = 0;
			j2cs.ipw61aa status = j2cs.ipw61aa.a("");
			switch (type)
			{
				case 3:
				{
					// Messages shorter than 32 bytes cannot hold the sequence at offset 28, so
					// they are ignored.
					if (data.Length < 32)
					{
						return;
					}
					sequence = BitConverter.ToInt32(data, 28);
					if (cy() != 0 && sequence != sequenceNumber)
					{
						return;
					}
					unreachableCode = code;
					status = j2cs.ipw61aa.a(GetUnreachableMessage(unreachableCode));
					break;
				}
				case 8:
				case 0:
				{
					// Type 8 packets are processed only when gv is set.
					if (type == 8 && !gv)
					{
						return;
					}
					if (data.Length < 8)
					{
						return;
					}
					sequence = BitConverter.ToInt32(data, 0);
					if (cy() != 0 && sequence != sequenceNumber)
					{
						return;
					}
					// Reads bytes 4 to 7, which are the first four bytes of the timestamp written
					// at offset 4.
					sentTime = BitConverter.ToInt32(data, 4);
					status = j2cs.ipw61aa.a("OK");
					break;
				}
				default:
				{
					return;
				}
			}
			// requestTime changes here from send time to elapsed milliseconds. For example, a send
			// at 5000 and a reply at 5030 give 30.
			requestTime = (int)(GetTimestamp() - requestTime);
			a(sequence, j2cs.ipw61aa.a(source), status, (int)(GetTimestamp() - sentTime));
			responseSource = source;
			// Only when cy() is nonzero is the flag set by a() cleared here.
			if (cy() != 0)
			{
				base.c(false);
			}
		}

		/// <summary>
		/// Forwards to the owner; if the constructor got no ipw61aw, the event is dropped.
		/// </summary>
		public override void j(int code, j2cs.ipw61aa description)
		{
			if (owner != null)
			{
				owner.a(code, description);
			}
		}

		/// <summary>
		/// Forwards the reply to the owner; without an owner, nothing happens.
		/// </summary>
		public void a(int sequence, j2cs.ipw61aa source, j2cs.ipw61aa status, int time)
		{
			if (owner != null)
			{
				owner.a(sequence, source, status, time);
			}
		}
	}
}
