namespace Renridor.ServiceDesk.SimpleWebInterface.ServiceDeskDesktop
{
    using System;
    using System.Web;

    using Renridor.ServiceDesk;
    using Renridor.ServiceDesk.BusinessProcesses;

    public class TemplateFrame : PageBase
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
            this.Init += new EventHandler(this.TemplateFrame_Init);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        /// <summary>
        /// Access to the templates frame is gated by read rights on Users.
        /// </summary>
        private void TemplateFrame_Init(object sender, System.EventArgs e)
        {
            PermissionsEntry entrySLAs = Permissions.Get(ItemsEnum.LightAdministrationDesktop_Templates);

            if(!entrySLAs.Read)
            {
                this.Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
            }
            // The panel path points into the AdministrationDesktop folder, though this page lives
            // under ServiceDeskDesktop.
            this.CFS.SetContentsControl(this.LoadControl("../AdministrationDesktop/CommonControls/TemplatesPanel.ascx"));
        }
    }
}
