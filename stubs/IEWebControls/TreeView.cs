// Stand-in for TreeView, TreeNode(Collection), SelectEventHandler and TreeViewSelectEventArgs of the Internet
// Explorer web controls (Microsoft.Web.UI.WebControls), written from the callers in 013. Nodes render as
// nested blocks that expand and collapse on the client; a click on a node posts back its index path
// ("0", "0.2", ...), which becomes SelectedNodeIndex and raises SelectedIndexChange.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	public delegate void SelectEventHandler(object sender, TreeViewSelectEventArgs e);

	/// <summary>
	/// This stub's event arguments carry no data. In the Internet Explorer web controls they give
	/// the old and the new node index as OldNode and NewNode, so handlers here must read
	/// SelectedNodeIndex from the tree.
	/// </summary>
	public class TreeViewSelectEventArgs : EventArgs
	{
	}

	public class TreeNodeCollection : CollectionBase
	{
		public TreeNode this[int index]
		{
			get { return (TreeNode)List[index]; }
		}

		public int Add(TreeNode node)
		{
			return List.Add(node);
		}

		internal object[] SaveState()
		{
			object[] nodes = new object[Count];
			for (int i = 0; i < Count; i++)
			{
				nodes[i] = this[i].SaveState();
			}
			return nodes;
		}

		internal void LoadState(object[] nodes)
		{
			Clear();
			foreach (object[] state in nodes)
			{
				TreeNode node = new TreeNode();
				node.LoadState(state);
				Add(node);
			}
		}
	}

	public class TreeNode
	{
		private string _text = "";
		private string _imageUrl = "";
		private bool _expanded;
		private string _defaultStyle = "";
		private string _hoverStyle = "";
		private string _selectedStyle = "";
		private TreeNodeCollection _nodes = new TreeNodeCollection();

		public string Text
		{
			get { return _text; }
			set { _text = (null == value) ? "" : value; }
		}

		public string ImageUrl
		{
			get { return _imageUrl; }
			set { _imageUrl = (null == value) ? "" : value; }
		}

		public bool Expanded
		{
			get { return _expanded; }
			set { _expanded = value; }
		}

		public CssCollection DefaultStyle
		{
			get { return CssCollection.FromString(_defaultStyle); }
			set { _defaultStyle = (null == value) ? "" : value.ToString(); }
		}

		public CssCollection HoverStyle
		{
			get { return CssCollection.FromString(_hoverStyle); }
			set { _hoverStyle = (null == value) ? "" : value.ToString(); }
		}

		public CssCollection SelectedStyle
		{
			get { return CssCollection.FromString(_selectedStyle); }
			set { _selectedStyle = (null == value) ? "" : value.ToString(); }
		}

		public TreeNodeCollection Nodes
		{
			get { return _nodes; }
		}

		internal object[] SaveState()
		{
			return new object[] { _text, _imageUrl, _expanded, _defaultStyle, _hoverStyle, _selectedStyle, _nodes.SaveState() };
		}

		internal void LoadState(object[] state)
		{
			_text = (string)state[0];
			_imageUrl = (string)state[1];
			_expanded = (bool)state[2];
			_defaultStyle = (string)state[3];
			_hoverStyle = (string)state[4];
			_selectedStyle = (string)state[5];
			_nodes.LoadState((object[])state[6]);
		}

		internal void Render(HtmlTextWriter writer, TreeView tree, string index)
		{
			writer.AddStyleAttribute("white-space", "nowrap");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.AddStyleAttribute("display", "inline-block");
			writer.AddStyleAttribute("width", "12px");
			writer.AddStyleAttribute("font-family", "monospace");
			writer.AddStyleAttribute("cursor", "pointer");
			if (_nodes.Count > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "var d=this.parentNode.lastChild,o=(d.style.display=='none');d.style.display=o?'':'none';this.innerHTML=o?'-':'+';");
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write((0 == _nodes.Count) ? "&nbsp;" : (_expanded ? "-" : "+"));
			writer.RenderEndTag();
			if (_imageUrl.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, _imageUrl);
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			if (index == tree.SelectedNodeIndex)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Style, _defaultStyle + _selectedStyle);
			}
			else
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Style, _defaultStyle);
				writer.AddAttribute("onmouseover", "this.style.cssText=" + ScriptText.Quote(_defaultStyle + _hoverStyle));
				writer.AddAttribute("onmouseout", "this.style.cssText=" + ScriptText.Quote(_defaultStyle));
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, tree.Page.ClientScript.GetPostBackEventReference(tree, index));
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(_text);
			writer.RenderEndTag();
			if (_nodes.Count > 0)
			{
				writer.AddStyleAttribute("margin-left", "16px");
				if (!_expanded)
				{
					writer.AddStyleAttribute("display", "none");
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
				for (int i = 0; i < _nodes.Count; i++)
				{
					_nodes[i].Render(writer, tree, index + "." + i);
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}

	/// <summary>
	/// A tree of nodes kept in view state. SelectedNodeIndex is the index path of the selected node:
	/// the positions from the root level down, joined by dots ("0.3" is the fourth child of the first root).
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class TreeView : WebControl, IPostBackEventHandler
	{
		private TreeNodeCollection _nodes = new TreeNodeCollection();

		public event SelectEventHandler SelectedIndexChange;

		public TreeView() : base(HtmlTextWriterTag.Div)
		{
		}

		public TreeNodeCollection Nodes
		{
			get { return _nodes; }
		}

		public string SelectedNodeIndex
		{
			get { string index = (string)ViewState["SelectedNodeIndex"]; return (null == index) ? "0" : index; }
			set { ViewState["SelectedNodeIndex"] = value; }
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), _nodes.SaveState());
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			_nodes.LoadState((object[])state.Second);
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (null == eventArgument || eventArgument == SelectedNodeIndex)
			{
				return;
			}
			SelectedNodeIndex = eventArgument;
			if (null != SelectedIndexChange)
			{
				SelectedIndexChange(this, new TreeViewSelectEventArgs());
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			for (int i = 0; i < _nodes.Count; i++)
			{
				_nodes[i].Render(writer, this, i.ToString());
			}
		}
	}
}
