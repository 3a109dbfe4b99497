// Stand-in for nsoftware.core.ipw61cy (missing): the IMAP4rev1 engine behind the Imap component
// (RFC 3501 commands over the TCP core). Responses are tokenized with the present tokenizer
// ipw61bf; the component hears of results through its event interface ipw61r.
using System;
using System.Collections;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61cy : MailEngine
	{
		private readonly ipw61r sink;
		private int tag;
		private string mailServer = "";
		private int mailPort = 143;
		private string user = "";
		private string password = "";
		private string mailbox = "";
		private string messageSet = "";
		private string searchCriteria = "";
		private string sortCriteria = "";
		private string partId = "";
		private string messageFlags = "";
		private string messageText = "";
		private string mailboxFlags = "";
		private string deliveryTime = "";
		private string messageNumber = "";
		private bool peekMode;
		private bool uidMode;
		private int startByte;
		private int endByte;
		private int messageCount;
		private int recentCount;
		private int messageSize;
		private bool busy;
		private bool fetchingInfo;

		internal ipw61cy(object owner, object context) : base(owner, context)
		{
			sink = context as ipw61r;
		}

		// Settings.
		internal void l(j2cs.ipw61aa server) { mailServer = j2cs.ipw61aa.a(server); }
		internal j2cs.ipw61aa bi() { return j2cs.ipw61aa.a(mailServer); }
		internal void d(int port) { mailPort = port; }
		internal int b0() { return mailPort; }
		internal void p(j2cs.ipw61aa value) { user = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa aw() { return j2cs.ipw61aa.a(user); }
		internal void t(j2cs.ipw61aa value) { password = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa z() { return j2cs.ipw61aa.a(password); }
		internal void y(j2cs.ipw61aa value) { mailbox = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa a4() { return j2cs.ipw61aa.a(mailbox); }
		internal void n(j2cs.ipw61aa value) { messageSet = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa q() { return j2cs.ipw61aa.a(messageSet); }
		internal void z(j2cs.ipw61aa value) { searchCriteria = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa a2() { return j2cs.ipw61aa.a(searchCriteria); }
		internal void u(j2cs.ipw61aa value) { sortCriteria = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa a8() { return j2cs.ipw61aa.a(sortCriteria); }
		internal void w(j2cs.ipw61aa value) { partId = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ar() { return j2cs.ipw61aa.a(partId); }
		internal void r(j2cs.ipw61aa value) { messageFlags = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ba() { return j2cs.ipw61aa.a(messageFlags); }
		internal void j(j2cs.ipw61aa value) { headers = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa bn() { return j2cs.ipw61aa.a(headers); }
		internal void o(j2cs.ipw61aa value) { messageText = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa x() { return j2cs.ipw61aa.a(messageText); }
		internal void b(bool value) { peekMode = value; }
		internal bool @as() { return peekMode; }
		internal void c(bool value) { uidMode = value; }
		internal bool a7() { return uidMode; }
		internal void c(int value) { startByte = value; }
		internal int r() { return startByte; }
		internal void g(int value) { endByte = value; }
		internal int aa() { return endByte; }
		internal bool bz() { return busy; }

		// Mailbox and message information.
		internal int p() { return messageCount; }
		internal int ai() { return recentCount; }
		internal j2cs.ipw61aa be() { return j2cs.ipw61aa.a(mailboxFlags); }
		internal int bd() { return messageSize; }
		internal j2cs.ipw61aa ag() { return j2cs.ipw61aa.a(messageNumber); }
		internal j2cs.ipw61aa af() { return j2cs.ipw61aa.a(messageId); }
		internal j2cs.ipw61aa at() { return j2cs.ipw61aa.a(subject); }
		internal j2cs.ipw61aa ah() { return j2cs.ipw61aa.a(from); }
		internal j2cs.ipw61aa ay() { return j2cs.ipw61aa.a(replyTo); }
		internal j2cs.ipw61aa a6() { return j2cs.ipw61aa.a(sender); }
		internal j2cs.ipw61aa v() { return j2cs.ipw61aa.a(inReplyTo); }
		internal j2cs.ipw61aa bh() { return j2cs.ipw61aa.a(date); }
		internal j2cs.ipw61aa bg() { return j2cs.ipw61aa.a(deliveryTime); }
		internal j2cs.ipw61aa bj() { return j2cs.ipw61aa.a(contentType); }
		internal j2cs.ipw61aa a3() { return j2cs.ipw61aa.a(contentEncoding); }
		internal j2cs.ipw61aa f(int index) { return AddressAt(to, index); }
		internal j2cs.ipw61aa e(int index) { return AddressAt(cc, index); }
		internal j2cs.ipw61aa b(int index) { return AddressAt(bcc, index); }

		internal j2cs.ipw61aa x(j2cs.ipw61aa value)
		{
			return LocalizeDate(value);
		}

		// Parses a number (the length of a literal).
		internal static int i(j2cs.ipw61aa value)
		{
			return Int32.Parse(j2cs.ipw61aa.a(value).Trim());
		}

		internal override void e(bool connect)
		{
			if (connect)
				bo();
			else
				aj();
		}

		// Connect: opens the connection, reads the greeting and logs in.
		internal void bo()
		{
			if (mailServer.Trim().Length == 0)
				throw new ipw61c6(ipw61c6.ERR_MAIL_ERROR, j2cs.ipw61aa.a("Please specify a valid MailServer."));
			if (bs())
				throw new ipw61c6(ipw61c6.ERR_BUSY, j2cs.ipw61aa.a("Already connected."));
			OpenConnection(mailServer, mailPort);
			Status("Connected", 0, "Connected to " + mailServer + ":" + mailPort);
			try {
				string greeting = ReadResponse();
				lastReply = greeting;
				Trail(2, greeting);
				if (greeting.StartsWith("* BYE") || !greeting.StartsWith("* "))
					throw new ipw61c6(ipw61c6.ERR_MAIL_ERROR, j2cs.ipw61aa.a(greeting));
				if (!greeting.StartsWith("* PREAUTH"))
					Command("LOGIN " + Quote(user) + " " + Quote(password));
			} catch {
				CloseConnection();
				throw;
			}
		}

		// Disconnect: LOGOUT and close.
		internal void aj()
		{
			if (!bs())
				return;
			try {
				Command("LOGOUT");
			} finally {
				CloseConnection();
				Status("Disconnected", 0, "Disconnected from " + mailServer);
			}
		}

		// Interrupt: drops the connection.
		internal void bl()
		{
			CloseConnection();
		}

		// Command: sends a raw command.
		internal void k(j2cs.ipw61aa command)
		{
			Command(j2cs.ipw61aa.a(command));
		}

		// SelectMailbox and ExamineMailbox.
		internal void bc()
		{
			messageCount = recentCount = 0;
			Command("SELECT " + Quote(mailbox));
		}

		internal void an()
		{
			messageCount = recentCount = 0;
			Command("EXAMINE " + Quote(mailbox));
		}

		internal void bf() { Command("CHECK"); }
		internal void b1() { Command("CLOSE"); }
		internal void az() { Command("NOOP"); }
		internal void ax() { Command("EXPUNGE"); }
		internal void a1() { Command("CREATE " + Quote(mailbox)); }
		internal void bk() { Command("DELETE " + Quote(mailbox)); }
		internal void v(j2cs.ipw61aa newName) { Command("RENAME " + Quote(mailbox) + " " + Quote(j2cs.ipw61aa.a(newName))); }
		internal void ao() { Command("SUBSCRIBE " + Quote(mailbox)); }
		internal void av() { Command("UNSUBSCRIBE " + Quote(mailbox)); }

		// ListMailboxes and ListSubscribedMailboxes (Mailbox is the pattern when it holds a
		// wildcard, otherwise all mailboxes are listed).
		internal void ab() { Command("LIST \"\" " + Quote(Pattern())); }
		internal void a0() { Command("LSUB \"\" " + Quote(Pattern())); }

		private string Pattern()
		{
			return mailbox.IndexOf('*') >= 0 || mailbox.IndexOf('%') >= 0 ? mailbox : "*";
		}

		// Mailbox access rights.
		internal void bb() { Command("GETACL " + Quote(mailbox)); }
		internal void b(j2cs.ipw61aa aclUser, j2cs.ipw61aa rights) { Command("SETACL " + Quote(mailbox) + " " + Quote(j2cs.ipw61aa.a(aclUser)) + " " + Quote(j2cs.ipw61aa.a(rights))); }
		internal void s(j2cs.ipw61aa aclUser) { Command("DELETEACL " + Quote(mailbox) + " " + Quote(j2cs.ipw61aa.a(aclUser))); }

		// Copy, move, delete and flag the messages of MessageSet.
		internal void w() { Command(Uid() + "COPY " + Set() + " " + Quote(mailbox)); }

		internal void al()
		{
			w();
			au();
		}

		internal void au() { Command(Uid() + "STORE " + Set() + " +FLAGS (\\Deleted)"); }
		internal void m(j2cs.ipw61aa flags) { Command(Uid() + "STORE " + Set() + " +FLAGS (" + j2cs.ipw61aa.a(flags) + ")"); }
		internal void aq() { Command(Uid() + "STORE " + Set() + " FLAGS (" + messageFlags + ")"); }
		internal void ae() { Command(Uid() + "STORE " + Set() + " -FLAGS (" + messageFlags + ")"); }

		// SearchMailbox: the numbers found become the MessageSet.
		internal void t()
		{
			messageSet = "";
			Command(Uid() + "SEARCH " + (searchCriteria.Length == 0 ? "ALL" : searchCriteria));
		}

		// FetchMessageInfo: flags, size, arrival time and the header fields of MessageSet.
		internal void u()
		{
			fetchingInfo = true;
			try {
				Command(Uid() + "FETCH " + Set() + " (UID FLAGS RFC822.SIZE INTERNALDATE BODY.PEEK[HEADER])");
			} finally {
				fetchingInfo = false;
			}
		}

		// FetchMessageText, FetchMessageHeaders and FetchMessagePart.
		internal void y()
		{
			FetchPart("TEXT");
		}

		internal void ak()
		{
			FetchPart("HEADER");
		}

		internal void a9()
		{
			FetchPart(partId);
		}

		/// <summary>
		/// StartByte and EndByte are stored but never read here, so the whole section is always
		/// fetched, while the Imap component uses them to fetch only part of a message.
		/// </summary>
		private void FetchPart(string section)
		{
			busy = true;
			try {
				if (sink != null)
					sink.b();
				Command(Uid() + "FETCH " + Set() + " (" + (peekMode ? "BODY.PEEK[" : "BODY[") + section + "])");
				if (sink != null)
					sink.a();
			} finally {
				busy = false;
			}
		}

		// AppendToMailbox: MessageHeaders and MessageText as a new message, with MessageFlags.
		internal void n()
		{
			string message = headers.TrimEnd('\r', '\n') + "\r\n\r\n" + messageText;
			byte[] data = nsoftware.core.j2cs.ipw61i.a(message);
			string flags = messageFlags.Length > 0 ? "(" + messageFlags + ") " : "";
			string id = NextTag();
			string line = id + " APPEND " + Quote(mailbox) + " " + flags + "{" + data.Length + "}";
			Trail(1, line);
			WriteLine(line);
			string reply = ReadResponse();
			Trail(2, reply);
			if (!reply.StartsWith("+"))
				Finish(id, reply);
			WriteBytes(data);
			WriteLine("");
			ReadUntilTagged(id);
		}

		private string Uid()
		{
			return uidMode ? "UID " : "";
		}

		private string Set()
		{
			if (messageSet.Trim().Length == 0)
				throw new ipw61c6(ipw61c6.ERR_BAD_ACTION, j2cs.ipw61aa.a("Please specify a MessageSet."));
			return messageSet.Trim();
		}

		private static string Quote(string value)
		{
			return j2cs.ipw61aa.a(ipw61bf.a(j2cs.ipw61aa.a(value)));
		}

		private string NextTag()
		{
			return "A" + (++tag).ToString("000");
		}

		private void Command(string command)
		{
			if (!bs())
				throw new ipw61c6(ipw61c6.ERR_MAIL_ERROR, j2cs.ipw61aa.a("Not connected."));
			string id = NextTag();
			Trail(1, id + " " + (command.StartsWith("LOGIN ") ? "LOGIN ********" : command));
			WriteLine(id + " " + command);
			ReadUntilTagged(id);
		}

		private void ReadUntilTagged(string id)
		{
			while (true) {
				string response = ReadResponse();
				Trail(2, response);
				if (response.StartsWith("* ")) {
					Untagged(response.Substring(2));
				} else if (response.StartsWith(id + " ")) {
					Finish(id, response);
					return;
				}
			}
		}

		private void Finish(string id, string response)
		{
			lastReply = response;
			string status = response.Substring(id.Length + 1);
			if (!status.StartsWith("OK"))
				throw new ipw61c6(ipw61c6.ERR_MAIL_ERROR, j2cs.ipw61aa.a(response));
		}

		// Reads one response line with its literals. In the text returned, each literal is
		// written as {n} CRLF and its text, n counted in characters, as ipw61bf reads it.
		private string ReadResponse()
		{
			StringBuilder response = new StringBuilder();
			while (true) {
				string line = nsoftware.core.j2cs.ipw61i.a(ReadLineBytes());
				int open = line.LastIndexOf('{');
				int length;
				if (line.EndsWith("}") && open >= 0 && Int32.TryParse(line.Substring(open + 1, line.Length - open - 2), out length)) {
					string literal = nsoftware.core.j2cs.ipw61i.a(ReadBytes(length));
					response.Append(line.Substring(0, open)).Append("{" + literal.Length + "}\r\n").Append(literal);
					continue;
				}
				response.Append(line);
				return response.ToString();
			}
		}

		private void Untagged(string data)
		{
			int space = data.IndexOf(' ');
			string first = space < 0 ? data : data.Substring(0, space);
			string rest = space < 0 ? "" : data.Substring(space + 1);
			int number;
			if (Int32.TryParse(first, out number)) {
				if (rest == "EXISTS")
					messageCount = number;
				else if (rest == "RECENT")
					recentCount = number;
				else if (rest.StartsWith("FETCH "))
					Fetched(number, rest.Substring(6));
				return;
			}
			switch (first.ToUpper()) {
			case "FLAGS":
				mailboxFlags = rest.Trim().TrimStart('(').TrimEnd(')');
				break;
			case "LIST":
			case "LSUB":
				Listed(rest);
				break;
			case "ACL":
				Acl(rest);
				break;
			case "SEARCH":
				messageSet = String.Join(",", rest.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				break;
			}
		}

		// "(flags) "separator" name"
		private void Listed(string rest)
		{
			ipw61bf tokens = new ipw61bf(j2cs.ipw61aa.a(rest));
			string flags = j2cs.ipw61aa.a(tokens.b());
			string separator = j2cs.ipw61aa.a(tokens.b());
			string name = j2cs.ipw61aa.a(tokens.b());
			if (sink != null)
				sink.b(j2cs.ipw61aa.a(name), j2cs.ipw61aa.a(separator == "NIL" ? "" : separator), j2cs.ipw61aa.a(flags.TrimStart('(').TrimEnd(')')));
		}

		// "mailbox user rights user rights ..."
		private void Acl(string rest)
		{
			ipw61bf tokens = new ipw61bf(j2cs.ipw61aa.a(rest));
			j2cs.ipw61aa box = tokens.b();
			while (tokens.c()) {
				j2cs.ipw61aa who = tokens.b();
				j2cs.ipw61aa rights = tokens.b();
				if (sink != null)
					sink.a(box, who, rights);
			}
		}

		// "(NAME value NAME value ...)"
		private void Fetched(int number, string items)
		{
			ipw61bf tokens = new ipw61bf(j2cs.ipw61aa.a(items.Trim()), true);
			string uid = null;
			while (tokens.c()) {
				string name = j2cs.ipw61aa.a(tokens.b()).ToUpper();
				if (!tokens.c())
					break;
				string value = j2cs.ipw61aa.a(tokens.b());
				switch (name) {
				case "UID":
					uid = value;
					break;
				case "FLAGS":
					messageFlags = value.TrimStart('(').TrimEnd(')');
					break;
				case "RFC822.SIZE":
					messageSize = Int32.Parse(value);
					break;
				case "INTERNALDATE":
					deliveryTime = value;
					break;
				case "BODY[HEADER]":
					if (value == "NIL")
						value = "";
					if (fetchingInfo)
						ParseHeaders(value.TrimEnd('\r', '\n'));
					else
						headers = value.TrimEnd('\r', '\n');
					break;
				case "BODY[TEXT]":
					Received(value);
					break;
				default:
					if (name.StartsWith("BODY["))
						Received(value);
					break;
				}
			}
			messageNumber = uidMode && uid != null ? uid : number.ToString();
			if (fetchingInfo && sink != null)
				sink.a(j2cs.ipw61aa.a(messageNumber), j2cs.ipw61aa.a(subject), j2cs.ipw61aa.a(date), j2cs.ipw61aa.a(from), j2cs.ipw61aa.a(messageFlags), messageSize);
		}

		private void Received(string value)
		{
			if (value == "NIL")
				value = "";
			messageText = value;
			if (sink != null)
				sink.a((long)nsoftware.core.j2cs.ipw61i.a(value).Length, j2cs.ipw61aa.a(value));
			SaveToLocalFile(value);
		}

		private void Trail(int direction, string text)
		{
			if (sink != null)
				sink.b(direction, j2cs.ipw61aa.a(text));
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
