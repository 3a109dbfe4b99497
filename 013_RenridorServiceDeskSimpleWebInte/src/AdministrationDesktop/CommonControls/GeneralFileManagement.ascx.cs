/*
 * Shows the labels and text boxes for the maximum attachment size and the accepted attachment
 * extensions, and contains no logic of its own. Page_Load and SaveData are empty, so the only work
 * it does is subscribe to the host popup's SaveData event during OnInit. Values typed into the two
 * text boxes are neither loaded nor stored by this class.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Renridor.ServiceDesk.SimpleWebInterface;


    /// <summary>
    /// Summary description for GeneralFileManagment.
    /// </summary>
    public class GeneralFileManagement : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox MaxUploadAttachmentFileSizeTextbox;
        protected System.Web.UI.WebControls.TextBox AcceptableAttachmentFileExtensionsTextbox;

        #region EventHandler

        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Web Form Designer generated code

        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Subscription happens in OnInit, before base.OnInit, and the direct cast inside
            // throws if the host page is not a PopupBase.
            InitializeEvents();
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

        #region Popup event

        private void InitializeEvents()
        {
            PopupBase popup = (PopupBase)this.Page;

            popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
        }

        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            SaveData();
        }

        #endregion


        #region Main Function

        /// <summary>
        /// Empty, so when the popup raises SaveData nothing from this control's text boxes is
        /// saved.
        /// </summary>
        private void SaveData()
        {
        }
        #endregion
    }
}
