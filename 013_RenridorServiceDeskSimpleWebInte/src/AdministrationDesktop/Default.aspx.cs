namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
	/// <summary>
	/// Summary description for Default.
	/// </summary>
	public class Default : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{	

		/// <summary>
		/// Records the administration desktop as the last desktop visited, for this user's
		/// preferences.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			LastPageVisitedUserPreferences UserPreferences = this.UserPreferences.GetLastPageVisited();
			UserPreferences.Desktop = DesktopEnum.AD;
			
			this.UserPreferences.SetLastPageVisited(UserPreferences);
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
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
		private void InitializeComponent()
		{
			this.Init += new System.EventHandler(this.Default_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Read permission on BusinessUnits is what gates the whole administration desktop.
		/// </summary>
		private void Default_Init(object sender, System.EventArgs e)
		{
			// Check User Permissions in order to know if they can see the page
			PermissionsEntry Perm = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.LightAdministrationDesktop_BusinessUnits);
				
			//If no permission redirect to the unauthorized request page
			if (false == Perm.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
		}
	}
}
