namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	using System;

	public class ExportFormatPickerWebDialog : PopupBase
	{
		/// <summary>
		/// The page type is set in the constructor so it is in place before any page event runs.
		/// </summary>
		public ExportFormatPickerWebDialog()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, unlike the other dialogs that size
			// themselves once.
			SetPageSize(318,147);
		}

		#region Web Form Designer generated code
		protected override void OnInit( EventArgs e )
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
