// Stand-in for nsoftware.core.ipw61ep (missing): the engine of the Rss component, on the HTTP engine
// (ipw61l). The feed is one RSS document: each property of the channel, its image, its text input
// and its items (numbered from 1, as the Webupload engine numbers its lists) is an element or
// attribute under rss/channel, and GetProperty and SetProperty take such a path themselves
// ("title", "item[2]/link", "dc:creator" with a prefix of the namespace list). GetFeed reads a feed
// from a URL, ReadFile from a file; RSSData, WriteFile and Put (HTTP PUT) give the document.
// RSSVersion: 1 "0.91", 2 "0.92", 3 "2.0". An empty value removes the element or attribute. Its
// events go to the component's event interface (ipw61a9).
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61ep : ipw61l
	{
		private static readonly string[] Versions = { "", "0.91", "0.92", "2.0" };
		private readonly ipw61a9 sink;
		private readonly ArrayList prefixes = new ArrayList();
		private readonly ArrayList namespaces = new ArrayList();
		private XmlDocument document;
		private XmlElement channel;

		internal ipw61ep(object owner, object context) : base(owner, context)
		{
			sink = owner as ipw61a9;
			New();
		}

		private void New()
		{
			document = new XmlDocument();
			document.LoadXml("<rss version=\"2.0\"><channel/></rss>");
			channel = document.DocumentElement["channel"];
		}

		private XmlNamespaceManager Namespaces()
		{
			XmlNamespaceManager manager = new XmlNamespaceManager(document.NameTable);
			for (int i = 0; i < namespaces.Count; i++)
				manager.AddNamespace((string)prefixes[i], (string)namespaces[i]);
			return manager;
		}

		// The text at a path under a node ("" when there is none).
		private j2cs.ipw61aa Get(XmlNode at, string path)
		{
			XmlNode node;
			try {
				node = at.SelectSingleNode(path, Namespaces());
			} catch (System.Xml.XPath.XPathException ex) {
				throw new ipw61cs(302, A("Invalid property name \"" + path + "\": " + ex.Message));
			}
			return A(node == null ? "" : node.InnerText);
		}

		// Sets the text at a path of element names (the last may be an @attribute) under a node,
		// making the elements that are missing; an empty value removes the last.
		private void Set(XmlElement at, string path, string value)
		{
			string[] steps = path.Split('/');
			for (int i = 0; i < steps.Length - 1; i++) {
				XmlElement next = at.SelectSingleNode(steps[i], Namespaces()) as XmlElement;
				if (next == null) {
					if (value.Length == 0)
						return;
					next = (XmlElement)at.AppendChild(Element(steps[i]));
				}
				at = next;
			}
			string last = steps[steps.Length - 1];
			if (last.StartsWith("@")) {
				if (value.Length == 0)
					at.RemoveAttribute(last.Substring(1));
				else
					at.SetAttribute(last.Substring(1), value);
				return;
			}
			XmlNode node = at.SelectSingleNode(last, Namespaces());
			if (value.Length == 0) {
				if (node != null)
					at.RemoveChild(node);
			} else {
				if (node == null)
					node = at.AppendChild(Element(last));
				node.InnerText = value;
			}
		}

		private XmlElement Element(string name)
		{
			int colon = name.IndexOf(':');
			if (colon < 0)
				return document.CreateElement(name);
			int at = prefixes.IndexOf(name.Substring(0, colon));
			if (at < 0)
				throw new ipw61cs(302, A("Unknown namespace prefix in \"" + name + "\"."));
			return document.CreateElement(name.Substring(0, colon), name.Substring(colon + 1), (string)namespaces[at]);
		}

		private void Channel(string path, j2cs.ipw61aa value) { Set(channel, path, S(value)); }

		// The channel.
		internal j2cs.ipw61aa g() { return Get(channel, "category"); }
		internal void v(j2cs.ipw61aa value) { Channel("category", value); }
		internal j2cs.ipw61aa d() { return Get(channel, "category/@domain"); }
		internal void m(j2cs.ipw61aa value) { Channel("category/@domain", value); }
		internal j2cs.ipw61aa u() { return Get(channel, "copyright"); }
		internal void u(j2cs.ipw61aa value) { Channel("copyright", value); }
		internal j2cs.ipw61aa b() { return Get(channel, "description"); }
		internal void x(j2cs.ipw61aa value) { Channel("description", value); }
		internal j2cs.ipw61aa w() { return Get(channel, "docs"); }
		internal void t(j2cs.ipw61aa value) { Channel("docs", value); }
		internal j2cs.ipw61aa k() { return Get(channel, "language"); }
		internal void ac(j2cs.ipw61aa value) { Channel("language", value); }
		internal j2cs.ipw61aa m() { return Get(channel, "lastBuildDate"); }
		internal void h(j2cs.ipw61aa value) { Channel("lastBuildDate", value); }
		internal j2cs.ipw61aa aa() { return Get(channel, "link"); }
		internal void ab(j2cs.ipw61aa value) { Channel("link", value); }
		internal j2cs.ipw61aa ab() { return Get(channel, "managingEditor"); }
		internal void l(j2cs.ipw61aa value) { Channel("managingEditor", value); }
		internal j2cs.ipw61aa n() { return Get(channel, "pubDate"); }
		internal void j(j2cs.ipw61aa value) { Channel("pubDate", value); }
		internal j2cs.ipw61aa r() { return Get(channel, "title"); }
		internal void s(j2cs.ipw61aa value) { Channel("title", value); }
		internal j2cs.ipw61aa af() { return Get(channel, "webMaster"); }
		internal void r(j2cs.ipw61aa value) { Channel("webMaster", value); }

		// The image and the text input.
		internal j2cs.ipw61aa ad() { return Get(channel, "image/link"); }
		internal void n(j2cs.ipw61aa value) { Channel("image/link", value); }
		internal j2cs.ipw61aa j() { return Get(channel, "image/title"); }
		internal void g(j2cs.ipw61aa value) { Channel("image/title", value); }
		internal j2cs.ipw61aa ag() { return Get(channel, "image/url"); }
		internal void z(j2cs.ipw61aa value) { Channel("image/url", value); }
		internal j2cs.ipw61aa z() { return Get(channel, "textInput/description"); }
		internal void y(j2cs.ipw61aa value) { Channel("textInput/description", value); }
		internal j2cs.ipw61aa ae() { return Get(channel, "textInput/link"); }
		internal void d(j2cs.ipw61aa value) { Channel("textInput/link", value); }
		internal j2cs.ipw61aa s() { return Get(channel, "textInput/name"); }
		internal void ad(j2cs.ipw61aa value) { Channel("textInput/name", value); }
		internal j2cs.ipw61aa y() { return Get(channel, "textInput/title"); }
		internal void i(j2cs.ipw61aa value) { Channel("textInput/title", value); }

		// RSSVersion and RSSData.
		internal int t()
		{
			int version = Array.IndexOf(Versions, document.DocumentElement.GetAttribute("version"));
			return version < 0 ? 0 : version;
		}

		internal void s(int version)
		{
			document.DocumentElement.SetAttribute("version", version > 0 && version < Versions.Length ? Versions[version] : "2.0");
		}

		internal j2cs.ipw61aa v()
		{
			foreach (string prefix in prefixes)
				if (document.DocumentElement.GetAttribute("xmlns:" + prefix).Length == 0)
					document.DocumentElement.SetAttribute("xmlns:" + prefix, (string)namespaces[prefixes.IndexOf(prefix)]);
			StringBuilder text = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(text, settings))
				document.Save(writer);
			return A("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + text);
		}

		// The items.
		internal int h() { return channel.SelectNodes("item").Count; }

		internal void e(int count)
		{
			XmlNodeList items = channel.SelectNodes("item");
			for (int i = items.Count - 1; i >= Math.Max(count, 0); i--)
				channel.RemoveChild(items[i]);
			for (int i = items.Count; i < count; i++)
				channel.AppendChild(document.CreateElement("item"));
		}

		private XmlElement Item(int index)
		{
			XmlNodeList items = channel.SelectNodes("item");
			if (index < 1 || index > items.Count)
				throw new ipw61cs(158, A("Invalid item index."));
			return (XmlElement)items[index - 1];
		}

		internal new j2cs.ipw61aa k(int index) { return Get(Item(index), "author"); }
		internal void e(int index, j2cs.ipw61aa value) { Set(Item(index), "author", S(value)); }
		internal j2cs.ipw61aa j(int index) { return Get(Item(index), "category"); }
		internal void q(int index, j2cs.ipw61aa value) { Set(Item(index), "category", S(value)); }
		internal j2cs.ipw61aa q(int index) { return Get(Item(index), "category/@domain"); }
		internal void a(int index, j2cs.ipw61aa value) { Set(Item(index), "category/@domain", S(value)); }
		internal j2cs.ipw61aa y(int index) { return Get(Item(index), "comments"); }
		internal void f(int index, j2cs.ipw61aa value) { Set(Item(index), "comments", S(value)); }
		internal j2cs.ipw61aa m(int index) { return Get(Item(index), "description"); }
		internal new void g(int index, j2cs.ipw61aa value) { Set(Item(index), "description", S(value)); }
		internal j2cs.ipw61aa o(int index) { return Get(Item(index), "guid"); }
		internal void i(int index, j2cs.ipw61aa value) { Set(Item(index), "guid", S(value)); }
		internal j2cs.ipw61aa p(int index) { return Get(Item(index), "link"); }
		internal void n(int index, j2cs.ipw61aa value) { Set(Item(index), "link", S(value)); }
		internal j2cs.ipw61aa t(int index) { return Get(Item(index), "pubDate"); }
		internal new void j(int index, j2cs.ipw61aa value) { Set(Item(index), "pubDate", S(value)); }
		internal j2cs.ipw61aa f(int index) { return Get(Item(index), "source"); }
		internal void o(int index, j2cs.ipw61aa value) { Set(Item(index), "source", S(value)); }
		internal j2cs.ipw61aa h(int index) { return Get(Item(index), "source/@url"); }
		internal void c(int index, j2cs.ipw61aa value) { Set(Item(index), "source/@url", S(value)); }
		internal j2cs.ipw61aa x(int index) { return Get(Item(index), "title"); }
		internal void h(int index, j2cs.ipw61aa value) { Set(Item(index), "title", S(value)); }

		// AddItem.
		internal void a(j2cs.ipw61aa title, j2cs.ipw61aa description, j2cs.ipw61aa link)
		{
			e(h() + 1);
			h(h(), title);
			g(h(), description);
			n(h(), link);
		}

		// The namespaces: count, URIs, prefixes, AddNamespace.
		internal int l() { return namespaces.Count; }

		internal void r(int count)
		{
			Count(namespaces, count, "");
			Count(prefixes, count, "");
		}

		private int Namespace(int index)
		{
			if (index < 1 || index > namespaces.Count)
				throw new ipw61cs(158, A("Invalid namespace index."));
			return index - 1;
		}

		internal j2cs.ipw61aa g(int index) { return A((string)namespaces[Namespace(index)]); }
		internal void l(int index, j2cs.ipw61aa value) { namespaces[Namespace(index)] = S(value); }
		internal j2cs.ipw61aa i(int index) { return A((string)prefixes[Namespace(index)]); }
		internal void p(int index, j2cs.ipw61aa value) { prefixes[Namespace(index)] = S(value); }

		internal void d(j2cs.ipw61aa prefix, j2cs.ipw61aa uri)
		{
			prefixes.Add(S(prefix));
			namespaces.Add(S(uri));
		}

		// GetProperty and SetProperty.
		internal j2cs.ipw61aa w(j2cs.ipw61aa path) { return Get(channel, S(path)); }
		internal void c(j2cs.ipw61aa path, j2cs.ipw61aa value) { Channel(S(path), value); }

		// Reset: an empty feed, no namespaces, and the request's headers and cookies cleared.
		internal void ac()
		{
			New();
			r(0);
			l(ActionReset);
		}

		// Reads a feed: the document, its version and the namespaces it declares.
		private void Load(byte[] data)
		{
			XmlDocument feed = new XmlDocument();
			try {
				feed.Load(new MemoryStream(data));
			} catch (XmlException ex) {
				throw new ipw61cs(301, A("The feed is not valid XML: " + ex.Message));
			}
			XmlElement found = feed.DocumentElement == null ? null : feed.DocumentElement["channel"];
			if (found == null)
				throw new ipw61cs(301, A("The document is not an RSS feed."));
			document = feed;
			channel = found;
			r(0);
			foreach (XmlAttribute attribute in feed.DocumentElement.Attributes)
				if (attribute.Prefix == "xmlns")
					d(A(attribute.LocalName), A(attribute.Value));
		}

		// GetFeed, GetURL, Put, ReadFile, WriteFile.
		internal void e(j2cs.ipw61aa url)
		{
			Request("GET", S(url), null, null, null);
			Load(bb());
		}

		internal void o(j2cs.ipw61aa url)
		{
			Request("GET", S(url), null, null, null);
		}

		internal void p(j2cs.ipw61aa url)
		{
			Request("PUT", S(url), Encoding.UTF8.GetBytes(S(v())), "application/rss+xml", null);
		}

		internal void k(j2cs.ipw61aa file)
		{
			try {
				Load(File.ReadAllBytes(S(file)));
			} catch (IOException ex) {
				throw new ipw61cs(304, A("Cannot read the file \"" + S(file) + "\": " + ex.Message));
			}
		}

		internal void aa(j2cs.ipw61aa file)
		{
			File.WriteAllText(S(file), S(v()), new UTF8Encoding(false));
		}

		// Events, to the component (its StartTransfer is a(), its EndTransfer b()).
		public override void k(int code, j2cs.ipw61aa description) { if (sink != null) sink.a(code, description); }
		public override void l(j2cs.ipw61aa connectionEvent, int code, j2cs.ipw61aa description, j2cs.ipw61aa detail) { if (sink != null) sink.a(connectionEvent, code, description); }
		public override void m(int code, j2cs.ipw61aa description) { base.m(code, description); if (sink != null) sink.b(code, description); }
		public override void r(ipw61cs error) { if (sink != null) sink.c(error.c(), error.a()); }
		public override void b(j2cs.ipw61aa field, j2cs.ipw61aa value) { if (sink != null) sink.a(field, value); }
		public override void a(j2cs.ipw61aa name, j2cs.ipw61aa value, j2cs.ipw61aa expires, j2cs.ipw61aa domain, j2cs.ipw61aa path, bool secure) { if (sink != null) sink.a(name, value, expires, domain, path, secure); }
		public override void a(j2cs.ipw61aa location, bool[] accept) { if (sink != null) sink.a(location, accept); }
		protected override void Status(j2cs.ipw61aa version, int code, j2cs.ipw61aa description) { if (sink != null) sink.b(version, code, description); }
		public override void b(int direction) { if (direction == 1 && sink != null) sink.a(); }
		public override void a(int direction, long bytesTransferred, byte[] text) { if (direction == 1 && sink != null) sink.a(bytesTransferred, text); }
		public override void a(int direction) { if (direction == 1 && sink != null) sink.b(); }
	}
}
