using System;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for EmailFrame.
	/// </summary>
	public class EmailFrame : PageBase
	{
		protected ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			this.InitializeComponent();
			base.OnInit( e );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Init += new EventHandler(EmailFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	
		/// <summary>
		/// Read access is checked before the Emails control is loaded. The redirect ends the
		/// response, so an unauthorized user never receives the control.
		/// </summary>
		private void EmailFrame_Init(object sender, EventArgs e)
		{
			PermissionsEntry PE = Permissions.Get(ItemsEnum.IncidentManagementDesktop);
			
			if(!PE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}

			CFS.SetContentsControl( LoadControl("../IncidentManagementDesktop/CommonControls/Emails.ascx") );
		}
	}
}
