using System;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{

    using Microsoft.Web.UI.WebControls;
    using JaltaZo;


    /// <summary>
    /// Summary description for GeneralPanel.
    /// </summary>
    public class GeneralPanel : ControlBase
    {
        protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;
        protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;


        private void Page_Load(object sender, System.EventArgs e)
        {
            // The tab strip is set up on every request, postbacks included. Only the caption text
            // waits for the first load, because view state keeps it after that.
            SetupTabStrip(TabStrip1);

            if (!this.IsPostBack)
            {
                TabStrip1.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.GeneralPanel_Label1);
            }
        }

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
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
        #endregion


    }
}
