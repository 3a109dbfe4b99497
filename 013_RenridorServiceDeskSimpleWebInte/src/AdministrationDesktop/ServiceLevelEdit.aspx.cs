/*
 * Builds the service level agreement edit popup with four tabs (general, operation time,
 * notifications and priority escalation), each paired with a user control in a page view of GPE.
 * OnInit registers GPE with the service level entity manager, builds the tabs and views, and only
 * then wires the Init handler that turns away Support users. Page_Load sizes the window and loads
 * the agreement on the first request, and OnPreRender performs the requested operation with the
 * agreement's name.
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
	/// Summary description for ServiceLevelEdit.
	/// </summary>
	public class ServiceLevelEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase {
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		/// <summary>
		/// Shared edit control that receives the tabs, the views, the menu and toolbar types, and
		/// the status texts set below.
		/// </summary>
		protected GeneralPopUpEdit GPE;


		/// <summary>
		/// Sizing and loading happen only on the first request; postbacks leave the window and the
		/// data untouched here.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack) {
				// perform common operations for popup
				PageBase page = this.Page as PageBase;
				this.SetPageSize(page.Options.XSizePopUpWebForm,
					page.Options.YSizePopUpWebForm);

				LoadDataIfNotPostBack(EntityManagerEnum.ServiceLevelEntityManager);
			}
		}


		#region Web Form Designer generated code
		/// <summary>
		/// InitializeEditPopupPageBase must come before InitializeGeneralEdit, which writes to GPE.
		/// The Init handler is attached afterwards, so it fires from base.OnInit once the views
		/// exist.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			// Initialize General Popup Edit Object
			// ------------------------------------
			base.InitializeEditPopupPageBase(
				GPE, EntityManagerEnum.ServiceLevelEntityManager);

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
			this.Init += new System.EventHandler(this.ServiceLevelEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// The four tabs and the four views are added in the same order, so tab i selects view i. A
		/// new tab has to be inserted at the same position as its view, or the pairing shifts for
		/// every later tab.
		/// </summary>
		public void InitializeGeneralEdit() {
			// create edit menu tab strip for multiple forms
			// ---------------------------------------------
			if (!IsPostBack) {
				Microsoft.Web.UI.WebControls.Tab tapGeneral = new Microsoft.Web.UI.WebControls.Tab();
				tapGeneral.Text = base.GetLanguageLabel(LanguageLabelEnum.General);
				this.GPE.TabStripTabItemCollection.Add(tapGeneral);

				Microsoft.Web.UI.WebControls.Tab tapOperationTime = new Microsoft.Web.UI.WebControls.Tab();
				tapOperationTime.Text = base.GetLanguageLabel(LanguageLabelEnum.OPERATION_TIME);
				this.GPE.TabStripTabItemCollection.Add(tapOperationTime);

				Microsoft.Web.UI.WebControls.Tab tapNotifications = new Microsoft.Web.UI.WebControls.Tab();
				tapNotifications.Text = base.GetLanguageLabel(LanguageLabelEnum.NOTIFICATIONS);
				this.GPE.TabStripTabItemCollection.Add(tapNotifications);

				Microsoft.Web.UI.WebControls.Tab tapPriorityEscalation = new Microsoft.Web.UI.WebControls.Tab();
				tapPriorityEscalation.Text = base.GetLanguageLabel(LanguageLabelEnum.PRIORITY_ESCALATION);
				this.GPE.TabStripTabItemCollection.Add(tapPriorityEscalation);
			}

			// set menu type
			GPE.MenuType = GeneralMenuType.ServiceLevelEditPopup;

			// set toolbar type
			GPE.ToolbarType = GeneralToolbarType.ServiceLevelEditPopup;

			// set content
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT;
			// There are separate label keys for an agreement being created and one that already
			// exists.
			GPE.StatusBarContentTextNew = LanguageLabelEnum.ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT_NEW;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT_EXISTING;

			// set other values
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_SLAEdit;
			GPE.PageTitle = this.PageTitle;


			// general tab
			// ------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagGeneral = new Microsoft.Web.UI.WebControls.PageView();
			// Each view wraps exactly one user control loaded by path relative to this page. The
			// views are recreated on every request, so their controls exist for postback handling
			// too.
			Control conSLAGeneral = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceLevelGeneral.ascx");
			pagGeneral.Controls.Add(conSLAGeneral);

			GPE.MultiPageControlCollection.Add(pagGeneral);


			// operation time tab
			// ------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagOperationTime = new Microsoft.Web.UI.WebControls.PageView();
			Control conSLAOperationTime = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceLevelOperationTime.ascx");
			pagOperationTime.Controls.Add(conSLAOperationTime);

			GPE.MultiPageControlCollection.Add(pagOperationTime);


			// notifications tab
			// ------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagNotifications = new Microsoft.Web.UI.WebControls.PageView();
			Control conSLANotifications = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceLevelNotifications.ascx");
			pagNotifications.Controls.Add(conSLANotifications);

			GPE.MultiPageControlCollection.Add(pagNotifications);


			// priority escalation
			// ------------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagPriorityEscalation = new Microsoft.Web.UI.WebControls.PageView();
			Control conSLAPriorityEscalation = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceLevelPriorityEscalation.ascx");
			pagPriorityEscalation.Controls.Add(conSLAPriorityEscalation);

			GPE.MultiPageControlCollection.Add(pagPriorityEscalation);

		}



		/// <summary>
		/// With no entity loaded, an empty name is passed; otherwise ServiceLevelName is taken from
		/// the first ServiceLevel row only, before the base prerender runs.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			// operation or item name
			if (this.PopupEntity == null) {
				this.PerformRequestedOperation(EntityManagerEnum.ServiceLevelEntityManager, this.GPE, "");
			}
			else {
				// perform the requested operation
				string strItemName = ((ServiceLevelEntity)this.PopupEntity).ServiceLevel[0].ServiceLevelName;
				this.PerformRequestedOperation(EntityManagerEnum.ServiceLevelEntityManager, this.GPE, strItemName);
			}

			base.OnPreRender(e);
		}

		private void ServiceLevelEdit_Init(object sender, System.EventArgs e)
		{
			// Only the user type is tested: a Support user is redirected to the
			// unauthorized-request page.
			if (UserEntityEnum.Support == Permissions.GetUserType()) {
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}

		}


	}
}
