using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls {
	/// <summary>
	/// Frame holding the main menu and a single content area.
	/// </summary>
	public class ContentsFrameStructure : ControlBase  {
		protected GeneralMenu MM;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ContentSPAN;

        private void Page_Load(object sender, System.EventArgs e) {
            if(!IsPostBack) {
                // The menu is built only on the first request.
                MM.Generate(GeneralMenuType.MainMenu,null);
            }
        }

        //sets control to display in this content frame structure
        public void SetContentsControl(Control control) {
            // Cleared first so the span holds exactly one control. A later call replaces the
            // earlier control.
            this.ContentSPAN.Controls.Clear();
            this.ContentSPAN.Controls.Add(control);
        }


        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e) {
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
