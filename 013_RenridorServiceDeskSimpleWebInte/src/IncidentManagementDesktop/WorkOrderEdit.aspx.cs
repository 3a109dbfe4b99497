/*
 * Serves a popup page for viewing and editing one work order through a shared edit control. OnInit
 * configures that control, then builds its tabs and page views, showing notes and history only
 * when the logged user may read them. Raising Init afterwards runs a handler that redirects users
 * without work-order read permission. Page_Load sizes the window and loads the entity on the first
 * request only, and OnPreRender performs the requested operation using the work order's title. A
 * static helper builds the script other pages use to open this popup.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	using JaltaZo;
	
	/// <summary>
	/// Summary description for WorkOrderEdit.
	/// </summary>
	public class WorkOrderEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase
	{
		#region Web Form Designer generated code

		/// <summary>
		/// Static method to obtain the header of the window.open JS call for
		/// creating this popup
		/// </summary>
		/// <param name="lWorkOrderID">The WorkOrder ID in order to be shown in the popup</param>
		/// <param name="lWorkOrderTemplateID">The woid of the workorder page in order to popup
		/// with this workorder.</param>
		/// <returns>Returns the adecuate JS call</returns>
		public static string BuildShowPopupScript(long lWorkOrderID, long lWorkOrderTemplateID)
		{
			// Reads the configured popup dimensions, which become the size given to window.open.
			Options Opt = new Options();

			int iWidth = Opt.XSizePopUpWebForm;
			int iHeight = Opt.YSizePopUpWebForm;
			
			System.Text.StringBuilder sbScriptToAdd = new System.Text.StringBuilder();
			// For work order template 7 and a configured 800x600 size, the result is
			// window.open('...WorkOrderEdit.aspx' plus the key parameter plus
			// '&WorkOrderTemplateID=7', '', 'height=600, width=800, toolbar=0, status=0,
			// resizable=1', 1) followed by a newline.
			sbScriptToAdd.Append("window.open('../IncidentManagementDesktop/WorkOrderEdit.aspx");
			// Passing "?" as the separator lets the template parameter that follows begin with
			// "&".
			sbScriptToAdd.Append(PopupBase.BuildPrimaryKeyParameter("?", lWorkOrderID));
			sbScriptToAdd.Append("&WorkOrderTemplateID=");
			sbScriptToAdd.Append(lWorkOrderTemplateID);
			sbScriptToAdd.Append("', '', 'height=");
			sbScriptToAdd.Append(iHeight);
			sbScriptToAdd.Append(", width=");
			sbScriptToAdd.Append(iWidth);
			sbScriptToAdd.Append(", toolbar=0, status=0, resizable=1', 1);\n");
		    
			return sbScriptToAdd.ToString();
			
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (! IsPostBack)
			{
				// In this case we are loading it for the first time
                PageBase pageBase = this.Page as PageBase;
				
				// The width is 1.2 times the configured value, truncated by the cast: 801 becomes
				// 961.
				SetPageSize((int) (pageBase.Options.XSizePopUpWebForm * 1.2), 
					pageBase.Options.YSizePopUpWebForm);

				// Loading happens only on the first request.
				LoadDataIfNotPostBack (EntityManagerEnum.WorkOrderEntityManager);
			}
		}

		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit GPE;


		protected override void OnInit(EventArgs e)
		{
			// Registers the edit control and entity manager with the base class before the tabs
			// and page views are added to that control.
			InitializeEditPopupPageBase(GPE,  EntityManagerEnum.WorkOrderEntityManager);
			InitializeGeneralEdit();
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The base call raises Init, so the permission handler registered in
			// InitializeComponent runs here, after the tabs and page views are built.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.WorkOrderEdit_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		
		/// <summary>
		/// This method just creates the tab structure of the popup
		/// </summary>
		public void InitializeGeneralEdit()
		{
			// Permissions are evaluated for the user currently logged in.
			BusinessProcesses.Permissions permissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser); 
		
			PermissionsEntry now	    = permissions.Get(ItemsEnum.WorkOrder_NotesTab);
			PermissionsEntry history    = permissions.Get(ItemsEnum.WorkOrder_HistoryDetailsTab);
			
			Microsoft.Web.UI.WebControls.Tab newTab;
			// Tabs are created only on the first request, while page views are rebuilt on every
			// request.
			if (! IsPostBack)
			{
				newTab = new Microsoft.Web.UI.WebControls.Tab();
				newTab.Text = GetLanguageLabel(LanguageLabelEnum.GPE_General); 
				GPE.TabStripTabItemCollection.Add(newTab);
				// Tabs are added in the order General, Notes, History, under the same read checks
				// as the page views below, so the nth tab matches the nth view; with notes denied
				// and history allowed both lists hold General then History.
				if (now.Read)
				{
					newTab = new Microsoft.Web.UI.WebControls.Tab();
					newTab.Text = GetLanguageLabel(LanguageLabelEnum.GPE_Note); 
					GPE.TabStripTabItemCollection.Add(newTab);
				}
				if (history.Read)
				{
					newTab = new Microsoft.Web.UI.WebControls.Tab();
					newTab.Text = GetLanguageLabel(LanguageLabelEnum.GPE_History); 
					GPE.TabStripTabItemCollection.Add(newTab);
				}
			}
			
			GPE.MenuType = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenuType.WorkOrderEditPopup;
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.GPE_EntityName_WorkOrder;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.GPE_EntityNew_WorkOrder;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.GPE_EntityExisting_WorkOrder;
			GPE.ToolbarType = GeneralToolbarType.WorkOrderPopup;
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
			GPE.PageTitle = this.PageTitle;
			
			Microsoft.Web.UI.WebControls.PageView pvGeneral = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control workOrderGeneral = 
				LoadControl("../IncidentManagementDesktop/CommonControls/WorkOrderGeneral.ascx");
			pvGeneral.Controls.Add(workOrderGeneral);
			GPE.MultiPageControlCollection.Add(pvGeneral);

			Microsoft.Web.UI.WebControls.PageView pvNote = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control messageBoardGeneral = 
				LoadControl("../IncidentManagementDesktop/CommonControls/WorkOrderNote.ascx");
			pvNote.Controls.Add(messageBoardGeneral);
			// The note control is loaded either way, but its view is attached only when notes are
			// readable.
			if (now.Read)
			{
				GPE.MultiPageControlCollection.Add(pvNote);	
			}

			Microsoft.Web.UI.WebControls.PageView pvHistory = new Microsoft.Web.UI.WebControls.PageView();
			System.Web.UI.Control groupHistory = 
				LoadControl("../IncidentManagementDesktop/CommonControls/WorkOrderHistory.ascx");
			pvHistory.Controls.Add(groupHistory);
			if (history.Read)
			{
				GPE.MultiPageControlCollection.Add(pvHistory);	
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			// With no entity loaded, an empty title is passed.
			if (PopupEntity == null)
			{
				PerformRequestedOperation(EntityManagerEnum.WorkOrderEntityManager, this.GPE, "");
			}
			else
			{
				// The title comes from the first row of the entity's WorkOrder table.
				string title = ((WorkOrderDataSet.WorkOrderRow)((WorkOrderEntity)PopupEntity).WorkOrder[0]).WorkOrderTitle;
				PerformRequestedOperation(EntityManagerEnum.WorkOrderEntityManager, this.GPE, title);
			}

			base.OnPreRender (e);
		}

		private void WorkOrderEdit_Init(object sender, System.EventArgs e)
		{
			// Uses the page's own Permissions member rather than the instance built in
			// InitializeGeneralEdit.
			PermissionsEntry workorder  = Permissions.Get(ItemsEnum.WorkOrder);
			
			// Response.Redirect with only a URL also ends the current response, so nothing after
			// it runs for an unauthorized user.
			if (! workorder.Read)
			{
				// Then redirect to an unauthorized message
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
