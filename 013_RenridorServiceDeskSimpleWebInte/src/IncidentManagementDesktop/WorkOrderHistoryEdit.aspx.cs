/*
 * Serves the popup page that edits a work order history entry through the shared GPE edit control.
 * OnInit first binds GPE to the work order history entity manager and then builds the one tab and
 * its page view. Page_Load sizes the window and loads the data, but only on the first request.
 * OnPreRender passes the entity's title, or an empty string when no entity is loaded, to
 * PerformRequestedOperation. The Init handler redirects users who lack read permission on the
 * history details tab.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	using System;
	using System.Web;
	using Microsoft.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	using JaltaZo;
	
	/// <summary>
	/// Summary description for WorkOrderHistoryEdit.
	/// </summary>
	public class WorkOrderHistoryEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		#region Web Form Designer generated code

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (! IsPostBack)
			{
				// In this case we are loading it for the first time
                PageBase pageBase = this.Page as PageBase;
				
				// The popup is 1.2 times the configured width, with the fraction dropped by the
				// int cast (500 becomes 600, 333 becomes 399), and keeps the configured height.
				SetPageSize((int) (pageBase.Options.XSizePopUpWebForm * 1.2), 
					pageBase.Options.YSizePopUpWebForm);

				LoadDataIfNotPostBack (EntityManagerEnum.WorkOrderHistoryEntityManager);
			}
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;


		/// <summary>
		/// InitializeComponent runs before base.OnInit because base.OnInit raises Init, and the
		/// permission handler has to be subscribed by then to run at all.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeEditPopupPageBase(GPE,  EntityManagerEnum.WorkOrderHistoryEntityManager);
			InitializeGeneralEdit();
			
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
			this.Init += new System.EventHandler(this.WorkOrderHistoryEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		
		/// <summary>
		/// This method just creates the tab structure of the popup
		/// </summary>
		public void InitializeGeneralEdit()
		{
			Microsoft.Web.UI.WebControls.Tab newTab;
			// The tab is added only on the first request. The page view below is built on every
			// request, because ASP.NET controls loaded at runtime must be recreated on each
			// postback to exist again.
			if (! IsPostBack)
			{
				newTab = new Microsoft.Web.UI.WebControls.Tab();
				newTab.Text = GetLanguageLabel(LanguageLabelEnum.GPE_WorkOrderHistoryGeneral); 
				GPE.TabStripTabItemCollection.Add(newTab);
			}
			
			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.IncidentHistoryEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.GPE_EntityName_WorkOrder;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.GPE_EntityNew_WorkOrder;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.GPE_EntityExisting_WorkOrder;
			GPE.ToolbarType = GeneralToolbarType.IncidentHistoryEditPopup;
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
			// Gives GPE the page's title element so the control can set the heading itself.
			GPE.PageTitle = this.PageTitle;
			
			Microsoft.Web.UI.WebControls.PageView pv = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control incidentHistory = 
				LoadControl("../IncidentManagementDesktop/CommonControls/WorkOrderHistoryGeneral.ascx");
			pv.Controls.Add(incidentHistory);
			GPE.MultiPageControlCollection.Add(pv);			
		}

		protected override void OnPreRender(EventArgs e)
		{
			if (PopupEntity == null)
			{
				PerformRequestedOperation(EntityManagerEnum.WorkOrderHistoryEntityManager, this.GPE, "");
			}
			else
			{
				// Takes the title from the first row of the entity's WorkOrderHistory table, so a
				// loaded entity is expected to hold at least one row.
				string title = ((WorkOrderHistoryDataSet.WorkOrderHistoryRow)((WorkOrderHistoryEntity)PopupEntity).WorkOrderHistory[0]).WorkOrderTitle;
				PerformRequestedOperation(EntityManagerEnum.WorkOrderHistoryEntityManager, this.GPE, title);
			}

			base.OnPreRender (e);
		}

		private void WorkOrderHistoryEdit_Init(object sender, System.EventArgs e)
		{
			// Response.Redirect(url) ends the response, so an unauthorized user never reaches Load
			// or PreRender.
			PermissionsEntry isHistoryAccesible = Permissions.Get(ItemsEnum.WorkOrder_HistoryDetailsTab);
			if (! isHistoryAccesible.Read)
			{
				// Then redirect to an unauthorized message
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
