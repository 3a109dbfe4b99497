// Stand-in for MultiPage and PageView of the Internet Explorer web controls (Microsoft.Web.UI.WebControls),
// written from the callers in 013. Every page view is rendered, so the fields of all of them are posted;
// only the selected one is shown, and a TabStrip switches between them on the client.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	/// <summary>
	/// Holds PageView controls, paired by position with the tabs of a TabStrip. Text between the page
	/// views in the markup is dropped, so that positions count page views only.
	/// </summary>
	[ParseChildren(false)]
	[PersistChildren(true)]
	public class MultiPage : WebControl
	{
		private int _selectedIndex;

		public MultiPage() : base(HtmlTextWriterTag.Div)
		{
		}

		/// <summary>Position of the page view shown; set by the TabStrip that targets this control.</summary>
		internal int SelectedIndex
		{
			get { return _selectedIndex; }
			set { _selectedIndex = value; }
		}

		protected override void AddParsedSubObject(object obj)
		{
			if (obj is PageView)
			{
				base.AddParsedSubObject(obj);
			}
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
			int position = 0;
			foreach (Control child in Controls)
			{
				PageView pageView = child as PageView;
				if (null != pageView)
				{
					pageView.Shown = (position == _selectedIndex);
					position++;
				}
				child.RenderControl(writer);
			}
		}
	}

	[ParseChildren(false)]
	[PersistChildren(true)]
	public class PageView : WebControl
	{
		private bool _shown = true;

		public PageView() : base(HtmlTextWriterTag.Div)
		{
		}

		internal bool Shown
		{
			get { return _shown; }
			set { _shown = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			if (!_shown)
			{
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			}
			base.AddAttributesToRender(writer);
		}
	}
}
