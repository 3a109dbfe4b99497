namespace Renridor.ServiceDesk.SimpleWebInterface.ServiceDeskDesktop
{
	using System;
    using System.Web.UI.WebControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	///		Summary description for GeneralFrame.
	/// </summary>
	public class GeneralFrame : PageBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#region Web Form Designer generated code
		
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
			this.Init += new EventHandler(this.GeneralFrame_Init);  
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Checks permissions before loading the panel. Response.Redirect ends the request, so
		/// unauthorised users never reach the panel load.
		/// </summary>
		private void GeneralFrame_Init(object sender, EventArgs e)
		{
			PermissionsEntry permGeneral = Permissions.Get(ItemsEnum.AdministratorDesktop);

			if (!permGeneral.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}

			// The panel is loaded at Init so its controls take part in view state loading and
			// postback events.
			CFS.SetContentsControl(LoadControl(@"../AdministrationDesktop/CommonControls/GeneralPanel.ascx"));
		}
		
	}
}
