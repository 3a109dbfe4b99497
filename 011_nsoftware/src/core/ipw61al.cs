/*
 * Runs one TFTP transfer at a time over a UDP base class. A start call (j to download, p to
 * upload) enters the private a(int), which marks the mode under the shared lock ah, sends a read
 * or write request, then steps block by block: each packet goes out through a(bool), which blocks
 * until the receive callback h stores a matching reply. h and the sending thread share
 * receiveBuffer, receivedLength, opcode, blockNumber and replyReceived, so blockNumber must hold
 * the block number the next reply should carry before each send. Start, progress and end go to an
 * optional ipw61ew listener.
 */
namespace nsoftware.core {
	using nsoftware.core.j2cs;

	/* TFTP client as defined in rfc 1350: downloads a file from a TFTP server to a local file or to memory, or uploads a local file, in octet mode with 512 byte data blocks. */
	
	internal class ipw61al : ipw61ao {
	
	
	
		private const int defaultPort = 69;
		/// <summary>
		/// Transfer modes kept in transferMode: avs is idle, avt runs a read request (download) and
		/// avu a write request (upload).
		/// </summary>
		internal const int avs = 0;
		internal const int avt = 1;
		internal const int avu = 2;
		private const int headerSize = 4;
	
		private const int blockSize = 512;
		private const int packetSize = 512 + 4; /* maximum TFTP packet size */
	
	
	
	
		/// <summary>
		/// Holds the last accepted packet, copied in by h; 516 bytes fit the 4-byte header plus a
		/// full 512-byte block.
		/// </summary>
		private byte[] receiveBuffer = new byte[512 + 4];
	
		private int receivedLength;
		/// <summary>
		/// Source port of the server's first reply in the current transfer; while it is 0, h adopts
		/// the port of the next packet it accepts.
		/// </summary>
		private int transferPort;
		private ipw61ew listener;
	
		private byte[] sendBuffer = new byte[512 + 4];
	
		private int sendLength;
	
		private bool replyReceived;
		/// <summary>
		/// Block number the next reply must carry in bytes 2-3; h compares against it to decide
		/// whether a packet answers the current send.
		/// </summary>
		private int blockNumber;
	
		private int transferMode = avs;
		/// <summary>
		/// When empty, a download goes only to the listener and an upload is refused with 126.
		/// </summary>
		private nsoftware.core.j2cs.ipw61aa localFile = nsoftware.core.j2cs.ipw61aa.a("");
		private nsoftware.core.j2cs.ipw61aa remoteFile = nsoftware.core.j2cs.ipw61aa.a("");
		private nsoftware.core.j2cs.ipw61aa remoteAddress = nsoftware.core.j2cs.ipw61aa.a("");
		private int maxRetries = 3;
		private int serverPort = 69;
		private int timeout = 5;
		private int opcode = 0;
	
		/// <summary>
		/// The owner becomes the listener only if it is an ipw61ew; otherwise events are dropped.
		/// </summary>
		public ipw61al (object A_0, object A_1) : base(A_0, A_1) {
			if (A_0 is ipw61ew) {
				listener = (ipw61ew) A_0;
			}
			al(60);
		}
	
		public void j () {
			e(avt);
		}
	
		public void m () {
			e(avs);
		}
	
		public void p () {
			e(avu);
		}
	
		public void c (nsoftware.core.j2cs.ipw61aa file) {
			localFile = file != null ? file : ipw61ez.r;
		}
	
		public nsoftware.core.j2cs.ipw61aa d () {
			nsoftware.core.j2cs.ipw61aa value = localFile;
			return value;
		}
	
		public void b (nsoftware.core.j2cs.ipw61aa file) {
			remoteFile = file != null ? file : ipw61ez.r;
		}
	
		public nsoftware.core.j2cs.ipw61aa b () {
			nsoftware.core.j2cs.ipw61aa value = remoteFile;
			return value;
		}
	
		public void a (nsoftware.core.j2cs.ipw61aa host) {
			f(host);
	
			try {
				// The resolved address is kept as text so h can match incoming packets by sender;
				// a resolution failure becomes ipw61cs 102.
				remoteAddress = nsoftware.core.j2cs.ipw61aa.a(ipw61v.c(host).ToString());
			}
			catch (j2cs.ipw61f) {
				throw new ipw61cs(102);
			}
		}
	
		public nsoftware.core.j2cs.ipw61aa n () {
			nsoftware.core.j2cs.ipw61aa value;
			value = nsoftware.core.j2cs.ipw61aa.a(bb());
			return value;
		}
	
		public void b (int retries) {
			maxRetries = retries > 0 ? retries : 0;
		}
	
		public int k () {
			int value = maxRetries;
			return value;
		}
	
		public void d (int seconds) {
			timeout = seconds;
		}
	
		public int l () {
			int value = timeout;
			return value;
		}
	
		public void c (int port) {
			serverPort = port;
		}
	
		public int g () {
			int value = serverPort;
			return value;
		}
	
		public bool a () {
			bool value = transferMode == avs;
			return value;
		}
	
		public void e (int mode) {
			a(mode);
		}
	
		private void a (int mode) {
			if (mode == avs) {
				bx();
				return;
			}
	
			// The busy check and the mode change happen together under ah, so a second start fails
			// with 130 instead of sharing the buffers.
			lock (((ipw61ez)this).ah) {
				if (transferMode != avs) {
					throw new ipw61cn(130);
				}
				ap();
				transferMode = mode;
			}
	
			if (mode != avs) {
				// If socket setup fails the mode is put back to idle before rethrowing, so the
				// object is not left marked busy.
				try {
					ak(0);
					ag(serverPort);
					base.c(true);
				}
				catch {
					lock (((ipw61ez)this).ah) {
						transferMode = avs;
					}
					throw;
				}
			}
	
			ipw61ac output = null;
			ipw61ac input = null;
			try {
				switch (mode) {
					case (avt) : {
						transferPort = 0;
						// With a local file name the data is written to disk; with an empty one it
						// is only passed to the listener.
						if (localFile.d() > 0) {
							try {
								output = new nsoftware.core.j2cs.ipw61r(nsoftware.core.j2cs.ipw61aa.a(localFile));
							}
							catch (System.IO.IOException) {
								throw new ipw61cn(8127);
							}
						}
	
						// The server answers a read request with data block 1, so h accepts only a
						// reply carrying 1.
						blockNumber = 1;
						// make read request
						a(opRead);
						if (opcode != opData) {
							throw new ipw61cn(123);
						}
						c();
	
						// now ack data and receive the file
						for (;;) {
							if (base.e == 0L) {
								break;
							}
							int count = receivedLength - 4;
							byte[] data;
							if (output != null) {
								try {
									output.b(receiveBuffer, 4, count);
									// When writing to a file the listener gets ipw61ez.p instead
									// of a copy of the bytes.
									data = ipw61ez.p;
								}
								catch (System.IO.IOException) {
									throw new ipw61cn(128);
								}
							}
							else {
								data = new byte[count];
								nsoftware.core.j2cs.ipw61c.a(receiveBuffer, 4, data, 0, data.Length);
							}
							// Byte count so far: block 3 carrying 200 bytes gives 2 * 512 + 200 =
							// 1224.
							a((blockNumber - 1) * blockSize + count, data);
							// A block shorter than 512 bytes, even an empty one, is the last; its
							// ACK is sent without waiting because no more data follows.
							if (count < blockSize) {
								b(!waitForReply);
								break;
							}
							// b acknowledges the current block, advances blockNumber and waits, so
							// h only accepts the following block.
							b(waitForReply);
							if (opcode != opData) {
								throw new ipw61cn(123);
							}
							lock (((ipw61ez)this).ah) {
								c0();
							}
						}
						q();
						break;
					}
					case (avu) : {
						if (localFile.d() == 0) {
							throw new ipw61cn(126);
						}
						transferPort = 0;
						try {
							input = new nsoftware.core.j2cs.ipw61o(nsoftware.core.j2cs.ipw61aa.a(localFile));
						}
						catch (System.IO.IOException) {
							throw new ipw61cn(8127);
						}
						// The server confirms a write request with an ACK for block 0, which the
						// check below also verifies in bytes 2-3.
						blockNumber = 0;
						// make write request
						a(opWrite);
						if (opcode != opAck || (receiveBuffer[2] * 256 + receiveBuffer[3]) != 0) {
							throw new ipw61cn(125);
						}
						c();
	
						// now start writing file
						sendBuffer[0] = 0;
						sendBuffer[1] = opData;
	
						int length = blockSize;
						blockNumber = 1;
						// Stops after the first block shorter than 512 bytes: a 1024-byte file
						// goes out as blocks 1 and 2 full plus block 3 with 0 bytes.
						while (length == blockSize) {
							// Block number in big-endian order; each cast keeps the low 8 bits, so
							// block 300 becomes 1 and 44.
							sendBuffer[2] = (byte)(blockNumber / 256);
							sendBuffer[3] = (byte)(blockNumber % 256);
							try {
								// Reads repeat until 512 bytes are collected or the stream returns
								// -1, since one read may return fewer bytes.
								for (length = 0; length != blockSize;) {
									int read = input.a(sendBuffer, 4 + length, blockSize - length);
									if (read == -1) {
										break;
									}
									length += read;
								}
							}
							catch (System.IO.IOException) {
								throw new ipw61cn(129);
							}
							sendLength = 4 + length;
							// The ACK must carry this same block number, since blockNumber
							// advances only after the reply.
							a(waitForReply);
							if (opcode != opAck) {
								throw new ipw61cn(125);
							}
							byte[] sent = new byte[length];
							nsoftware.core.j2cs.ipw61c.a(sendBuffer, 4, sent, 0, sent.Length);
							a((blockNumber - 1) * blockSize + length, sent);
							blockNumber++;
						}
	
						q();
						break;
					}
				}
			}
			finally {
				// A close failure on the download file is reported as 128; one on the upload file
				// is ignored.
				if (output != null) {
					try {
						output.c();
					}
					catch (System.IO.IOException) {
						throw new ipw61cn(128);
					}
				}
				if (input != null) {
					try {
						input.c();
					}
					catch (System.IO.IOException) {
					}
				}
	
				base.c(false);
	
				// An exception stored in fp is rethrown after the mode is reset to idle.
				lock (((ipw61ez)this).ah) {
					transferMode = avs;
					if ((object)fp != null) {
						throw fp;
					}
				}
			}
		}
	
		public int h () {
			int value = transferMode;
			return value;
		}
	
		/// <summary>
		/// Builds a request as a two-byte opcode, the remote file name, a zero byte, the mode name
		/// and a closing zero byte, then sends it and waits. On an error reply the code from bytes
		/// 2-3 and the text from byte 4 up to the byte before the terminator go into exception 124.
		/// </summary>
		internal void a (byte request) {
			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = request;
	
			byte[] name = ipw61em.c(remoteFile);
			nsoftware.core.j2cs.ipw61c.a(name, 0, sendBuffer, sendLength, name.Length);
			sendLength += name.Length;
	
			sendBuffer[sendLength++] = 0;
	
			byte[] transferModeName = ipw61em.c(nsoftware.core.j2cs.ipw61aa.a( /* "octet" */ "\u006F\u0063\u0074\u0065\u0074"));
			nsoftware.core.j2cs.ipw61c.a(transferModeName, 0, sendBuffer, sendLength, transferModeName.Length);
			sendLength += transferModeName.Length;
	
			sendBuffer[sendLength++] = 0;
	
			a(waitForReply);
			if (opcode == opError) {
				int errorCode = ipw61em.e(receiveBuffer, 2, 2);
				throw new ipw61cn(124, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a( /* "Server error. [" */ "\u0053\u0065\u0072\u0076\u0065\u0072\u0020\u0065\u0072\u0072\u006F\u0072\u002E\u0020\u005B" + errorCode + "\u005D "), ipw61em.a(receiveBuffer, 4, receivedLength - 4 - 1)), nsoftware.core.j2cs.ipw61aa.a( /* "." */ "\u002E")));
			}
		}
	
		/// <summary>
		/// Builds a 4-byte ACK for the current blockNumber, then increments it so the next reply h
		/// accepts is the following data block. With wait false the ACK is sent once and no reply
		/// is checked.
		/// </summary>
		internal void b (bool wait) {
			sendLength = 0;
			sendBuffer[sendLength++] = 0;
			sendBuffer[sendLength++] = opAck;
			sendBuffer[sendLength++] = (byte)(blockNumber / 256);
			sendBuffer[sendLength++] = (byte)(blockNumber % 256);
	
			blockNumber++;
			a(wait);
	
			if (!wait) {
				// don't act on response
				return;
			}
			if (opcode == opError) {
				int errorCode = ipw61em.e(receiveBuffer, 2, 2);
				throw new ipw61cn(124, nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a(nsoftware.core.j2cs.ipw61aa.a( /* "Server error. [" */ "\u0053\u0065\u0072\u0076\u0065\u0072\u0020\u0065\u0072\u0072\u006F\u0072\u002E\u0020\u005B" + errorCode + "\u005D "), ipw61em.a(receiveBuffer, 4, receivedLength - 4)), nsoftware.core.j2cs.ipw61aa.a( /* "." */ "\u002E")));
			}
		}
	
		/// <summary>
		/// Each time the deadline passes the same packet is resent and a retry spent; with 3
		/// retries and 5 seconds the packet goes out four times and, without a reply, error 201
		/// follows right after the third resend, about 15 seconds after the first send.
		/// </summary>
		internal void a (bool wait) {
			try {
				int retries = maxRetries;
				// Cleared before sending so a reply from the previous step cannot satisfy this
				// wait.
				replyReceived = false;
				c(sendBuffer, 0, sendLength);
				i(true);
				if (!wait) {
					return;
				}
				long deadline = nsoftware.core.j2cs.ipw61c.a() + timeout * 1000;
				while (!replyReceived && retries > 0) {
					if ((object)fp != null) {
						throw fp;
					}
					lock (((ipw61ez)this).ah) {
						// Waits under ah; h signals the same object once a matching reply is
						// stored.
						am(timeout * 1000 + 1);
					}
					if (nsoftware.core.j2cs.ipw61c.a() >= deadline) {
						c(sendBuffer, 0, sendLength);
						deadline = nsoftware.core.j2cs.ipw61c.a() + timeout * 1000;
						retries--;
					}
				}
				if (!replyReceived) {
					throw new ipw61cs(201);
				}
			}
			finally {
				i(false);
			}
		}
	
		/// <summary>
		/// Called for each datagram: packets from other addresses are ignored, oversized ones are
		/// reported as error 122, and accepted ones are copied into receiveBuffer before the
		/// waiting sender is woken.
		/// </summary>
		public override void h (byte[] packet, nsoftware.core.j2cs.ipw61aa hostFrom, int portFrom) {
			if (!hostFrom.c(nsoftware.core.j2cs.ipw61aa.a(remoteAddress))) {
				// Packet not from the endPoint we are interested in
				return;
			}
	
			if (packet.Length > 512 + 4) {
				((ipw61dr)this).a(122, nsoftware.core.j2cs.ipw61aa.a( /* "Packet too large." */ "\u0050\u0061\u0063\u006B\u0065\u0074\u0020\u0074\u006F\u006F\u0020\u006C\u0061\u0072\u0067\u0065\u002E"));
			}
			else {
				if (transferPort != portFrom) {
					// use first response incase endPoint is sharing datagram socket
					if (transferPort != 0) {
						// Different port than the one we are communicating with
						return;
					}
					transferPort = portFrom;
					try {
						// A failure to switch the base to the adopted port is ignored and the
						// packet is still processed.
						ag(transferPort);
					}
					catch (ipw61cs ex) {}
				}
				receivedLength = packet.Length;
				nsoftware.core.j2cs.ipw61c.a(packet, 0, receiveBuffer, 0, receivedLength);
				opcode = ipw61em.e(receiveBuffer, 0, 2);
				// Only set replyReceived if we got a response for the current command
				// We still want to process the data though () i.e. if it is an error then we want to throw an exception
				replyReceived = opcode == opError || blockNumber == ipw61em.e(receiveBuffer, 2, 2);
				if (replyReceived) {
					i(false);
					// We want to wake up
					nsoftware.core.j2cs.ipw61q.a(((ipw61ez)this).ah);
				}
			}
		}
	
		/// <summary>
		/// c, a(int, byte[]), q and g forward to the listener under ah only while no exception is
		/// stored in fp.
		/// </summary>
		public virtual void c () {
			lock(((ipw61ez)this).ah) {
				if((object)fp == null && listener != null) {
					listener.b();
				}
			}
		}
	
		public virtual void a (int bytesTransferred, byte[] data) {
			lock(((ipw61ez)this).ah) {
				if((object)fp == null && listener != null) {
					listener.a(bytesTransferred, data);
				}
			}
		}
	
		public virtual void q () {
			lock(((ipw61ez)this).ah) {
				if((object)fp == null && listener != null) {
					listener.a();
				}
			}
		}
		
		public override void g (int A_0, nsoftware.core.j2cs.ipw61aa A_1) {
			lock(((ipw61ez)this).ah) {
				if((object)fp == null && listener != null) {
					listener.a(A_0, A_1);
				}
			}
		}
	
		/// <summary>
		/// Opcodes written to byte 1 of each outgoing packet and compared with bytes 0-1 of
		/// replies.
		/// </summary>
		private static bool waitForReply = true;
		private static byte opRead = 1;
		private static byte opWrite = 2;
		private static byte opData = 3;
		private static byte opAck = 4;
		private static byte opError = 5;
	}
}
