// Stand-in for MenuItem, MenuItemCollection, MenuItemClickEventArgs, MenuItemClickedEventHandler and
// MenuLayout of the skmMenu menu control, written from the callers in 013.
using System;
using System.Collections;
using System.Web.UI;

namespace skmMenu
{
	public enum MenuLayout
	{
		Horizontal,
		Vertical
	}

	public delegate void MenuItemClickedEventHandler(object sender, MenuItemClickEventArgs e);

	public class MenuItemClickEventArgs : EventArgs
	{
		private string _commandName;

		public MenuItemClickEventArgs(string commandName)
		{
			_commandName = commandName;
		}

		public string CommandName
		{
			get { return _commandName; }
		}
	}

	public class MenuItemCollection : CollectionBase
	{
		public MenuItem this[int index]
		{
			get { return (MenuItem)List[index]; }
		}

		public int Add(MenuItem item)
		{
			return List.Add(item);
		}

		internal object[] SaveState()
		{
			object[] items = new object[Count];
			for (int i = 0; i < Count; i++)
			{
				items[i] = this[i].SaveState();
			}
			return items;
		}

		internal void LoadState(object[] items)
		{
			Clear();
			foreach (object[] state in items)
			{
				MenuItem item = new MenuItem();
				item.LoadState(state);
				Add(item);
			}
		}
	}

	/// <summary>
	/// An entry of the menu. A click runs JavascriptCommand when it is set, else posts back CommandName
	/// when that is set, else follows Url (in the window or frame named by Target).
	/// </summary>
	public class MenuItem
	{
		private string[] _values = new string[8];
		private MenuItemCollection _subItems = new MenuItemCollection();

		private string Get(int index)
		{
			return (null == _values[index]) ? "" : _values[index];
		}

		public string Text
		{
			get { return Get(0); }
			set { _values[0] = value; }
		}

		public string CssClass
		{
			get { return Get(1); }
			set { _values[1] = value; }
		}

		public string MouseOverCssClass
		{
			get { return Get(2); }
			set { _values[2] = value; }
		}

		public string JavascriptCommand
		{
			get { return Get(3); }
			set { _values[3] = value; }
		}

		public string CommandName
		{
			get { return Get(4); }
			set { _values[4] = value; }
		}

		public string Url
		{
			get { return Get(5); }
			set { _values[5] = value; }
		}

		public string Target
		{
			get { return Get(6); }
			set { _values[6] = value; }
		}

		public string RightImage
		{
			get { return Get(7); }
			set { _values[7] = value; }
		}

		public MenuItemCollection SubItems
		{
			get { return _subItems; }
		}

		internal object[] SaveState()
		{
			return new object[] { _values, _subItems.SaveState() };
		}

		internal void LoadState(object[] state)
		{
			_values = (string[])state[0];
			_subItems.LoadState((object[])state[1]);
		}

		internal void Render(HtmlTextWriter writer, Menu menu, bool topLevel)
		{
			string cssClass = CssClass;
			string overCssClass = (MouseOverCssClass.Length > 0) ? MouseOverCssClass : menu.DefaultMouseOverCssClass;
			string over = (overCssClass.Length > 0) ? "className='" + overCssClass.Replace("'", "") + "'" : null;
			string normal = "className='" + cssClass.Replace("'", "") + "'";
			bool onListItem = topLevel && menu.HighlightTopMenu;
			if (null != over && onListItem)
			{
				writer.AddAttribute("onmouseover", "this.firstChild." + over);
				writer.AddAttribute("onmouseout", "this.firstChild." + normal);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Li);

			if (cssClass.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
			}
			if (null != over && !onListItem)
			{
				writer.AddAttribute("onmouseover", "this." + over);
				writer.AddAttribute("onmouseout", "this." + normal);
			}
			writer.AddStyleAttribute("display", "block");
			writer.AddStyleAttribute("white-space", "nowrap");
			HtmlTextWriterTag tag = HtmlTextWriterTag.A;
			if (JavascriptCommand.Length > 0 || CommandName.Length > 0)
			{
				string command = (JavascriptCommand.Length > 0) ? JavascriptCommand : menu.Page.ClientScript.GetPostBackEventReference(menu, CommandName);
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, command.Trim().TrimEnd(';') + ";return false;");
			}
			else if (Url.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, Url);
				if (Target.Length > 0)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Target, Target);
				}
			}
			else
			{
				tag = HtmlTextWriterTag.Span;
				writer.AddStyleAttribute("cursor", "default");
			}
			writer.RenderBeginTag(tag);
			if (RightImage.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, RightImage);
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
				writer.AddStyleAttribute("float", "right");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.Write(Text);
			writer.RenderEndTag();

			if (_subItems.Count > 0)
			{
				if (menu.SubMenuCssClass.Length > 0)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Class, menu.SubMenuCssClass);
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Ul);
				foreach (MenuItem item in _subItems)
				{
					item.Render(writer, menu, false);
				}
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
}
