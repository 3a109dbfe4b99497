using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	/// <summary>
	/// Summary description for IncidentDataFrame.
	/// </summary>
	public class IncidentDataFrame : PageBase
	{
		protected ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		/// <summary>
		/// The frame has no per-load work. The permission check and panel loading happen at Init.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{	
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// base.OnInit raises Init, so the handler attached just above runs here.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.IncidentDataFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void IncidentDataFrame_Init(object sender, System.EventArgs e)
		{
			// The redirect ends the response when read permission is missing, so the panel is
			// loaded only for users who can read the Administration Desktop.
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry PE = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.AdministratorDesktop);
			if (! PE.Read) Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");

			CFS.SetContentsControl(LoadControl("../AdministrationDesktop/CommonControls/IncidentManagementPanel.ascx"));
		}
	}
}
