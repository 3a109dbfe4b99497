/*
 * Runs the licence tab, which shows the named and concurrent user counts and the licence type and
 * accepts a new licence key. On first load it reads the licence entity, keeps its key in
 * LicenceKeyText and places the entity in the popup's PopupEntity. On postback the key comes from
 * the posted form field of the same name. Saving validates the trimmed key through the licence
 * manager; a valid key is set on a freshly loaded entity that is handed to the popup with its ID
 * and the saving flag, and an invalid key raises an error popup. Once the popup reports the save
 * complete, the displayed figures are reloaded.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using JaltaZo;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;


    /// <summary>
    /// Summary description for GeneralLicensing.
    /// </summary>
    public class GeneralLicensing : ControlBase
    {

        protected System.Web.UI.WebControls.Label LicenceSectionLabel;
        /// <summary>
        /// This public field starts empty, holds the stored key after first load, and on postback
        /// holds the posted form value.
        /// </summary>
        public string LicenceKeyText = "";
        protected System.Web.UI.WebControls.TextBox txtLicenceKey;
        protected System.Web.UI.WebControls.Label lblUsername;
        protected System.Web.UI.WebControls.Label lblNamedUsers;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblUsernameValue;
        protected System.Web.UI.WebControls.TextBox NamedUsersTextBox;
        protected System.Web.UI.WebControls.TextBox ConcurentUsersTextBox;
        protected System.Web.UI.WebControls.Label lblApplicationType;
        protected System.Web.UI.WebControls.TextBox ApplicationTypeTextBox;
        protected System.Web.UI.WebControls.Label lblConcurentUsers;

        #region EventHandler

        private void Page_Load(object sender, System.EventArgs e)
        {
            PopupBase popup = this.Page as PopupBase;

            if (!this.IsPostBack)
            {
                LicenceSectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.LicenceManagementPopup_Label1);
                lblNamedUsers.Text = GetLanguageLabel(LanguageLabelEnum.LicenceManagementPopup_Label2);
                lblConcurentUsers.Text = GetLanguageLabel(LanguageLabelEnum.LicenceManagementPopup_Label3);
                lblApplicationType.Text = GetLanguageLabel(LanguageLabelEnum.LicenceManagementPopup_Label4);

                Renridor.ServiceDesk.BusinessProcesses.BusinessComponent.ILicenceManager licManager = BusinessFactory.CreateService().GetLicenceManager();
                LicenseEntity licenceEntity = licManager.GetLicenceEntity();

                // Reads licence row 0, so at least one licence row is expected.
                LicenceKeyText = licenceEntity.License[0].LicenseKey;
                popup.PopupEntity = licenceEntity;

                UpdateDisplay();
            }
            else
            {
                // Request.Form returns null when no field named LicenceKeyText was posted.
                LicenceKeyText = Request.Form["LicenceKeyText"];
            }
        }

        override protected void OnInit(EventArgs e)
        {
            PopupBase popup = (PopupBase)this.Page;

            // SaveCompleted is used to reload the displayed counts after the popup finishes
            // saving.
            popup.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);
            popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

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

        #region Populate Popup event

        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            SaveData();
        }

        private void PopupBase_SaveCompleted(long lEntityID)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Reads the licence manager again on every call, so the boxes reflect what is currently
        /// stored and not the posted values.
        /// </summary>
        private void UpdateDisplay()
        {
            Renridor.ServiceDesk.BusinessProcesses.BusinessComponent.ILicenceManager licManager = BusinessFactory.CreateService().GetLicenceManager();
            LicenseEntity licenceEntity = licManager.GetLicenceEntity();

            NamedUsersTextBox.Text = licenceEntity.License[0].NamedLicences.ToString();
            ConcurentUsersTextBox.Text = licenceEntity.License[0].ConcurentLicences.ToString();
            ApplicationTypeTextBox.Text = BusinessFactory.CreateService().GetLicenceManager().LicenseType.ToString();
        }


        private void SaveData()
        {
            PopupBase popup = this.Page as PopupBase;

            // The key is trimmed before both validation and storage, so "  ABC " is checked and
            // stored as "ABC".
            string newKey = LicenceKeyText.Trim();

            if (BusinessFactory.CreateService().GetLicenceManager().IsValidLicenceKey(newKey))
            {
                // The entity is reloaded here rather than taken from PopupEntity, and only its key
                // is changed.
                LicenseEntity licenceEntity = BusinessFactory.CreateService().GetLicenceManager().GetLicenceEntity();

                licenceEntity.License[0].LicenseKey = newKey;

                popup.PrimaryKey = licenceEntity.License[0].LicenseID;
                popup.PopupEntity = licenceEntity;
                // The popup fields change only on the valid path; an invalid key leaves
                // PopupEntity and the saving flag as they were and only queues the error script.
                popup.SaveingPopupEntity = true;
            }
            else
            {
                string script = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.EditCommonPage_ErrorTitle), GetLanguageLabel(LanguageLabelEnum.LicenseKeyError), MessagePopup.PopupTypeEnum.Standard);
                popup.ClientScriptingManager.AddGlobalScriptCode(script);
            }
        }
        #endregion



    }
}
