/*
 * Builds the role edit popup. OnInit hands the GPE control and the role entity manager to the
 * popup base, then fills GPE with tabs, menu, toolbar, status texts and one page view per area,
 * picking the tabs and the view order from the license type. Page_Load sizes the window and loads
 * the role only on the first request. OnPreRender asks the base to carry out the requested
 * operation, passing the role name once an entity is loaded. Users of type Support are sent to the
 * unauthorized page from the Init handler, which runs after the tabs and views have been built.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop {
	/// <summary>
	/// Summary description for RoleEdit.
	/// </summary>
	public class RoleEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase {
		/// <summary>
		/// Given to GPE in InitializeGeneralEdit so the shared edit control can set the page title.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		/// <summary>
		/// Shared edit control that holds the tab strip, the multipage views, the menu, the toolbar
		/// and the status bar. It is configured during OnInit before any handler runs.
		/// </summary>
		protected GeneralPopUpEdit GPE;


		/// <summary>
		/// Postbacks skip both the window sizing and the data load; only the first request does
		/// either.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {

			if (!IsPostBack) {
				// perform common operations for popup
				PageBase page = this.Page as PageBase;
				this.SetPageSize(page.Options.XSizePopUpWebForm,
					page.Options.YSizePopUpWebForm);

				LoadDataIfNotPostBack(EntityManagerEnum.RoleEntityManager);
			}
		}


		#region Web Form Designer generated code
		/// <summary>
		/// The order matters. The base receives GPE and the role manager first, and the tabs and
		/// views are built second. InitializeComponent then attaches RoleEdit_Init, and base.OnInit
		/// raises Init last, so the Support check runs only after the user controls are already
		/// loaded.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			// Initialize General Popup Edit Object
			// ------------------------------------
			base.InitializeEditPopupPageBase(
				GPE, EntityManagerEnum.RoleEntityManager);

			// initialize the edit page
			// ------------------------
			this.InitializeGeneralEdit();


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
		private void InitializeComponent() {    
			this.Init += new System.EventHandler(this.RoleEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// Tabs are added only on the first request, but the page views below are created on every
		/// request, because controls added with LoadControl exist only for the request that adds
		/// them. Under a Professional license the tabs are General, Items, Incident templates, Work
		/// order templates and Members; otherwise they are General, Incident templates and Members.
		/// </summary>
		public void InitializeGeneralEdit() {
			// create edit menu tab strip for multiple forms
			// ---------------------------------------------
			if (!IsPostBack) {
				Microsoft.Web.UI.WebControls.Tab tapGeneral = new Microsoft.Web.UI.WebControls.Tab();
				tapGeneral.Text = base.GetLanguageLabel(LanguageLabelEnum.General);
				this.GPE.TabStripTabItemCollection.Add(tapGeneral);

				// Each of the three license checks fetches the licence manager again through a new
				// service call.
				if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Professional) {
					Microsoft.Web.UI.WebControls.Tab tapAssets = new Microsoft.Web.UI.WebControls.Tab();
					tapAssets.Text = base.GetLanguageLabel(LanguageLabelEnum.Items);
					this.GPE.TabStripTabItemCollection.Add(tapAssets);
				}

				Microsoft.Web.UI.WebControls.Tab tapIncidentTemplates = new Microsoft.Web.UI.WebControls.Tab();
				tapIncidentTemplates.Text = base.GetLanguageLabel(LanguageLabelEnum.IncidentTemplates);
				this.GPE.TabStripTabItemCollection.Add(tapIncidentTemplates);

				if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Professional) {
					Microsoft.Web.UI.WebControls.Tab tapChangeTemplates = new Microsoft.Web.UI.WebControls.Tab();
					tapChangeTemplates.Text = base.GetLanguageLabel(LanguageLabelEnum.WorkOrderTemplates);
					this.GPE.TabStripTabItemCollection.Add(tapChangeTemplates);
				}

				Microsoft.Web.UI.WebControls.Tab tapMembers = new Microsoft.Web.UI.WebControls.Tab();
				tapMembers.Text = base.GetLanguageLabel(LanguageLabelEnum.Members);
				this.GPE.TabStripTabItemCollection.Add(tapMembers);
			}

			// set menu type
			GPE.MenuType = GeneralMenuType.AdminRoleEditPopup;

			// set content
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.ADMINISTRATION_2_ROLE;
			// There are separate label keys for a role being created and a role that already
			// exists.
			GPE.StatusBarContentTextNew = LanguageLabelEnum.ADMINISTRATION_2_ROLE_NEW;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.ADMINISTRATION_2_ROLE_EXISTING;

			// set toolbar type
			GPE.ToolbarType = GeneralToolbarType.AdminRoleEditPopup;

			// set other values
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_RoleEdit;
			GPE.PageTitle = this.PageTitle;

			// main tab
			// --------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagGeneral = new Microsoft.Web.UI.WebControls.PageView();
			Control conRoleGeneral = this.LoadControl("../AdministrationDesktop/CommonControls/RoleGeneral.ascx");
			pagGeneral.Controls.Add(conRoleGeneral);
			GPE.MultiPageControlCollection.Add(pagGeneral);


			// Under a Professional license the five views are added in the same order as the five
			// tabs, so tab n shows view n.
			if (BusinessFactory.CreateService().GetLicenceManager().LicenseType == LicenseTypeEnum.Professional) {
				// items tab
				// ------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagItems = new Microsoft.Web.UI.WebControls.PageView();

				Control conRoleItems = this.LoadControl("../AdministrationDesktop/CommonControls/RoleItems.ascx");
				pagItems.Controls.Add(conRoleItems);

				GPE.MultiPageControlCollection.Add(pagItems);


				// incident templates tab
				// ----------------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagIncidentTemplates = new Microsoft.Web.UI.WebControls.PageView();

				Control conIncidentTemplates = this.LoadControl("../AdministrationDesktop/CommonControls/RoleIncidentTemplates.ascx");
				pagIncidentTemplates.Controls.Add(conIncidentTemplates);

				GPE.MultiPageControlCollection.Add(pagIncidentTemplates);


				// work order templates tab
				// -----------------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagWorkOrderTemplates = new Microsoft.Web.UI.WebControls.PageView();

				Control conWorkOrderTemplates = this.LoadControl("../AdministrationDesktop/CommonControls/RoleWorkOrderTemplates.ascx");
				pagWorkOrderTemplates.Controls.Add(conWorkOrderTemplates);

				GPE.MultiPageControlCollection.Add(pagWorkOrderTemplates);


				// roles tab
				// ----------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagRoles = new Microsoft.Web.UI.WebControls.PageView();

				Control conUsers = this.LoadControl("../AdministrationDesktop/CommonControls/RoleUsers.ascx");
				pagRoles.Controls.Add(conUsers);

				GPE.MultiPageControlCollection.Add(pagRoles);
			}
			else {
				// incident templates tab
				// ----------------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagIncidentTemplates = new Microsoft.Web.UI.WebControls.PageView();

				// Without Professional, the first three views (general, incident templates, users)
				// line up with the three tabs General, Incident templates and Members. The items
				// view and the work order template view are added after them and have no tab of
				// their own.
				Control conIncidentTemplates = this.LoadControl("../AdministrationDesktop/CommonControls/RoleIncidentTemplates.ascx");
				pagIncidentTemplates.Controls.Add(conIncidentTemplates);

				GPE.MultiPageControlCollection.Add(pagIncidentTemplates);


				// roles tab
				// ----------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagRoles = new Microsoft.Web.UI.WebControls.PageView();

				Control conUsers = this.LoadControl("../AdministrationDesktop/CommonControls/RoleUsers.ascx");
				pagRoles.Controls.Add(conUsers);

				GPE.MultiPageControlCollection.Add(pagRoles);


				// items tab
				// ------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagItems = new Microsoft.Web.UI.WebControls.PageView();

				Control conRoleItems = this.LoadControl("../AdministrationDesktop/CommonControls/RoleItems.ascx");
				pagItems.Controls.Add(conRoleItems);

				GPE.MultiPageControlCollection.Add(pagItems);


				// work order templates tab
				// -----------------------

				// create page view
				Microsoft.Web.UI.WebControls.PageView pagWorkOrderTemplates = new Microsoft.Web.UI.WebControls.PageView();

				Control conWorkOrderTemplates = this.LoadControl("../AdministrationDesktop/CommonControls/RoleWorkOrderTemplates.ascx");
				pagWorkOrderTemplates.Controls.Add(conWorkOrderTemplates);

				GPE.MultiPageControlCollection.Add(pagWorkOrderTemplates);
			}

		}



		/// <summary>
		/// With no entity loaded, an empty name is passed. Otherwise the name is read from the
		/// first row of the Role table only; for example, a role named "Agents" is passed as
		/// "Agents". The base prerender runs after the operation.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			// operation or item name
			if (this.PopupEntity == null) {
				this.PerformRequestedOperation(EntityManagerEnum.RoleEntityManager, this.GPE, "");
			}
			else {
				// perform the requested operation
				string strItemName = ((RoleEntity)this.PopupEntity).Role[0].RoleName;
				this.PerformRequestedOperation(EntityManagerEnum.RoleEntityManager, this.GPE, strItemName);
			}

			base.OnPreRender(e);
		}

		private void RoleEdit_Init(object sender, System.EventArgs e)
		{
			// Only the user type is checked here, not a permission entry, so a Support user is
			// redirected whatever rights they hold.
			if (UserEntityEnum.Support == Permissions.GetUserType()) {
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}

		}
	}
}
