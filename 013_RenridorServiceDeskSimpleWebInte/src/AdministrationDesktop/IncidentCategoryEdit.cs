/*
 * Runs the popup that edits one incident category inside the shared GPE edit control. A static
 * helper returns the window.open script that opens this popup for a given key. OnInit sets up GPE,
 * adds the General tab and its page view, and then wires the handlers, so the Init handler's check
 * on Service users runs after that setup. Load sizes the window and loads the record only on the
 * first request. PreRender passes the loaded record's name, or an empty string when none is
 * loaded, to PerformRequestedOperation.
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
	/// Summary description for IncidentCategoryEdit.
	/// </summary>
	public class IncidentCategoryEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{	
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;

		/// <summary>
		/// Returns script text only and sends nothing to the browser. With popup sizes of 600 wide
		/// and 400 high, the options part reads 'height=400, width=600, toolbar=0, status=0,
		/// resizable=1'. The empty window name makes each call open a new window.
		/// </summary>
		public static string BuildShowPopupScript (long lIncidentCategoryID)
		{
			Options Options = new Options();

			int PopUpX = Options.XSizePopUpWebForm;
			int PopUpY = Options.YSizePopUpWebForm;
			System.Text.StringBuilder Script = new System.Text.StringBuilder();

			Script.Append("window.open('../AdministrationDesktop/IncidentCategoryEdit.aspx");
			Script.Append(BuildPrimaryKeyParameter("?", lIncidentCategoryID));
			Script.Append("', '', 'height="); Script.Append(PopUpY); 
			Script.Append(", width="); Script.Append(PopUpX); Script.Append(", toolbar=0, status=0, resizable=1', 1);\n");
			
			return Script.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);		
				LoadDataIfNotPostBack(EntityManagerEnum.IncidentCategoryEntityManager);
			}
		
		}

		protected override void OnInit(EventArgs e)
		{		
			InitializeEditPopupPageBase(GPE, EntityManagerEnum.GroupEntityManager);
			InitializeGeneralEdit();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent has to come first so that the Init and Load handlers are
			// attached before base.OnInit raises Init.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentCategoryEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// The tab is added only on the first request, while the page view below is built on
			// every request.
			if (!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.General);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminIncidentCategoryEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentCategory;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.IncidentCategoryEditTitleNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.IncidentCategoryEditTitleExisting;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = this.PageTitle;
			
			// Built on every request, postbacks included, because a dynamically loaded control
			// must be re-added each time for ASP.NET to restore its state and events.
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/IncidentCategoryGeneral.ascx");						
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.IncidentCategoryEntityManager,GPE, "");
			}
			else
			{
				// Expects at least one IncidentCategory row in the loaded entity; the first row's
				// name becomes the title.
				string NameTitle = ((IncidentCategoryEntity)PopupEntity).IncidentCategory[0].IncidentCategoryName;
				PerformRequestedOperation (EntityManagerEnum.IncidentCategoryEntityManager,GPE, NameTitle);
			}

			base.OnPreRender (e);
		}

		private void IncidentCategoryEdit_Init(object sender, System.EventArgs e)
		{
			if (UserEntityEnum.Service == Permissions.GetUserType())
			{
				// The one-argument Redirect ends the response, so nothing further on the page runs
				// for Service users.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
