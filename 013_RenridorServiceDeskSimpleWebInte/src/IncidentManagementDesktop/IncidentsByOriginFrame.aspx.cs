using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for IncidentsByOriginFrame.
	/// </summary>
	public class IncidentsByOriginFrame : PageBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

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
			this.Init += new System.EventHandler(this.IncidentsByOriginFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Runs during Init so the read check is done before the contents control is created and
		/// joins the page lifecycle.
		/// </summary>
		private void IncidentsByOriginFrame_Init(object sender, System.EventArgs e)
		{
			// Load control
			PermissionsEntry entry = Permissions.Get(ItemsEnum.IncidentManagementDesktop);
			if(!entry.Read)
			{
                // With the one-argument overload the response ends here, so the control below is
                // never loaded for a user without read access.
                Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			// The path is resolved relative to this page's folder; the loaded control becomes the
			// frame's content.
			CFS.SetContentsControl(LoadControl("../IncidentManagementDesktop/CommonControls/IncidentsByOrigin.ascx"));
		}
	}
}
