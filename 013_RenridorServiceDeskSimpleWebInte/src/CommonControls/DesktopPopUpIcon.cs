/*
 * Keeps four strings for a pop-up icon (text, title, image URL and target) in view state, so
 * values set in code survive postbacks without being set again; the load handler does no work.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Resources;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	public class DesktopPopUpIcon : ControlBase
	{
		/// <summary>
		/// Each member's name, via ToString, is the view-state key for the property of the same
		/// name, so renaming a member changes the key and loses values saved under the old one.
		/// </summary>
		private enum ViewStateEnum
		{
			Text,
			Title,
			ImageUrl,
			Target
		}

		public string Text
		{
			get
			{
				// Returns null when the property was never set, because casting a missing
				// view-state entry to string yields null.
				return (string)this.ViewState[ViewStateEnum.Text.ToString()];
			}
			set
			{
				this.ViewState[ViewStateEnum.Text.ToString()] = value;
			}
		}

		public string Title
		{
			get
			{
				return (string)this.ViewState[ViewStateEnum.Title.ToString()];
			}
			set
			{
				this.ViewState[ViewStateEnum.Title.ToString()] = value;
			}
		}

		public string ImageUrl
		{
			get
			{
				return (string)this.ViewState[ViewStateEnum.ImageUrl.ToString()];
			}
			set
			{
				this.ViewState[ViewStateEnum.ImageUrl.ToString()] = value;
			}
		}

		public string Target
		{
			get
			{
				return (string)this.ViewState[ViewStateEnum.Target.ToString()];
			}
			set
			{
				this.ViewState[ViewStateEnum.Target.ToString()] = value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP+ Windows Form Designer.
			this.InitializeComponent();
			base.OnInit(e);
		}
		
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
