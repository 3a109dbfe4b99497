namespace Renridor.ServiceDesk.SimpleWebInterface.ServiceDeskDesktop
{
    using System;
    using System.Web;

    using Renridor.ServiceDesk;
    using Renridor.ServiceDesk.BusinessProcesses;

    public class UserFrame : PageBase
    {
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
            this.Init += new EventHandler(this.UserFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        /// <summary>
        /// Access requires read rights on Users. Without them, the redirect ends the response
        /// before the panel loads.
        /// </summary>
        private void UserFrame_Init(object sender, System.EventArgs e)
        {
            PermissionsEntry entryUsers = Permissions.Get(ItemsEnum.User);

            if(!entryUsers.Read)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");

            }

            // The panel is loaded in Init so its controls join view state and postback handling.
            this.CFS.SetContentsControl(this.LoadControl("../AdministrationDesktop/CommonControls/UsersPanel.ascx"));
        }
    }
}
