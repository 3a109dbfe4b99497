using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop
{
	/// <summary>
	/// Summary description for DesktopLeftMenu.
	/// </summary>
	public class DesktopLeftMenu : PageBase
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code

		/// <summary>
		/// The Init handler must be attached before base.OnInit raises Init.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.Init += new System.EventHandler(this.DesktopLeftMenu_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

		private void InitializeTree()
		{
		}

		/// <summary>
		/// Runs on Init, so a user without read permission on the reports desktop is redirected
		/// before Load.
		/// </summary>
		private void DesktopLeftMenu_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permissionEntry = base.Permissions.Get(ItemsEnum.ReportsDesktop);
			
			if(!permissionEntry.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");	
		}
	}
}
