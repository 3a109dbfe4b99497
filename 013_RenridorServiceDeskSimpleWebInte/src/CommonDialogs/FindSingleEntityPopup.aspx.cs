/*
 * Code-behind for a modal popup that hosts a GeneralFindSingleEntity control. The constructor
 * marks the page modal before any page event runs. The first request then sizes the window to 480
 * by 550 and sets the title from the same dependencies language label.
 */
using System;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class FindSingleEntityPopup : PopupBase
	{
		public FindSingleEntityPopup()
		{
			PageType = PageTypeEnum.ModalPopup;
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralFindSingleEntity IDGeneralPopUpFindSingle;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{			
				SetPageSize(480,550);
				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ARA_ME_TITLE_DEPENDENCIES) ;  
			}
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
