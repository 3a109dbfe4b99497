// Stand-in for nsoftware.core.j2cs.ipw61e (missing): the library's list (the XML node ipw61d8
// keeps its children, names and attributes in it).
using System;
using System.Collections;

namespace nsoftware.core.j2cs
{
	internal class ipw61e
	{
		private readonly ArrayList items = new ArrayList();

		// Adds an item; the number of items; the item at an index.
		internal void f(object item)
		{
			items.Add(item);
		}

		internal int c()
		{
			return items.Count;
		}

		internal object b(int index)
		{
			return items[index];
		}

		// The index of an item (-1: none).
		internal int b(object item)
		{
			return items.IndexOf(item);
		}

		// Removes the item at an index, or an item.
		internal void a(int index)
		{
			items.RemoveAt(index);
		}

		internal void g(object item)
		{
			items.Remove(item);
		}
	}
}
