/*
 * Shows the knowledge base view-properties entry on the administration page. On every load, the
 * button gets a client onclick script that opens the knowledge base edit popup, and both the
 * button and its label get fixed English text. The email server, schedule and licensing buttons
 * and labels declared here get no setup in this class.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;
using skmMenu;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls 
{
	/// <summary>
	/// This control provides the KnowledgeBase feature for the servicedesk application
	/// </summary>
	public class KnowledgeBase : ControlBase {
        protected System.Web.UI.WebControls.Button ViewPropertiesButton;
        protected System.Web.UI.WebControls.Label ViewPropertiesLabel;
        protected System.Web.UI.WebControls.Button EmailServerButton;
        protected System.Web.UI.WebControls.Label EmailServerLabel;
        protected System.Web.UI.WebControls.Button ScheduleButton;
        protected System.Web.UI.WebControls.Label ScheduleLabel;
        protected System.Web.UI.WebControls.Button LicensingButton;
        protected System.Web.UI.WebControls.Label LicensingLabel;

		#region Initialization

		/// <summary>
		/// The script and texts are set on each request, including postbacks, so they do not depend
		/// on view state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e) {

            // Viewcontrol

            this.ViewPropertiesButton.Attributes.Add("onclick", JavascriptHelper.BuildShowPopupScript("../AdministrationDesktop/KnowledgeBaseEdit.aspx", 1L, ""));
            this.ViewPropertiesLabel.Text = "Setting Knowledge Base View Properties";
            this.ViewPropertiesButton.Text = "View Properties";

		}

		protected override void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.Load += new System.EventHandler(this.Page_Load);

        }

		#endregion


	}
}
