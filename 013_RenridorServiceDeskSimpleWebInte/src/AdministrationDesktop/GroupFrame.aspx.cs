namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	using System;
    using System.Web.UI.WebControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	///		Summary description for GroupFrame.
	/// </summary>
	public class GroupFrame : PageBase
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
			this.Init += new EventHandler(this.GroupFrame_Init);  
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The read permission is checked before the panel loads. A failed check redirects and ends
		/// the request.
		/// </summary>
		private void GroupFrame_Init(object sender, EventArgs e)
		{
			PermissionsEntry permGroup = Permissions.Get(ItemsEnum.AdministratorDesktop);

			if (!permGroup.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}

			// The groups panel is loaded at Init so it exists before view state and postback
			// handling.
			CFS.SetContentsControl(LoadControl(@"../AdministrationDesktop/CommonControls/GroupsPanel.ascx"));
		}
		
	}
}
