/*
 * Shows two launch icons for user import, one opening the Active Directory import popup and one
 * opening the import-from-file popup. Page_Load sets their localized title and text, a shared
 * image and the target page. It has no IsPostBack check, so the icons are set up again on every
 * request.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	
	
	public class UserImportExport : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopPopUpIcon ActiveDirectoryDesktopPopUpIcon;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopPopUpIcon ImportFromFileDesktopPopUpIcon;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Active Directory
			ActiveDirectoryDesktopPopUpIcon.Title = GetLanguageLabel(LanguageLabelEnum.ActiveDirectory);
			// The Active Directory icon uses one label for both title and text.
			ActiveDirectoryDesktopPopUpIcon.Text = GetLanguageLabel(LanguageLabelEnum.ActiveDirectory);
			ActiveDirectoryDesktopPopUpIcon.ImageUrl = "../Images/bar_bottom_ico_sales.gif";
			ActiveDirectoryDesktopPopUpIcon.Target = "UserImportActiveDirectoryPopUp.aspx";

			// Import from a file
			ImportFromFileDesktopPopUpIcon.Title = GetLanguageLabel(LanguageLabelEnum.ImportUsers);
			// The file icon differs: its title uses the ImportUsers label and its text uses
			// ImportFromFile.
			ImportFromFileDesktopPopUpIcon.Text = GetLanguageLabel(LanguageLabelEnum.ImportFromFile);
			ImportFromFileDesktopPopUpIcon.ImageUrl = "../Images/bar_bottom_ico_sales.gif";
			ImportFromFileDesktopPopUpIcon.Target = "UserImportFromFilePopUp.aspx";
		}
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
	}
}
