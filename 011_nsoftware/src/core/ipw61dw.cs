/*
 * Implements a Telnet client layer: the sending helpers wrap commands, option requests and
 * suboption payloads in IAC sequences, and t parses each received chunk with a byte state machine
 * that separates plain data from commands. Parsed pieces go through virtual event methods to an
 * optional ipw61b3 listener. Plain data is gathered into pending by a(int) and flushed by a()
 * before each command event, so data received ahead of a command is reported first. With
 * passThrough set, received bytes go to the data event unparsed.
 */
namespace nsoftware.core {
	using nsoftware.core.j2cs;

	internal class ipw61dw : ipw61e3 {
	
	
		internal const int ave = 4000;
		public const int avf = 191;
		public const int avg = 4001;
	
		private static byte iac = unchecked((byte)0xFF); /* IAC (interpret as command) */
		private static byte doOption = unchecked((byte)0xFD); /* DO option */
		private static byte dontOption = unchecked((byte)0xFE); /* DONT option */
		private static byte willOption = unchecked((byte)0xFB); /* WILL option */
		private static byte wontOption = unchecked((byte)0xFC); /* WONT option */
		private static byte subBegin = unchecked((byte)0xFA); /* SB (suboption begin) */
		private static byte subEnd = unchecked((byte)0xF0); /* SE (suboption end) */
	
	
		private const int stateData = 1;
		private const int stateCommand = 2;
		private const int stateSubnegotiation = 3;
		private const int stateSubnegotiationCommand = 4;
		private const int stateDo = 5;
		private const int stateDont = 6;
		private const int stateWill = 7;
		private const int stateWont = 8;
	
		internal const int l = 23;
		internal const int m = 992;
	
	
		/// <summary>
		/// Start and length of the current run of plain bytes inside buffer, the chunk being
		/// parsed.
		/// </summary>
		private int dataStart;
		private int dataLength;
	
		/// <summary>
		/// Bytes collected but not yet reported; holds a partial suboption payload across chunks.
		/// </summary>
		private byte[] pending;
		private byte[] buffer;
	
		private int state = stateData;
		private bool passThrough = false;
	
		private ipw61b3 listener = null;
	
		/// <summary>
		/// Default port is m when the owner is an ipw61ec and l otherwise; a failure setting it is
		/// ignored.
		/// </summary>
		public ipw61dw (object A_0, object A_1) : base(A_0, A_1) {
	
			if (A_0 is ipw61b3) {
				listener = (ipw61b3) A_0;
			}
	
			try {
				ap(A_0 is ipw61ec ? m : l);
			} catch (ipw61cs ex) {
			}
	
		}
	
		public void a (nsoftware.core.j2cs.ipw61aa host) {
			be(host);
			base.e(true);
		}
	
		internal void ap() {
			base.ap();
			bw();
		}
	
		public void a (byte[] data, int offset, int length) {}
	
		public void a (byte command, byte option) {
			byte[] bytes = {iac, (byte)command, (byte)option};
			base.h(bytes);
		}
	
		public void a (bool value) {
			passThrough = value;
		}
	
		public bool b () {
			bool value = passThrough;
			return value;
		}
	
		/// <summary>
		/// Sends the bytes as given; this method adds no IAC bytes.
		/// </summary>
		public void e (byte[] data) {
			base.h(data);
		}
	
		/// <summary>
		/// Sends IAC followed by the low 8 bits of command.
		/// </summary>
		public void h (int command) {
			byte[] bytes = {iac, (byte)command};
			base.h(bytes);
		}
	
		/// <summary>
		/// k, j, i and g send DO, DONT, WILL and WONT for an option.
		/// </summary>
		public void k (int option) {
			a(doOption, (byte)option);
		}
	
		public void j (int option) {
			a(dontOption, (byte)option);
		}
	
		public void i (int option) {
			a(willOption, (byte)option);
		}
	
		public void g (int option) {
			a(wontOption, (byte)option);
		}
	
		public void b (byte[] data) {
			b(data, 0, data.Length);
		}
	
		/// <summary>
		/// Frames the payload between IAC SB and IAC SE; the payload itself goes out through c.
		/// </summary>
		public void b (byte[] data, int offset, int length) {
	
			byte[] begin = {iac, subBegin};
			base.h(begin);
	
			c(data, offset, length);
	
			byte[] end = {iac, subEnd};
			base.h(end);
	
		}
	
	
		/// <summary>
		/// Appends the run buffer[dataStart, dataStart + dataLength) to pending, leaving extra free
		/// bytes at the end. With 3 pending bytes, a 5-byte run and extra 1, the new array has 9
		/// bytes and the caller fills the last. With nothing pending and run plus extra empty,
		/// pending stays null.
		/// </summary>
		private void a (int extra) {
			byte[] tmp = null;
	
			if (pending != null) {
				tmp = new byte[pending.Length + dataLength + extra];
				nsoftware.core.j2cs.ipw61c.a(pending, 0, tmp, 0, pending.Length);
				nsoftware.core.j2cs.ipw61c.a(buffer, dataStart, tmp, pending.Length, dataLength);
			}
			else if ((dataLength + extra) > 0) {
				tmp = new byte[dataLength + extra];
				nsoftware.core.j2cs.ipw61c.a(buffer, dataStart, tmp, 0, dataLength);
			}
	
			pending = tmp;
		}
	
		/// <summary>
		/// Reports the current run and any pending bytes as one data event.
		/// </summary>
		private void a () {
			a(0);
			if (pending != null) {
				d(pending);
				pending = null;
			}
		}
	
		/// <summary>
		/// This method scans one received chunk. The parse state persists across calls, so a
		/// command split between chunks still completes. Collected plain data only covers bytes of
		/// the current chunk, while a partial suboption payload is carried into the next chunk.
		/// </summary>
		public override void t (byte[] data, bool flag) {
			// A partial suboption payload from the last chunk is kept; other leftovers were
			// already flushed at the end of the previous call.
			dataLength = dataStart = 0;
			if (state != stateSubnegotiation && state != stateSubnegotiationCommand) {
				pending = null;
			}
	
			buffer = data;
			for (int i = 0; i < data.Length; i++) {
				if (passThrough) {
					// Bytes from the start of the unreported run to the end of the chunk are
					// delivered raw and parsing stops.
					byte[] rest = new byte[data.Length - dataStart];
					nsoftware.core.j2cs.ipw61c.a(data, dataStart, rest, 0, rest.Length);
					d(rest);
					return;
				}
	
				byte value = data[i];
				switch (state) {
					case (stateData) : {
						if (value == iac) {
							state = stateCommand;
						}
						else {
							dataLength++;
						}
						break;
					}
					case (stateCommand): {
						// IAC IAC is an escaped 0xFF data byte: the run plus one 0xFF go into
						// pending and a new run starts after it.
						if (value == iac) {
							a(1);
							pending[pending.Length - 1] = iac;
							dataStart = i + 1;
							dataLength = 0;
							state = stateData;
						}
						else {
							// Data collected so far is reported before the command is handled.
							a();
							if (value == doOption) {
								state = stateDo;
							}
							else if (value == dontOption) {
								state = stateDont;
							}
							else if (value == willOption) {
								state = stateWill;
							}
							else if (value == wontOption) {
								state = stateWont;
							}
							else if (value == subBegin) {
								dataStart = i + 1;
								dataLength = 0;
								state = stateSubnegotiation;
							}
							else {
								// Any other byte is a single-byte command passed to c.
								c(value);
								dataStart = i + 1;
								dataLength = 0;
								state = stateData;
							}
						}
						break;
					}
					case (stateDo) : {
						// The byte after DO, DONT, WILL or WONT is the option code; each kind has
						// its own event, and data collection restarts after it.
						e((int)value);
						dataStart = i + 1;
						dataLength = 0;
						state = stateData;
						break;
					}
					case (stateDont) : {
						f(value);
						dataStart = i + 1;
						dataLength = 0;
						state = stateData;
						break;
					}
					case (stateWill) : {
						b((int)value);
						dataStart = i + 1;
						dataLength = 0;
						state = stateData;
						break;
					}
					case (stateWont) : {
						d((int)value);
						dataStart = i + 1;
						dataLength = 0;
						state = stateData;
						break;
					}
					case (stateSubnegotiation): {
						// Suboption payload bytes are counted into the run like plain data.
						if (value == iac) {
							state = stateSubnegotiationCommand;
						}
						else {
							dataLength++;
						}
						break;
					}
					case (stateSubnegotiationCommand): {
						// IAC IAC inside a suboption adds one 0xFF to the payload.
						if (value == iac) {
							a(1);
							pending[pending.Length - 1] = iac;
							dataStart = i + 1;
							dataLength = 0;
							state = stateSubnegotiation;
						}
						else if (value == subEnd) {
							a(0);
							if (pending != null) {
								a(pending);
								pending = null;
							}
							dataStart = i + 1;
							dataLength = 0;
							state = stateData;
						}
						else {
							// Any other byte after IAC in a suboption is reported as error avg and
							// the rest of the chunk is not parsed.
							c(new ipw61cs(avg, nsoftware.core.j2cs.ipw61aa.a( /* "Invalid server response." */ "\u0049\u006E\u0076\u0061\u006C\u0069\u0064\u0020\u0073\u0065\u0072\u0076\u0065\u0072\u0020\u0072\u0065\u0073\u0070\u006F\u006E\u0073\u0065\u002E")));
							return;
						}
						break;
					}
				}
			}
	
			// Inside a suboption the run stays in pending for the next chunk; otherwise data is
			// flushed now.
			if (state == stateSubnegotiation || state == stateSubnegotiationCommand) {
				a(0);
			}
			else {
				a();
			}
		}
	
		public virtual void c (int command) {
			if (listener != null) {
				listener.a(command);
			}
		}
	
		public override void d (int A_0, nsoftware.core.j2cs.ipw61aa A_1) {
			if (listener != null) {
				listener.a(A_0, A_1);
			}
		}
	
		/// <summary>
		/// The last argument is not passed to the listener.
		/// </summary>
		public override void a (nsoftware.core.j2cs.ipw61aa A_0, int A_1, nsoftware.core.j2cs.ipw61aa A_2, nsoftware.core.j2cs.ipw61aa A_3) {
			if (listener != null) {
				listener.a(A_0, A_1, A_2);
			}
		}
	
		public override void b (int A_0, nsoftware.core.j2cs.ipw61aa A_1) {
			if (listener != null) {
				listener.b(A_0, A_1);
			}
		}
	
		public virtual void d (byte[] data) {
			if (listener != null) {
				listener.a(data);
			}
		}
	
		public virtual void e (int option) {
			if (listener != null) {
				listener.b(option);
			}
		}
	
		public virtual void f (int option) {
			if (listener != null) {
				listener.c(option);
			}
		}
	
		/// <summary>
		/// Passes the error's c() and a() values to the listener.
		/// </summary>
		public override void r (ipw61cs A_0) {
			if (listener != null) {
				listener.c(A_0.c(), A_0.a());
			}
		}
	
		public override void bu () {
			// Base handling runs before the listener is notified.
			base.bu();
			if (listener != null) {
				listener.a();
			}
		}
	
		public virtual void a (byte[] data) {
			if (listener != null) {
				listener.b(data);
			}
		}
	
		public virtual void b (int option) {
			if (listener != null) {
				listener.d(option);
			}
		}
	
		public virtual void d (int option) {
			if (listener != null) {
				listener.e(option);
			}
		}
	}
}
