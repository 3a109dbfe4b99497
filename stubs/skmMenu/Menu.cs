// Stand-in for the Menu control of skmMenu, written from the callers in 013. The menu renders as nested
// lists: the top items in a row (or, with MenuLayout.Vertical, a column), each sub menu shown while the
// pointer is over its item. The postback argument is a command name, raised as MenuItemClick with the
// menu as sender.
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace skmMenu
{
	/// <summary>
	/// A menu bar whose items are kept in view state. DataBind with DataSource set to the path of an
	/// XML file adds its items: each element below the root is an item, its attributes are named after
	/// the MenuItem properties (Text, Url, Target, CommandName, JavascriptCommand, CssClass,
	/// MouseOverCssClass, RightImage) and its child elements are its sub items.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class Menu : WebControl, IPostBackEventHandler
	{
		private MenuItemCollection _items = new MenuItemCollection();
		private object _dataSource;

		public event MenuItemClickedEventHandler MenuItemClick;

		public Menu() : base(HtmlTextWriterTag.Div)
		{
		}

		public MenuItemCollection Items
		{
			get { return _items; }
		}

		public object DataSource
		{
			get { return _dataSource; }
			set { _dataSource = value; }
		}

		public string DefaultMouseOverCssClass
		{
			get { string cssClass = (string)ViewState["DefaultMouseOverCssClass"]; return (null == cssClass) ? "" : cssClass; }
			set { ViewState["DefaultMouseOverCssClass"] = value; }
		}

		public string SubMenuCssClass
		{
			get { string cssClass = (string)ViewState["SubMenuCssClass"]; return (null == cssClass) ? "" : cssClass; }
			set { ViewState["SubMenuCssClass"] = value; }
		}

		public MenuLayout Layout
		{
			get { object layout = ViewState["Layout"]; return (null == layout) ? MenuLayout.Horizontal : (MenuLayout)layout; }
			set { ViewState["Layout"] = value; }
		}

		public int zIndex
		{
			get { object index = ViewState["zIndex"]; return (null == index) ? 0 : (int)index; }
			set { ViewState["zIndex"] = value; }
		}

		/// <summary>Keeps a top item in its mouse-over style while the pointer is in its sub menu.</summary>
		public bool HighlightTopMenu
		{
			get { object highlight = ViewState["HighlightTopMenu"]; return (null == highlight) ? false : (bool)highlight; }
			set { ViewState["HighlightTopMenu"] = value; }
		}

		public override void DataBind()
		{
			base.DataBind();
			string path = _dataSource as string;
			if (null == path || 0 == path.Length)
			{
				return;
			}
			if (!Path.IsPathRooted(path) && null != Context)
			{
				path = Context.Server.MapPath(path);
			}
			XmlDocument document = new XmlDocument();
			document.Load(path);
			_items.Clear();
			AddItems(_items, document.DocumentElement);
		}

		private static void AddItems(MenuItemCollection items, XmlElement parent)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (null == element)
				{
					continue;
				}
				MenuItem item = new MenuItem();
				item.Text = element.GetAttribute("Text");
				item.Url = element.GetAttribute("Url");
				item.Target = element.GetAttribute("Target");
				item.CommandName = element.GetAttribute("CommandName");
				item.JavascriptCommand = element.GetAttribute("JavascriptCommand");
				item.CssClass = element.GetAttribute("CssClass");
				item.MouseOverCssClass = element.GetAttribute("MouseOverCssClass");
				item.RightImage = element.GetAttribute("RightImage");
				AddItems(item.SubItems, element);
				items.Add(item);
			}
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), _items.SaveState());
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			_items.LoadState((object[])state.Second);
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (null != MenuItemClick)
			{
				MenuItemClick(this, new MenuItemClickEventArgs(eventArgument));
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// The items' own scripts call __doPostBack for this menu, so the page must define it.
			Page.ClientScript.GetPostBackEventReference(this, "");
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if (null == ID)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			}
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string id = "#" + ClientID;
			writer.WriteLine("<style type=\"text/css\">");
			writer.WriteLine(id + " ul{list-style:none;margin:0;padding:0}");
			writer.WriteLine(id + " li{position:relative}");
			writer.WriteLine(id + " ul ul{display:none;position:absolute;left:100%;top:0;z-index:" + Math.Max(zIndex, 1) + "}");
			writer.WriteLine(id + " li:hover>ul{display:block}");
			if (MenuLayout.Horizontal == Layout)
			{
				writer.WriteLine(id + ">ul>li{display:inline-block;vertical-align:top}");
				writer.WriteLine(id + ">ul>li>ul{left:0;top:100%}");
			}
			writer.WriteLine("</style>");
			writer.RenderBeginTag(HtmlTextWriterTag.Ul);
			foreach (MenuItem item in _items)
			{
				item.Render(writer, this, true);
			}
			writer.RenderEndTag();
		}
	}
}
