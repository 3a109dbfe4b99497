// Stand-in for the library's Mime component (nsoftware.BribeNex.Mime), absent from the vendored
// part: it decodes a whole message (MessageHeaders and Message) into its parts, each with its
// headers, content type and parameters, disposition, file name and decoded body. Written from
// the calls in 002's EmailManager.DecodeMIME; the decoding uses the codec engine (ipw61bh) and
// the header parser (ipw61ea) of this library.
using System;
using System.Collections;
using nsoftware.core;
using nsoftware.core.j2cs;
using ipw61aa = nsoftware.core.j2cs.ipw61aa;

namespace nsoftware.BribeNex
{
	public class Mime
	{
		private string messageHeaders = "";
		private string message = "";
		private readonly ArrayList parts = new ArrayList();

		public Mime()
		{
		}

		// The header block of the message.
		public string MessageHeaders
		{
			get { return messageHeaders; }
			set { messageHeaders = value == null ? "" : value; }
		}

		// The message body (or the whole message when MessageHeaders is empty).
		public string Message
		{
			get { return message; }
			set { message = value == null ? "" : value; }
		}

		public int PartCount
		{
			get { return parts.Count; }
		}

		public PartStringIndexer PartContentType { get { return new PartStringIndexer(this, 0); } }
		public PartStringIndexer PartContentTypeAttr { get { return new PartStringIndexer(this, 1); } }
		public PartStringIndexer PartContentDisposition { get { return new PartStringIndexer(this, 2); } }
		public PartStringIndexer PartFilename { get { return new PartStringIndexer(this, 3); } }
		public PartStringIndexer PartName { get { return new PartStringIndexer(this, 4); } }
		public PartStringIndexer PartHeaders { get { return new PartStringIndexer(this, 5); } }
		public PartStringIndexer PartDecodedString { get { return new PartStringIndexer(this, 6); } }
		public PartBytesIndexer PartDecodedStringB { get { return new PartBytesIndexer(this); } }

		// Splits the message into its parts. A multipart message gives one part each body part
		// (a nested multipart part keeps its raw body); any other message gives one part.
		public void DecodeFromString()
		{
			parts.Clear();
			string headers = Crlf(messageHeaders);
			string body = Crlf(message);
			if (headers.Trim().Length == 0) {
				headers = HeaderBlock(body);
				body = Body(body);
			}
			Part top = new Part(headers, body);
			if (!top.ContentType.ToLower().StartsWith("multipart/")) {
				parts.Add(top);
				return;
			}
			string boundary = Parameter(top.ContentTypeAttr, "boundary");
			if (boundary.Length == 0)
				throw new BribeNexMimeException(new ipw61z(ipw61z.IPW_ERR_MIME_NOBOUNDARY));
			string delimiter = "--" + boundary;
			string text = body;
			int pos = FindDelimiter(text, delimiter, 0);
			while (pos >= 0) {
				int start = text.IndexOf("\r\n", pos);
				if (start < 0 || text.Substring(pos + delimiter.Length).StartsWith("--"))
					break;
				start += 2;
				int next = FindDelimiter(text, delimiter, start);
				int end = next < 0 ? text.Length : next;
				string raw = text.Substring(start, end - start);
				if (raw.EndsWith("\r\n"))
					raw = raw.Substring(0, raw.Length - 2);
				parts.Add(new Part(HeaderBlock(raw), Body(raw)));
				pos = next;
			}
		}

		// Line ends as CRLF.
		private static string Crlf(string text)
		{
			return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
		}

		// The position of the next delimiter line at or after from.
		private static int FindDelimiter(string text, string delimiter, int from)
		{
			int pos = from;
			while (true) {
				pos = text.IndexOf(delimiter, pos, StringComparison.Ordinal);
				if (pos < 0)
					return -1;
				if (pos == 0 || (pos >= 2 && text[pos - 1] == '\n'))
					return pos;
				pos += delimiter.Length;
			}
		}

		private static string HeaderBlock(string text)
		{
			if (text.StartsWith("\r\n") || text.StartsWith("\n"))
				return "";
			int blank = text.IndexOf("\r\n\r\n");
			return blank < 0 ? text : text.Substring(0, blank);
		}

		private static string Body(string text)
		{
			if (text.StartsWith("\r\n"))
				return text.Substring(2);
			int blank = text.IndexOf("\r\n\r\n");
			return blank < 0 ? "" : text.Substring(blank + 4);
		}

		// The value of a parameter ("name=value" or name="value") in a parameter list.
		private static string Parameter(string attributes, string name)
		{
			foreach (string item in attributes.Split(';')) {
				int eq = item.IndexOf('=');
				if (eq < 0)
					continue;
				if (String.Compare(item.Substring(0, eq).Trim(), name, true) == 0)
					return item.Substring(eq + 1).Trim().Trim('"');
			}
			return "";
		}

		private Part PartAt(int index)
		{
			if (index < 0 || index >= parts.Count)
				throw new BribeNexMimeException(new ipw61z(ipw61z.IPW_ERR_MIME_INVALID_PARTINDEX));
			return (Part)parts[index];
		}

		private class Part
		{
			internal readonly string Headers;
			internal string ContentType = "";
			internal string ContentTypeAttr = "";
			internal string Disposition = "";
			internal string Filename = "";
			internal string Name = "";
			internal string Encoding = "";
			internal readonly string Text;
			internal readonly byte[] Data;

			internal Part(string headers, string body)
			{
				Headers = headers;
				ipw61ea parser = new ipw61ea();
				parser.c(ipw61aa.a(headers.TrimEnd('\r', '\n')));
				parser.b();
				string disposition = "";
				for (int i = 0; i < parser.c(); i++) {
					string name = ipw61aa.a(parser.a(i)).Trim().ToLower();
					string value = ipw61aa.a(parser.b(i)).Trim();
					if (name == "content-type")
						Split(value, out ContentType, out ContentTypeAttr);
					else if (name == "content-disposition")
						Split(value, out Disposition, out disposition);
					else if (name == "content-transfer-encoding")
						Encoding = value.ToLower();
				}
				Name = Parameter(ContentTypeAttr, "name");
				Filename = Parameter(disposition, "filename");
				if (ContentType.ToLower().StartsWith("multipart/")) {
					Text = body;
					Data = nsoftware.core.j2cs.ipw61i.a(body);
					return;
				}
				if (Encoding == "base64")
					Data = ipw61bh.DecodeBase64(ipw61aa.a(body));
				else if (Encoding == "quoted-printable")
					Data = ipw61bh.DecodeQuotedPrintable(nsoftware.core.j2cs.ipw61i.a(body));
				else
					Data = nsoftware.core.j2cs.ipw61i.a(body);
				Text = nsoftware.core.j2cs.ipw61i.a(Data);
			}

			// "type/subtype; a=b; c=d" into the type and the parameters.
			private static void Split(string value, out string type, out string attributes)
			{
				int semi = value.IndexOf(';');
				type = (semi < 0 ? value : value.Substring(0, semi)).Trim();
				attributes = semi < 0 ? "" : value.Substring(semi + 1).Trim();
			}
		}

		public class PartStringIndexer
		{
			private readonly Mime owner;
			private readonly int field;

			internal PartStringIndexer(Mime owner, int field)
			{
				this.owner = owner;
				this.field = field;
			}

			public string this[int index]
			{
				get {
					Part part = owner.PartAt(index);
					switch (field) {
					case 0: return part.ContentType;
					case 1: return part.ContentTypeAttr;
					case 2: return part.Disposition;
					case 3: return part.Filename;
					case 4: return part.Name;
					case 5: return part.Headers;
					default: return part.Text;
					}
				}
			}
		}

		public class PartBytesIndexer
		{
			private readonly Mime owner;

			internal PartBytesIndexer(Mime owner)
			{
				this.owner = owner;
			}

			public byte[] this[int index]
			{
				get { return owner.PartAt(index).Data; }
			}
		}
	}
}
