namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// One entry of a RichItemList: a title (the author), a date, a text and a list of
	/// attachment links. Text and AttachmentList are HTML and are written as they are.
	/// </summary>
	public class RichItemListItem
	{
		public string Title;
		public string Date;
		public string Text;
		public string AttachmentList;
	}

	/// <summary>
	/// List of notes or history entries under a title, newest as the callers add them. The
	/// owners fill ItemsArrayList on the first request and again after a save, so the items are
	/// kept in ViewState and shown until a later request fills the list anew.
	/// </summary>
	public class RichItemList : WebControl
	{
		private ArrayList _itemsArrayList = new ArrayList();
		private ArrayList _savedItemsArrayList = new ArrayList();

		public RichItemList() : base(HtmlTextWriterTag.Div)
		{
		}

		public string Title
		{
			get
			{
				string title = (string)ViewState["Title"];
				return (null == title) ? string.Empty : title;
			}
			set
			{
				ViewState["Title"] = value;
			}
		}

		/// <summary>
		/// The RichItemListItem entries, in the order they are shown.
		/// </summary>
		public ArrayList ItemsArrayList
		{
			get
			{
				return _itemsArrayList;
			}
		}

		private ArrayList ShownItemsArrayList
		{
			get
			{
				return 0 == _itemsArrayList.Count ? _savedItemsArrayList : _itemsArrayList;
			}
		}

		protected override object SaveViewState()
		{
			ArrayList items = new ArrayList();
			foreach (RichItemListItem item in ShownItemsArrayList)
			{
				items.Add(new string[] {item.Title, item.Date, item.Text, item.AttachmentList});
			}
			return new Pair(base.SaveViewState(), items.ToArray(typeof(string[])));
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = savedState as Pair;
			if (null == state)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state.First);
			foreach (string[] values in (string[][])state.Second)
			{
				RichItemListItem item = new RichItemListItem();
				item.Title = values[0];
				item.Date = values[1];
				item.Text = values[2];
				item.AttachmentList = values[3];
				_savedItemsArrayList.Add(item);
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (Title.Length > 0)
			{
				writer.Write("<div style=\"font-weight:bold;padding:2px\">");
				writer.Write(HttpUtility.HtmlEncode(Title));
				writer.Write("</div>");
			}
			foreach (RichItemListItem item in ShownItemsArrayList)
			{
				writer.Write("<div style=\"border-top:1px solid #8C9EC6;padding:2px\">");
				writer.Write("<div style=\"background-color:#CED3E7\"><b>");
				writer.Write(HttpUtility.HtmlEncode(null == item.Title ? string.Empty : item.Title));
				writer.Write("</b>");
				if (null != item.Date && item.Date.Length > 0)
				{
					writer.Write("&nbsp;&nbsp;");
					writer.Write(HttpUtility.HtmlEncode(item.Date));
				}
				writer.Write("</div>");
				if (null != item.Text)
				{
					writer.Write("<div>");
					writer.Write(item.Text);
					writer.Write("</div>");
				}
				if (null != item.AttachmentList && item.AttachmentList.Length > 0)
				{
					writer.Write("<div>");
					writer.Write(item.AttachmentList);
					writer.Write("</div>");
				}
				writer.Write("</div>");
			}
		}
	}
}
