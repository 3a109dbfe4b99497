using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls {
	/// <summary>
	///		Summary description for KnowledgeBasePanel.
	/// </summary>
	public class KnowledgeBasePanel : ControlBase {
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;

		/// <summary>
		/// Tab strip setup runs on every load, postbacks included.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {
			SetupTabStrip(TabStrip1);
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
