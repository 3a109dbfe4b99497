// Stand-in for the node and item classes of the tree and menu controls (vendored library, source not
// present): Node/Nodes, Item/Items, their enumerators, Levels and Styles. Written from the calls in 008's
// UltraWebTree and UltraWebMenu and in 013's knowledge-base and report pages.
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Globalization;

	/// <summary>
	/// A node of the tree. Its id is the tree's name followed by the 1-based position at each level,
	/// joined with '_' (as UltraWebTree.GetNodeFromId reads it).
	/// </summary>
	public class Node
	{
		string text = string.Empty;
		string imageUrl = string.Empty;
		string title = string.Empty;
		string targetUrl = string.Empty;
		string targetFrame = string.Empty;
		object dataKey;
		object tag;
		bool expanded;
		bool isChecked;
		bool showExpand;
		internal Nodes collection;
		Nodes nodes;

		public Node()
		{
		}

		public string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		public string ImageUrl
		{
			get { return imageUrl; }
			set { imageUrl = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// The tooltip.
		/// </summary>
		public string Title
		{
			get { return title; }
			set { title = value == null ? string.Empty : value; }
		}

		public string TargetUrl
		{
			get { return targetUrl; }
			set { targetUrl = value == null ? string.Empty : value; }
		}

		public string TargetFrame
		{
			get { return targetFrame; }
			set { targetFrame = value == null ? string.Empty : value; }
		}

		public object DataKey
		{
			get { return dataKey; }
			set { dataKey = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public bool Expanded
		{
			get { return expanded; }
			set { expanded = value; }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		/// <summary>
		/// Shows the expander although the node has no children yet (they come on demand).
		/// </summary>
		public bool ShowExpand
		{
			get { return showExpand; }
			set { showExpand = value; }
		}

		public Nodes Nodes
		{
			get
			{
				if (nodes == null)
				{
					nodes = new Nodes(this);
					if (collection != null)
						nodes.setControl(collection.tree);
				}
				return nodes;
			}
		}

		public Node Parent
		{
			get { return collection == null ? null : collection.owner; }
		}

		/// <summary>
		/// The parent node; null for a root node.
		/// </summary>
		public object Owner
		{
			get { return Parent; }
		}

		public Node FirstNode
		{
			get { return nodes == null ? null : nodes[0]; }
		}

		internal bool HasChildren
		{
			get { return nodes != null && nodes.Count > 0; }
		}

		internal UltraWebTree Tree
		{
			get { return collection == null ? null : collection.tree; }
		}

		public string GetIdString()
		{
			string id = string.Empty;
			for (Node n = this; n != null; n = n.Parent)
				id = "_" + (n.collection == null ? 0 : n.collection.IndexOf(n) + 1).ToString(CultureInfo.InvariantCulture) + id;
			UltraWebTree tree = Tree;
			return (tree != null && tree.rp.Name != null && tree.rp.Name.Length > 0 ? tree.rp.Name : "T") + id;
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class Nodes : IEnumerable
	{
		ArrayList list = new ArrayList();
		internal Node owner;
		internal UltraWebTree tree;

		public Nodes()
		{
		}

		internal Nodes(Node owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return list.Count; }
		}

		/// <summary>
		/// Null for a position outside the collection.
		/// </summary>
		public Node this[int index]
		{
			get { return index >= 0 && index < list.Count ? (Node)list[index] : null; }
		}

		public int IndexOf(Node node)
		{
			return list.IndexOf(node);
		}

		public Node Add(Node node)
		{
			Insert(list.Count, node);
			return node;
		}

		public Node Add(string text)
		{
			Node node = new Node();
			node.Text = text;
			return Add(node);
		}

		public void Insert(int index, Node node)
		{
			if (node.collection != null)
				node.collection.Remove(node);
			node.collection = this;
			list.Insert(Math.Min(Math.Max(index, 0), list.Count), node);
			if (node.HasChildren)
				node.Nodes.setControl(tree);
		}

		public void Remove(Node node)
		{
			list.Remove(node);
			if (node.collection == this)
				node.collection = null;
		}

		public void Clear()
		{
			foreach (Node node in list)
				node.collection = null;
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public void setControl(UltraWebTree tree)
		{
			this.tree = tree;
			foreach (Node node in list)
				if (node.HasChildren)
					node.Nodes.setControl(tree);
		}

		internal void AddAll(ArrayList all)
		{
			foreach (Node node in list)
			{
				all.Add(node);
				if (node.HasChildren)
					node.Nodes.AddAll(all);
			}
		}

		/// <summary>
		/// The first node after startAfter (in document order, children before the next sibling) whose
		/// text is the text given, or, with no text, whose Tag equals dataTag.
		/// </summary>
		public Node Search(string text, object dataTag, Node startAfter, bool caseSensitive)
		{
			ArrayList all = new ArrayList();
			AddAll(all);
			for (int i = first(all, startAfter); i < all.Count; i++)
			{
				Node node = (Node)all[i];
				if (text != null ? string.Compare(text, node.Text, !caseSensitive, CultureInfo.CurrentCulture) == 0 : dataTag != null && dataTag.Equals(node.Tag))
					return node;
			}
			return null;
		}

		/// <summary>
		/// Where a search starts: after startAfter, or past the end when that node is not in the tree.
		/// </summary>
		static int first(ArrayList all, Node startAfter)
		{
			if (startAfter == null)
				return 0;
			int i = all.IndexOf(startAfter);
			return i < 0 ? all.Count : i + 1;
		}

		public Node SearchByTargetURL(string url, Node startAfter, bool caseSensitive)
		{
			ArrayList all = new ArrayList();
			AddAll(all);
			for (int i = first(all, startAfter); i < all.Count; i++)
			{
				Node node = (Node)all[i];
				if (string.Compare(url, node.TargetUrl, !caseSensitive, CultureInfo.CurrentCulture) == 0)
					return node;
			}
			return null;
		}
	}

	/// <summary>
	/// All nodes of a tree in document order.
	/// </summary>
	public class NodeEnumerator : IEnumerator
	{
		ArrayList all = new ArrayList();
		int position = -1;

		public NodeEnumerator(UltraWebTree tree)
		{
			tree.Nodes.AddAll(all);
		}

		public object Current
		{
			get { return all[position]; }
		}

		public bool MoveNext()
		{
			return ++position < all.Count;
		}

		public void Reset()
		{
			position = -1;
		}
	}

	/// <summary>
	/// An item of the menu; its id is built like a node's.
	/// </summary>
	public class Item
	{
		string text = string.Empty;
		string imageUrl = string.Empty;
		string targetUrl = string.Empty;
		string targetFrame = string.Empty;
		object tag;
		bool isChecked;
		internal Items collection;
		Items items;

		public Item()
		{
		}

		public string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		public string ImageUrl
		{
			get { return imageUrl; }
			set { imageUrl = value == null ? string.Empty : value; }
		}

		public string TargetUrl
		{
			get { return targetUrl; }
			set { targetUrl = value == null ? string.Empty : value; }
		}

		public string TargetFrame
		{
			get { return targetFrame; }
			set { targetFrame = value == null ? string.Empty : value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		public Items Items
		{
			get
			{
				if (items == null)
				{
					items = new Items();
					items.setReferences(this);
					if (collection != null)
						items.setControl(collection.menu);
				}
				return items;
			}
		}

		public Item Parent
		{
			get { return collection == null ? null : collection.parent; }
		}

		internal bool HasChildren
		{
			get { return items != null && items.Count > 0; }
		}

		public string GetIdString()
		{
			string id = string.Empty;
			for (Item i = this; i != null; i = i.Parent)
				id = "_" + (i.collection == null ? 0 : i.collection.IndexOf(i) + 1).ToString(CultureInfo.InvariantCulture) + id;
			UltraWebMenu menu = collection == null ? null : collection.menu;
			return (menu != null && menu.rp.Name != null && menu.rp.Name.Length > 0 ? menu.rp.Name : "M") + id;
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class Items : IEnumerable
	{
		ArrayList list = new ArrayList();
		internal Item parent;
		internal UltraWebMenu menu;

		public int Count
		{
			get { return list.Count; }
		}

		public Item this[int index]
		{
			get { return index >= 0 && index < list.Count ? (Item)list[index] : null; }
		}

		public int IndexOf(Item item)
		{
			return list.IndexOf(item);
		}

		public Item Add(Item item)
		{
			if (item.collection != null)
				item.collection.list.Remove(item);
			item.collection = this;
			list.Add(item);
			if (item.HasChildren)
				item.Items.setControl(menu);
			return item;
		}

		public Item Add(string text)
		{
			Item item = new Item();
			item.Text = text;
			return Add(item);
		}

		public void Clear()
		{
			foreach (Item item in list)
				item.collection = null;
			list.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		public void setControl(UltraWebMenu menu)
		{
			this.menu = menu;
			foreach (Item item in list)
				if (item.HasChildren)
					item.Items.setControl(menu);
		}

		/// <summary>
		/// Makes parent the owner of this collection and each item the owner of its sub-items.
		/// </summary>
		public void setReferences(Item parent)
		{
			this.parent = parent;
			foreach (Item item in list)
			{
				item.collection = this;
				if (item.HasChildren)
					item.Items.setReferences(item);
			}
		}

		internal void AddAll(ArrayList all)
		{
			foreach (Item item in list)
			{
				all.Add(item);
				if (item.HasChildren)
					item.Items.AddAll(all);
			}
		}
	}

	/// <summary>
	/// All items of a menu in document order, optionally those after one item.
	/// </summary>
	public class ItemEnumerator : IEnumerator
	{
		ArrayList all = new ArrayList();
		int position = -1;

		public ItemEnumerator(UltraWebMenu menu) : this(menu, null)
		{
		}

		public ItemEnumerator(UltraWebMenu menu, Item startAfter)
		{
			menu.Items.AddAll(all);
			if (startAfter != null)
				position = all.IndexOf(startAfter);
		}

		public object Current
		{
			get { return all[position]; }
		}

		public bool MoveNext()
		{
			return ++position < all.Count;
		}

		public void Reset()
		{
			position = -1;
		}
	}

	/// <summary>
	/// The settings of one level of a data-bound tree or menu: the column that gives the text.
	/// </summary>
	public class Level
	{
		string columnName = string.Empty;

		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value == null ? string.Empty : value; }
		}
	}

	public class Levels : CollectionBase
	{
		public Level this[int index]
		{
			get { return (Level)List[index]; }
		}

		public int Add(Level level)
		{
			return List.Add(level);
		}
	}

	public class Styles : CollectionBase
	{
		public Style this[int index]
		{
			get { return (Style)List[index]; }
		}

		public int Add(Style style)
		{
			return List.Add(style);
		}
	}
}
