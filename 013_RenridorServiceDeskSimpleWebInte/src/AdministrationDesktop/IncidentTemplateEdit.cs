/*
 * Runs the popup that edits one incident template inside the GPE edit control. OnInit passes GPE
 * and the incident template manager to the PopupBase setup and builds the General tab and page
 * view, then attaches handlers so that Init can turn away Service users. Load sizes the window and
 * loads the record only on the first request. PreRender uses the template's name as the title
 * text, or an empty string when no entity is loaded.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	/// <summary>
	/// Summary description for IncidentTemplateEdit.
	/// </summary>
	public class IncidentTemplateEdit : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);
				LoadDataIfNotPostBack(EntityManagerEnum.IncidentTemplateEntityManager);
			}			
		}


		protected override void OnInit(EventArgs e)
		{
			
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.IncidentTemplateEntityManager);
			
			InitializeGeneralEdit();
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Base.OnInit raises Init, so it comes after InitializeComponent has attached
			// IncidentTemplateEdit_Init.
			base.OnInit(e);
			
		}

		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentTemplateEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// The tab caption comes from the General_Text label and is added on the first request
			// only.
			if (!Page.IsPostBack)
			{
				Tab Tab = new Tab();
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.General_Text);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.IncidentTemplateEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentTemplateEntity_Text;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.IncidntTemplateEditTitle_New_Text;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.IncidntTemplateEditTitle_Existing_Text;
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_UserEdit;

			GPE.PageTitle = PageTitle;

			// Added again on every request, since dynamically loaded controls must be present on
			// postback for ASP.NET to restore their state and events.
			PageView MultiPageControl = new PageView();
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/IncidentTemplateGeneral.ascx");			
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);	
		}


		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.IncidentTemplateEntityManager, GPE, "");
			}
			else
			{
				// Takes the name from the first IncidentTemplate row, so a loaded entity needs at
				// least one row.
				string NameTitle = ((IncidentTemplateEntity)PopupEntity).IncidentTemplate[0].IncidentTemplateName;
				PerformRequestedOperation (EntityManagerEnum.IncidentTemplateEntityManager, GPE, NameTitle);
			}
			base.OnPreRender (e);
		}

		private void IncidentTemplateEdit_Init(object sender, System.EventArgs e)
		{
			if (UserEntityEnum.Service == Permissions.GetUserType())
			{
				// The one-argument Redirect stops the request, so Service users never reach Load
				// or PreRender.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
