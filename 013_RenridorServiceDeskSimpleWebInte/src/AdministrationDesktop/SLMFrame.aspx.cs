namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
    using System;
    using System.Web;

    using Renridor.ServiceDesk;
    using Renridor.ServiceDesk.BusinessProcesses;

    public class SLMFrame : PageBase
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
            this.Init += new EventHandler(this.SLMFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        /// <summary>
        /// Access to this frame depends on read rights for service level management (LightAdministrationDesktop_SLM).
        /// </summary>
        private void SLMFrame_Init(object sender, System.EventArgs e)
        {
            PermissionsEntry entrySLAs = Permissions.Get(ItemsEnum.LightAdministrationDesktop_SLM);

            // Without read rights, the redirect ends the response before the panel is loaded.
            if(!entrySLAs.Read)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
            // The panel is loaded during Init so that its controls take part in view state and
            // postback handling.
            this.CFS.SetContentsControl(this.LoadControl("../AdministrationDesktop/CommonControls/SLMPanel.ascx"));
        }
    }
}
