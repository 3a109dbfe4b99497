namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI;

	using JaltaZo;

	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	/// User control with no behaviour of its own. The load handler is wired in InitializeComponent
	/// but does nothing.
	/// </summary>
	public class AllIncidentsPanel : UserControl
	{
        private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(System.EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);

        }
	}
}
