/*
 * Runs the popup that edits one incident origin inside the GPE edit control. A static helper
 * builds the window.open call that opens the page with a key in its query string. OnInit prepares
 * GPE and the General page view before attaching the Init and Load handlers. Base.OnInit then
 * raises Init, where Service users are redirected. Load sets the size and loads the record on the
 * first request only, and PreRender passes the record's name, or an empty string, to
 * PerformRequestedOperation.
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
	/// Summary description for IncidentOriginEdit.
	/// </summary>
	public class IncidentOriginEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{	
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;
		
		/// <summary>
		/// Produces script text. For example, sizes of 640 by 480 yield 'height=480, width=640,
		/// toolbar=0, status=0, resizable=1' after the URL and key. The empty second argument opens
		/// an unnamed new window on each call.
		/// </summary>
		public static string BuildShowPopupScript (long lPrimaryKey)
		{
			Options Options = new Options();

			int PopUpX = Options.XSizePopUpWebForm;
			int PopUpY = Options.YSizePopUpWebForm;
			System.Text.StringBuilder Script = new System.Text.StringBuilder();

			Script.Append("window.open('../AdministrationDesktop/IncidentOriginEdit.aspx");
			Script.Append(BuildPrimaryKeyParameter("?", lPrimaryKey));
			Script.Append("', '', 'height="); Script.Append(PopUpY); 
			Script.Append(", width="); Script.Append(PopUpX); Script.Append(", toolbar=0, status=0, resizable=1', 1);\n");
			
			return Script.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				PageBase MyPage = this.Page as PageBase;
				SetPageSize(MyPage.Options.XSizePopUpWebForm, MyPage.Options.YSizePopUpWebForm);		
				LoadDataIfNotPostBack(EntityManagerEnum.IncidentOriginEntityManager);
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
			// Runs last so that the setup above and the freshly attached handlers are in place
			// before Init is raised.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentOriginEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// Only the first request adds the General tab; the GPE settings and the page view
			// below are applied every time.
			if(!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.General);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}
			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminIncidentOriginEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentOrigin;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.IncidentOriginEditTitleNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.IncidentOriginEditTitleExisting;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = this.PageTitle;
			
			// Re-added on postbacks as well, since ASP.NET restores state and events only for
			// controls that are present in the tree again.
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/IncidentOriginGeneral.ascx");						
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.IncidentOriginEntityManager, GPE, "");
			}
			else
			{
				// Reads the first IncidentOrigin row, so the loaded entity has to contain at least
				// one row.
				string NameTitle = ((IncidentOriginEntity)PopupEntity).IncidentOrigin[0].IncidentOriginName;
				PerformRequestedOperation (EntityManagerEnum.IncidentOriginEntityManager,GPE, NameTitle);
			}

			base.OnPreRender (e);
		}

		private void IncidentOriginEdit_Init(object sender, System.EventArgs e)
		{
			if (UserEntityEnum.Service == Permissions.GetUserType())
			{
				// The one-argument Redirect ends the response, so the rest of the page does not
				// run for Service users.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
