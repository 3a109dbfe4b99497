// Stand-in for nsoftware.core.ipw61c7 (missing): the engine of the Filemailer component, the SMTP
// engine (ipw61c9) with file attachments. With attachments the message is multipart/mixed: the
// text, then each file in base64 (RFC 2045, 2046, 2183). It reports through ipw61bx.
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Filemailer: ConnectionStatus, EndTransfer, Error, PITrail, StartTransfer, Transfer.
	internal interface ipw61bx
	{
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void a();
		void a(int errorCode, j2cs.ipw61aa description);
		void b(int direction, j2cs.ipw61aa message);
		void b();
		void a(long bytesTransferred);
	}

	internal class ipw61c7 : ipw61c9
	{
		protected readonly ArrayList attachments = new ArrayList();
		private string boundary;

		internal ipw61c7(object owner, object context) : base(owner, context)
		{
		}

		// AttachmentCount (a larger count adds empty names, a smaller one drops the last),
		// AddAttachment and Attachments[index].
		internal int a() { return attachments.Count; }
		internal void d(int count) { Resize(attachments, count); }
		internal void a(j2cs.ipw61aa file) { attachments.Add(j2cs.ipw61aa.a(file)); }
		internal new j2cs.ipw61aa b(int index) { return j2cs.ipw61aa.a((string)attachments[Check(attachments, index)]); }
		internal void c(int index, j2cs.ipw61aa file) { attachments[Check(attachments, index)] = j2cs.ipw61aa.a(file); }

		protected static void Resize(ArrayList list, int count)
		{
			if (count < 0)
				throw new ipw61cs(201, j2cs.ipw61aa.a("Invalid count: " + count));
			while (list.Count < count)
				list.Add("");
			if (list.Count > count)
				list.RemoveRange(count, list.Count - count);
		}

		protected static int Check(ArrayList list, int index)
		{
			if (index < 0 || index >= list.Count)
				throw new ipw61cs(201, j2cs.ipw61aa.a("Index out of range: " + index));
			return index;
		}

		protected override string ContentHeaders()
		{
			if (attachments.Count == 0)
				return "";
			boundary = NewBoundary();
			return "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n";
		}

		protected override string Body()
		{
			if (attachments.Count == 0)
				return base.Body();
			return Multipart(boundary, new string[] { TextPart("text/plain", messageText) }, attachments);
		}

		protected static string NewBoundary()
		{
			return "----=_Part_" + Guid.NewGuid().ToString("N");
		}

		// A text part: its headers, a blank line and the text (in base64 when not plain ASCII).
		protected static string TextPart(string type, string text)
		{
			byte[] data = nsoftware.core.j2cs.ipw61i.a(text);
			bool ascii = Array.TrueForAll(data, delegate(byte b) { return b < 128; });
			return "Content-Type: " + type + "; charset=\"" + (ascii ? "us-ascii" : nsoftware.core.j2cs.ipw61i.Text.WebName) + "\"\r\n"
				+ "Content-Transfer-Encoding: " + (ascii ? "7bit" : "base64") + "\r\n\r\n"
				+ (ascii ? text : Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks));
		}

		// A file's part in base64 (extra headers such as a Content-ID may be given).
		protected static string FilePart(string path, string type, string disposition, string extraHeaders)
		{
			string name = Path.GetFileName(path);
			return "Content-Type: " + type + "; name=\"" + name + "\"\r\n"
				+ "Content-Transfer-Encoding: base64\r\n"
				+ "Content-Disposition: " + disposition + "; filename=\"" + name + "\"\r\n" + extraHeaders + "\r\n"
				+ Convert.ToBase64String(ReadFile(path), Base64FormattingOptions.InsertLineBreaks);
		}

		// The body of a multipart entity: the parts given, then each file of attachments.
		protected static string Multipart(string boundary, string[] parts, ArrayList attachments)
		{
			StringBuilder body = new StringBuilder("This is a multi-part message in MIME format.\r\n");
			foreach (string part in parts)
				body.Append("\r\n--").Append(boundary).Append("\r\n").Append(part);
			foreach (string file in attachments)
				body.Append("\r\n--").Append(boundary).Append("\r\n").Append(FilePart(file, "application/octet-stream", "attachment", ""));
			return body.Append("\r\n--").Append(boundary).Append("--\r\n").ToString();
		}

		protected override void Report(int what, string text, long number)
		{
			ipw61bx sink = context as ipw61bx;
			if (sink == null)
				return;
			switch (what) {
			case StatusEvent:
				string[] parts = text.Split('\n');
				sink.a(j2cs.ipw61aa.a(parts[0]), (int)number, j2cs.ipw61aa.a(parts[1]));
				break;
			case StartEvent: sink.b(); break;
			case TransferEvent: sink.a(number); break;
			case EndEvent: sink.a(); break;
			case TrailEvent: sink.b((int)number, j2cs.ipw61aa.a(text)); break;
			}
		}
	}
}
