/*
 * Builds the service edit popup, which has a General tab and an SLAs tab, each backed by a user
 * control inside a page view of the shared GPE edit control. OnInit registers GPE with the service
 * entity manager and builds the tabs before the Init handler that redirects Support users is
 * attached. Page_Load sizes the window and loads data on the first request only, and OnPreRender
 * performs the requested operation using the service name. A static helper produces the JavaScript
 * that opens this popup for a given primary key.
 */
using System;
using System.ComponentModel;
using System.Text;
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
	/// Summary description for ServiceEdit.
	/// </summary>
	public class ServiceEdit : Renridor.ServiceDesk.SimpleWebInterface.PopupBase {
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected GeneralPopUpEdit GPE;


        /// <summary>
        /// Because the method is static and has no page, it takes the window size from a newly
        /// constructed Options object rather than from the current page's Options. The result has
        /// the form window.open('../AdministrationDesktop/ServiceEdit.aspx' followed by the key
        /// parameter, then ', '', 'height=H, width=W, toolbar=0, status=0, resizable=1', 1); and a
        /// newline. With a width of 600 and a height of 400, it contains 'height=400, width=600,
        /// ...', with the height written first.
        /// </summary>
        public static string BuildShowPopupScript(long lPrimaryKey) {
            StringBuilder popUpScriptForEdit;
            int popUpWidth;
            int popUpHeight;
            
            Options dummyOption = new Options();
            
            popUpWidth = dummyOption.XSizePopUpWebForm;
            popUpHeight = dummyOption.YSizePopUpWebForm;
            
            popUpScriptForEdit = new StringBuilder();
            popUpScriptForEdit.Append("window.open('../AdministrationDesktop/ServiceEdit.aspx");
            // The base helper builds the key parameter with "?" as its separator, because it is
            // the first query parameter on the URL.
            popUpScriptForEdit.Append(BuildPrimaryKeyParameter("?", lPrimaryKey));
            popUpScriptForEdit.Append("', '', 'height=");
            popUpScriptForEdit.Append( popUpHeight );
            popUpScriptForEdit.Append(", width=");
            popUpScriptForEdit.Append( popUpWidth );
            popUpScriptForEdit.Append(", toolbar=0, status=0, resizable=1', 1);\n");

            return popUpScriptForEdit.ToString();
        }


		private void Page_Load(object sender, System.EventArgs e) {

			if (!IsPostBack) {
				// perform common operations for popup
				PageBase page = this.Page as PageBase;
				this.SetPageSize(page.Options.XSizePopUpWebForm,
					page.Options.YSizePopUpWebForm);

				LoadDataIfNotPostBack(EntityManagerEnum.ServiceEntityManager);
			}
		}


		#region Web Form Designer generated code
		/// <summary>
		/// The same order as the other edit popups: GPE setup, then the tabs and views, then the
		/// handler wiring. ServiceEdit_Init therefore runs when base.OnInit raises Init, after the
		/// controls are loaded.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			// Initialize General Popup Edit Object
			// ------------------------------------
			base.InitializeEditPopupPageBase(
				GPE, EntityManagerEnum.ServiceEntityManager);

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
			this.Init += new System.EventHandler(this.ServiceEdit_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// The tab order (General, SLAs) matches the page view order, so each tab selects the view
		/// at the same index. Tabs are created only on the first request, while the views are
		/// rebuilt on every request.
		/// </summary>
		public void InitializeGeneralEdit() {
			// create edit menu tab strip for multiple forms
			// ---------------------------------------------
			if (!IsPostBack) {
				Microsoft.Web.UI.WebControls.Tab tapGeneral = new Microsoft.Web.UI.WebControls.Tab();
				tapGeneral.Text = base.GetLanguageLabel(LanguageLabelEnum.General);
				this.GPE.TabStripTabItemCollection.Add(tapGeneral);

				Microsoft.Web.UI.WebControls.Tab tapSLAs = new Microsoft.Web.UI.WebControls.Tab();
				tapSLAs.Text = base.GetLanguageLabel(LanguageLabelEnum.SLAS);
				this.GPE.TabStripTabItemCollection.Add(tapSLAs);
			}

			// set menu type
			GPE.MenuType = GeneralMenuType.AdminGenericEditPopup;

			// set content
			GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.ADMINISTRATION_2_SERVICE;
			GPE.StatusBarContentTextNew = LanguageLabelEnum.ADMINISTRATION_2_SERVICE_NEW;
			GPE.StatusBarContentTextExisting = LanguageLabelEnum.ADMINISTRATION_2_SERVICE_EXISTING;

			// set toolbar type
			GPE.ToolbarType = GeneralToolbarType.GenericPopup;

			// set other values
			GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_RoleEdit;
			GPE.PageTitle = this.PageTitle;


			// general tab
			// ------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagGeneral = new Microsoft.Web.UI.WebControls.PageView();
			Control conASTGeneral = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceGeneral.ascx");
			pagGeneral.Controls.Add(conASTGeneral);

			GPE.MultiPageControlCollection.Add(pagGeneral);


			// SLAs tab
			// ------------

			// create generic content
			Microsoft.Web.UI.WebControls.PageView pagSLAs = new Microsoft.Web.UI.WebControls.PageView();
			Control conASTSLAs = this.LoadControl("../AdministrationDesktop/CommonControls/ServiceSLAs.ascx");
			pagSLAs.Controls.Add(conASTSLAs);

			GPE.MultiPageControlCollection.Add(pagSLAs);

		}



		/// <summary>
		/// With no entity loaded, an empty name is passed; otherwise ServiceName is taken from the
		/// first Service row only.
		/// </summary>
		protected override void OnPreRender(EventArgs e) {
			// operation or item name
			if (this.PopupEntity == null) {
				this.PerformRequestedOperation(EntityManagerEnum.ServiceEntityManager, this.GPE, "");
			}
			else {
				// perform the requested operation
				string strItemName = ((ServiceEntity)this.PopupEntity).Service[0].ServiceName;
				this.PerformRequestedOperation(EntityManagerEnum.ServiceEntityManager, this.GPE, strItemName);
			}

			base.OnPreRender(e);
		}

		private void ServiceEdit_Init(object sender, System.EventArgs e)
		{
			// Users of type Support are redirected to the unauthorized-request page; other user
			// types pass without a permission check here.
			if (UserEntityEnum.Support == Permissions.GetUserType()) {
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}

		}


	}
}
