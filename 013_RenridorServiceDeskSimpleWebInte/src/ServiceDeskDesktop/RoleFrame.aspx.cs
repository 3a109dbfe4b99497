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
using Microsoft.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.ServiceDeskDesktop {
	/// <summary>
	/// Summary description for RoleFrame.
	/// </summary>
	public class RoleFrame : PageBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;


		private void Page_Load(object sender, System.EventArgs e) {
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)  {
			this.InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			this.Init += new System.EventHandler(this.RoleFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// This roles frame is guarded by the report administration read permission, not a
		/// role-specific one.
		/// </summary>
		private void RoleFrame_Init(object sender, System.EventArgs e)
		{
			// roles
			// ------
			// Operator
			PermissionsEntry perms;
			// The panel is loaded only after the check has passed.
			perms = Permissions.Get(ItemsEnum.LightAdministrationDesktop_Reports);
			if( ! perms.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}

			// setup the control

			CFS.SetContentsControl( this.LoadControl("../AdministrationDesktop/CommonControls/RolesPanel.ascx") );
			
		}
	}
}
