using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop
{
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : PageBase
	{
		/// <summary>
		/// Records RD as the last visited desktop. Only Desktop is changed; the rest of the
		/// preferences are written back as read.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//Save last page visited to user preferences
			LastPageVisitedUserPreferences lastPageVisitedUserPreferences = UserPreferences.GetLastPageVisited();

			lastPageVisitedUserPreferences.Desktop = DesktopEnum.RD;

			UserPreferences.SetLastPageVisited( lastPageVisitedUserPreferences );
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
            this.Init += new System.EventHandler(this.Default_Init);
            this.Load += new System.EventHandler(this.Page_Load);        
        }
		#endregion

		/// <summary>
		/// Runs on Init, before Load, so a user without read permission is redirected before the
		/// preference is saved.
		/// </summary>
		private void Default_Init(object sender, System.EventArgs e)
		{
            PermissionsEntry permissionEntry = base.Permissions.Get(ItemsEnum.ReportsDesktop);
			
			if(!permissionEntry.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");			
		}
	}
}
