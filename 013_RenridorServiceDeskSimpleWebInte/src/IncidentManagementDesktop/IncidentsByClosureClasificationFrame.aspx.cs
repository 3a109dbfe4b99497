/*
 * Hosts the incidents-by-closure-classification list inside a shared contents frame. Init requires
 * read permission on the incident management desktop, redirecting otherwise, and then places the
 * classification user control into the frame structure; Load does nothing.
 */
using System;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{

	/// <summary>
	/// Summary description for IncidentsByClosureClasificationFrame.
	/// </summary>
	public class IncidentsByClosureClasificationFrame : PageBase
	{
		protected ContentsFrameStructure CFS;

		void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(IncidentsByClosureClasificationFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IncidentsByClosureClasificationFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permissionEntry = Permissions.Get( ItemsEnum.IncidentManagementDesktop );

			if (!permissionEntry.Read)
			{
				Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
			}

			// Loaded during Init so the control is recreated on every request, ahead of view state
			// and postback event handling.
			CFS.SetContentsControl( LoadControl( "../IncidentManagementDesktop/CommonControls/IncidentsByClosureClasification.ascx" ) );
		}
	}
}
