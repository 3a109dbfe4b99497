// Stand-in for nsoftware.core.ipw61e7 (missing): the NNTP engine behind the Nntp component. It
// speaks NNTP (RFC 3977, with the XOVER and XPAT of RFC 2980) over the TCP core: the greeting,
// MODE READER, AUTHINFO USER/PASS when a User is set, GROUP, LIST, NEWGROUPS, ARTICLE, HEAD,
// BODY, XOVER, XPAT, POST and QUIT, and reports to the component through its event interface
// ipw61t. A fetched article's headers are parsed with the library's header parser (MailEngine).
using System;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61e7 : MailEngine
	{
		private readonly ipw61t sink;
		private string newsServer = "";
		private int newsPort = 119;
		private string user = "";
		private string password = "";
		private string currentGroup = "";
		private string currentArticle = "";
		private int articleCount;
		private int firstArticle;
		private int lastArticle;
		private string checkDate = "";
		private int maxLines;
		private string overviewRange = "-";
		private string searchHeader = "";
		private string searchPattern = "";
		private string searchRange = "-";
		// The article to post.
		private string articleFrom = "";
		private string articleSubject = "";
		private string articleText = "";
		private string articleReplyTo = "";
		private string articleReferences = "";
		private string attachedFile = "";
		private string newsgroups = "";
		private string organization = "";
		private string otherHeaders = "";
		private bool busy;

		internal ipw61e7(object owner, object context) : base(owner, context)
		{
			sink = context as ipw61t;
		}

		// NewsServer, NewsPort, User, Password, CheckDate, MaxLines, OverviewRange, SearchHeader,
		// SearchPattern, SearchRange.
		internal j2cs.ipw61aa q() { return j2cs.ipw61aa.a(newsServer); }
		internal void v(j2cs.ipw61aa value) { newsServer = j2cs.ipw61aa.a(value); }
		internal int z() { return newsPort; }
		internal void c(int value) { newsPort = value; }
		internal j2cs.ipw61aa ay() { return j2cs.ipw61aa.a(user); }
		internal void i(j2cs.ipw61aa value) { user = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa p() { return j2cs.ipw61aa.a(password); }
		internal void u(j2cs.ipw61aa value) { password = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa at() { return j2cs.ipw61aa.a(checkDate); }
		internal void w(j2cs.ipw61aa value) { checkDate = j2cs.ipw61aa.a(value); }
		internal int x() { return maxLines; }
		internal void e(int value) { maxLines = value; }
		internal j2cs.ipw61aa aq() { return j2cs.ipw61aa.a(overviewRange); }
		internal void o(j2cs.ipw61aa value) { overviewRange = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa av() { return j2cs.ipw61aa.a(searchHeader); }
		internal void j(j2cs.ipw61aa value) { searchHeader = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa am() { return j2cs.ipw61aa.a(searchPattern); }
		internal void d(j2cs.ipw61aa value) { searchPattern = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa u() { return j2cs.ipw61aa.a(searchRange); }
		internal void m(j2cs.ipw61aa value) { searchRange = j2cs.ipw61aa.a(value); }

		// The article to post: ArticleFrom, ArticleSubject, ArticleText, ArticleReplyTo,
		// ArticleReferences, AttachedFile, Newsgroups, Organization, OtherHeaders.
		internal j2cs.ipw61aa af() { return j2cs.ipw61aa.a(articleFrom); }
		internal void n(j2cs.ipw61aa value) { articleFrom = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ax() { return j2cs.ipw61aa.a(articleSubject); }
		internal void t(j2cs.ipw61aa value) { articleSubject = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa aw() { return j2cs.ipw61aa.a(articleText); }
		internal void x(j2cs.ipw61aa value) { articleText = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa @as() { return j2cs.ipw61aa.a(articleReplyTo); }
		internal void h(j2cs.ipw61aa value) { articleReplyTo = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa y() { return j2cs.ipw61aa.a(articleReferences); }
		internal void f(j2cs.ipw61aa value) { articleReferences = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa b7() { return j2cs.ipw61aa.a(attachedFile); }
		internal void a9(j2cs.ipw61aa value) { attachedFile = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa v() { return j2cs.ipw61aa.a(newsgroups); }
		internal void l(j2cs.ipw61aa value) { newsgroups = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa ah() { return j2cs.ipw61aa.a(organization); }
		internal void y(j2cs.ipw61aa value) { organization = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa s() { return j2cs.ipw61aa.a(otherHeaders); }
		internal void r(j2cs.ipw61aa value) { otherHeaders = j2cs.ipw61aa.a(value); }

		// The current article (ArticleDate, ArticleHeaders, ArticleId from its headers) and group.
		internal j2cs.ipw61aa r() { return j2cs.ipw61aa.a(date); }
		internal j2cs.ipw61aa ai() { return j2cs.ipw61aa.a(headers); }
		internal j2cs.ipw61aa ae() { return j2cs.ipw61aa.a(messageId); }
		internal int a1() { return articleCount; }
		internal int az() { return firstArticle; }
		internal int ad() { return lastArticle; }
		internal j2cs.ipw61aa ab() { return j2cs.ipw61aa.a(currentArticle); }
		internal void p(j2cs.ipw61aa value) { currentArticle = j2cs.ipw61aa.a(value); }
		internal j2cs.ipw61aa k() { return j2cs.ipw61aa.a(currentGroup); }

		// CurrentGroup: selected with GROUP when connected (and again on Connect).
		internal void s(j2cs.ipw61aa group)
		{
			currentGroup = j2cs.ipw61aa.a(group);
			if (bs() && currentGroup.Length > 0)
				SelectGroup();
		}

		private void SelectGroup()
		{
			string[] parts = Command("GROUP " + currentGroup, 211).Split(' ');
			articleCount = Int32.Parse(parts[1]);
			firstArticle = Int32.Parse(parts[2]);
			lastArticle = Int32.Parse(parts[3]);
		}

		// Idle.
		internal bool aa() { return !busy; }

		// LocalizeDate.
		internal j2cs.ipw61aa g(j2cs.ipw61aa value) { return LocalizeDate(value); }

		// Connected: true connects, false disconnects.
		internal override void e(bool connect)
		{
			if (connect)
				a2();
			else
				aj();
		}

		// Connect: the greeting, MODE READER, the log-in when a User is set, the current group.
		internal void a2()
		{
			if (newsServer.Trim().Length == 0)
				throw new NntpError(NntpError.InvalidNewsServer);
			if (bs())
				return;
			OpenConnection(newsServer, newsPort);
			try {
				Reply(200, 201);
				Command("MODE READER", 200, 201);
				if (user.Length > 0) {
					Command("AUTHINFO USER " + user, 381);
					Command("AUTHINFO PASS " + password, 281);
				}
				if (currentGroup.Length > 0)
					SelectGroup();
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
				Command("QUIT", 205);
			} finally {
				CloseConnection();
			}
		}

		// Interrupt: drops the connection.
		internal void au()
		{
			CloseConnection();
		}

		// Command: sends a command and reads its status line (LastReply).
		internal void q(j2cs.ipw61aa command)
		{
			Send(j2cs.ipw61aa.a(command));
			Reply();
		}

		// ResetHeaders: clears the headers of the article to post.
		internal void m()
		{
			articleFrom = articleSubject = articleReplyTo = articleReferences = newsgroups = organization = otherHeaders = "";
		}

		// FetchArticle, FetchArticleHeaders, FetchArticleBody: the current article; a Header event
		// for each header, the body's lines (at most MaxLines when set) as Transfer events.
		internal void w() { Fetch("ARTICLE", 220); }
		internal void an() { Fetch("HEAD", 221); }
		internal void ar() { Fetch("BODY", 222); }

		private void Fetch(string command, int expected)
		{
			Run(delegate {
				Command(command + (currentArticle.Length > 0 ? " " + currentArticle : ""), expected);
				bool inHeaders = command != "BODY";
				StringBuilder block = new StringBuilder();
				long count = 0;
				int lines = 0;
				if (!inHeaders && sink != null)
					sink.b();
				foreach (byte[] line in ReadMultiLine()) {
					if (inHeaders) {
						if (line.Length > 0) {
							block.Append(nsoftware.core.j2cs.ipw61i.a(line)).Append("\r\n");
							continue;
						}
						inHeaders = false;
						ReportHeaders(block.ToString());
						if (sink != null)
							sink.b();
						continue;
					}
					count += line.Length + 2;
					if (sink != null && (maxLines == 0 || lines++ < maxLines))
						sink.a(count, line, true);
				}
				if (inHeaders)
					ReportHeaders(block.ToString());
				else if (sink != null)
					sink.a();
			});
		}

		private void ReportHeaders(string block)
		{
			ipw61ea parser = ParseHeaders(block.TrimEnd('\r', '\n'));
			if (sink != null)
				for (int i = 0; i < parser.c(); i++)
					sink.a(parser.a(i), parser.b(i));
		}

		// ListGroups (LIST) and ListNewGroups (NEWGROUPS CheckDate): a GroupList event each group.
		internal void ao()
		{
			ListGroups("LIST", 215);
		}

		internal void n()
		{
			ListGroups("NEWGROUPS " + checkDate, 231);
		}

		private void ListGroups(string command, int expected)
		{
			Run(delegate {
				Command(command, expected);
				foreach (byte[] line in ReadMultiLine()) {
					string[] parts = nsoftware.core.j2cs.ipw61i.a(line).Split(' ');
					if (parts.Length >= 4 && sink != null)
						sink.a(j2cs.ipw61aa.a(parts[0]), Number(parts[2]), Number(parts[1]), parts[3] != "n");
				}
			});
		}

		// GroupOverview: XOVER OverviewRange, a GroupOverview event each article.
		internal void ac()
		{
			Run(delegate {
				Command("XOVER " + overviewRange, 224);
				foreach (byte[] line in ReadMultiLine()) {
					string[] fields = nsoftware.core.j2cs.ipw61i.a(line).Split('\t');
					if (fields.Length < 8 || sink == null)
						continue;
					string other = fields.Length > 8 ? String.Join("\r\n", fields, 8, fields.Length - 8) : "";
					sink.a(Number(fields[0]), j2cs.ipw61aa.a(fields[1]), j2cs.ipw61aa.a(fields[2]), j2cs.ipw61aa.a(fields[3]), j2cs.ipw61aa.a(fields[4]), j2cs.ipw61aa.a(fields[5]), Number(fields[6]), Number(fields[7]), j2cs.ipw61aa.a(other));
				}
			});
		}

		// GroupSearch: XPAT SearchHeader SearchRange SearchPattern, a GroupSearch event each match.
		internal void al()
		{
			Run(delegate {
				Command("XPAT " + searchHeader + " " + searchRange + " " + searchPattern, 221);
				foreach (byte[] line in ReadMultiLine()) {
					string text = nsoftware.core.j2cs.ipw61i.a(line);
					int space = text.IndexOf(' ');
					if (space > 0 && sink != null)
						sink.b(Number(text.Substring(0, space)), j2cs.ipw61aa.a(text.Substring(space + 1)));
				}
			});
		}

		// PostArticle: POST with the article's headers and ArticleText (and AttachedFile's text),
		// to Newsgroups or else CurrentGroup.
		internal void ak()
		{
			if (articleFrom.Trim().Length == 0)
				throw new NntpError(NntpError.MissingSender);
			if (articleSubject.Trim().Length == 0)
				throw new NntpError(NntpError.MissingSubject);
			string groups = newsgroups.Trim().Length > 0 ? newsgroups : currentGroup;
			if (groups.Trim().Length == 0)
				throw new NntpError(NntpError.MissingNewsgroup);
			StringBuilder article = new StringBuilder();
			Header(article, "From", articleFrom);
			Header(article, "Newsgroups", groups);
			Header(article, "Subject", articleSubject);
			Header(article, "Reply-To", articleReplyTo);
			Header(article, "References", articleReferences);
			Header(article, "Organization", organization);
			string other = otherHeaders.Replace("\r\n", "\n").Trim('\n');
			if (other.Length > 0)
				article.Append(other.Replace("\n", "\r\n")).Append("\r\n");
			article.Append("\r\n").Append(articleText);
			if (attachedFile.Length > 0)
				article.Append(nsoftware.core.j2cs.ipw61i.a(ReadFile(attachedFile)));
			Run(delegate {
				Command("POST", 340);
				byte[] data = nsoftware.core.j2cs.ipw61i.a(DotStuffed(article.ToString()));
				if (sink != null)
					sink.b();
				WriteBytes(data);
				if (sink != null) {
					sink.a(data.Length, data, false);
					sink.a();
				}
				Reply(240);
			});
		}

		private static int Number(string text)
		{
			long value;
			return Int64.TryParse(text, out value) ? (int)Math.Min(value, Int32.MaxValue) : 0;
		}

		// Runs an action on the connection (which must be open) while busy.
		private void Run(System.Threading.ThreadStart action)
		{
			if (!bs())
				throw new NntpError(NntpError.CommunicationError, j2cs.ipw61aa.a("Not connected."));
			if (busy)
				throw new NntpError(NntpError.Busy);
			busy = true;
			try {
				action();
			} finally {
				busy = false;
			}
		}

		private void Send(string command)
		{
			if (sink != null)
				sink.c(0, j2cs.ipw61aa.a(command.StartsWith("AUTHINFO PASS ") ? "AUTHINFO PASS ********" : command));
			WriteLine(command);
		}

		private string Command(string command, params int[] expected)
		{
			Send(command);
			return Reply(expected);
		}

		// Reads a status line; its code must be one of those expected (any when none is given).
		private string Reply(params int[] expected)
		{
			string line = ReadLine();
			lastReply = line;
			if (sink != null)
				sink.c(1, j2cs.ipw61aa.a(line));
			int code;
			if (line.Length < 3 || !Int32.TryParse(line.Substring(0, 3), out code))
				throw new NntpError(NntpError.ProtocolError, j2cs.ipw61aa.a(line));
			if (expected.Length > 0 && Array.IndexOf(expected, code) < 0)
				throw new NntpError(code, j2cs.ipw61aa.a(line));
			return line;
		}

		// The lines of a multi-line reply up to the "." line, the dot-stuffing undone.
		private System.Collections.Generic.IEnumerable<byte[]> ReadMultiLine()
		{
			while (true) {
				byte[] line = ReadLineBytes();
				if (line.Length == 1 && line[0] == (byte)'.')
					yield break;
				if (line.Length > 0 && line[0] == (byte)'.') {
					byte[] rest = new byte[line.Length - 1];
					Array.Copy(line, 1, rest, 0, rest.Length);
					line = rest;
				}
				yield return line;
			}
		}

		// Connection status events from the TCP core.
		public override void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			if (sink != null)
				sink.a(connectionEvent, code, description);
		}

		public override void b(int code, j2cs.ipw61aa description)
		{
			if (sink != null)
				sink.a(j2cs.ipw61aa.a("Disconnected"), code, description);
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
