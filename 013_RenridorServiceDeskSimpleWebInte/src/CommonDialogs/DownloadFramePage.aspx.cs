using System;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	/// <summary>
	/// Page with no logic of its own: Page_Load is empty, so whatever it shows comes from PageBase
	/// and its markup.
	/// </summary>
	public class DownloadFramePage : PageBase
	{

		private void Page_Load(object sender, System.EventArgs e)
		{
		
		}

		#region Web Form Designer generated code

		protected override void OnInit( EventArgs e )
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.

		/// <summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
