// Stand-in for nsoftware.core.ipw61c9 (missing): the SMTP engine behind the Smtp component, and
// the base of the Filemailer and Htmlmailer engines (ipw61c7, ipw61e9), whose components call the
// same members. It speaks SMTP (RFC 5321) over the TCP core: the greeting, EHLO (HELO without
// extensions), AUTH LOGIN when a User is set, MAIL FROM (or SEND, SOML, SAML FROM) and RCPT TO for
// each address of SendTo, Cc and BCc, DATA with the dot-stuffed message, VRFY, EXPN and QUIT. A
// message can also be written to a queue folder as a file, and a queue folder sent. It reports to
// its component through the component's event interface (ipw61cp here).
using System;
using System.IO;
using System.Net;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	// Smtp: ConnectionStatus, EndTransfer, Error, Expand, PITrail, StartTransfer, Transfer.
	internal interface ipw61cp
	{
		void a(j2cs.ipw61aa connectionEvent, int statusCode, j2cs.ipw61aa description);
		void a();
		void a(int errorCode, j2cs.ipw61aa description);
		void a(j2cs.ipw61aa address);
		void b(int direction, j2cs.ipw61aa message);
		void b();
		void a(long bytesTransferred);
	}

	internal class ipw61c9 : MailEngine
	{
		// What is reported to the component (Report's first argument).
		protected const int StatusEvent = 0, StartEvent = 1, TransferEvent = 2, EndEvent = 3, TrailEvent = 4, ExpandEvent = 5;

		private bool allowExtensions = true;
		private string attachedFile = "";
		private string deliveryNotificationTo = "";
		private string readReceiptTo = "";
		private string mailServer = "";
		private int mailPort = 25;
		protected string messageText = "";
		private string otherHeaders = "";
		private string user = "";
		private string password = "";
		private int importance;
		private int priority;
		private int sensitivity;
		private bool busy;

		internal ipw61c9(object owner, object context) : base(owner, context)
		{
		}

		// Properties: AllowExtensions, AttachedFile, BCc, Cc, DeliveryNotificationTo, From,
		// Importance, MailPort, MailServer, MessageDate, MessageId, MessageText, OtherHeaders,
		// Password, Priority, ReadReceiptTo, ReplyTo, SendTo, Sensitivity, Subject, User (the
		// message's header fields are MailEngine's).
		internal bool af() { return allowExtensions; }
		internal void b(bool value) { allowExtensions = value; }
		internal j2cs.ipw61aa b7() { return j2cs.ipw61aa.a(attachedFile); }
		internal void a9(j2cs.ipw61aa value) { attachedFile = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ar() { return j2cs.ipw61aa.a(bcc); }
		internal void aa(j2cs.ipw61aa value) { bcc = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ag() { return j2cs.ipw61aa.a(cc); }
		internal void ah(j2cs.ipw61aa value) { cc = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa av() { return j2cs.ipw61aa.a(deliveryNotificationTo); }
		internal void y(j2cs.ipw61aa value) { deliveryNotificationTo = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ab() { return j2cs.ipw61aa.a(from); }
		internal void q(j2cs.ipw61aa value) { from = j2cs.ipw61aa.a(value); }
		internal int ac() { return importance; }
		internal void m(int value) { importance = value; }
		internal int aq() { return mailPort; }
		internal void q(int value) { mailPort = value; }
		internal j2cs.ipw61aa al() { return j2cs.ipw61aa.a(mailServer); }
		internal void r(j2cs.ipw61aa value) { mailServer = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa an() { return j2cs.ipw61aa.a(date); }
		internal void z(j2cs.ipw61aa value) { date = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa aa() { return j2cs.ipw61aa.a(messageId); }
		internal void aj(j2cs.ipw61aa value) { messageId = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa m() { return j2cs.ipw61aa.a(messageText); }
		internal void d(j2cs.ipw61aa value) { messageText = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa h() { return j2cs.ipw61aa.a(otherHeaders); }
		internal void e(j2cs.ipw61aa value) { otherHeaders = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa z() { return j2cs.ipw61aa.a(password); }
		internal void af(j2cs.ipw61aa value) { password = j2cs.ipw61aa.a(value); }
		internal int au() { return priority; }
		internal void o(int value) { priority = value; }
		internal j2cs.ipw61aa x() { return j2cs.ipw61aa.a(readReceiptTo); }
		internal void v(j2cs.ipw61aa value) { readReceiptTo = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ak() { return j2cs.ipw61aa.a(replyTo); }
		internal void t(j2cs.ipw61aa value) { replyTo = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ao() { return j2cs.ipw61aa.a(to); }
		internal void ae(j2cs.ipw61aa value) { to = j2cs.ipw61aa.a(value); }
		internal int @as() { return sensitivity; }
		internal void l(int value) { sensitivity = value; }
		internal j2cs.ipw61aa am() { return j2cs.ipw61aa.a(subject); }
		internal void u(j2cs.ipw61aa value) { subject = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa at() { return j2cs.ipw61aa.a(user); }
		internal void ad(j2cs.ipw61aa value) { user = j2cs.ipw61aa.a(value); }

		// Idle.
		internal bool r()
		{
			return !busy;
		}

		// MessageHeaders: the header block the message is sent with.
		internal j2cs.ipw61aa u()
		{
			return j2cs.ipw61aa.a(Headers(false));
		}

		// Connected: true connects and greets the server, false says QUIT.
		internal override void e(bool connect)
		{
			if (connect)
				ae();
			else
				aj();
		}

		// Connect: opens the connection, reads the greeting, says EHLO (or HELO) and logs in.
		internal void ae()
		{
			if (bs())
				return;
			OpenConnection(mailServer, mailPort);
			try {
				Reply(220);
				string hello = Dns.GetHostName();
				string extensions = null;
				if (allowExtensions) {
					Send("EHLO " + hello);
					if (Reply() < 400)
						extensions = lastReply;
				}
				if (extensions == null)
					Command("HELO " + hello, 250);
				if (user.Length > 0) {
					Command("AUTH LOGIN", 334);
					Command(Convert.ToBase64String(nsoftware.core.j2cs.ipw61i.a(user)), 334);
					Command(Convert.ToBase64String(nsoftware.core.j2cs.ipw61i.a(password)), 235);
				}
			} catch {
				CloseConnection();
				throw;
			}
		}

		// Disconnect: QUIT and close.
		internal new void aj()
		{
			if (!bs())
				return;
			try {
				Command("QUIT", 221);
			} finally {
				CloseConnection();
			}
		}

		// Interrupt: drops the connection.
		internal void n()
		{
			CloseConnection();
		}

		// Command: sends a command and reads its reply (LastReply).
		internal void w(j2cs.ipw61aa command)
		{
			Send(j2cs.ipw61aa.a(command));
			Reply();
		}

		// ResetHeaders: clears the message's header fields.
		internal void w()
		{
			ClearHeaderFields();
			deliveryNotificationTo = readReceiptTo = otherHeaders = "";
		}

		// Send, SendToTerminalOnly, SendToTerminalOrEmail, SendToTerminalAndEmail.
		internal void g() { Transmit("MAIL"); }
		internal void t() { Transmit("SEND"); }
		internal void ai() { Transmit("SOML"); }
		internal void y() { Transmit("SAML"); }

		// Verify: VRFY; a refused address is an error.
		internal void ac(j2cs.ipw61aa address)
		{
			Connected(delegate {
				Command("VRFY " + j2cs.ipw61aa.a(address), 250);
			});
		}

		// Expand: EXPN, an Expand event for each address of the reply.
		internal void ab(j2cs.ipw61aa address)
		{
			Connected(delegate {
				Command("EXPN " + j2cs.ipw61aa.a(address), 250);
				foreach (string line in replyLines)
					Report(ExpandEvent, line.Length > 4 ? line.Substring(4) : "", 0);
			});
		}

		// Queue: writes the message (a Bcc header keeping the blind copies) to a new file of the
		// folder and gives back its path.
		internal j2cs.ipw61aa s(j2cs.ipw61aa folder)
		{
			CheckEnvelope();
			string path = Path.Combine(j2cs.ipw61aa.a(folder), DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + Guid.NewGuid().ToString("N") + ".queued");
			using (FileStream file = new FileStream(path, FileMode.CreateNew, FileAccess.Write)) {
				byte[] data = nsoftware.core.j2cs.ipw61i.a(Headers(true) + "\r\n" + Body());
				file.Write(data, 0, data.Length);
			}
			return j2cs.ipw61aa.a(path);
		}

		// ProcessQueue: sends each queued message of the folder (sender and recipients from its
		// headers, the Bcc header left out) and deletes its file.
		internal void ag(j2cs.ipw61aa folder)
		{
			Connected(delegate {
				foreach (string path in Directory.GetFiles(j2cs.ipw61aa.a(folder), "*.queued")) {
					string text = nsoftware.core.j2cs.ipw61i.a(File.ReadAllBytes(path)).Replace("\r\n", "\n").Replace("\n", "\r\n");
					int blank = text.IndexOf("\r\n\r\n");
					string block = blank < 0 ? text : text.Substring(0, blank);
					ipw61c9 queued = new ipw61c9(null, null);
					queued.ParseHeaders(block);
					StringBuilder kept = new StringBuilder();
					foreach (string line in block.Split(new string[] { "\r\n" }, StringSplitOptions.None))
						if (!line.ToLower().StartsWith("bcc:"))
							kept.Append(line).Append("\r\n");
					Deliver("MAIL", queued.from, Recipients(queued.to, queued.cc, queued.bcc), kept.ToString() + (blank < 0 ? "\r\n" : text.Substring(blank + 2)));
					File.Delete(path);
				}
			});
		}

		private void Transmit(string verb)
		{
			CheckEnvelope();
			string message = Headers(false) + "\r\n" + Body();
			Connected(delegate {
				Deliver(verb, from, Recipients(to, cc, bcc), message);
			});
		}

		private void CheckEnvelope()
		{
			if (busy)
				throw new SmtpException(SmtpException.mibeno_PROP_BUSY);
			if (from.Trim().Length == 0)
				throw new SmtpException(SmtpException.mibeno_PROP_FROM);
			if (Recipients(to, cc, bcc).Length == 0)
				throw new SmtpException(SmtpException.mibeno_PROP_RECIPIENTS);
		}

		// Runs an action on the connection, connecting first (and disconnecting after) when not
		// connected.
		private void Connected(System.Threading.ThreadStart action)
		{
			bool opened = !bs();
			busy = true;
			try {
				if (opened)
					ae();
				action();
			} finally {
				busy = false;
				if (opened)
					aj();
			}
		}

		// The envelope and the message: MAIL FROM (or the given verb), RCPT TO, DATA.
		private void Deliver(string verb, string sender, string[] recipients, string message)
		{
			Command(verb + " FROM:<" + Address(sender) + ">", 250);
			foreach (string recipient in recipients)
				Command("RCPT TO:<" + recipient + ">", 250);
			Command("DATA", 354);
			byte[] data = nsoftware.core.j2cs.ipw61i.a(DotStuffed(message));
			Report(StartEvent, "", 0);
			for (int done = 0; done < data.Length; ) {
				int n = Math.Min(8192, data.Length - done);
				byte[] piece = new byte[n];
				Array.Copy(data, done, piece, 0, n);
				WriteBytes(piece);
				done += n;
				Report(TransferEvent, "", done);
			}
			Report(EndEvent, "", 0);
			Reply(250);
		}

		// The header block, ending with a line end. The Bcc header is written only to a queue file.
		private string Headers(bool withBcc)
		{
			StringBuilder block = new StringBuilder();
			Header(block, "From", from);
			Header(block, "To", to);
			Header(block, "Cc", cc);
			if (withBcc)
				Header(block, "Bcc", bcc);
			Header(block, "Reply-To", replyTo);
			Header(block, "Subject", subject);
			Header(block, "Date", date.Length > 0 ? date : DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.ToString("zzz").Replace(":", ""));
			Header(block, "Message-ID", messageId);
			Header(block, "Return-Receipt-To", deliveryNotificationTo);
			Header(block, "Disposition-Notification-To", readReceiptTo);
			block.Append(ContentHeaders());
			string other = otherHeaders.Replace("\r\n", "\n").Trim('\n');
			if (other.Length > 0)
				block.Append(other.Replace("\n", "\r\n")).Append("\r\n");
			return block.ToString();
		}

		// The headers that say what the body is (none for plain text) and the body: MessageText
		// followed by the text of AttachedFile. The mailers send MIME bodies.
		protected virtual string ContentHeaders()
		{
			return "";
		}

		protected virtual string Body()
		{
			if (attachedFile.Length == 0)
				return messageText;
			return messageText + nsoftware.core.j2cs.ipw61i.a(ReadFile(attachedFile));
		}

		// The addresses of the lists, each without its name.
		private static string[] Recipients(params string[] lists)
		{
			System.Collections.ArrayList result = new System.Collections.ArrayList();
			foreach (string list in lists)
				foreach (string address in SplitAddresses(list))
					result.Add(Address(address));
			return (string[])result.ToArray(typeof(string));
		}

		// "Name <address>" gives address.
		private static string Address(string text)
		{
			int open = text.LastIndexOf('<');
			int close = text.LastIndexOf('>');
			return open >= 0 && close > open ? text.Substring(open + 1, close - open - 1).Trim() : text.Trim();
		}

		private string[] replyLines = new string[0];

		private void Send(string command)
		{
			Report(TrailEvent, lastReply.StartsWith("334") ? "********" : command, 0);
			WriteLine(command);
		}

		private void Command(string command, int expected)
		{
			Send(command);
			Reply(expected);
		}

		// Reads a reply (its lines up to the one without a dash after the code); gives its code.
		private int Reply()
		{
			System.Collections.ArrayList lines = new System.Collections.ArrayList();
			string line;
			do {
				line = ReadLine();
				lines.Add(line);
				Report(TrailEvent, line, 1);
			} while (line.Length > 3 && line[3] == '-');
			replyLines = (string[])lines.ToArray(typeof(string));
			lastReply = line;
			int code;
			if (line.Length < 3 || !Int32.TryParse(line.Substring(0, 3), out code))
				throw new SmtpException(SmtpException.NSOERR_COMMRECV, j2cs.ipw61aa.a(line));
			return code;
		}

		// Reads a reply that must have the expected code (250 also takes 251, a forwarded address).
		private void Reply(int expected)
		{
			int code = Reply();
			if (code != expected && !(expected == 250 && code == 251))
				throw new SmtpException(code, j2cs.ipw61aa.a(lastReply));
		}

		// Connection status events from the TCP core.
		public override void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			Report(StatusEvent, j2cs.ipw61aa.a(connectionEvent) + "\n" + j2cs.ipw61aa.a(description), code);
		}

		public override void b(int code, j2cs.ipw61aa description)
		{
			Report(StatusEvent, "Disconnected\n" + j2cs.ipw61aa.a(description), code);
		}

		// Hands an event to the component: status ("event\ndescription", code), start, transfer
		// (count), end, trail (direction, text) or expand (address).
		protected virtual void Report(int what, string text, long number)
		{
			ipw61cp sink = context as ipw61cp;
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
			case ExpandEvent: sink.a(j2cs.ipw61aa.a(text)); break;
			}
		}

		internal override void Dispose()
		{
			try {
				aj();
			} catch (ipw61cs) {
			}
			base.Dispose();
		}
	}
}
