/*
 * Runs the popup that edits one incident closure classification through the GPE edit control.
 * BuildShowPopupScript gives callers the window.open text for a given key. On every request OnInit
 * configures GPE and attaches this page's General view before the Init event fires, and the Init
 * handler then redirects Service users away. Load sizes the window and loads the record only when
 * the page is first requested. PreRender hands the record's name, or an empty string, to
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
	/// Summary description for IncidentClousureClasificationEdit.
	/// </summary>
	public class IncidentClousureClasificationEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{	
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;		
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;
		
		/// <summary>
		/// Height is taken from the Y size and width from the X size. For example, sizes 500 by 300
		/// give 'height=300, width=500, toolbar=0, status=0, resizable=1'. The key part comes from
		/// BuildPrimaryKeyParameter with "?" as its lead.
		/// </summary>
		public static string BuildShowPopupScript (long lPrimaryKey)
		{
			Options Options = new Options();

			int PopUpX = Options.XSizePopUpWebForm;
			int PopUpY = Options.YSizePopUpWebForm;
			System.Text.StringBuilder Script = new System.Text.StringBuilder();

			Script.Append("window.open('../AdministrationDesktop/IncidentClousureClasificationEdit.aspx");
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
				LoadDataIfNotPostBack(EntityManagerEnum.ClosureClassificationEntityManager);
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
			// The Init handler is only attached inside InitializeComponent, so that call must
			// precede base.OnInit for the permission check to run at all.
			base.OnInit(e);			
		}
		
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentClousureClasificationEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		public void InitializeGeneralEdit()
		{
			// Tabs are created only on the first request, whereas the page view is rebuilt on
			// every request.
			if(!Page.IsPostBack)
			{
				Tab Tab = new Tab();				
				Tab.Text = GetLanguageLabel(LanguageLabelEnum.General);
				GPE.TabStripTabItemCollection.Add((TabItem)Tab);
			}

			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.AdminIncidentClousureClasificationEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.IncidentClosureClassification;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.IncidentClosureClassificationEditTitleNew;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.IncidentClosureClassificationEditTitleExisting;		
			GPE.ExportPopupNameType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;

			GPE.PageTitle = this.PageTitle;
			
			// A control added with LoadControl is not kept between requests, so it is loaded again
			// on postbacks for its posted values and events to be restored.
			PageView MultiPageControl = new PageView();			
			System.Web.UI.Control General = LoadControl("../AdministrationDesktop/CommonControls/IncidentClousureClasificationGeneral.ascx");						
			MultiPageControl.Controls.Add(General);
			GPE.MultiPageControlCollection.Add(MultiPageControl);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation (EntityManagerEnum.ClosureClassificationEntityManager, GPE, "");
			}
			else
			{
				// Casts PopupEntity to ClosureClassificationEntity and reads row 0, so a loaded
				// entity needs at least one ClosureClassification row.
				string NameTitle = ((ClosureClassificationEntity)PopupEntity).ClosureClassification[0].ClosureClassificationName;
				PerformRequestedOperation (EntityManagerEnum.ClosureClassificationEntityManager, GPE, NameTitle);
			}

			base.OnPreRender (e);
		}

		private void IncidentClousureClasificationEdit_Init(object sender, System.EventArgs e)
		{
			if (UserEntityEnum.Service == Permissions.GetUserType())
			{
				// Response.Redirect with only a URL stops the rest of the request.
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

	}
}
