/*
 * Hosts the general configuration popup as a tab strip. Each tab has a page view holding a user
 * control from the CommonControls folder. Under the Professional licence, the authentication and
 * file-automation tabs and pages are added as well. OnInit binds the shared GeneralPopUpEdit
 * control to the options entity manager and builds the tabs and views. Page_Load then selects the
 * starting tab from the primary key passed by BuildShowPopupScript. OnPreRender runs the requested
 * operation and then replaces the status bar and title texts. Tabs are added only on the first
 * request, while page views are rebuilt on every request.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.Web.UI.WebControls;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using JaltaZo;

	/// <summary>
	///		Summary description for GeneralEdit.
	/// </summary>
	public class GeneralEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		/// <summary>
		/// The tab the popup opens on, handed over as its PrimaryKey: general properties,
		/// languages, then the tab at index 2 (the directory tab under the Professional licence,
		/// the scheduler otherwise), the scheduler and file automation.
		/// </summary>
		public enum PopupTypeEnum
		{
			GeneralProperties = 0,
			LanguageManagement = 1,
			Schedule = 2,
			ScheduledServices = 3,
			FileAutomation = 4
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		/// <summary>
		/// Shared edit control that owns the tab strip, the page views, the status bar (SB) and the
		/// top menu (TMR) used below.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		#region methods
		/// <summary>
		/// Opens the popup at 900 by 600. The URL is relative to the calling page's folder, not
		/// built from the application path, so it resolves only from a page one folder below the
		/// application root. The primary key carries a tab index: passing 1 opens the localization
		/// and language management tab under any licence.
		/// </summary>
		public static string BuildShowPopupScript(long lPrimaryKey)
		{			
			int iCreatePopUpWidth = 900;
			int iCreatePopUpHeight = 600;
			StringBuilder sbScript = new StringBuilder();
			sbScript.Append("window.open('../AdministrationDesktop/" + "GeneralEdit.aspx");
	        sbScript.Append(PopupBase.BuildPrimaryKeyParameter("?", lPrimaryKey));
			sbScript.Append("', '', 'height=");
			sbScript.Append(iCreatePopUpHeight);
			sbScript.Append(", width=");
			sbScript.Append(iCreatePopUpWidth);
			sbScript.Append(", toolbar=0, status=0, resizable=1', 1);\n");
			return sbScript.ToString();
		}

		/// <summary>
		/// On first load, sizes the window and casts the long primary key to int to select the
		/// starting tab.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetPageSize(900, 600);
				this.GPE.TabStrip.SelectedIndex = (int)PrimaryKey;
			}
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// The editor and its page views are set up before InitializeComponent and base.OnInit.
		/// This way the user controls are in the control tree before ASP.NET restores their view
		/// state and postback data.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeEditPopupPageBase(this.GPE, EntityManagerEnum.OptionsEntityManager);
			InitializeGeneralEdit();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new EventHandler (this.GeneralEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Tabs and page views are added in the same order under the same licence checks, so they
		/// line up by index. Without the Professional licence there are three tabs, General,
		/// localization and scheduler, at indices 0 to 2; with it there are five.
		/// </summary>
		public void InitializeGeneralEdit()
		{
			if(!IsPostBack)
			{
				Microsoft.Web.UI.WebControls.Tab t1 = new Microsoft.Web.UI.WebControls.Tab();
				t1.Text = GetLanguageLabel(LanguageLabelEnum.General);
				GPE.TabStripTabItemCollection.Add(t1);
				
				Microsoft.Web.UI.WebControls.Tab t2 = new Microsoft.Web.UI.WebControls.Tab();
				t2.Text = GetLanguageLabel(LanguageLabelEnum.LocalizationAndLanguageManagement);
				GPE.TabStripTabItemCollection.Add(t2);

				//Authentication tab - NOTE: Only add this for the enterprise edition.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					Microsoft.Web.UI.WebControls.Tab t3 = new Microsoft.Web.UI.WebControls.Tab();
					t3.Text = GetLanguageLabel(LanguageLabelEnum.ADSLDAP);
					GPE.TabStripTabItemCollection.Add(t3);
				}

				Microsoft.Web.UI.WebControls.Tab t4 = new Microsoft.Web.UI.WebControls.Tab();
				t4.Text = GetLanguageLabel(LanguageLabelEnum.Scheduler);
				GPE.TabStripTabItemCollection.Add(t4);

				//File Automation - NOTE: Only add this for the enterprise edition.
				if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					Microsoft.Web.UI.WebControls.Tab t5 = new Microsoft.Web.UI.WebControls.Tab();
					t5.Text = GetLanguageLabel(LanguageLabelEnum.FileAutomation);
					GPE.TabStripTabItemCollection.Add(t5);
				}

			}
			// setup the toolbar
			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminGeneralEditPopup;
			// The status bar uses the same save message whether the entity is new or existing.
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.GeneralTitleTopMenu;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.GeneralConfigurationSaveStatus;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.GeneralConfigurationSaveStatus;
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			// Hands the page's title element to the editor; OnPreRender writes the configuration
			// title into it through GPE.PageTitle.
			GPE.PageTitle = this.PageTitle;

			Microsoft.Web.UI.WebControls.PageView page1 = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control ctl1 = LoadControl(@"../AdministrationDesktop/CommonControls/GeneralView.ascx");
			page1.Controls.Add(ctl1);
			GPE.MultiPageControlCollection.Add(page1);

			Microsoft.Web.UI.WebControls.PageView page2 = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control ctl2 = LoadControl(@"../AdministrationDesktop/CommonControls/GeneralLanguageManagement.ascx");
			page2.Controls.Add(ctl2);
			GPE.MultiPageControlCollection.Add(page2);

			//Authentication tab - NOTE: Only add this for the enterprise edition.
			if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
			{
				Microsoft.Web.UI.WebControls.PageView page3 = new Microsoft.Web.UI.WebControls.PageView();
				System.Web.UI.Control ctl3 = LoadControl(@"../AdministrationDesktop/CommonControls/GeneralAuthentication.ascx");
				page3.Controls.Add(ctl3);
				GPE.MultiPageControlCollection.Add(page3);
			}

			Microsoft.Web.UI.WebControls.PageView page4 = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control ctl4 = LoadControl(@"../AdministrationDesktop/CommonControls/GeneralScheduler.ascx");
			page4.Controls.Add(ctl4);
			GPE.MultiPageControlCollection.Add(page4);

			//File Automation - NOTE: Only add this for the enterprise edition.
			if (LicenseTypeEnum.Professional == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
			{
				Microsoft.Web.UI.WebControls.PageView page5 = new Microsoft.Web.UI.WebControls.PageView();
				System.Web.UI.Control ctl5 = LoadControl(@"../AdministrationDesktop/CommonControls/GeneralFileAutomation.ascx");
				page5.Controls.Add(ctl5);
				GPE.MultiPageControlCollection.Add(page5);
			}
		}

		/// <summary>
		/// Both branches run the requested operation against the options entity manager with an
		/// empty entity name. Afterwards the status bar title becomes the manage-entity label, a
		/// space and the general-configuration label. The status and top-menu content texts are
		/// blanked, replacing any text set earlier in the request. base.OnPreRender runs last.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			if (null == PopupEntity)
			{
				PerformRequestedOperation(EntityManagerEnum.OptionsEntityManager, GPE, "");
			}
			else
			{
				string entityName = "";
				PerformRequestedOperation(EntityManagerEnum.OptionsEntityManager, GPE, entityName);
			}
			this.GPE.SB.TitleText = GetLanguageLabel (LanguageLabelEnum.ManageEntityTitle) + " " + GetLanguageLabel(LanguageLabelEnum.GeneralConfiguration);
			this.GPE.SB.ContentText = "";
			this.GPE.TMR.ContentText = "";

			((HtmlContainerControl)this.GPE.PageTitle).InnerText =  GetLanguageLabel(LanguageLabelEnum.GeneralConfiguration);
			base.OnPreRender(e);
		}

		/// <summary>
		/// Fires from base.OnInit, after the tabs and page views are built but before Page_Load and
		/// OnPreRender. Without Read permission on the administrator desktop the request is
		/// redirected to the unauthorized page.
		/// </summary>
		private void GeneralEdit_Init(object sender, EventArgs e)
		{
			PermissionsEntry permGeneralConfiguration = Permissions.Get(ItemsEnum.AdministratorDesktop);
			if (!permGeneralConfiguration.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
