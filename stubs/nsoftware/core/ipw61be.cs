// Stand-in for nsoftware.core.ipw61be (missing): the POP3 engine behind the Pop component. It
// speaks POP3 (RFC 1939) over the TCP core: greeting, USER/PASS, STAT, TOP, RETR, UIDL, LIST,
// DELE, RSET, QUIT, and reports to the component through its event interface ipw61fa.
using System;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61be : MailEngine
	{
		private readonly ipw61fa sink;
		private string mailServer = "";
		private int mailPort = 110;
		private string user = "";
		private string password = "";
		private int maxLines;
		private int messageNumber;
		private int messageCount;
		private int totalSize;
		private int messageSize;
		private string messageUid = "";
		private string messageText = "";
		private bool busy;

		internal ipw61be(object owner, object context) : base(owner, context)
		{
			sink = context as ipw61fa;
		}

		// MailServer, MailPort, User, Password, MaxLines, MessageNumber.
		internal void c(j2cs.ipw61aa server) { mailServer = j2cs.ipw61aa.a(server); }
		internal j2cs.ipw61aa ag() { return j2cs.ipw61aa.a(mailServer); }
		internal void c(int port) { mailPort = port; }
		internal int an() { return mailPort; }
		internal void d(j2cs.ipw61aa value) { user = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa v() { return j2cs.ipw61aa.a(user); }
		internal void e(j2cs.ipw61aa value) { password = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa u() { return j2cs.ipw61aa.a(password); }
		internal void d(int lines) { maxLines = lines; }
		internal int q() { return maxLines; }
		internal void b(int number) { messageNumber = number; }
		internal int y() { return messageNumber; }

		// Message data of the current message.
		internal int h() { return messageCount; }
		internal int z() { return totalSize; }
		internal int ac() { return messageSize; }
		internal j2cs.ipw61aa j() { return j2cs.ipw61aa.a(messageUid); }
		internal j2cs.ipw61aa m() { return j2cs.ipw61aa.a(messageText); }
		internal j2cs.ipw61aa ak() { return j2cs.ipw61aa.a(headers); }
		internal j2cs.ipw61aa t() { return j2cs.ipw61aa.a(subject); }
		internal j2cs.ipw61aa g() { return j2cs.ipw61aa.a(from); }
		internal j2cs.ipw61aa aa() { return j2cs.ipw61aa.a(to); }
		internal j2cs.ipw61aa r() { return j2cs.ipw61aa.a(cc); }
		internal j2cs.ipw61aa af() { return j2cs.ipw61aa.a(date); }
		internal j2cs.ipw61aa x() { return j2cs.ipw61aa.a(replyTo); }
		internal bool ab() { return busy; }

		internal j2cs.ipw61aa g(j2cs.ipw61aa value)
		{
			return LocalizeDate(value);
		}

		internal override void e(bool connect)
		{
			if (connect)
				al();
			else
				aj();
		}

		// Command: sends a raw command and reads its one-line reply.
		internal void b(j2cs.ipw61aa command)
		{
			Command(j2cs.ipw61aa.a(command));
		}

		// Connect: opens the connection, reads the greeting, logs in and reads the mailbox size.
		internal void al()
		{
			if (mailServer.Trim().Length == 0)
				throw new PopException(PopException.InvalidMailServer);
			if (bs())
				throw new PopException(PopException.Busy, j2cs.ipw61aa.a("Already connected."));
			OpenConnection(mailServer, mailPort);
			Status("Connected", 0, "Connected to " + mailServer + ":" + mailPort);
			try {
				Reply();
				Command("USER " + user);
				Command("PASS " + password);
				Stat();
			} catch {
				CloseConnection();
				throw;
			}
		}

		private void Stat()
		{
			string[] parts = Command("STAT").Split(' ');
			messageCount = parts.Length > 1 ? Int32.Parse(parts[1]) : 0;
			totalSize = parts.Length > 2 ? Int32.Parse(parts[2]) : 0;
		}

		// Disconnect: QUIT and close.
		internal void aj()
		{
			if (!bs())
				return;
			try {
				Command("QUIT");
			} finally {
				CloseConnection();
				Status("Disconnected", 0, "Disconnected from " + mailServer);
			}
		}

		// Interrupt: drops the connection.
		internal void ah()
		{
			CloseConnection();
		}

		// RetrieveHeaders: TOP n 0 and the message's unique id.
		internal void n()
		{
			CheckMessageNumber();
			busy = true;
			try {
				ReadUid();
				Command("TOP " + messageNumber + " 0");
				string text = ReadMultiLine(false);
				ReportHeaders(ParseHeaders(HeaderBlock(text)));
			} finally {
				busy = false;
			}
		}

		// Retrieve: RETR n (TOP n MaxLines when MaxLines is set); headers and body are kept apart.
		internal void l()
		{
			CheckMessageNumber();
			busy = true;
			try {
				if (maxLines > 0)
					Command("TOP " + messageNumber + " " + maxLines);
				else
					Command("RETR " + messageNumber);
				if (sink != null)
					sink.b();
				string text = ReadMultiLine(true);
				if (sink != null)
					sink.a();
				string block = HeaderBlock(text);
				ReportHeaders(ParseHeaders(block));
				int bodyStart = BodyStart(text);
				messageText = bodyStart < text.Length ? text.Substring(bodyStart) : "";
				messageSize = nsoftware.core.j2cs.ipw61i.a(text).Length;
				SaveToLocalFile(text);
			} finally {
				busy = false;
			}
		}

		// Delete: DELE n.
		internal void ad()
		{
			CheckMessageNumber();
			Command("DELE " + messageNumber);
		}

		// Reset: RSET.
		internal void ae()
		{
			Command("RSET");
		}

		// ListMessageSizes: LIST, one MessageList event a message.
		internal void s()
		{
			Command("LIST");
			foreach (string line in Lines(ReadMultiLine(false))) {
				string[] parts = line.Split(' ');
				if (parts.Length >= 2 && sink != null)
					sink.a(Int32.Parse(parts[0]), ipw61ez.r, Int32.Parse(parts[1]));
			}
		}

		// ListMessageUIDs: UIDL, one MessageList event a message.
		internal void w()
		{
			Command("UIDL");
			foreach (string line in Lines(ReadMultiLine(false))) {
				string[] parts = line.Split(' ');
				if (parts.Length >= 2 && sink != null)
					sink.a(Int32.Parse(parts[0]), j2cs.ipw61aa.a(parts[1]), 0);
			}
		}

		private void ReadUid()
		{
			string[] parts = Command("UIDL " + messageNumber).Split(' ');
			messageUid = parts.Length > 2 ? parts[2] : "";
		}

		private void CheckMessageNumber()
		{
			if (!bs())
				throw new PopException(PopException.CommunicationError, j2cs.ipw61aa.a("Not connected."));
			if (messageNumber < 1 || messageNumber > messageCount)
				throw new PopException(PopException.ProtocolError, j2cs.ipw61aa.a("Invalid message number: " + messageNumber));
		}

		// Sends a command and reads its status line; -ERR is thrown as a protocol error.
		private string Command(string command)
		{
			if (sink != null)
				sink.b(1, j2cs.ipw61aa.a(command.StartsWith("PASS ") ? "PASS ********" : command));
			WriteLine(command);
			return Reply();
		}

		private string Reply()
		{
			string line = ReadLine();
			lastReply = line;
			if (sink != null)
				sink.b(2, j2cs.ipw61aa.a(line));
			if (!line.StartsWith("+OK"))
				throw new PopException(PopException.ProtocolError, j2cs.ipw61aa.a(line));
			return line;
		}

		// Reads the lines of a multi-line reply up to the "." line and undoes the dot-stuffing.
		private string ReadMultiLine(bool transfer)
		{
			StringBuilder text = new StringBuilder();
			long count = 0;
			while (true) {
				byte[] raw = ReadLineBytes();
				if (raw.Length == 1 && raw[0] == (byte)'.')
					break;
				if (raw.Length > 0 && raw[0] == (byte)'.') {
					byte[] rest = new byte[raw.Length - 1];
					Array.Copy(raw, 1, rest, 0, rest.Length);
					raw = rest;
				}
				count += raw.Length + 2;
				if (transfer && sink != null)
					sink.a(count, raw, true);
				text.Append(nsoftware.core.j2cs.ipw61i.a(raw)).Append("\r\n");
			}
			return text.ToString();
		}

		private static string[] Lines(string text)
		{
			return text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		private static int BodyStart(string text)
		{
			if (text.StartsWith("\r\n"))
				return 2;
			int blank = text.IndexOf("\r\n\r\n");
			return blank < 0 ? text.Length : blank + 4;
		}

		// The header block without the blank line that ends it.
		private static string HeaderBlock(string text)
		{
			if (text.StartsWith("\r\n"))
				return "";
			int blank = text.IndexOf("\r\n\r\n");
			string block = blank < 0 ? text : text.Substring(0, blank);
			return block.TrimEnd('\r', '\n');
		}

		private void ReportHeaders(ipw61ea parser)
		{
			if (sink == null)
				return;
			for (int i = 0; i < parser.c(); i++)
				sink.a(parser.a(i), parser.b(i));
		}

		private void Status(string evt, int code, string description)
		{
			if (sink != null)
				sink.a(j2cs.ipw61aa.a(evt), code, j2cs.ipw61aa.a(description));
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
