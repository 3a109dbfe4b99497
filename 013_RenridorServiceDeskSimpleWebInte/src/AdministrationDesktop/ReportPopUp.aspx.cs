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
	/// Summary description for ReportPopUp.
	/// </summary>
	public class ReportPopUp : Renridor.ServiceDesk.SimpleWebInterface.PageBase {


		private void Page_Load(object sender, System.EventArgs e) {
            // Sizes this pop-up to a fixed 550 by 500, not the configured pop-up size.
            this.SetPageSize(550, 500);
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
			this.Init += new System.EventHandler(this.ReportPopUp_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void ReportPopUp_Init(object sender, System.EventArgs e)
		{
			
			PermissionsEntry perms;
			// Only users with read permission on report administration may open this pop-up.
			perms = Permissions.Get(ItemsEnum.LightAdministrationDesktop_Reports);
			if( ! perms.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			
		}
	}
}
