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
	/// Summary description for RoleFindIncidentTemplates.
	/// </summary>
	public class RoleFindIncidentTemplates : PopupBase {
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;


		/// <summary>
		/// Marks the page as a modal pop-up before any page event runs.
		/// </summary>
		public RoleFindIncidentTemplates() : base() {
			PageType = PageTypeEnum.ModalPopup;
		}


		/// <summary>
		/// Sets the title and uses the configured find-dialog size. This runs on every request,
		/// including postbacks.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// setup labels
			PageTitle.InnerText = GetLanguageLabel(LanguageLabelEnum.TITLE_INCIDENT_TEMPLATES_FIND);

			PageBase page = this.Page as PageBase;
			this.SetPageSize(page.Options.XSizePopUpFindWebForm,
				page.Options.YSizePopUpFindWebForm);			

		}


		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e) {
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
			this.Init += new System.EventHandler(this.RoleFindIncidentTemplates_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void RoleFindIncidentTemplates_Init(object sender, System.EventArgs e)
		{
			// Knowledge workers may not search incident templates for a role.
			if (UserEntityEnum.Support == Permissions.GetUserType()) {
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}
		}
	}
}
