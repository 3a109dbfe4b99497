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
	/// Summary description for ReportGroupsListPopUp.
	/// </summary>
	public class ReportGroupsListPopUp : Renridor.ServiceDesk.SimpleWebInterface.PageBase {
		/// <summary>
		/// Sizes the list pop-up to a fixed 700 by 500, ignoring the configured pop-up sizes.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			this.SetPageSize(700, 500);	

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
			this.Init += new System.EventHandler(this.ReportGroupsListPopUp_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Checks the same report read permission as the other report pages.
		/// </summary>
		private void ReportGroupsListPopUp_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry perms;
			perms = Permissions.Get(ItemsEnum.LightAdministrationDesktop_Reports);
			if( ! perms.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			
		}


	}
}
