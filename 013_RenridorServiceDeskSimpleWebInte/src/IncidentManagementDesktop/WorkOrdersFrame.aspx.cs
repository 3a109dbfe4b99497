namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	using System;

	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	
	using JaltaZo;

	/// <summary>
	/// Summary description for WorkOrdersFrame.
	/// </summary>
	public class WorkOrdersFrame : Renridor.ServiceDesk.SimpleWebInterface.PageBase
	{
		#region Web Form Designer generated code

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.WorkOrdersFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		private void WorkOrdersFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry workOrder = Permissions.Get(ItemsEnum.IncidentManagementDesktop_WorkOrders);
			// Response.Redirect ends the response by default, so the list control below is never
			// loaded for users without read access.
			if (! workOrder.Read)
			{
				// Then redirect to an unauthorized message
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}

			// Loaded during Init so the user control goes through the rest of the page lifecycle,
			// postback events included.
			CFS.SetContentsControl(LoadControl("../IncidentManagementDesktop/CommonControls/WorkOrders.ascx"));
		}
	}
}
