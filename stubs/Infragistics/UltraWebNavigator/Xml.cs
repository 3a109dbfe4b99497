// Stand-in for the XML reading and writing, client-state reading and data binding of the tree and menu
// controls (vendored library, source not present), written from the calls in 008's UltraWebTree and
// UltraWebMenu. The XML form is plain: <WebTree> (or <WebMenu>) with the CSS class names as attributes
// and <Nodes><Node Text=".." ...><Nodes>..</Nodes></Node></Nodes> (or Items/Item).
namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web.UI;
	using System.Xml;
	using System.Xml.Xsl;

	internal class XmlWrite
	{
		public void WriteXmlDoc(bool writeData, bool writeStyles, XmlDocument doc, ProjectProps projectProps, RenderProps rp)
		{
			bool tree = rp.webMenu == null;
			XmlElement root = doc.CreateElement(tree ? "WebTree" : "WebMenu");
			root.SetAttribute("Name", rp.Name);
			doc.AppendChild(root);
			if (writeStyles)
			{
				root.SetAttribute("CssClass", rp.CssClass);
				root.SetAttribute("HoverClass", rp.HoverClass);
				root.SetAttribute("HiliteClass", rp.HiliteClass);
				root.SetAttribute("DefaultItemClass", rp.DefaultItemClass);
				root.SetAttribute("DefaultIslandClass", rp.DefaultIslandClass);
			}
			if (!writeData)
				return;
			if (tree)
				root.AppendChild(nodes(doc, rp.Nodes));
			else
				root.AppendChild(items(doc, rp.Items));
		}

		static XmlElement nodes(XmlDocument doc, Nodes nodes)
		{
			XmlElement list = doc.CreateElement("Nodes");
			foreach (Node node in nodes)
			{
				XmlElement e = doc.CreateElement("Node");
				e.SetAttribute("Text", node.Text);
				set(e, "ImageUrl", node.ImageUrl);
				set(e, "Title", node.Title);
				set(e, "TargetUrl", node.TargetUrl);
				set(e, "TargetFrame", node.TargetFrame);
				set(e, "Tag", node.Tag == null ? string.Empty : node.Tag.ToString());
				if (node.Expanded)
					e.SetAttribute("Expanded", "true");
				if (node.Checked)
					e.SetAttribute("Checked", "true");
				if (node.ShowExpand)
					e.SetAttribute("ShowExpand", "true");
				if (node.HasChildren)
					e.AppendChild(XmlWrite.nodes(doc, node.Nodes));
				list.AppendChild(e);
			}
			return list;
		}

		static XmlElement items(XmlDocument doc, Items items)
		{
			XmlElement list = doc.CreateElement("Items");
			foreach (Item item in items)
			{
				XmlElement e = doc.CreateElement("Item");
				e.SetAttribute("Text", item.Text);
				set(e, "ImageUrl", item.ImageUrl);
				set(e, "TargetUrl", item.TargetUrl);
				set(e, "TargetFrame", item.TargetFrame);
				set(e, "Tag", item.Tag == null ? string.Empty : item.Tag.ToString());
				if (item.Checked)
					e.SetAttribute("Checked", "true");
				if (item.HasChildren)
					e.AppendChild(XmlWrite.items(doc, item.Items));
				list.AppendChild(e);
			}
			return list;
		}

		static void set(XmlElement e, string name, string value)
		{
			if (value.Length > 0)
				e.SetAttribute(name, value);
		}
	}

	internal class XmlRead
	{
		/// <summary>
		/// Reads what XmlWrite writes; gives the number of nodes or items read.
		/// </summary>
		public int ReadXmlDoc(bool readData, bool readStyles, XmlDocument doc, ProjectProps projectProps, RenderProps rp)
		{
			XmlElement root = doc.DocumentElement;
			if (root == null)
				return 0;
			if (readStyles)
			{
				rp.CssClass = root.GetAttribute("CssClass");
				rp.HoverClass = root.GetAttribute("HoverClass");
				rp.HiliteClass = root.GetAttribute("HiliteClass");
				rp.DefaultItemClass = root.GetAttribute("DefaultItemClass");
				rp.DefaultIslandClass = root.GetAttribute("DefaultIslandClass");
			}
			if (!readData)
				return 0;
			XmlElement list = root["Nodes"];
			if (list != null && rp.Nodes != null)
				return nodes(list, rp.Nodes);
			list = root["Items"];
			if (list != null && rp.Items != null)
				return items(list, rp.Items);
			return 0;
		}

		/// <summary>
		/// Turns the data file into the XML form with the XSL file, then reads it.
		/// </summary>
		public void TransformXmlDocIn(string xslFile, string dataUrl, ProjectProps projectProps, RenderProps rp)
		{
			XslCompiledTransform xsl = new XslCompiledTransform();
			xsl.Load(xslFile);
			XmlDocument result = new XmlDocument();
			using (XmlWriter writer = result.CreateNavigator().AppendChild())
				xsl.Transform(dataUrl, writer);
			ReadXmlDoc(true, true, result, projectProps, rp);
		}

		static int nodes(XmlElement list, Nodes nodes)
		{
			int count = 0;
			foreach (XmlNode x in list.ChildNodes)
			{
				XmlElement e = x as XmlElement;
				if (e == null || e.Name != "Node")
					continue;
				Node node = nodes.Add(e.GetAttribute("Text"));
				node.ImageUrl = e.GetAttribute("ImageUrl");
				node.Title = e.GetAttribute("Title");
				node.TargetUrl = e.GetAttribute("TargetUrl");
				node.TargetFrame = e.GetAttribute("TargetFrame");
				if (e.HasAttribute("Tag"))
					node.Tag = e.GetAttribute("Tag");
				node.Expanded = e.GetAttribute("Expanded") == "true";
				node.Checked = e.GetAttribute("Checked") == "true";
				node.ShowExpand = e.GetAttribute("ShowExpand") == "true";
				count++;
				if (e["Nodes"] != null)
					count += XmlRead.nodes(e["Nodes"], node.Nodes);
			}
			return count;
		}

		static int items(XmlElement list, Items items)
		{
			int count = 0;
			foreach (XmlNode x in list.ChildNodes)
			{
				XmlElement e = x as XmlElement;
				if (e == null || e.Name != "Item")
					continue;
				Item item = items.Add(e.GetAttribute("Text"));
				item.ImageUrl = e.GetAttribute("ImageUrl");
				item.TargetUrl = e.GetAttribute("TargetUrl");
				item.TargetFrame = e.GetAttribute("TargetFrame");
				if (e.HasAttribute("Tag"))
					item.Tag = e.GetAttribute("Tag");
				item.Checked = e.GetAttribute("Checked") == "true";
				count++;
				if (e["Items"] != null)
					count += XmlRead.items(e["Items"], item.Items);
			}
			return count;
		}
	}

	/// <summary>
	/// Applies the state a client sends for one element (the tree itself or one node): a node's
	/// Expanded, Checked and Text attributes. Each change is listed in events as it would be raised
	/// (ExpandNode, CollapseNode, CheckNode, EditNode with the old text).
	/// </summary>
	internal sealed class ClientStateXmlParser
	{
		private ClientStateXmlParser()
		{
		}

		public static void ProcessXmlData(Control control, XmlNode element, object target, bool raiseEvents, ArrayList events)
		{
			Node node = target as Node;
			if (node == null || element.Attributes == null)
				return;
			XmlAttribute a = element.Attributes["Expanded"];
			if (a != null)
			{
				bool expanded = a.Value == "true";
				if (expanded != node.Expanded)
				{
					node.Expanded = expanded;
					if (raiseEvents && events != null)
						events.Add(new Pair(expanded ? EventType.ExpandNode : EventType.CollapseNode, node));
				}
			}
			a = element.Attributes["Checked"];
			if (a != null)
			{
				bool isChecked = a.Value == "true";
				if (isChecked != node.Checked)
				{
					node.Checked = isChecked;
					if (raiseEvents && events != null)
						events.Add(new Pair(EventType.CheckNode, node));
				}
			}
			a = element.Attributes["Text"];
			if (a != null && a.Value != node.Text)
			{
				string oldText = node.Text;
				node.Text = a.Value;
				if (raiseEvents && events != null)
					events.Add(new Triplet(EventType.EditNode, node, oldText));
			}
		}
	}

	/// <summary>
	/// Binds a data source to nodes or items: one per row, its text from the level's column (else the
	/// first column), its DataKey the row; a DataRowView's child relations give the children, down to
	/// MaxDataBindDepth levels.
	/// </summary>
	internal class DataBinding
	{
		public RenderProps rp;
		UltraWebTree tree;
		UltraWebMenu menu;

		public DataBinding(UltraWebTree tree)
		{
			this.tree = tree;
			rp = tree.rp;
		}

		public DataBinding(UltraWebMenu menu)
		{
			this.menu = menu;
			rp = menu.rp;
		}

		public void DataBind(IEnumerable source, string dataMember, Nodes nodes)
		{
			DataBind(source, dataMember, nodes, null);
		}

		/// <summary>
		/// The nodes whose ids are in expandList come out expanded.
		/// </summary>
		public void DataBind(IEnumerable source, string dataMember, Nodes nodes, ArrayList expandList)
		{
			bindNodes(source, nodes, 0);
			if (expandList == null)
				return;
			foreach (string id in expandList)
			{
				Node node = tree.GetNodeFromId(id);
				if (node != null)
					node.Expanded = true;
			}
		}

		public void DataBind(IEnumerable source, string dataMember, Items items)
		{
			bindItems(source, items, 0);
		}

		void bindNodes(IEnumerable source, Nodes nodes, int level)
		{
			foreach (object row in source)
			{
				Node node = nodes.Add(text(row, level));
				node.DataKey = row;
				foreach (IEnumerable children in childViews(row, level))
					bindNodes(children, node.Nodes, level + 1);
				tree.OnNodeBound(node);
			}
		}

		void bindItems(IEnumerable source, Items items, int level)
		{
			foreach (object row in source)
			{
				Item item = items.Add(text(row, level));
				item.Tag = row;
				foreach (IEnumerable children in childViews(row, level))
					bindItems(children, item.Items, level + 1);
				menu.OnMenuItemBound(item);
			}
		}

		ArrayList childViews(object row, int level)
		{
			ArrayList views = new ArrayList();
			DataRowView view = row as DataRowView;
			if (view == null || (rp.MaxDataBindDepth >= 0 && level + 1 >= rp.MaxDataBindDepth))
				return views;
			foreach (DataRelation relation in view.Row.Table.ChildRelations)
				views.Add(view.CreateChildView(relation));
			return views;
		}

		string text(object row, int level)
		{
			DataRowView view = row as DataRowView;
			if (view == null)
				return Convert.ToString(row);
			string column = rp.Levels != null && level < rp.Levels.Count ? rp.Levels[level].ColumnName : string.Empty;
			if (column.Length > 0 && view.Row.Table.Columns.Contains(column))
				return Convert.ToString(view[column]);
			return Convert.ToString(view[0]);
		}
	}
}
