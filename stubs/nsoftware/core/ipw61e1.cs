// Stand-in for nsoftware.core.ipw61e1 (missing): the library's MIME engine, here as far as the
// Webupload engine (ipw61d9) uses it: a multipart message of parts, each with
// its headers (or a content type and disposition), its data or the file it is read from, written to
// the file that Message names (action 3) under a boundary of its own; action 5 resets it. With the
// headers off (a(false)), the file holds the body alone, as an HTTP request sends it after its
// Content-Type header. Progress of the encoding goes to ac(int), which the progress stream ipw61o
// calls; this stand-in writes at once and reports none.
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61e1
	{
		private class Part
		{
			internal byte[] data = new byte[0];
			internal string file = "";
			internal string headers = "";
			internal string contentType = "";
			internal string disposition = "";
			internal int encoding;
		}

		private readonly ArrayList parts = new ArrayList();
		private readonly string boundary = "boundary" + Guid.NewGuid().ToString("N");
		private byte[] message = new byte[0];
		private bool withHeaders = true;

		internal ipw61e1(object owner, object context)
		{
		}

		// Whether the encoded message starts with its own headers.
		internal void a(bool value)
		{
			withHeaders = value;
		}

		// Message: with action 3, the name of the file the message is written to.
		internal void a(byte[] value)
		{
			message = value == null ? new byte[0] : value;
		}

		// The boundary between the parts.
		internal j2cs.ipw61aa l()
		{
			return j2cs.ipw61aa.a(boundary);
		}

		// The number of parts.
		internal void w(int count)
		{
			while (parts.Count > Math.Max(count, 0))
				parts.RemoveAt(parts.Count - 1);
			while (parts.Count < count)
				parts.Add(new Part());
		}

		private Part P(int index)
		{
			if (index < 0 || index >= parts.Count)
				throw new ipw61cs(158, j2cs.ipw61aa.a("Invalid part index."));
			return (Part)parts[index];
		}

		// A part's data, file, headers, content type, disposition and transfer encoding (0 7bit,
		// 4 binary: both are written as they are).
		internal void a(int index, byte[] data) { P(index).data = data == null ? new byte[0] : data; }
		internal void c(int index, j2cs.ipw61aa file) { P(index).file = j2cs.ipw61aa.a(file); }
		internal void b(int index, j2cs.ipw61aa headers) { P(index).headers = j2cs.ipw61aa.a(headers); }
		internal void e(int index, j2cs.ipw61aa type) { P(index).contentType = j2cs.ipw61aa.a(type); }
		internal void a(int index, j2cs.ipw61aa disposition) { P(index).disposition = j2cs.ipw61aa.a(disposition); }
		internal void b(int index, int encoding) { P(index).encoding = encoding; }

		// Progress of an encoding, in percent.
		internal virtual void ac(int percent)
		{
		}

		// Action: 3 encodes the message to the file Message names, 5 resets.
		internal void v(int action)
		{
			if (action == 5) {
				parts.Clear();
				message = new byte[0];
				return;
			}
			if (action != 3)
				return;
			using (FileStream output = new FileStream(j2cs.ipw61i.a(message), FileMode.Create)) {
				if (withHeaders)
					Write(output, "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
				foreach (Part part in parts) {
					string headers = part.headers;
					if (headers.Length == 0) {
						if (part.disposition.Length > 0)
							headers += "Content-Disposition: " + part.disposition + (part.file.Length > 0 ? "; filename=\"" + Path.GetFileName(part.file) + "\"" : "") + "\r\n";
						if (part.contentType.Length > 0)
							headers += "Content-Type: " + part.contentType + "\r\n";
					}
					Write(output, "--" + boundary + "\r\n" + headers + "\r\n");
					byte[] data = part.file.Length > 0 ? File.ReadAllBytes(part.file) : part.data;
					output.Write(data, 0, data.Length);
					Write(output, "\r\n");
				}
				Write(output, "--" + boundary + "--\r\n");
			}
		}

		private static void Write(Stream output, string text)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			output.Write(data, 0, data.Length);
		}
	}
}
