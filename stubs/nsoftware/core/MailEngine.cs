// Stand-in (no counterpart in the library's present files): what the POP, IMAP, SMTP and NNTP
// engine stand-ins share: the last server reply, the authentication mechanism, the local file a
// message is also written to, the fields taken from a message's header block (parsed with
// the present header parser ipw61ea), and the writing of a message to send.
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class MailEngine : ipw61cc
	{
		protected string lastReply = "";
		protected int authMechanism;
		protected string localFile = "";

		protected string headers = "";
		protected string subject = "";
		protected string from = "";
		protected string to = "";
		protected string cc = "";
		protected string bcc = "";
		protected string date = "";
		protected string replyTo = "";
		protected string sender = "";
		protected string messageId = "";
		protected string inReplyTo = "";
		protected string contentType = "";
		protected string contentEncoding = "";

		internal MailEngine(object owner, object context) : base(owner, context)
		{
		}

		// LastReply.
		internal j2cs.ipw61aa b6()
		{
			return j2cs.ipw61aa.a(lastReply);
		}

		// AuthMechanism: 0, the default, logs in with user name and password.
		internal void ao(int mechanism)
		{
			authMechanism = mechanism;
		}

		internal int b5()
		{
			return authMechanism;
		}

		// LocalFile: when set, a retrieved message is also written to this file.
		internal void ak(j2cs.ipw61aa file)
		{
			localFile = j2cs.ipw61aa.a(file);
		}

		internal j2cs.ipw61aa bp()
		{
			return j2cs.ipw61aa.a(localFile);
		}

		protected void ClearHeaderFields()
		{
			headers = subject = from = to = cc = bcc = date = replyTo = sender = messageId = inReplyTo = "";
			contentType = contentEncoding = "";
		}

		// Takes the header block (lines separated by CRLF, no blank line) and fills the fields.
		// Returns the parser so that callers can report each header.
		protected ipw61ea ParseHeaders(string block)
		{
			ClearHeaderFields();
			headers = block;
			ipw61ea parser = new ipw61ea();
			parser.c(j2cs.ipw61aa.a(block));
			parser.b();
			for (int i = 0; i < parser.c(); i++) {
				string name = j2cs.ipw61aa.a(parser.a(i)).Trim().ToLower();
				string value = j2cs.ipw61aa.a(parser.b(i)).Trim();
				switch (name) {
				case "subject": subject = value; break;
				case "from": from = value; break;
				case "to": to = Join(to, value); break;
				case "cc": cc = Join(cc, value); break;
				case "bcc": bcc = Join(bcc, value); break;
				case "date": date = value; break;
				case "reply-to": replyTo = value; break;
				case "sender": sender = value; break;
				case "message-id": messageId = value; break;
				case "in-reply-to": inReplyTo = value; break;
				case "content-type": contentType = value; break;
				case "content-transfer-encoding": contentEncoding = value; break;
				}
			}
			return parser;
		}

		private static string Join(string list, string value)
		{
			return list.Length == 0 ? value : list + ", " + value;
		}

		// Splits an address list on the commas outside quotes, angle brackets and comments.
		internal static string[] SplitAddresses(string list)
		{
			ArrayList result = new ArrayList();
			StringBuilder current = new StringBuilder();
			bool quoted = false;
			int angle = 0, comment = 0;
			for (int i = 0; i < list.Length; i++) {
				char c = list[i];
				if (c == '"' && (i == 0 || list[i - 1] != '\\'))
					quoted = !quoted;
				else if (!quoted && c == '<')
					angle++;
				else if (!quoted && c == '>' && angle > 0)
					angle--;
				else if (!quoted && c == '(')
					comment++;
				else if (!quoted && c == ')' && comment > 0)
					comment--;
				if (c == ',' && !quoted && angle == 0 && comment == 0) {
					AddAddress(result, current.ToString());
					current.Length = 0;
				} else {
					current.Append(c);
				}
			}
			AddAddress(result, current.ToString());
			return (string[])result.ToArray(typeof(string));
		}

		private static void AddAddress(ArrayList result, string address)
		{
			address = address.Trim();
			if (address.Length > 0)
				result.Add(address);
		}

		// Index access to an address list: "" past the end.
		protected static j2cs.ipw61aa AddressAt(string list, int index)
		{
			string[] addresses = SplitAddresses(list);
			if (index < 0 || index >= addresses.Length)
				return ipw61ez.r;
			return j2cs.ipw61aa.a(addresses[index]);
		}

		// Writes a retrieved message to LocalFile when one is set.
		protected void SaveToLocalFile(string text)
		{
			if (localFile.Length == 0)
				return;
			using (FileStream f = new FileStream(localFile, FileMode.Create, FileAccess.Write)) {
				byte[] data = nsoftware.core.j2cs.ipw61i.a(text);
				f.Write(data, 0, data.Length);
			}
		}

		// A header line, written when its value is not blank.
		protected static void Header(StringBuilder block, string name, string value)
		{
			if (value.Trim().Length > 0)
				block.Append(name).Append(": ").Append(value.Trim()).Append("\r\n");
		}

		// A message as sent after DATA or POST: its lines dot-stuffed, each ending in CRLF, then ".".
		protected static string DotStuffed(string message)
		{
			StringBuilder stuffed = new StringBuilder();
			string text = message.Replace("\r\n", "\n");
			foreach (string line in (text.EndsWith("\n") ? text.Substring(0, text.Length - 1) : text).Split('\n'))
				stuffed.Append(line.StartsWith(".") ? "." : "").Append(line).Append("\r\n");
			return stuffed.Append(".\r\n").ToString();
		}

		protected static byte[] ReadFile(string path)
		{
			try {
				return File.ReadAllBytes(path);
			} catch (Exception ex) {
				throw new ipw61cs(145, j2cs.ipw61aa.a("Cannot open the file " + path + ": " + ex.Message));
			}
		}

		// LocalizeDate: an RFC 822 date in this machine's time zone.
		internal static j2cs.ipw61aa LocalizeDate(j2cs.ipw61aa value)
		{
			string text = j2cs.ipw61aa.a(value);
			string clean = text;
			int comment = clean.IndexOf('(');
			if (comment >= 0)
				clean = clean.Substring(0, comment);
			clean = clean.Trim();
			DateTime parsed;
			if (!DateTime.TryParse(clean, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsed)) {
				// "+0100" style zones are not read by DateTime.TryParse: turn them into "+01:00".
				int sign = Math.Max(clean.LastIndexOf('+'), clean.LastIndexOf('-'));
				if (sign > 0 && clean.Length - sign == 5) {
					clean = clean.Substring(0, sign + 3) + ":" + clean.Substring(sign + 3);
					if (!DateTime.TryParse(clean, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsed))
						return value;
				} else {
					return value;
				}
			}
			return j2cs.ipw61aa.a(parsed.ToString("ddd, dd MMM yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
