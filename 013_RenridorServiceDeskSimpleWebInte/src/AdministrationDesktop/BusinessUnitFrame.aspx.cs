namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop
{
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

	/// <summary>
	/// Summary description for BusinessUnitFrame.
	/// </summary>
	public class BusinessUnitFrame : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure CFS;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here

		}

		#region Web Form Designer generated code

		/// <summary>
		/// Raises Init event
		/// </summary>
		/// <param name="e"></param>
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
			this.Init += new System.EventHandler(this.BusinessUnitFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Access needs read permission on BusinessUnits. Response.Redirect ends the request, so
		/// the panel is not loaded for users without it.
		/// </summary>
		private void BusinessUnitFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry PE = Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.LightAdministrationDesktop_BusinessUnits);

			if (false == PE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
			
			// The panel is loaded during Init so its controls exist before view state is restored.
			CFS.SetContentsControl((Control)LoadControl("../AdministrationDesktop/CommonControls/BusinessUnitsPanel.ascx"));
		}
		
	}
}
