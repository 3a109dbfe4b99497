/*
 * Runs an edit popup built on GPE with one General tab holding the IncidentOriginGeneral control,
 * loading and saving through the incident origin entity manager. Unlike its siblings, this page
 * has no static script helper. OnInit configures GPE and the page view before attaching handlers,
 * and the Init handler then sends Service users to the unauthorized page. Load sizes the window
 * and loads data on the first request only, and PreRender passes the record's name, or an empty
 * string, to PerformRequestedOperation.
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
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	/// <summary>
	/// Summary description for IncidentStatusEdit.
	/// </summary>
	public class IncidentStatusEdit : PopupBase
	{	
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);		
				LoadDataIfNotPostBack(EntityManagerEnum.IncidentOriginEntityManager);
			}
		
		}

		protected override void OnInit(EventArgs e)
		{		
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.IncidentOriginEntityManager);
			InitializeGeneralEdit();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The Init and Load handlers are attached just above, so base.OnInit must come after
			// InitializeComponent for them to fire.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentStatusEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// The tab is added only when the page is first requested.
			if(!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.General);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminGroupEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.Group;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.GroupEditTitleNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.GroupEditTitleExisting;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = PageTitle;
			
			// Rebuilt on every request, because a control loaded with LoadControl has to be
			// re-added for its state and events to be restored on postback.
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/IncidentOriginGeneral.ascx");			
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.IncidentOriginEntityManager,GPE, "");
			}
			else
			{
				// Reads row 0 of IncidentOrigin, which requires at least one row in the loaded
				// entity.
				string NameTitle = ((IncidentOriginEntity)PopupEntity).IncidentOrigin[0].IncidentOriginName;
				PerformRequestedOperation (EntityManagerEnum.IncidentOriginEntityManager,GPE, NameTitle);
			}

			base.OnPreRender (e);
		}

		private void IncidentStatusEdit_Init(object sender, System.EventArgs e)
		{
			if (UserEntityEnum.Service == Permissions.GetUserType())
			{
				// Redirect with one argument ends the response.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
