using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop 
{
	/// <summary>
    /// Default page for the HDD desktop
	/// </summary>
	public class Default : PageBase 
	{		
		/// <summary>
		/// Set to false for customer users before the page is rendered.
		/// </summary>
		protected bool TargetDefaultContent = true;
		
		private void Page_Load(object sender, System.EventArgs e)
		{						
			Permissions p = new Permissions( BusinessFactory.CreateService().GetIdentificationManager().LoggedUser );
			if (p.GetUserType() == BusinessEntities.UserEntityEnum.Service)
			{
				TargetDefaultContent = false;
			}

			// Records this desktop as the last one visited, keeping the other stored preferences.
			LastPageVisitedUserPreferences lpvup = this.UserPreferences.GetLastPageVisited();
			lpvup.Desktop = DesktopEnum.HDD;
			this.UserPreferences.SetLastPageVisited( lpvup );
		}

		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e)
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

        private void Default_Init(object sender, System.EventArgs e)
        {
            // Users without read access to incident management are redirected during Init, before
            // Page_Load runs.
            PermissionsEntry p = Permissions.Get(ItemsEnum.IncidentManagementDesktop);
            if (p.Read == false)
                Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");            
        }
	}
}
