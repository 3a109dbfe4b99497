// Stand-in for nsoftware.core.ipw61by (missing): the library's XML parser, which takes its input
// in pieces (o) as they arrive. It checks that the markup is well formed (a fault is thrown as
// the XMPP engine's XML error, 606) and reports, to an owner that is the XMPP engine
// (XmppClient), the start of the document element (OnStreamStart), each child of it as it
// completes (OnElement, its text also kept in d) and the document element's end (OnStreamEnd).
// While stream mode (f) is off, the children are no longer reported, and an end tag that closes
// nothing ends the stream (its start came in an earlier document). The XML declaration,
// processing instructions and comments are passed over. The document class ipw61du builds a
// tree of the elements it reads (BuildDOM, e).
using System;
using System.Collections;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw61by
	{
		private readonly XmppClient owner;
		// The text of the child of the document element that is read now.
		internal j2cs.ipw61b d = new j2cs.ipw61b();
		protected bool buildDom;
		private bool streamMode = true;
		private readonly StringBuilder input = new StringBuilder();
		private readonly Stack open = new Stack();
		private Hashtable documentAttributes = new Hashtable();

		internal ipw61by(object owner, object context)
		{
			this.owner = owner as XmppClient;
		}

		// Starts a new document.
		internal virtual void a()
		{
			input.Length = 0;
			open.Clear();
			d.b(0);
			documentAttributes = new Hashtable();
		}

		// BuildDOM and stream mode.
		internal void e(bool value)
		{
			buildDom = value;
		}

		internal void f(bool value)
		{
			streamMode = value;
		}

		// An attribute of the document element ("" when it has none of that name).
		internal j2cs.ipw61aa n(j2cs.ipw61aa name)
		{
			object value = documentAttributes[j2cs.ipw61aa.a(name)];
			return j2cs.ipw61aa.a(value == null ? "" : (string)value);
		}

		// Takes the next piece of input and reads what it completes.
		internal virtual void o(j2cs.ipw61aa text)
		{
			input.Append(j2cs.ipw61aa.a(text));
			string data = input.ToString();
			int at = 0;
			while (at < data.Length) {
				int lt = data.IndexOf('<', at);
				if (lt != at) {
					if (lt < 0)
						break;
					Text(data.Substring(at, lt - at), false);
					at = lt;
					continue;
				}
				int end = MarkupEnd(data, at);
				if (end < 0)
					break;
				Markup(data.Substring(at, end - at));
				at = end;
			}
			input.Remove(0, at);
		}

		// The end of the markup that starts at a "<" (-1: not all of it has come yet).
		private static int MarkupEnd(string data, int at)
		{
			string close = data.Substring(at).StartsWith("<!--") ? "-->" : data.Substring(at).StartsWith("<![CDATA[") ? "]]>" : data.Substring(at).StartsWith("<?") ? "?>" : null;
			if (close != null) {
				int found = data.IndexOf(close, at);
				return found < 0 ? -1 : found + close.Length;
			}
			char quote = '\0';
			for (int i = at + 1; i < data.Length; i++) {
				char c = data[i];
				if (quote != '\0') {
					if (c == quote)
						quote = '\0';
				} else if (c == '"' || c == '\'') {
					quote = c;
				} else if (c == '>') {
					return i + 1;
				}
			}
			return -1;
		}

		private void Markup(string markup)
		{
			if (markup.StartsWith("<?") || markup.StartsWith("<!--") || markup.StartsWith("<!DOCTYPE"))
				return;
			if (markup.StartsWith("<![CDATA[")) {
				Text(markup.Substring(9, markup.Length - 12), true);
				return;
			}
			if (markup.StartsWith("</")) {
				string name = markup.Substring(2, markup.Length - 3).Trim();
				if (open.Count == 0 && !streamMode) {
					if (owner != null)
						owner.OnStreamEnd(j2cs.ipw61aa.a(markup));
					return;
				}
				if (open.Count == 0 || (string)open.Peek() != name)
					throw new ipw61af(606, j2cs.ipw61aa.a("Unexpected end tag </" + name + ">"));
				open.Pop();
				Keep(markup);
				EndElement(name);
				if (open.Count == 1)
					Element();
				else if (open.Count == 0 && owner != null)
					owner.OnStreamEnd(j2cs.ipw61aa.a(markup));
				return;
			}
			bool empty = markup.EndsWith("/>");
			string inside = markup.Substring(1, markup.Length - (empty ? 3 : 2));
			int space = 0;
			while (space < inside.Length && !Char.IsWhiteSpace(inside[space]))
				space++;
			string tag = inside.Substring(0, space);
			if (tag.Length == 0)
				throw new ipw61af(606, j2cs.ipw61aa.a("Invalid markup " + markup));
			ArrayList names = new ArrayList(), values = new ArrayList();
			Attributes(inside.Substring(space), names, values);
			if (open.Count == 0) {
				documentAttributes = new Hashtable();
				for (int i = 0; i < names.Count; i++)
					documentAttributes[names[i]] = values[i];
			}
			if (open.Count == 1)
				d.b(0);
			Keep(markup);
			open.Push(tag);
			StartElement(tag, names, values);
			if (open.Count == 1 && !empty && owner != null)
				owner.OnStreamStart(j2cs.ipw61aa.a(markup));
			if (empty) {
				open.Pop();
				EndElement(tag);
				if (open.Count == 1)
					Element();
			}
		}

		private void Text(string text, bool literal)
		{
			if (open.Count == 0) {
				if (text.Trim().Length > 0)
					throw new ipw61af(606, j2cs.ipw61aa.a("Text outside the document element"));
				return;
			}
			Keep(literal ? "<![CDATA[" + text + "]]>" : text);
			Characters(literal ? text : Decode(text));
		}

		// The text of a child of the document element, as it came.
		private void Keep(string markup)
		{
			if (open.Count >= 1)
				d.a(markup);
		}

		private void Element()
		{
			if (streamMode && owner != null)
				owner.OnElement(d.b());
		}

		// name="value" or name='value' pairs.
		private static void Attributes(string text, ArrayList names, ArrayList values)
		{
			int at = 0;
			while (true) {
				while (at < text.Length && Char.IsWhiteSpace(text[at]))
					at++;
				if (at >= text.Length)
					return;
				int eq = text.IndexOf('=', at);
				if (eq < 0)
					throw new ipw61af(606, j2cs.ipw61aa.a("Invalid attribute " + text.Substring(at)));
				int quote = eq + 1;
				while (quote < text.Length && Char.IsWhiteSpace(text[quote]))
					quote++;
				if (quote >= text.Length || (text[quote] != '"' && text[quote] != '\''))
					throw new ipw61af(606, j2cs.ipw61aa.a("Invalid attribute " + text.Substring(at)));
				int end = text.IndexOf(text[quote], quote + 1);
				names.Add(text.Substring(at, eq - at).Trim());
				values.Add(Decode(text.Substring(quote + 1, end - quote - 1)));
				at = end + 1;
			}
		}

		// Replaces the character and entity references of text.
		internal static string Decode(string text)
		{
			if (text.IndexOf('&') < 0)
				return text;
			StringBuilder decoded = new StringBuilder();
			int at = 0;
			while (at < text.Length) {
				int amp = text.IndexOf('&', at);
				int semicolon = amp < 0 ? -1 : text.IndexOf(';', amp);
				if (semicolon < 0) {
					decoded.Append(text, at, text.Length - at);
					break;
				}
				decoded.Append(text, at, amp - at);
				string name = text.Substring(amp + 1, semicolon - amp - 1);
				switch (name) {
				case "lt": decoded.Append('<'); break;
				case "gt": decoded.Append('>'); break;
				case "amp": decoded.Append('&'); break;
				case "apos": decoded.Append('\''); break;
				case "quot": decoded.Append('"'); break;
				default:
					if (!name.StartsWith("#"))
						throw new ipw61af(606, j2cs.ipw61aa.a("Unknown entity &" + name + ";"));
					decoded.Append(Char.ConvertFromUtf32(name.StartsWith("#x") ? Convert.ToInt32(name.Substring(2), 16) : Int32.Parse(name.Substring(1))));
					break;
				}
				at = semicolon + 1;
			}
			return decoded.ToString();
		}

		// What the document class builds of the elements.
		protected virtual void StartElement(string name, ArrayList attributeNames, ArrayList attributeValues)
		{
		}

		protected virtual void EndElement(string name)
		{
		}

		protected virtual void Characters(string text)
		{
		}
	}
}
