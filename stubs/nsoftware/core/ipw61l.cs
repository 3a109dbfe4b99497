// Stand-in for nsoftware.core.ipw61l (missing): the library's HTTP client engine, the engine of the
// Http component and the base of the engines of Webupload (ipw61d9, present), Webform (ipw61d4),
// Webdav (ipw61bb) and Rss (ipw61ep). It speaks HTTP/1.1 over the TCP core (ipw61cc), whose
// connection events it hands on: a request goes to the URL's server (or the proxy), the status line
// and each header are reported, cookies that the server sets are kept and sent with later requests,
// the body is read by its length, in chunks or up to the end of the connection into TransferredData
// or LocalFile, and a redirect is followed when FollowRedirects (1 always, 2 same scheme) or the
// Redirect event accepts it. A status of 400 or more is an error (151, "HTTP protocol error."); its
// errors are the library's HTTP errors ipw61an. Members that only the Http component calls keep
// the names it calls them by; the others have the names that the Webupload engine and the
// Webform, Webdav and Rss components call. The firewall settings are kept, not used.
using System;
using System.Collections;
using System.IO;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61l : ipw61cc
	{
		// Actions of l(int): the Webupload engine posts with 2 and resets with 4.
		internal const int ActionGet = 1;
		internal const int ActionPost = 2;
		internal const int ActionHead = 3;
		internal const int ActionReset = 4;
		internal const int ActionPut = 5;

		private string accept = "";
		private string authorization = "";
		private int authScheme;
		private string contentType = "";
		private readonly ArrayList cookieNames = new ArrayList();
		private readonly ArrayList cookieValues = new ArrayList();
		private int followRedirects;
		private string from = "";
		private string httpMethod = "";
		private string ifModifiedSince = "";
		private string localFile = "";
		private string attachedFile = "";
		private string otherHeaders = "";
		private string password = "";
		private byte[] postData = new byte[0];
		private string pragma = "";
		private string proxyAuthorization = "";
		private string proxyPassword = "";
		private int proxyPort = 80;
		private string proxyServer = "";
		private string proxyUser = "";
		private string range = "";
		private string referer = "";
		private string statusLine = "";
		private byte[] transferredData = new byte[0];
		private string transferredHeaders = "";
		private string url = "";
		private string user = "";
		private bool idle = true;
		private string connectedTo;

		internal ipw61l(object owner, object context) : base(owner, context)
		{
		}

		protected static string S(j2cs.ipw61aa value)
		{
			string text = j2cs.ipw61aa.a(value);
			return text == null ? "" : text;
		}

		protected static j2cs.ipw61aa A(string value)
		{
			return j2cs.ipw61aa.a(value);
		}

		// Accept, Authorization, AuthScheme, ContentType.
		internal j2cs.ipw61aa bj() { return A(accept); }
		internal void am(j2cs.ipw61aa value) { accept = S(value); }
		internal j2cs.ipw61aa a0() { return A(authorization); }
		internal void a1(j2cs.ipw61aa value) { authorization = S(value); }
		internal int a9() { return authScheme; }
		internal void ag(int value) { authScheme = value; }
		internal j2cs.ipw61aa bk() { return A(contentType); }
		internal void ao(j2cs.ipw61aa value) { contentType = S(value); }

		// Cookies: CookieCount, CookieName and CookieValue (indexes from 1, as the Webupload engine
		// numbers its lists), AddCookie.
		internal int @as() { return cookieNames.Count; }

		internal void ah(int count)
		{
			Count(cookieNames, count, "");
			Count(cookieValues, count, "");
		}

		// A list made count long: items dropped from its end or empty ones added.
		protected static void Count(ArrayList list, int count, object empty)
		{
			while (list.Count > Math.Max(count, 0))
				list.RemoveAt(list.Count - 1);
			while (list.Count < count)
				list.Add(empty);
		}

		private int Cookie(int index)
		{
			if (index < 1 || index > cookieNames.Count)
				throw new ipw61an(156);
			return index - 1;
		}

		internal j2cs.ipw61aa ai(int index) { return A((string)cookieNames[Cookie(index)]); }
		internal void t(int index, j2cs.ipw61aa value) { cookieNames[Cookie(index)] = S(value); }
		internal j2cs.ipw61aa af(int index) { return A((string)cookieValues[Cookie(index)]); }
		internal void s(int index, j2cs.ipw61aa value) { cookieValues[Cookie(index)] = S(value); }

		// AddCookie: a cookie of the same name is replaced.
		internal void g(j2cs.ipw61aa name, j2cs.ipw61aa value)
		{
			int at = cookieNames.IndexOf(S(name));
			if (at < 0) {
				cookieNames.Add(S(name));
				cookieValues.Add(S(value));
			} else {
				cookieValues[at] = S(value);
			}
		}

		// FollowRedirects, From, Idle, LocalFile, OtherHeaders, Password.
		internal int a6() { return followRedirects; }
		internal void z(int value) { followRedirects = value; }
		internal j2cs.ipw61aa be() { return A(from); }
		internal void ah(j2cs.ipw61aa value) { from = S(value); }
		internal bool am() { return idle; }
		internal j2cs.ipw61aa bp() { return A(localFile); }
		internal void ak(j2cs.ipw61aa value) { localFile = S(value); }
		internal j2cs.ipw61aa ah() { return A(otherHeaders); }
		internal void q(j2cs.ipw61aa value) { otherHeaders = S(value); }
		internal j2cs.ipw61aa bl() { return A(password); }
		internal void ax(j2cs.ipw61aa value) { password = S(value); }

		// The proxy: ProxyAuthorization, ProxyPassword, ProxyPort, ProxyServer, ProxyUser.
		internal j2cs.ipw61aa au() { return A(proxyAuthorization); }
		internal void ar(j2cs.ipw61aa value) { proxyAuthorization = S(value); }
		internal j2cs.ipw61aa av() { return A(proxyPassword); }
		internal void ai(j2cs.ipw61aa value) { proxyPassword = S(value); }
		internal int a4() { return proxyPort; }
		internal void aj(int value) { proxyPort = value; }
		internal j2cs.ipw61aa bh() { return A(proxyServer); }
		internal void ap(j2cs.ipw61aa value) { proxyServer = S(value); }
		internal j2cs.ipw61aa ay() { return A(proxyUser); }
		internal void aq(j2cs.ipw61aa value) { proxyUser = S(value); }

		// Referer, StatusLine, TransferredData, TransferredHeaders, URL, User, AttachedFile (set).
		internal j2cs.ipw61aa a3() { return A(referer); }
		internal void az(j2cs.ipw61aa value) { referer = S(value); }
		internal j2cs.ipw61aa at() { return A(statusLine); }
		internal byte[] bb() { return transferredData; }
		internal j2cs.ipw61aa bo() { return A(transferredHeaders); }
		internal j2cs.ipw61aa ax() { return A(url); }
		internal void aj(j2cs.ipw61aa value) { url = S(value); }
		internal j2cs.ipw61aa a1() { return A(user); }
		internal void av(j2cs.ipw61aa value) { user = S(value); }
		internal void a9(j2cs.ipw61aa file) { attachedFile = S(file); }

		// Only the Http component calls these.
		internal j2cs.ipw61aa getAttachedFile() { return A(attachedFile); }
		internal j2cs.ipw61aa getHTTPMethod() { return A(httpMethod); }
		internal void setHTTPMethod(j2cs.ipw61aa value) { httpMethod = S(value); }
		internal j2cs.ipw61aa getIfModifiedSince() { return A(ifModifiedSince); }
		internal void setIfModifiedSince(j2cs.ipw61aa value) { ifModifiedSince = S(value); }
		internal byte[] getPostData() { return postData; }
		internal void setPostData(byte[] value) { postData = value == null ? new byte[0] : value; }

		internal void setPostData(byte[] value, int offset, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(value, offset, part, 0, length);
			postData = part;
		}

		internal j2cs.ipw61aa getPragma() { return A(pragma); }
		internal void setPragma(j2cs.ipw61aa value) { pragma = S(value); }
		internal j2cs.ipw61aa getRange() { return A(range); }
		internal void setRange(j2cs.ipw61aa value) { range = S(value); }

		// URLScheme, URLServer, URLPort and URLPath: the parts of URL.
		private static Uri Url(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Host.Length == 0)
				throw new ipw61an(152);
			if (uri.Scheme != "http")
				throw new ipw61an(153);
			return uri;
		}

		private void SetUrl(string scheme, string server, int port, string path)
		{
			UriBuilder b = new UriBuilder(url.Length == 0 ? "http://localhost/" : url);
			if (scheme != null) b.Scheme = scheme;
			if (server != null) b.Host = server;
			if (port != 0) b.Port = port;
			if (path != null) {
				int q = path.IndexOf('?');
				b.Path = q < 0 ? path : path.Substring(0, q);
				b.Query = q < 0 ? "" : path.Substring(q + 1);
			}
			url = b.Uri.AbsoluteUri;
		}

		internal j2cs.ipw61aa getURLScheme() { return A(url.Length == 0 ? "http" : new Uri(url).Scheme); }
		internal void setURLScheme(j2cs.ipw61aa value) { SetUrl(S(value), null, 0, null); }
		internal j2cs.ipw61aa getURLServer() { return A(url.Length == 0 ? "" : new Uri(url).Host); }
		internal void setURLServer(j2cs.ipw61aa value) { SetUrl(null, S(value), 0, null); }
		internal int getURLPort() { return url.Length == 0 ? 80 : new Uri(url).Port; }
		internal void setURLPort(int value) { SetUrl(null, null, value, null); }
		internal j2cs.ipw61aa getURLPath() { return A(url.Length == 0 ? "" : new Uri(url).PathAndQuery); }
		internal void setURLPath(j2cs.ipw61aa value) { SetUrl(null, null, 0, S(value)); }

		// Connected: true connects to the URL's server (or the proxy), false disconnects.
		internal override void e(bool connect)
		{
			if (!connect)
				CloseConnection();
			else if (!bs())
				Connect(Url(url));
		}

		// Interrupt: ends the current request.
		internal void q()
		{
			bx();
			CloseConnection();
		}

		// An error of the current action, thrown at its end (the Webupload engine stores it here).
		internal new void g(ipw61cs error)
		{
			fp = error;
		}

		// Action: 1 GET, 2 POST (PostData, or AttachedFile when set), 3 HEAD, 4 resets the request's
		// headers, cookies and data, 5 PUT (as POST). HTTPMethod, when set, replaces the method.
		internal void l(int action)
		{
			if (action == ActionReset) {
				accept = authorization = contentType = from = ifModifiedSince = otherHeaders = "";
				attachedFile = pragma = range = referer = proxyAuthorization = httpMethod = "";
				postData = new byte[0];
				ah(0);
				return;
			}
			string method = action == ActionPost ? "POST" : action == ActionHead ? "HEAD" : action == ActionPut ? "PUT" : "GET";
			if (httpMethod.Length > 0)
				method = httpMethod;
			byte[] body = null;
			if (action == ActionPost || action == ActionPut)
				body = attachedFile.Length > 0 ? ReadFile(attachedFile) : postData;
			Request(method, url, body, null, null);
		}

		private static byte[] ReadFile(string name)
		{
			try {
				return File.ReadAllBytes(name);
			} catch (Exception ex) {
				throw new ipw61cs(304, A("Cannot read the file \"" + name + "\": " + ex.Message));
			}
		}

		private void Connect(Uri uri)
		{
			bool proxy = proxyServer.Length > 0;
			string host = proxy ? proxyServer : uri.Host;
			int port = proxy ? proxyPort : uri.Port;
			string to = host + ":" + port;
			if (bs() && connectedTo != to)
				CloseConnection();
			if (!bs()) {
				OpenConnection(host, port);
				connectedTo = to;
			}
		}

		private static string Basic(string name, string secret)
		{
			return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(name + ":" + secret));
		}

		// Sends a request to a URL with the given method, body (of the given type, or ContentType) and
		// extra header lines, and reads the answer; a redirect that is accepted is followed (a POST
		// becomes a GET after 301, 302 or 303).
		protected internal void Request(string method, string target, byte[] body, string type, string extraHeaders)
		{
			lock (((ipw61ez)this).ah) {
				if (!idle)
					throw new ipw61an(143);
				idle = false;
			}
			try {
				ap();
				for (int redirects = 0; ; redirects++) {
					Uri uri = Url(target);
					Connect(uri);
					target = Exchange(uri, method, body, type, extraHeaders);
					if (target == null)
						break;
					if (method != "HEAD" && (statusLine.IndexOf(" 301") > 0 || statusLine.IndexOf(" 302") > 0 || statusLine.IndexOf(" 303") > 0)) {
						method = "GET";
						body = null;
					}
					if (redirects == 20)
						throw new ipw61an(151, A("HTTP protocol error. Too many redirects."));
				}
				int code = StatusCode();
				if (code >= 400)
					throw new ipw61an(151, A("HTTP protocol error. " + statusLine));
			} finally {
				idle = true;
			}
		}

		private int StatusCode()
		{
			string[] parts = statusLine.Split(' ');
			int code;
			return parts.Length > 1 && Int32.TryParse(parts[1], out code) ? code : 0;
		}

		// One request and its answer; returns the location of an accepted redirect, or null.
		private string Exchange(Uri uri, string method, byte[] body, string type, string extraHeaders)
		{
			StringBuilder head = new StringBuilder();
			head.Append(method).Append(' ').Append(proxyServer.Length > 0 ? uri.AbsoluteUri : uri.PathAndQuery).Append(" HTTP/1.1\r\n");
			head.Append("Host: ").Append(uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port).Append("\r\n");
			Line(head, "Accept", accept);
			Line(head, "Referer", referer);
			Line(head, "From", from);
			Line(head, "If-Modified-Since", ifModifiedSince);
			Line(head, "Pragma", pragma);
			Line(head, "Range", range.Length == 0 || range.StartsWith("bytes") ? range : "bytes=" + range);
			Line(head, "Authorization", authorization.Length > 0 ? authorization : user.Length > 0 ? Basic(user, password) : "");
			if (proxyServer.Length > 0)
				Line(head, "Proxy-Authorization", proxyAuthorization.Length > 0 ? proxyAuthorization : proxyUser.Length > 0 ? Basic(proxyUser, proxyPassword) : "");
			StringBuilder cookies = new StringBuilder();
			for (int i = 0; i < cookieNames.Count; i++)
				cookies.Append(i == 0 ? "" : "; ").Append(cookieNames[i]).Append('=').Append(cookieValues[i]);
			Line(head, "Cookie", cookies.ToString());
			if (body != null) {
				Line(head, "Content-Type", type != null ? type : contentType);
				head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
			}
			foreach (string extra in new string[] { extraHeaders, otherHeaders })
				if (extra != null && extra.Trim().Length > 0)
					head.Append(extra.Trim()).Append("\r\n");
			head.Append("\r\n");
			WriteBytes(Encoding.UTF8.GetBytes(head.ToString()));
			if (body != null) {
				b(0);
				for (int sent = 0; sent < body.Length; ) {
					int n = Math.Min(8192, body.Length - sent);
					byte[] piece = new byte[n];
					Array.Copy(body, sent, piece, 0, n);
					WriteBytes(piece);
					sent += n;
					a(0, sent, piece);
				}
				a(0);
			}

			// The status line (an interim 1xx answer is skipped) and the headers.
			Hashtable fields = new Hashtable(StringComparer.OrdinalIgnoreCase);
			StringBuilder headers = new StringBuilder();
			do {
				statusLine = ReadLine();
				string[] status = statusLine.Split(new char[] { ' ' }, 3);
				Status(A(status[0]), StatusCode(), A(status.Length > 2 ? status[2] : ""));
				headers.Length = 0;
				fields.Clear();
				string last = null;
				for (string line = ReadLine(); line.Length > 0; line = ReadLine()) {
					headers.Append(line).Append("\r\n");
					if ((line[0] == ' ' || line[0] == '\t') && last != null) {
						fields[last] = fields[last] + " " + line.Trim();
						continue;
					}
					int colon = line.IndexOf(':');
					if (colon < 0)
						continue;
					last = line.Substring(0, colon).Trim();
					string value = line.Substring(colon + 1).Trim();
					fields[last] = fields.ContainsKey(last) ? fields[last] + ", " + value : value;
					b(A(last), A(value));
					if (String.Compare(last, "Set-Cookie", true) == 0)
						SetCookie(value);
				}
			} while (StatusCode() >= 100 && StatusCode() < 200);
			transferredHeaders = headers.ToString();

			// The body.
			int code = StatusCode();
			bool toEnd = false;
			Stream output = localFile.Length > 0 && code < 300 && method == "GET" ? (Stream)new FileStream(localFile, FileMode.Create) : new MemoryStream();
			try {
				if (method != "HEAD" && code != 204 && code != 304) {
					b(1);
					long total = 0;
					string length = (string)fields["Content-Length"];
					string encoding = (string)fields["Transfer-Encoding"];
					if (encoding != null && encoding.ToLower().IndexOf("chunked") >= 0) {
						for (int size; (size = Convert.ToInt32(ReadLine().Split(';')[0].Trim(), 16)) > 0; ReadLine())
							total = Piece(output, ReadBytes(size), total);
						while (ReadLine().Length > 0) {
						}
					} else if (length != null) {
						for (long left = Int64.Parse(length); left > 0; left -= 8192)
							total = Piece(output, ReadBytes((int)Math.Min(8192, left)), total);
					} else {
						toEnd = true;
						try {
							while (true)
								total = Piece(output, ReadBytes(1), total);
						} catch (ipw61a2) {
						}
					}
					a(1);
				}
			} finally {
				transferredData = output is MemoryStream ? ((MemoryStream)output).ToArray() : new byte[0];
				output.Close();
			}
			string connection = (string)fields["Connection"];
			if (toEnd || (connection != null && connection.ToLower() == "close") || statusLine.StartsWith("HTTP/1.0"))
				CloseConnection();

			string location = (string)fields["Location"];
			if (code < 300 || code >= 400 || location == null)
				return null;
			location = new Uri(uri, location).AbsoluteUri;
			bool same = new Uri(location).Scheme == uri.Scheme;
			bool[] accepted = new bool[] { followRedirects == 1 || (followRedirects == 2 && same) };
			a(A(location), accepted);
			return accepted[0] ? location : null;
		}

		private long Piece(Stream output, byte[] data, long total)
		{
			output.Write(data, 0, data.Length);
			total += data.Length;
			a(1, total, data);
			return total;
		}

		private static void Line(StringBuilder head, string name, string value)
		{
			if (value != null && value.Length > 0)
				head.Append(name).Append(": ").Append(value).Append("\r\n");
		}

		// A cookie the server sets: reported and kept (an expired one is dropped).
		private void SetCookie(string text)
		{
			string[] parts = text.Split(';');
			int eq = parts[0].IndexOf('=');
			if (eq <= 0)
				return;
			string name = parts[0].Substring(0, eq).Trim(), value = parts[0].Substring(eq + 1).Trim();
			string expires = "", domain = "", path = "";
			bool secure = false;
			for (int i = 1; i < parts.Length; i++) {
				string[] attribute = parts[i].Split(new char[] { '=' }, 2);
				string key = attribute[0].Trim().ToLower(), v = attribute.Length > 1 ? attribute[1].Trim() : "";
				if (key == "expires") expires = v;
				else if (key == "domain") domain = v;
				else if (key == "path") path = v;
				else if (key == "secure") secure = true;
			}
			a(A(name), A(value), A(expires), A(domain), A(path), secure);
			DateTime when;
			int at = cookieNames.IndexOf(name);
			if (expires.Length > 0 && DateTime.TryParse(expires, out when) && when < DateTime.Now) {
				if (at >= 0) {
					cookieNames.RemoveAt(at);
					cookieValues.RemoveAt(at);
				}
			} else {
				g(A(name), A(value));
			}
		}

		// Events. The TCP core's connection events become the engine's; each event goes to an owner
		// that is the Http component's event interface, and the engines built on this one take them
		// to their components.
		public override void a(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			l(connectionEvent, code, description, detail);
		}

		public override void d(int code, j2cs.ipw61aa description)
		{
			k(code, description);
		}

		public override void b(int code, j2cs.ipw61aa description)
		{
			m(code, description);
		}

		public override void j(int code, j2cs.ipw61aa description)
		{
			r(new ipw61cs(code, description));
		}

		private ipw61er Sink
		{
			get { return owner as ipw61er; }
		}

		// Connected, ConnectionStatus, Disconnected, Error.
		public virtual void k(int code, j2cs.ipw61aa description)
		{
			if (Sink != null) Sink.a(code, description);
		}

		public virtual void l(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail)
		{
			if (Sink != null) Sink.a(connectionEvent, code, description);
		}

		public virtual void m(int code, j2cs.ipw61aa description)
		{
			connectedTo = null;
			if (Sink != null) Sink.b(code, description);
		}

		public virtual void r(ipw61cs error)
		{
			if (Sink != null) Sink.c(error.c(), error.a());
		}

		// Header, SetCookie, Redirect, Status.
		public virtual void b(j2cs.ipw61aa field, j2cs.ipw61aa value)
		{
			if (Sink != null) Sink.a(field, value);
		}

		public virtual void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure)
		{
			if (Sink != null) Sink.a(name, value, expires, domain, path, secure);
		}

		public virtual void a(j2cs.ipw61aa location, bool[] accept)
		{
			if (Sink != null) Sink.a(location, accept);
		}

		protected virtual void Status(j2cs.ipw61aa version, int code, j2cs.ipw61aa description)
		{
			if (Sink != null) Sink.b(version, code, description);
		}

		// StartTransfer, Transfer and EndTransfer; direction 0 is the request's body, 1 the answer's.
		public new virtual void b(int direction)
		{
			if (Sink != null) Sink.b(direction);
		}

		public virtual void a(int direction, long bytesTransferred, byte[] text)
		{
			if (Sink != null) Sink.a(direction, bytesTransferred, text);
		}

		public virtual void a(int direction)
		{
			if (Sink != null) Sink.a(direction);
		}
	}
}
