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
	/// Summary description for ReportEdit.
	/// </summary>
	public class ReportEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase {
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralPopUpEdit GPE;


		/// <summary>
		/// Builds the edit pop-up for a single report. Sizing and data loading run only on the
		/// first request; on a postback the form state is kept by the controls themselves.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			if (!IsPostBack) {
				// perform common operations for popup
				PageBase page = this.Page as PageBase;
				this.SetPageSize(page.Options.XSizePopUpWebForm,
					page.Options.YSizePopUpWebForm);

				// Fills the shared edit form from the requested report. This runs after OnInit has
				// already built the tabs and page views.
				LoadDataIfNotPostBack(EntityManagerEnum.ReportEntityManager);
			}		
		}


		#region Web Form Designer generated code
		/// <summary>
		/// Wires the shared edit object and builds the tab pages before base.OnInit runs. This way
		/// the dynamically loaded controls exist when their state is restored on postback.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			// Initialize General Popup Edit Object
			// ------------------------------------
			base.InitializeEditPopupPageBase(
				GPE, EntityManagerEnum.ReportEntityManager);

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
			this.Init += new System.EventHandler(this.ReportEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		public void InitializeGeneralEdit() {
			// create edit menu tab strip for multiple forms
			// ---------------------------------------------
			if (!IsPostBack) {
				// Tabs are added only on the first request, since the tab strip keeps its items
				// between postbacks. Adding them again would duplicate them.
				Microsoft.Web.UI.WebControls.Tab tapGeneral = new Microsoft.Web.UI.WebControls.Tab();
				tapGeneral.Text = base.GetLanguageLabel(LanguageLabelEnum.General);
				this.GPE.TabStripTabItemCollection.Add(tapGeneral);
			}

			// set menu type
			GPE.MenuType = GeneralMenuType.StandardAdminEditPopup;

			// set content
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.ADMINISTRATION_2_REPORT;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.ADMINISTRATION_2_REPORT_NEW;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.ADMINISTRATION_2_REPORT_EXISTING;

			// set other values
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_ReportEdit;
			GPE.PageTitle = this.PageTitle;



			// main tab
			// --------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagGeneral = new Microsoft.Web.UI.WebControls.PageView();
			// Page views are rebuilt on every request, unlike the tabs. Dynamically loaded
			// controls must be recreated each time to keep their state and events.
			Control conReportGeneral = this.LoadControl("../AdministrationDesktop/CommonControls/ReportGeneral.ascx");
			pagGeneral.Controls.Add(conReportGeneral);
			GPE.MultiPageControlCollection.Add(pagGeneral);
		}



		/// <summary>
		/// Hands the shared edit object the report's name for its title and status text. An empty
		/// name is passed when no report is loaded, as with a new one.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			// operation or report name
			if (this.PopupEntity == null) {
				this.PerformRequestedOperation(EntityManagerEnum.ReportEntityManager, this.GPE, "");
			}
			else {
				// perform the requested operation
				string strItemName = ((ReportEntity)this.PopupEntity).Report[0].ReportName;
				this.PerformRequestedOperation(EntityManagerEnum.ReportEntityManager, this.GPE, strItemName);
			}

			base.OnPreRender(e);
		}

		private void ReportEdit_Init(object sender, System.EventArgs e)
		{
			
			PermissionsEntry perms;
			// Only users with read permission on report administration may open this page.
			// Everyone else is sent to the error page.
			perms = Permissions.Get(ItemsEnum.LightAdministrationDesktop_Reports);
			if( ! perms.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			
		}
	}
}
