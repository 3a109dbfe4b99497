// Stand-in for nsoftware.core.ipw61bb (missing): the engine of the Webdav component, on the HTTP
// engine (ipw61l). Each method is one WebDAV request on the resource URI it is given: MKCOL, PUT
// (of LocalFile), GET (into LocalFile or TransferredData), DELETE, COPY and MOVE (Destination),
// POST, PROPFIND (ListDirectory reports each member through DirList; FindProperties and
// FindPropertyNames fill the property list and report each resource's properties), PROPPATCH of the
// property list, LOCK (LockTokens then holds the token, sent in an If header with later requests)
// and UNLOCK (an exclusive write lock unless LockScope and LockType say otherwise). Lists are numbered from 1, as the Webupload engine numbers its lists; a property is
// named "prefix:name", the prefix from the namespace list (DAV: is "D"). Depth: 0 none, 1 "0",
// 2 "1", 3 "infinity"; PropertyOperation: 0 set, 1 remove, 2 none. Its events go to the component's
// event interface (ipw61d5).
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61bb : ipw61l
	{
		private readonly ipw61d5 sink;
		private int depth;
		private string lockOwner = "";
		private string lockScope = "";
		private int lockTimeout;
		private string lockTokens = "";
		private string lockType = "";
		private readonly ArrayList prefixes = new ArrayList();
		private readonly ArrayList namespaces = new ArrayList();
		private readonly ArrayList propertyNames = new ArrayList();
		private readonly ArrayList propertyValues = new ArrayList();
		private readonly ArrayList propertyOperations = new ArrayList();
		private readonly ArrayList propertyStatus = new ArrayList();

		internal ipw61bb(object owner, object context) : base(owner, context)
		{
			sink = owner as ipw61d5;
		}

		private static int Index(ArrayList list, int index)
		{
			if (index < 1 || index > list.Count)
				throw new ipw61cs(158, A("Invalid index."));
			return index - 1;
		}

		// Depth and the lock's owner, scope, timeout (seconds, 0 none), tokens and type.
		internal int k() { return depth; }
		internal void q(int value) { depth = value; }
		internal j2cs.ipw61aa s() { return A(lockOwner); }
		internal void k(j2cs.ipw61aa value) { lockOwner = S(value); }
		internal j2cs.ipw61aa n() { return A(lockScope); }
		internal void n(j2cs.ipw61aa value) { lockScope = S(value); }
		internal int h() { return lockTimeout; }
		internal void f(int value) { lockTimeout = value; }
		internal j2cs.ipw61aa r() { return A(lockTokens); }
		internal void c(j2cs.ipw61aa value) { lockTokens = S(value); }
		internal j2cs.ipw61aa u() { return A(lockType); }
		internal void g(j2cs.ipw61aa value) { lockType = S(value); }

		// Namespaces: count, URIs, prefixes, AddNamespace.
		internal int m() { return namespaces.Count; }
		internal new void k(int count) { Count(namespaces, count, ""); Count(prefixes, count, ""); }
		internal j2cs.ipw61aa h(int index) { return A((string)namespaces[Index(namespaces, index)]); }
		internal void a(int index, j2cs.ipw61aa value) { namespaces[Index(namespaces, index)] = S(value); }
		internal j2cs.ipw61aa i(int index) { return A((string)prefixes[Index(prefixes, index)]); }
		internal void e(int index, j2cs.ipw61aa value) { prefixes[Index(prefixes, index)] = S(value); }

		internal void e(j2cs.ipw61aa prefix, j2cs.ipw61aa uri)
		{
			prefixes.Add(S(prefix));
			namespaces.Add(S(uri));
		}

		// Properties: count, names, values, operations, status; GetProperty and SetProperty by name.
		internal int l() { return propertyNames.Count; }

		internal void e(int count)
		{
			Count(propertyNames, count, "");
			Count(propertyValues, count, "");
			Count(propertyOperations, count, 0);
			Count(propertyStatus, count, "");
		}

		internal j2cs.ipw61aa m(int index) { return A((string)propertyNames[Index(propertyNames, index)]); }
		internal void f(int index, j2cs.ipw61aa value) { propertyNames[Index(propertyNames, index)] = S(value); }
		internal j2cs.ipw61aa g(int index) { return A((string)propertyValues[Index(propertyValues, index)]); }
		internal new void g(int index, j2cs.ipw61aa value) { propertyValues[Index(propertyValues, index)] = S(value); }
		internal int j(int index) { return (int)propertyOperations[Index(propertyOperations, index)]; }
		internal void a(int index, int value) { propertyOperations[Index(propertyOperations, index)] = value; }
		internal j2cs.ipw61aa o(int index) { return A((string)propertyStatus[Index(propertyStatus, index)]); }

		internal j2cs.ipw61aa h(j2cs.ipw61aa name)
		{
			int at = propertyNames.IndexOf(S(name));
			return A(at < 0 ? "" : (string)propertyValues[at]);
		}

		internal void a(j2cs.ipw61aa name, j2cs.ipw61aa value)
		{
			int at = propertyNames.IndexOf(S(name));
			if (at < 0) {
				e(propertyNames.Count + 1);
				at = propertyNames.Count - 1;
				propertyNames[at] = S(name);
			}
			propertyValues[at] = S(value);
			propertyOperations[at] = 0;
		}

		// Reset: no properties, namespaces or lock, and the request's headers and cookies cleared.
		internal void t()
		{
			e(0);
			k(0);
			depth = lockTimeout = 0;
			lockOwner = lockTokens = lockScope = lockType = "";
			l(ActionReset);
		}

		// The extra headers of a request: Depth, the lock tokens, and any given.
		private string Headers(string extra)
		{
			StringBuilder headers = new StringBuilder(extra);
			if (depth > 0)
				headers.Append("\r\nDepth: ").Append(depth == 1 ? "0" : depth == 2 ? "1" : "infinity");
			if (lockTokens.Length > 0)
				headers.Append("\r\nIf: (").Append(lockTokens.StartsWith("<") ? lockTokens : "<" + lockTokens + ">").Append(")");
			return headers.ToString();
		}

		private void Dav(string method, j2cs.ipw61aa uri, byte[] body, string extra)
		{
			Request(method, S(uri), body, body == null ? null : "text/xml; charset=\"utf-8\"", Headers(extra));
		}

		// MakeDirectory, PutResource, GetResource, DeleteResource, PostToResource.
		internal void a(j2cs.ipw61aa uri) { Dav("MKCOL", uri, null, ""); }

		internal void f(j2cs.ipw61aa uri)
		{
			string file = S(bp());
			Request("PUT", S(uri), file.Length > 0 ? File.ReadAllBytes(file) : new byte[0], "application/octet-stream", Headers(""));
		}

		internal void i(j2cs.ipw61aa uri) { Dav("GET", uri, null, ""); }
		internal void m(j2cs.ipw61aa uri) { Dav("DELETE", uri, null, ""); }

		internal void a(j2cs.ipw61aa uri, byte[] data)
		{
			Request("POST", S(uri), data == null ? new byte[0] : data, null, Headers(""));
		}

		// CopyResource and MoveResource.
		internal void f(j2cs.ipw61aa source, j2cs.ipw61aa destination) { Dav("COPY", source, null, "Destination: " + new Uri(new Uri(S(source)), S(destination)).AbsoluteUri); }
		internal void d(j2cs.ipw61aa source, j2cs.ipw61aa destination) { Dav("MOVE", source, null, "Destination: " + new Uri(new Uri(S(source)), S(destination)).AbsoluteUri); }

		// LockResource and UnLockResource.
		internal void b(j2cs.ipw61aa uri)
		{
			string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:lockinfo xmlns:D=\"DAV:\"><D:lockscope><D:" + (lockScope.Length > 0 ? lockScope : "exclusive") + "/></D:lockscope><D:locktype><D:" + (lockType.Length > 0 ? lockType : "write") + "/></D:locktype>" + (lockOwner.Length > 0 ? "<D:owner>" + Escape(lockOwner) + "</D:owner>" : "") + "</D:lockinfo>";
			lockTokens = "";
			Dav("LOCK", uri, Encoding.UTF8.GetBytes(body), lockTimeout > 0 ? "Timeout: Second-" + lockTimeout : "");
			foreach (string line in S(bo()).Split('\n'))
				if (line.ToLower().StartsWith("lock-token:"))
					lockTokens = line.Substring(11).Trim();
		}

		internal void j(j2cs.ipw61aa uri)
		{
			string token = lockTokens.StartsWith("<") ? lockTokens : "<" + lockTokens + ">";
			lockTokens = "";
			Dav("UNLOCK", uri, null, "Lock-Token: " + token);
		}

		private static string Escape(string text)
		{
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		// The xmlns declarations of the namespace list (DAV: as D unless it is there).
		private string Declarations()
		{
			StringBuilder text = new StringBuilder(prefixes.Contains("D") ? "" : " xmlns:D=\"DAV:\"");
			for (int i = 0; i < namespaces.Count; i++)
				text.Append(" xmlns:").Append(prefixes[i]).Append("=\"").Append(Escape((string)namespaces[i])).Append('"');
			return text.ToString();
		}

		// ListDirectory, FindProperties, FindPropertyNames: PROPFIND, each answer reported.
		internal void d(j2cs.ipw61aa uri) { Find(uri, "<D:allprop/>", true); }
		internal void e(j2cs.ipw61aa uri) { Find(uri, "<D:allprop/>", false); }
		internal void l(j2cs.ipw61aa uri) { Find(uri, "<D:propname/>", false); }

		private void Find(j2cs.ipw61aa uri, string what, bool list)
		{
			string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propfind" + Declarations() + ">" + what + "</D:propfind>";
			int saved = depth;
			if (list)
				depth = 2;
			try {
				Dav("PROPFIND", uri, Encoding.UTF8.GetBytes(body), "");
			} finally {
				depth = saved;
			}
			XmlDocument answer = new XmlDocument();
			answer.LoadXml(Encoding.UTF8.GetString(bb()));
			XmlNamespaceManager ns = new XmlNamespaceManager(answer.NameTable);
			ns.AddNamespace("D", "DAV:");
			if (!list)
				e(0);
			foreach (XmlElement response in answer.SelectNodes("//D:response", ns)) {
				string href = Text(response.SelectSingleNode("D:href", ns));
				if (list) {
					DirList(href, Text(response.SelectSingleNode(".//D:displayname", ns)), Text(response.SelectSingleNode(".//D:getcontentlanguage", ns)),
						Text(response.SelectSingleNode(".//D:getcontentlength", ns)), Text(response.SelectSingleNode(".//D:getcontenttype", ns)), Text(response.SelectSingleNode(".//D:getlastmodified", ns)));
					continue;
				}
				StringBuilder properties = new StringBuilder();
				foreach (XmlElement propstat in response.SelectNodes("D:propstat", ns)) {
					string status = Text(propstat.SelectSingleNode("D:status", ns));
					foreach (XmlNode node in propstat.SelectNodes("D:prop/*", ns)) {
						properties.Append(node.OuterXml);
						e(propertyNames.Count + 1);
						int at = propertyNames.Count - 1;
						propertyNames[at] = Name(node);
						propertyValues[at] = node.InnerXml;
						propertyOperations[at] = 2;
						propertyStatus[at] = status;
					}
				}
				if (sink != null)
					sink.b(A(href), A(properties.ToString()));
			}
		}

		private static string Text(XmlNode node)
		{
			return node == null ? "" : node.InnerText;
		}

		// A property's name, with the prefix of its namespace in the namespace list.
		private string Name(XmlNode node)
		{
			int at = namespaces.IndexOf(node.NamespaceURI);
			string prefix = at >= 0 ? (string)prefixes[at] : node.NamespaceURI == "DAV:" ? "D" : node.Prefix;
			return prefix.Length > 0 ? prefix + ":" + node.LocalName : node.LocalName;
		}

		private void DirList(string uri, string name, string language, string length, string type, string modified)
		{
			if (sink != null)
				sink.a(A(uri), A(name), A(language), A(length), A(type), A(modified));
		}

		// PatchProperties: PROPPATCH with each property to set or remove.
		internal void o(j2cs.ipw61aa uri)
		{
			StringBuilder body = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:propertyupdate" + Declarations() + ">");
			for (int i = 0; i < propertyNames.Count; i++) {
				int operation = (int)propertyOperations[i];
				if (operation == 2)
					continue;
				string name = (string)propertyNames[i];
				body.Append(operation == 0 ? "<D:set><D:prop><" + name + ">" + propertyValues[i] + "</" + name + "></D:prop></D:set>" : "<D:remove><D:prop><" + name + "/></D:prop></D:remove>");
			}
			body.Append("</D:propertyupdate>");
			Dav("PROPPATCH", uri, Encoding.UTF8.GetBytes(body.ToString()), "");
		}

		// Events, to the component.
		public override void k(int code, j2cs.ipw61aa description) { if (sink != null) sink.a(code, description); }
		public override void l(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail) { if (sink != null) sink.a(connectionEvent, code, description); }
		public override void m(int code, j2cs.ipw61aa description) { base.m(code, description); if (sink != null) sink.b(code, description); }
		public override void r(ipw61cs error) { if (sink != null) sink.c(error.c(), error.a()); }
		public override void b(j2cs.ipw61aa field, j2cs.ipw61aa value) { if (sink != null) sink.a(field, value); }
		public override void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure) { if (sink != null) sink.a(name, value, expires, domain, path, secure); }
		public override void a(j2cs.ipw61aa location, bool[] accept) { if (sink != null) sink.a(location, accept); }
		protected override void Status(j2cs.ipw61aa version, int code, j2cs.ipw61aa description) { if (sink != null) sink.b(version, code, description); }
		public override void b(int direction) { if (direction == 1 && sink != null) sink.b(); }
		public override void a(int direction, long bytesTransferred, byte[] text) { if (direction == 1 && sink != null) sink.a(bytesTransferred, text); }
		public override void a(int direction) { if (direction == 1 && sink != null) sink.a(); }
	}
}
