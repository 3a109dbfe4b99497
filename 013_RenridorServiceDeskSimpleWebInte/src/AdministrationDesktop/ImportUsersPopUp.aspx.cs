namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
	using System;
    using System.Web.UI.WebControls;
    using Renridor.ServiceDesk.BusinessProcesses;

    
	/// <summary>
	///		Summary description for ImportUsersPopUp.
	/// </summary>
	public class ImportUsersPopUp : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{
		protected Microsoft.Web.UI.WebControls.MultiPage Multipage2;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		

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
			this.Init += new EventHandler(this.ImportUsersPopUp_Init);  
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Only the read permission is checked before this page is shown.
		/// </summary>
		private void ImportUsersPopUp_Init(object sender, EventArgs e)
		{
			PermissionsEntry permImportUsers = Permissions.Get(ItemsEnum.AdministratorDesktop);

			if (!permImportUsers.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
		
	}
}
