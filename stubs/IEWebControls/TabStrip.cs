// Stand-in for TabStrip, TabItem, Tab and TabItemCollection of the Internet Explorer web controls
// (Microsoft.Web.UI.WebControls), written from the callers in 013. The tabs render as links in a plain table of
// cells; a click selects the tab on the client, shows the page view at the same position of the target
// MultiPage and keeps the index in a hidden field that comes back on the next postback.
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	public abstract class TabItem
	{
		private string _id;
		private string _text = "";

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = (null == value) ? "" : value; }
		}
	}

	public class Tab : TabItem
	{
	}

	public class TabItemCollection : CollectionBase
	{
		public TabItem this[int index]
		{
			get { return (TabItem)List[index]; }
		}

		public int Add(TabItem item)
		{
			return List.Add(item);
		}
	}

	/// <summary>
	/// A row (or, with Orientation Vertical, a column) of tabs. The tabs and the selected index are kept in
	/// view state; the tab at position i shows the i-th PageView of the MultiPage named by TargetID (or,
	/// without TargetID, of the first MultiPage in the same naming container). The rendered table carries
	/// the client property selectedIndex, set before the strip's own onclick attribute runs.
	/// </summary>
	[ParseChildren(true, "Items")]
	[PersistChildren(false)]
	public class TabStrip : WebControl, IPostBackDataHandler
	{
		private TabItemCollection _items = new TabItemCollection();
		private MultiPage _target;

		public TabStrip() : base(HtmlTextWriterTag.Table)
		{
		}

		[PersistenceMode(PersistenceMode.InnerDefaultProperty)]
		public TabItemCollection Items
		{
			get { return _items; }
		}

		public int SelectedIndex
		{
			get { object index = ViewState["SelectedIndex"]; return (null == index) ? 0 : (int)index; }
			set { ViewState["SelectedIndex"] = value; }
		}

		public string TargetID
		{
			get { return (string)ViewState["TargetID"]; }
			set { ViewState["TargetID"] = value; }
		}

		public Orientation Orientation
		{
			get { object orientation = ViewState["Orientation"]; return (null == orientation) ? Orientation.Horizontal : (Orientation)orientation; }
			set { ViewState["Orientation"] = value; }
		}

		public CssCollection TabDefaultStyle
		{
			get { return CssCollection.FromString((string)ViewState["TabDefaultStyle"]); }
			set { ViewState["TabDefaultStyle"] = (null == value) ? null : value.ToString(); }
		}

		public CssCollection TabHoverStyle
		{
			get { return CssCollection.FromString((string)ViewState["TabHoverStyle"]); }
			set { ViewState["TabHoverStyle"] = (null == value) ? null : value.ToString(); }
		}

		public CssCollection TabSelectedStyle
		{
			get { return CssCollection.FromString((string)ViewState["TabSelectedStyle"]); }
			set { ViewState["TabSelectedStyle"] = (null == value) ? null : value.ToString(); }
		}

		protected override object SaveViewState()
		{
			string[] tabs = new string[_items.Count * 2];
			for (int i = 0; i < _items.Count; i++)
			{
				tabs[2 * i] = _items[i].ID;
				tabs[2 * i + 1] = _items[i].Text;
			}
			return new Pair(base.SaveViewState(), tabs);
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			string[] tabs = (string[])state.Second;
			_items.Clear();
			for (int i = 0; i < tabs.Length; i += 2)
			{
				Tab tab = new Tab();
				tab.ID = tabs[i];
				tab.Text = tabs[i + 1];
				_items.Add(tab);
			}
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (null != posted && posted.Length > 0)
			{
				SelectedIndex = Int32.Parse(posted);
			}
			// Returning false means RaisePostDataChangedEvent never runs, so a tab change raises
			// no event in this stub, unlike the real TabStrip, which raises SelectedIndexChange.
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			_target = FindTarget();
			if (null != _target)
			{
				_target.SelectedIndex = SelectedIndex;
			}
		}

		private MultiPage FindTarget()
		{
			Control container = (null == NamingContainer) ? Page : NamingContainer;
			if (null != TargetID && TargetID.Length > 0)
			{
				return container.FindControl(TargetID) as MultiPage;
			}
			return FindMultiPage(container);
		}

		private static MultiPage FindMultiPage(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				if (child is MultiPage)
				{
					return (MultiPage)child;
				}
				MultiPage found = (child is INamingContainer) ? null : FindMultiPage(child);
				if (null != found)
				{
					return found;
				}
			}
			return null;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			if (null == ID)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			}
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string defaultStyle = (string)ViewState["TabDefaultStyle"] + "";
			bool vertical = Orientation.Vertical == Orientation;
			if (!vertical)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			}
			for (int i = 0; i < _items.Count; i++)
			{
				if (vertical)
				{
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				}
				string call = "('" + ClientID + "'," + i;
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + i);
				if (null != _items[i].ID)
				{
					writer.AddAttribute("tabid", _items[i].ID);
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Style, (i == SelectedIndex) ? defaultStyle + ViewState["TabSelectedStyle"] : defaultStyle);
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "iewcTabSelect" + call + ")");
				writer.AddAttribute("onmouseover", "iewcTabHover" + call + ",1)");
				writer.AddAttribute("onmouseout", "iewcTabHover" + call + ",0)");
				writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// The link's click reaches the cell, which selects the tab.
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "return false;");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, "inherit");
				writer.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, "none");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(_items[i].Text);
				writer.RenderEndTag();
				writer.RenderEndTag();
				if (vertical)
				{
					writer.RenderEndTag();
				}
			}
			if (!vertical)
			{
				writer.RenderEndTag();
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_State");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			string defaultStyle = (string)ViewState["TabDefaultStyle"] + "";
			writer.WriteLine("<script type=\"text/javascript\">");
			writer.WriteLine("if(!window.iewcTabSelect){");
			writer.WriteLine("window.iewcTabSelect=function(id,i){var t=document.getElementById(id);t.selectedIndex=i;document.getElementById(id+'_State').value=i;");
			writer.WriteLine("for(var k=0;k<t.iewcCount;k++)document.getElementById(id+'_'+k).style.cssText=(k==i)?t.iewcSelected:t.iewcDefault;");
			writer.WriteLine("var m=t.iewcTarget?document.getElementById(t.iewcTarget):null;if(m){var n=0;for(var v=m.firstChild;v;v=v.nextSibling)if(v.nodeType==1){v.style.display=(n==i)?'':'none';n++;}}};");
			writer.WriteLine("window.iewcTabHover=function(id,i,on){var t=document.getElementById(id);if(i!=t.selectedIndex)document.getElementById(id+'_'+i).style.cssText=on?t.iewcHover:t.iewcDefault;};}");
			writer.Write("(function(){var t=document.getElementById('" + ClientID + "');t.selectedIndex=" + SelectedIndex + ";t.iewcCount=" + _items.Count);
			writer.Write(";t.iewcDefault=" + ScriptText.Quote(defaultStyle) + ";t.iewcHover=" + ScriptText.Quote(defaultStyle + ViewState["TabHoverStyle"]));
			writer.Write(";t.iewcSelected=" + ScriptText.Quote(defaultStyle + ViewState["TabSelectedStyle"]));
			writer.WriteLine(";t.iewcTarget=" + ((null == _target) ? "null" : ScriptText.Quote(_target.ClientID)) + ";})();");
			writer.WriteLine("</script>");
		}
	}
}
