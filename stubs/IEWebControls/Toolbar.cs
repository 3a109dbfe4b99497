// Stand-in for Toolbar, ToolbarItem(Collection), ToolbarButton, ToolbarLabel and ToolbarDropDownList of the
// Internet Explorer web controls (Microsoft.Web.UI.WebControls), written from the callers in 013. The
// toolbar renders as a one-row table; a button click runs the button's onclick attribute and then posts
// back the button's position, which raises ButtonClick with the button as sender.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// An entry of a Toolbar. Its properties live in ViewState, which the toolbar saves and restores
	/// with the item (the item is re-created by its type, so subclasses need a public parameterless
	/// constructor and keep their own values in ViewState too).
	/// </summary>
	public abstract class ToolbarItem
	{
		private StateBag _viewState = new StateBag();
		internal Toolbar Toolbar;
		internal int Index;

		protected StateBag ViewState
		{
			get { return _viewState; }
		}

		public string ID
		{
			get { return (string)ViewState["ID"]; }
			set { ViewState["ID"] = value; }
		}

		internal abstract void Render(HtmlTextWriter writer);

		internal virtual object SaveState()
		{
			return new object[] { GetType().FullName + ", " + GetType().Assembly.GetName().Name, SaveBag(_viewState) };
		}

		internal virtual void LoadState(object[] state)
		{
			LoadBag(_viewState, state[1]);
		}

		internal static ToolbarItem Create(object[] state)
		{
			ToolbarItem item = (ToolbarItem)Activator.CreateInstance(Type.GetType((string)state[0], true));
			item.LoadState(state);
			return item;
		}

		internal static object SaveBag(StateBag bag)
		{
			string[] keys = new string[bag.Count];
			bag.Keys.CopyTo(keys, 0);
			object[] values = new object[keys.Length];
			for (int i = 0; i < keys.Length; i++)
			{
				values[i] = bag[keys[i]];
			}
			return new Pair(keys, values);
		}

		internal static void LoadBag(StateBag bag, object saved)
		{
			Pair pair = (Pair)saved;
			string[] keys = (string[])pair.First;
			object[] values = (object[])pair.Second;
			for (int i = 0; i < keys.Length; i++)
			{
				bag[keys[i]] = values[i];
			}
		}
	}

	public class ToolbarItemCollection : CollectionBase
	{
		public ToolbarItem this[int index]
		{
			get { return (ToolbarItem)List[index]; }
		}

		public int Add(ToolbarItem item)
		{
			return List.Add(item);
		}

		/// <summary>The item at the given position counted over all items (this toolbar has no item groups).</summary>
		public ToolbarItem FlatIndexItem(int index)
		{
			return this[index];
		}
	}

	/// <summary>
	/// A button with an image, a text and a tooltip. Attributes are written on the rendered cell;
	/// the onclick attribute runs first, then (when Enabled) the click posts back.
	/// </summary>
	public class ToolbarButton : ToolbarItem
	{
		private StateBag _attributeBag = new StateBag(true);
		private AttributeCollection _attributes;

		public ToolbarButton()
		{
			_attributes = new AttributeCollection(_attributeBag);
		}

		public string Text
		{
			get { string text = (string)ViewState["Text"]; return (null == text) ? "" : text; }
			set { ViewState["Text"] = value; }
		}

		public string ToolTip
		{
			get { string toolTip = (string)ViewState["ToolTip"]; return (null == toolTip) ? "" : toolTip; }
			set { ViewState["ToolTip"] = value; }
		}

		public string ImageUrl
		{
			get { string imageUrl = (string)ViewState["ImageUrl"]; return (null == imageUrl) ? "" : imageUrl; }
			set { ViewState["ImageUrl"] = value; }
		}

		public bool Enabled
		{
			get { object enabled = ViewState["Enabled"]; return (null == enabled) ? true : (bool)enabled; }
			set { ViewState["Enabled"] = value; }
		}

		public AttributeCollection Attributes
		{
			get { return _attributes; }
		}

		internal override object SaveState()
		{
			object[] state = (object[])base.SaveState();
			return new object[] { state[0], state[1], SaveBag(_attributeBag) };
		}

		internal override void LoadState(object[] state)
		{
			base.LoadState(state);
			LoadBag(_attributeBag, state[2]);
		}

		/// <summary>Writes the attributes of the button's cell: tooltip, styles, attributes and the click.</summary>
		protected virtual void WriteAttributes(HtmlTextWriter writer)
		{
			string defaultStyle = Toolbar.StyleText("DefaultStyle");
			if (ToolTip.Length > 0)
			{
				writer.WriteAttribute("title", ToolTip, true);
			}
			foreach (string name in Attributes.Keys)
			{
				if ("onclick" != name.ToLower())
				{
					writer.WriteAttribute(name, Attributes[name], true);
				}
			}
			if (!Enabled)
			{
				writer.WriteAttribute("style", defaultStyle + "cursor:default;opacity:0.4;filter:alpha(opacity=40);", true);
				return;
			}
			writer.WriteAttribute("style", defaultStyle, true);
			writer.WriteAttribute("onmouseover", "this.style.cssText=" + ScriptText.Quote(defaultStyle + Toolbar.StyleText("HoverStyle")), true);
			writer.WriteAttribute("onmouseout", "this.style.cssText=" + ScriptText.Quote(defaultStyle), true);
			writer.WriteAttribute("onmousedown", "this.style.cssText=" + ScriptText.Quote(defaultStyle + Toolbar.StyleText("SelectedStyle")), true);
			string onclick = Attributes["onclick"];
			onclick = (null == onclick || 0 == onclick.Trim().Length) ? "" : onclick.Trim().TrimEnd(';') + ";";
			writer.WriteAttribute("onclick", onclick + Toolbar.Page.ClientScript.GetPostBackEventReference(Toolbar, Index.ToString()) + ";", true);
		}

		internal override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTag("td");
			writer.WriteAttribute("nowrap", "nowrap");
			WriteAttributes(writer);
			writer.Write(HtmlTextWriter.TagRightChar);
			if (ImageUrl.Length > 0)
			{
				writer.WriteBeginTag("img");
				writer.WriteAttribute("src", ImageUrl, true);
				writer.WriteAttribute("alt", ToolTip, true);
				writer.WriteAttribute("border", "0");
				writer.WriteAttribute("align", "absmiddle");
				writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			}
			if (Text.Length > 0)
			{
				writer.Write("&nbsp;" + Text + "&nbsp;");
			}
			writer.WriteEndTag("td");
		}
	}

	public class ToolbarLabel : ToolbarItem
	{
		public string Text
		{
			get { string text = (string)ViewState["Text"]; return (null == text) ? "" : text; }
			set { ViewState["Text"] = value; }
		}

		internal override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTag("td");
			writer.WriteAttribute("nowrap", "nowrap");
			writer.WriteAttribute("style", Toolbar.StyleText("DefaultStyle") + "cursor:default;", true);
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.Write(Text);
			writer.WriteEndTag("td");
		}
	}

	/// <summary>A drop-down list in the toolbar; a change of selection raises SelectedIndexChanged.</summary>
	public class ToolbarDropDownList : ToolbarItem
	{
		private ListItemCollection _items = new ListItemCollection();

		public event EventHandler SelectedIndexChanged;

		public ListItemCollection Items
		{
			get { return _items; }
		}

		public bool AutoPostBack
		{
			get { object autoPostBack = ViewState["AutoPostBack"]; return (null == autoPostBack) ? false : (bool)autoPostBack; }
			set { ViewState["AutoPostBack"] = value; }
		}

		public int SelectedIndex
		{
			get { object index = ViewState["SelectedIndex"]; return (null == index) ? 0 : (int)index; }
			set { ViewState["SelectedIndex"] = value; }
		}

		internal void OnSelectedIndexChanged()
		{
			if (null != SelectedIndexChanged)
			{
				SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		internal override object SaveState()
		{
			object[] state = (object[])base.SaveState();
			string[] items = new string[_items.Count * 2];
			for (int i = 0; i < _items.Count; i++)
			{
				items[2 * i] = _items[i].Text;
				items[2 * i + 1] = _items[i].Value;
			}
			return new object[] { state[0], state[1], items };
		}

		internal override void LoadState(object[] state)
		{
			base.LoadState(state);
			string[] items = (string[])state[2];
			for (int i = 0; i < items.Length; i += 2)
			{
				_items.Add(new ListItem(items[i], items[i + 1]));
			}
		}

		internal override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTag("td");
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.WriteBeginTag("select");
			writer.WriteAttribute("name", Toolbar.UniqueID + "_" + Index);
			if (AutoPostBack)
			{
				writer.WriteAttribute("onchange", Toolbar.Page.ClientScript.GetPostBackEventReference(Toolbar, ""), true);
			}
			writer.Write(HtmlTextWriter.TagRightChar);
			for (int i = 0; i < _items.Count; i++)
			{
				writer.WriteBeginTag("option");
				writer.WriteAttribute("value", i.ToString());
				if (i == SelectedIndex)
				{
					writer.WriteAttribute("selected", "selected");
				}
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEncodedText(_items[i].Text);
				writer.WriteEndTag("option");
			}
			writer.WriteEndTag("select");
			writer.WriteEndTag("td");
		}
	}

	/// <summary>
	/// A row of toolbar items. The items are kept in view state. The postback argument is the
	/// position of the clicked button in Items; ButtonClick gets that button as sender.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	public class Toolbar : WebControl, IPostBackEventHandler, IPostBackDataHandler
	{
		private ToolbarItemCollection _items = new ToolbarItemCollection();
		private ArrayList _changedLists = new ArrayList();

		public event EventHandler ButtonClick;

		public Toolbar() : base(HtmlTextWriterTag.Table)
		{
		}

		public ToolbarItemCollection Items
		{
			get { return _items; }
		}

		public CssCollection DefaultStyle
		{
			get { return CssCollection.FromString(StyleText("DefaultStyle")); }
			set { ViewState["DefaultStyle"] = (null == value) ? null : value.ToString(); }
		}

		public CssCollection HoverStyle
		{
			get { return CssCollection.FromString(StyleText("HoverStyle")); }
			set { ViewState["HoverStyle"] = (null == value) ? null : value.ToString(); }
		}

		public CssCollection SelectedStyle
		{
			get { return CssCollection.FromString(StyleText("SelectedStyle")); }
			set { ViewState["SelectedStyle"] = (null == value) ? null : value.ToString(); }
		}

		internal string StyleText(string name)
		{
			string text = (string)ViewState[name];
			return (null == text) ? "" : text;
		}

		protected override object SaveViewState()
		{
			object[] items = new object[_items.Count];
			for (int i = 0; i < _items.Count; i++)
			{
				items[i] = _items[i].SaveState();
			}
			return new Pair(base.SaveViewState(), items);
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			_items.Clear();
			foreach (object[] item in (object[])state.Second)
			{
				_items.Add(ToolbarItem.Create(item));
			}
		}

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			int index;
			if (!Int32.TryParse(eventArgument, out index) || index < 0 || index >= _items.Count)
			{
				return;
			}
			ToolbarButton button = _items[index] as ToolbarButton;
			if (null != button && button.Enabled && null != ButtonClick)
			{
				ButtonClick(button, EventArgs.Empty);
			}
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			_changedLists.Clear();
			for (int i = 0; i < _items.Count; i++)
			{
				ToolbarDropDownList list = _items[i] as ToolbarDropDownList;
				string posted = postCollection[UniqueID + "_" + i];
				int selected;
				if (null != list && Int32.TryParse(posted, out selected) && selected != list.SelectedIndex)
				{
					_changedLists.Add(new Pair(i, selected));
				}
			}
			return _changedLists.Count > 0;
		}

		/// <summary>
		/// Raised after Load: the toolbar may have been rebuilt by then, so the list is taken again
		/// by its position.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			foreach (Pair change in _changedLists)
			{
				int index = (int)change.First;
				ToolbarDropDownList list = (index < _items.Count) ? _items[index] as ToolbarDropDownList : null;
				if (null != list)
				{
					list.SelectedIndex = (int)change.Second;
					list.OnSelectedIndexChanged();
				}
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Page.ClientScript.GetPostBackEventReference(this, "");
			foreach (ToolbarItem item in _items)
			{
				if (item is ToolbarDropDownList)
				{
					Page.RegisterRequiresPostBack(this);
					break;
				}
			}
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "1");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "2");
			if (null == ID)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
			}
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			for (int i = 0; i < _items.Count; i++)
			{
				_items[i].Toolbar = this;
				_items[i].Index = i;
				_items[i].Render(writer);
			}
			writer.RenderEndTag();
		}
	}
}
