/*
 * Code-behind for a popup page that hosts a GeneralFindSingleEntity control. On the first request
 * only, it sizes the window to 640 by 480 and fills the page title from the dependencies language
 * label. Postbacks skip that block and leave the size and title as they were set.
 */
using System;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class DependencyViewerPopup : PopupBase
	{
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

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralFindSingleEntity IDGeneralPopUpFindSingle;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				
				SetPageSize(640,480);
				PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.ARA_ME_TITLE_DEPENDENCIES) ;  
			}
		}
	}
}
