using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop
{
	/// <summary>
	/// Summary description for ContentsFrame.
	/// </summary>
	public class ContentsFrame : PageBase
	{
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so ContentsFrame_Init is attached before
		/// Init is raised.
		/// </summary>
		override protected void OnInit(EventArgs e)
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
            this.Init += new System.EventHandler(this.ContentsFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

		/// <summary>
		/// Redirect(url) ends the response, so the contents control is loaded only for users with
		/// read access. Adding it during Init lets it take part in postback processing.
		/// </summary>
		private void ContentsFrame_Init(object sender, System.EventArgs e)
		{
            PermissionsEntry permissionEntry = base.Permissions.Get(ItemsEnum.ReportsDesktop);
			
			if(!permissionEntry.Read)
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");           

            this.CFS.SetContentsControl(LoadControl("../ReportsDesktop/CommonControls/Contents.ascx"));
        }
	}
}
