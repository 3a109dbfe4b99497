/*
 * Runs a popup that shows the KnowledgeBaseView control under a single Documents tab inside GPE,
 * set up through the options entity manager. OnInit configures GPE and the page view before the
 * Init handler turns away Service users. PreRender calls PerformRequestedOperation with an empty
 * title and then sets its own status bar and page titles.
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

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	/// <summary>
	/// Summary description for KnowledgeBaseEdit.
	/// </summary>
	public class KnowledgeBaseEdit : PopupBase
	{	
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);
				string pk = PrimaryKey.ToString();
			}
		
		}

		protected override void OnInit(EventArgs e)
		{		
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.OptionsEntityManager);
			InitializeGeneralEdit();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Comes after InitializeComponent so that the attached Init handler fires when
			// base.OnInit raises Init.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new EventHandler(this.KnowledgeBaseEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// Only the first request adds the Documents tab; the page view below is loaded on
			// every request.
			if(!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.Documents);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminGeneralEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.KnowledgeBaseViewEntity;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.KnowledgeBaseViewEdit;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.KnowledgeBaseViewEdit;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = this.PageTitle;
			
			// A control loaded with LoadControl must be added again on each postback for its state
			// and events to be restored.
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/KnowledgeBaseView.ascx");			
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.OptionsEntityManager, GPE, "");
			}
			else
			{
				PerformRequestedOperation (EntityManagerEnum.OptionsEntityManager,GPE, "");
			}

			// These assignments follow PerformRequestedOperation, so they are the values in place
			// when base.OnPreRender runs. For example, labels of 'New' and 'Knowledge Base' give
			// the title 'New Knowledge Base'. Both content texts are emptied, and the browser
			// title is set to the KnowledgeBase label.
			GPE.SB.TitleText = GetLanguageLabel(LanguageLabelEnum.FolderAddTitle) + " " + GetLanguageLabel(LanguageLabelEnum.KnowledgeBase);
			GPE.SB.ContentText = "";
			GPE.TMR.ContentText = "";
			PageTitle.InnerText=GetLanguageLabel(LanguageLabelEnum.KnowledgeBase);
			base.OnPreRender (e);
		}

		private void KnowledgeBaseEdit_Init(object sender, System.EventArgs e)
		{
			// The one-argument Redirect ends the response for Service users.
			if (Renridor.ServiceDesk.BusinessEntities.UserEntityEnum.Service == Permissions.GetUserType())
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
