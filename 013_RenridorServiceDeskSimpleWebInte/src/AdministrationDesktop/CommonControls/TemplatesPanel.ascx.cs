namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using Microsoft.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	///		Summary description for TemplatesPanel.
	/// </summary>
	public class TemplatesPanel : ControlBase
	{
		protected Microsoft.Web.UI.WebControls.TabStrip			TabStrip1;
		protected Microsoft.Web.UI.WebControls.MultiPage		MultiPage1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// All of this runs only on the first load; the removed tab and the labels are kept
				// by the tab strip across postbacks.
				SetupTabStrip(TabStrip1);
				TabStrip1.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.ClosedIncidents);
				// The freeware license removes the second tab, so the strip then holds only the
				// closed incidents tab and any later index past 0 would be out of range.
				if(LicenseTypeEnum.FreeWare == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					TabStrip1.Items.RemoveAt(1);
				}
				else
				{
					TabStrip1.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.PendingUsers);
				}
			}
		}
		#region Web Form Designer generated code
		protected override void OnInit(System.EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
