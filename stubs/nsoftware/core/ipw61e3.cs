// Stand-in for nsoftware.core.ipw61e3 (missing): the line-protocol client under the FTP engine
// (ipw61k) and its data connection (ipw61dy). It sends commands and reads reply lines (l), and
// moves the data of a transfer between the socket and the local file (m) from an offset (q).
using System;
using System.IO;
using System.Net.Sockets;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61e3 : ipw61cc
	{
		// The last reply line (null: none read yet).
		internal j2cs.ipw61aa l;
		// The local file and the offset an upload starts from.
		internal j2cs.ipw61aa m = ipw61ez.r;
		internal long q;
		private FileStream localFile;

		internal ipw61e3(object owner, object context) : base(owner, context)
		{
		}

		internal ipw61e3(object owner, Socket socket, object context) : base(owner, context)
		{
			Adopt(socket);
		}

		// LocalFile and LastReply.
		internal void ak(j2cs.ipw61aa file)
		{
			m = file == null ? ipw61ez.r : file;
		}

		internal j2cs.ipw61aa bp()
		{
			return m;
		}

		internal j2cs.ipw61aa b6()
		{
			return l == null ? ipw61ez.r : l;
		}

		// Reads the next reply line.
		internal virtual void a5()
		{
			l = j2cs.ipw61aa.a(ReadLine());
		}

		// Reads a reply line if one has arrived; otherwise l is null.
		internal void b4()
		{
			l = DataAvailable() ? j2cs.ipw61aa.a(ReadLine()) : null;
		}

		// Sends a command (if any) with the line end and reads the reply line.
		internal void h(j2cs.ipw61aa command, j2cs.ipw61aa lineEnd)
		{
			if (command != null)
				a8(j2cs.ipw61aa.a(command, lineEnd));
			a5();
		}

		// Sends text as it is.
		internal void a8(j2cs.ipw61aa text)
		{
			WriteBytes(nsoftware.core.j2cs.ipw61i.a(j2cs.ipw61aa.a(text)));
		}

		// Opens the local file for a download that starts at offset.
		internal void a(long offset)
		{
			try {
				string name = j2cs.ipw61aa.a(m);
				localFile = offset > 0 ? new FileStream(name, FileMode.OpenOrCreate, FileAccess.Write) : new FileStream(name, FileMode.Create, FileAccess.Write);
				if (offset > 0)
					localFile.Seek(offset, SeekOrigin.Begin);
			} catch (Exception ex) {
				throw new ipw61ca(145, j2cs.ipw61aa.a("Cannot open LocalFile: " + ex.Message));
			}
		}

		// Writes received data and a line end to the local file.
		internal void a(byte[] data, byte[] lineEnd)
		{
			localFile.Write(data, 0, data.Length);
			localFile.Write(lineEnd, 0, lineEnd.Length);
		}

		// Closes the local file.
		internal void b8()
		{
			if (localFile != null) {
				localFile.Close();
				localFile = null;
			}
		}

		internal void b9()
		{
			b8();
		}

		// Sends the local file from offset q (ascii: line ends as CRLF), reporting each piece.
		internal void a(int mode, bool ascii)
		{
			FileStream input;
			try {
				input = new FileStream(j2cs.ipw61aa.a(m), FileMode.Open, FileAccess.Read);
			} catch (Exception ex) {
				throw new ipw61ca(145, j2cs.ipw61aa.a("Cannot open LocalFile: " + ex.Message));
			}
			try {
				input.Seek(q, SeekOrigin.Begin);
				byte[] buffer = new byte[Math.Max(cp(), 512)];
				long total = q;
				int n;
				byte previous = 0;
				while ((n = input.Read(buffer, 0, buffer.Length)) > 0) {
					byte[] piece = new byte[n];
					Array.Copy(buffer, piece, n);
					if (ascii) {
						MemoryStream converted = new MemoryStream();
						foreach (byte b in piece) {
							if (b == 10 && previous != 13)
								converted.WriteByte(13);
							converted.WriteByte(b);
							previous = b;
						}
						piece = converted.ToArray();
					}
					WriteBytes(piece);
					total += n;
					a(total, piece);
				}
			} finally {
				input.Close();
			}
		}

		public override void b(byte[] data, bool eol)
		{
			t(data, eol);
		}

		// Reports an error of the current transfer through the Error event.
		internal void c(ipw61cs error)
		{
			r(error);
		}

		// Abort: wakes whoever waits for the current action.
		internal void a()
		{
			bx();
		}

		// Hooks for the engines: data, transfer progress, errors, connection status.
		public virtual void t(byte[] data, bool eol)
		{
		}

		public virtual void a(long count, byte[] data)
		{
		}

		public virtual void r(ipw61cs error)
		{
		}

		internal override void Dispose()
		{
			b8();
			base.Dispose();
		}
	}
}
