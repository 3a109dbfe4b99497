namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Web;
using System.Web.UI;
using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;


	/// <summary>
	/// This page is the left menu of the administration desktop
	/// </summary>
	public class DesktopLeftMenu : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		
		protected Microsoft.Web.UI.WebControls.TabStrip LeftMenuTabStrip;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.TopMenuRight TMR;

		/// <summary>
		/// The tab order must match the client-side PHD_/PSD_LoadSelection handlers, which switch
		/// frames by index.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			System.Web.UI.Page thispage = this.Page;

			// Put user code to initialize the page here
			if (false == IsPostBack)
			{
				TMR.ContentText = GetLanguageLabel(LanguageLabelEnum.AD_TopMenu_Welcome) + BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;
				
				if (null != LeftMenuTabStrip)
				{
					TabStripStyle.SetTabStripStyle(LeftMenuTabStrip);
					LeftMenuTabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.BT_COMPANIES);
					LeftMenuTabStrip.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.BT_BUSINESSUNITS);
					LeftMenuTabStrip.Items[2].Text = GetLanguageLabel(LanguageLabelEnum.BT_USERS);
					LeftMenuTabStrip.Items[3].Text = GetLanguageLabel(LanguageLabelEnum.BT_GROUPS);
					LeftMenuTabStrip.Items[4].Text = GetLanguageLabel(LanguageLabelEnum.BT_EMAILACCOUNTS);
					LeftMenuTabStrip.Items[5].Text = GetLanguageLabel(LanguageLabelEnum.BT_EMAILTEMPLATE);
					LeftMenuTabStrip.Items[6].Text = GetLanguageLabel(LanguageLabelEnum.BT_SUPPORTEDLANG);
					LeftMenuTabStrip.Items[7].Text = GetLanguageLabel(LanguageLabelEnum.BT_CHANGEPROBABILITY);
					LeftMenuTabStrip.Items[8].Text = GetLanguageLabel(LanguageLabelEnum.BT_FILE_IMPORT);
					// remove the last element
					LeftMenuTabStrip.Items.RemoveAt(8);

					if (LicenseTypeEnum.Home == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
					{
						// remove the supported languages item for home version
						LeftMenuTabStrip.Items.RemoveAt(6);
					}					
				}
			}
			else // if it is postback
			{
				switch (BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					case LicenseTypeEnum.Home :
						ClientScriptingManager.AddScriptCode("PHD_LoadSelection("+LeftMenuTabStrip.SelectedIndex + ");");
						break;
					default :
						ClientScriptingManager.AddScriptCode("PSD_LoadSelection("+LeftMenuTabStrip.SelectedIndex + ");");
						break;
				}
			}
			// the client script to switch the content frame
			switch (BusinessFactory.CreateService().GetLicenceManager().LicenseType)
			{
				case LicenseTypeEnum.Home :
					LeftMenuTabStrip.Attributes.Add("onclick", "PHD_LoadSelection(LeftMenuTabStrip.selectedIndex)");
					break;
				default :
					LeftMenuTabStrip.Attributes.Add("onclick", "PSD_LoadSelection(LeftMenuTabStrip.selectedIndex)");
					break;
			}
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Init += new System.EventHandler(this.DesktopLeftMenu_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void DesktopLeftMenu_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			PermissionsEntry Perm = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.LightAdministrationDesktop_BusinessUnits);
				
			//If no permission redirect to the unauthorized request page
			if (false == Perm.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
		}
	}
}
