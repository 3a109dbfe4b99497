/*
 * Shows a 640 by 720 print preview page. On the first load only, it builds its toolbar and menu in
 * print preview mode and fills the top right menu and the status bar content with the info label,
 * leaving the status bar title empty.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class PrintPreview : PageBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Postbacks skip this setup, so the controls are configured only on the first request.
			if( false == Page.IsPostBack )
			{
				SetPageSize( 640, 720 );
                
				oPrintPreviewToolbar.Generate( GeneralToolbarType.PrintPreview, null );
				oGeneralMenu.Generate( GeneralMenuType.PrintPreview, null );

				oTopMenuRight.ContentText = GetLanguageLabel( LanguageLabelEnum.InfoLabel );

				oStatusBar.TitleText      = string.Empty;
				oStatusBar.ContentText    = GetLanguageLabel( LanguageLabelEnum.InfoLabel );
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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

		/// <summary>
		/// ASP.NET binds these fields to the page's controls that have matching IDs, and Page_Load
		/// relies on them being set.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralToolbar oPrintPreviewToolbar;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenu oGeneralMenu;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.TopMenuRight oTopMenuRight;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.StatusBar oStatusBar;
	}
}
