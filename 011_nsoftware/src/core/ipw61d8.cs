using nsoftware.core.j2cs;
using System.Collections;

namespace nsoftware.core
{
	class ipw61d8
	{
		internal ipw61d8 ayv;
		internal ipw61aa ayw;
		internal ipw61aa ayx;
		internal ipw61aa ayy;
		internal ipw61aa ayz;
		internal ipw61e h;
		internal ipw61e i;
		internal ipw61e j;

		internal ipw61e aza = new ipw61e();
		internal ipw61e azb = new ipw61e();
		private ipw61e children = new ipw61e();
		private ipw61e childNames = new ipw61e();
		private ipw61e childLocalNames = new ipw61e();
		private ipw61e childKeys = new ipw61e();
		internal Hashtable o = new Hashtable();
		internal ipw61b p = new ipw61b();
		internal ipw61d8(ipw61d8 parent, ipw61aa namespaceUri, ipw61aa name, ipw61aa localName, ipw61e attributes, ipw61e attributeValues, ipw61e namespaces)
		{
			ayv = parent;
			ayw = namespaceUri;
			ayx = name;
			ayy = localName;
			// The lookup key joins namespace URI and local name, so children with different
			// prefixes for the same URI share one key.
			ayz = ipw61aa.a(namespaceUri, localName);
			h = attributes;
			i = attributeValues;
			j = namespaces;
		}


		public ipw61aa c()
		{
			ipw61aa path;
			path = ipw61aa.a(ipw61aa.a(ayv != null ? ayv.c() : ipw61aa.a(""), ipw61aa.a("/")), ayx);
			return path;
		}

		public int b()
		{
			int count;

			count = children.c();
			return count;
		}
		private ipw61e GetChildrenByKey(ipw61aa key)
		{
			ipw61e list;

			list = (ipw61e) o[(object) key];
			return list;
		}
		public int e(ipw61aa key)
		{
			int count;
			ipw61e list;

			list = GetChildrenByKey(key);
			count = list == null ? 0 : list.c();
			return count;
		}
		public ipw61aa b(ipw61aa prefix)
		{
			int index;
			ipw61aa uri;

			// Lookup order for a prefix is this node's own declarations, then azb, then the
			// ancestors; an unknown prefix at the root gives an empty URI.
			index = aza.b((object) prefix);
			if (index != -1)
			{
				uri = (ipw61aa) azb.b(index);
			}
			else
			{
				index = azb.b((object) prefix);
				if (index != -1)
				{
					uri = (ipw61aa) azb.b(index);
				}
				else
				{
					if (ayv != null)
					{
						uri = ayv.b(prefix);
					}
					else
					{
						uri = ipw61aa.a("");
					}
				}
			}
			return uri;
		}
		public ipw61d8 d(ipw61aa path)
		{
			ipw61d8 node;

			node = a(new ipw61h(path, ipw61aa.a("/")));

			return node;
		}
		public ipw61d8 a(ipw61h path)
		{
			ipw61d8 node = null;
			ipw61aa name;
			ipw61aa prefixUri;
			int index;
			int close;
			ipw61e candidates;
			ipw61d8 result;

			name = path.d();
			// "." stays on this node and ".." moves to the parent; ".." at the root returns null.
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
				prefixUri = ipw61aa.a("");
				index = 0;
				// A prefixed step is rewritten to its namespace URI plus local name so it matches
				// the child keys.
				if ((index = name.f(":")) != -1)
				{
					prefixUri = b(ipw61aa.a(name.a(0, index)));
					name = ipw61aa.a(prefixUri, ipw61aa.a(name.a(index + 1)));
				}
				if ((index = name.f("[")) > 0)
				{
					try
					{
						close = name.b("]", index);
						// A step like "item[2]" picks the second child with that key; an index
						// below 1 or past the count returns null, as does a non-numeric index.
						index = int.Parse(name.a(index + 1, close != -1 ? close : name.d())) - 1;
					}
					catch (System.FormatException)
					{
						return null;
					}
					name = ipw61aa.a(name.a(0, name.f("[")));
				}
				if (index != -1)
				{
					// "[n]" with no name picks the nth child of any name.
					if (name.d() == 0)
					{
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
					// Without an index, the first child matching by qualified name, then key, then
					// local name is used.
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
			// Walks the remaining steps from the matched node; any step that fails ends the walk
			// with null.
			result = node != null && path.f() ? node.a(path) : node;

			return result;
		}


		public void a(ipw61d8 child)
		{
			children.f((object) child);
			childNames.f((object) child.ayx);
			childKeys.f((object) child.ayz);
			childLocalNames.f((object) child.ayy);
			child.ayv = this;
			ipw61e list;
			list = GetChildrenByKey(child.ayz);
			if (list == null)
			{
				list = new ipw61e();
				o[(object) child.ayz] = list;
			}
			list.f((object) child);
		}
		public void f(ipw61aa path)
		{
			ipw61d8 node;
			int index;
			ipw61e list;

			node = d(path);
			index = node != null ? children.b((object) node) : -1;
			if (index != -1)
			{
				// The four parallel lists share indexes and must all lose the same entry together.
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

		public int g(ipw61aa name)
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

		public ipw61aa a()
		{
			ipw61aa text;

			text = p.b();
			return text;
		}
		public void c(ipw61aa text)
		{
			p.b(0);
			p.a(ipw61aa.a(text));
		}
	}
}
