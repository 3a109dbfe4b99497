// Stand-in for nsoftware.core.ipw61du (missing): the library's XML document. It reads XML with the
// parser ipw61by into a tree of the present XML nodes ipw61d8 (with BuildDOM set, e), and walks
// it by paths (l): "/" is the document element, "/a/b" a path from it, "[n]" the n-th child (from
// 1), "name" the first child of that name, ".." the parent. The current element gives its name
// (al, ak: as written, with its prefix), namespace (ae: the URI its prefix or the default
// namespace in scope names), the namespaces it declares (ad, d), attributes (p, h, b, n), the
// number of its child elements (r), whether it has a child of a name (j), its text (v) and its
// path (u, by position).
using System;
using System.Collections;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61du : ipw61by
	{
		private ipw61d8 document;
		private ipw61d8 building;
		private ipw61d8 current;

		internal ipw61du(object owner, object context) : base(owner, context)
		{
			a();
		}

		internal override void a()
		{
			base.a();
			document = new ipw61d8(null, Text(""), Text(""), Text(""), new j2cs.ipw61e(), new j2cs.ipw61e(), new j2cs.ipw61e());
			building = current = document;
		}

		private static j2cs.ipw61aa Text(string value)
		{
			return j2cs.ipw61aa.a(value);
		}

		protected override void StartElement(string name, ArrayList attributeNames, ArrayList attributeValues)
		{
			if (!buildDom)
				return;
			j2cs.ipw61e names = new j2cs.ipw61e(), values = new j2cs.ipw61e(), prefixes = new j2cs.ipw61e(), uris = new j2cs.ipw61e();
			for (int i = 0; i < attributeNames.Count; i++) {
				string attribute = (string)attributeNames[i];
				if (attribute == "xmlns" || attribute.StartsWith("xmlns:")) {
					prefixes.f(Text(attribute == "xmlns" ? "" : attribute.Substring(6)));
					uris.f(Text((string)attributeValues[i]));
				} else {
					names.f(Text(attribute));
					values.f(Text((string)attributeValues[i]));
				}
			}
			int colon = name.IndexOf(':');
			string prefix = colon < 0 ? "" : name.Substring(0, colon);
			int declared = prefixes.b((object)Text(prefix));
			j2cs.ipw61aa uri = declared >= 0 ? (j2cs.ipw61aa)uris.b(declared) : building.b(Text(prefix));
			ipw61d8 node = new ipw61d8(building, uri, Text(name), Text(name.Substring(colon + 1)), names, values, prefixes);
			node.aza = prefixes;
			node.azb = uris;
			building.a(node);
			building = node;
		}

		protected override void EndElement(string name)
		{
			if (buildDom && building.ayv != null)
				building = building.ayv;
		}

		protected override void Characters(string text)
		{
			if (buildDom)
				building.p.a(text);
		}

		// Reads a document; the current element is then the document element.
		internal override void o(j2cs.ipw61aa text)
		{
			base.o(text);
			current = document.b() > 0 ? document.a(0) : document;
		}

		// Moves to the element a path names.
		internal void l(j2cs.ipw61aa path)
		{
			string text = j2cs.ipw61aa.a(path);
			ipw61d8 start = text.StartsWith("/") ? document : current;
			string rest = text.TrimStart('/');
			ipw61d8 found = rest.Trim('/').Length == 0 ? (start == document && document.b() > 0 ? document.a(0) : start) : start.d(Text(rest));
			if (found == null || found == document)
				throw new ipw61af(606, j2cs.ipw61aa.a("No element at " + text));
			current = found;
		}

		// The path of the current element, by position.
		internal j2cs.ipw61aa u()
		{
			string path = "";
			for (ipw61d8 node = current; node.ayv != null; node = node.ayv) {
				int index = 0;
				while (node.ayv.a(index) != node)
					index++;
				path = "/[" + (index + 1) + "]" + path;
			}
			return Text(path.Length == 0 ? "/" : path);
		}

		internal j2cs.ipw61aa al()
		{
			return current.ayx;
		}

		internal j2cs.ipw61aa ak()
		{
			return current.ayx;
		}

		internal j2cs.ipw61aa ae()
		{
			return current.ayw;
		}

		internal int ad()
		{
			return current.azb.c();
		}

		internal j2cs.ipw61aa d(int index)
		{
			return (j2cs.ipw61aa)current.azb.b(index - 1);
		}

		internal int p()
		{
			return current.h.c();
		}

		internal j2cs.ipw61aa h(int index)
		{
			return (j2cs.ipw61aa)current.h.b(index - 1);
		}

		internal j2cs.ipw61aa b(int index)
		{
			return (j2cs.ipw61aa)current.i.b(index - 1);
		}

		// An attribute's value ("" when the element has none of that name).
		internal new j2cs.ipw61aa n(j2cs.ipw61aa name)
		{
			int index = current.h.b((object)name);
			return index < 0 ? Text("") : (j2cs.ipw61aa)current.i.b(index);
		}

		internal int r()
		{
			return current.b();
		}

		internal bool j(j2cs.ipw61aa name)
		{
			return current.g(name) >= 0;
		}

		internal j2cs.ipw61aa v()
		{
			return current.a();
		}
	}
}
