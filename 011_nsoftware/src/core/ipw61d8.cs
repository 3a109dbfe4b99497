/*
 * Represents one node of a parsed element tree. Each node keeps its parent, name, local name,
 * namespace URI, attribute lists, a text buffer and its children. Children are stored in four
 * parallel lists (nodes, names, keys, local names) that share one index. The hashtable o maps each
 * key to the children with that key, in insertion order. a(ipw61d8) and f(path) keep the lists and
 * o in step, and the path methods resolve "/"-separated paths against them one segment per level.
 */
using nsoftware.core.j2cs;
using System.Collections;

namespace nsoftware.core
{
	class ipw61d8
	{
		internal ipw61d8 ayv;
		internal j2cs.ipw61aa ayw;
		internal j2cs.ipw61aa ayx;
		internal j2cs.ipw61aa ayy;
		internal j2cs.ipw61aa ayz;
		internal j2cs.ipw61e h;
		internal j2cs.ipw61e i;
		internal j2cs.ipw61e j;

		internal j2cs.ipw61e aza = new j2cs.ipw61e();
		internal j2cs.ipw61e azb = new j2cs.ipw61e();
		private j2cs.ipw61e children = new j2cs.ipw61e();
		private j2cs.ipw61e childNames = new j2cs.ipw61e();
		private j2cs.ipw61e childLocalNames = new j2cs.ipw61e();
		private j2cs.ipw61e childKeys = new j2cs.ipw61e();
		internal Hashtable o = new Hashtable();
		internal ipw61b p = new ipw61b();
		internal ipw61d8(ipw61d8 parent, j2cs.ipw61aa namespaceUri, j2cs.ipw61aa name, j2cs.ipw61aa localName, j2cs.ipw61e attributes, j2cs.ipw61e attributeValues, j2cs.ipw61e namespaces)
		{
			ayv = parent;
			ayw = namespaceUri;
			ayx = name;
			ayy = localName;
			// The key is the namespace URI directly followed by the local name. Prefixed path
			// segments are rewritten into this same form so they match.
			ayz = j2cs.ipw61aa.a(namespaceUri, localName);
			h = attributes;
			i = attributeValues;
			j = namespaces;
		}


		public j2cs.ipw61aa c()
		{
			j2cs.ipw61aa path;
			// Built recursively: a root named "r" gives "/r", and its child "c" gives "/r/c".
			path = j2cs.ipw61aa.a(j2cs.ipw61aa.a(ayv != null ? ayv.c() : j2cs.ipw61aa.a(""), j2cs.ipw61aa.a("/")), ayx);
			return path;
		}

		public int b()
		{
			int count;

			count = children.c();
			return count;
		}
		private j2cs.ipw61e GetChildrenByKey(j2cs.ipw61aa key)
		{
			j2cs.ipw61e list;

			list = (j2cs.ipw61e) o[(object) key];
			return list;
		}
		public int e(j2cs.ipw61aa key)
		{
			int count;
			j2cs.ipw61e list;

			list = GetChildrenByKey(key);
			count = list == null ? 0 : list.c();
			return count;
		}
		public j2cs.ipw61aa b(j2cs.ipw61aa prefix)
		{
			int index;
			j2cs.ipw61aa uri;

			// aza and azb are parallel, so a prefix found in aza maps to the URI at the same index
			// in azb. A value that is itself in azb resolves to itself. Otherwise the parent chain
			// is searched, and the root yields an empty string.
			index = aza.b((object) prefix);
			if (index != -1)
			{
				uri = (j2cs.ipw61aa) azb.b(index);
			}
			else
			{
				index = azb.b((object) prefix);
				if (index != -1)
				{
					uri = (j2cs.ipw61aa) azb.b(index);
				}
				else
				{
					if (ayv != null)
					{
						uri = ayv.b(prefix);
					}
					else
					{
						uri = j2cs.ipw61aa.a("");
					}
				}
			}
			return uri;
		}
		public ipw61d8 d(j2cs.ipw61aa path)
		{
			ipw61d8 node;

			node = a(new ipw61h(path, j2cs.ipw61aa.a("/")));

			return node;
		}
		public ipw61d8 a(ipw61h path)
		{
			ipw61d8 node = null;
			j2cs.ipw61aa name;
			j2cs.ipw61aa prefixUri;
			int index;
			int close;
			j2cs.ipw61e candidates;
			ipw61d8 result;

			// Consumes the next segment. When more segments remain (path.f()), the search
			// continues from the node found.
			name = path.d();
			if (name.c("."))
			{
				node = this;
			}
			else if (name.c(".."))
			{
				node = ayv;
			}
			else
			{
				prefixUri = j2cs.ipw61aa.a("");
				index = 0;
				// index is reassigned by each test, so it stays -1 unless a "[n]" suffix is
				// parsed.
				if ((index = name.f(":")) != -1)
				{
					prefixUri = b(j2cs.ipw61aa.a(name.a(0, index)));
					name = j2cs.ipw61aa.a(prefixUri, j2cs.ipw61aa.a(name.a(index + 1)));
				}
				if ((index = name.f("[")) >= 0)
				{
					try
					{
						close = name.b("]", index);
						// Positions are 1-based: "item[2]" selects the second child whose key
						// equals "item". A missing "]" takes the number up to the end of the
						// segment, and a non-numeric value returns null.
						index = int.Parse(name.a(index + 1, close != -1 ? close : name.d())) - 1;
					}
					catch (System.FormatException)
					{
						return null;
					}
					name = j2cs.ipw61aa.a(name.a(0, name.f("[")));
				}
				if (index != -1)
				{
					if (name.d() == 0)
					{
						// A bare "[n]" picks the n-th child whatever its name.
						candidates = children;
					}
					else
					{
						candidates = GetChildrenByKey(name);
					}

					if (candidates == null)
					{
						return null;
					}
					if (index < 0 || index >= candidates.c())
					{
						return null;
					}
					node = (ipw61d8) candidates.b(index);
				}
				else
				{
					// Without an index, the first child matching by name, then by key, then by
					// local name is taken, as g() searches.
					if ((index = g(name)) != -1)
					{
						node = (ipw61d8) children.b(index);
					}
					else
					{
						return null;
					}
				}
			}
			result = node != null && path.f() ? node.a(path) : node;

			return result;
		}


		public void a(ipw61d8 child)
		{
			// All four lists receive one entry each, so a child's index is the same in every list.
			children.f((object) child);
			childNames.f((object) child.ayx);
			childKeys.f((object) child.ayz);
			childLocalNames.f((object) child.ayy);
			child.ayv = this;
			j2cs.ipw61e list;
			list = GetChildrenByKey(child.ayz);
			if (list == null)
			{
				list = new j2cs.ipw61e();
				o[(object) child.ayz] = list;
			}
			list.f((object) child);
		}
		public void f(j2cs.ipw61aa path)
		{
			ipw61d8 node;
			int index;
			j2cs.ipw61e list;

			node = d(path);
			// Only a direct child is removed. A path that resolves deeper, or to nothing, leaves
			// this node unchanged.
			index = node != null ? children.b((object) node) : -1;
			if (index != -1)
			{
				children.a(index);
				childNames.a(index);
				childKeys.a(index);
				childLocalNames.a(index);
				list = GetChildrenByKey(node.ayz);
				if (list != null)
				{
					list.g(node);
				}
			}
		}

		public int g(j2cs.ipw61aa name)
		{
			int index;

			index = childNames.b((object) name);
			if (index == -1)
			{
				index = childKeys.b((object) name);
			}
			if (index == -1)
			{
				index = childLocalNames.b((object) name);
			}
			int result = index;
			return result;
		}

		public ipw61d8 a(int index)
		{
			ipw61d8 node;

			node = (ipw61d8) children.b(index);
			return node;
		}

		public j2cs.ipw61aa a()
		{
			j2cs.ipw61aa text;

			text = p.b();
			return text;
		}
		public void c(j2cs.ipw61aa text)
		{
			// Clears the buffer before appending, so the text is replaced rather than added to.
			p.b(0);
			p.a(j2cs.ipw61aa.a(text));
		}
	}
}
