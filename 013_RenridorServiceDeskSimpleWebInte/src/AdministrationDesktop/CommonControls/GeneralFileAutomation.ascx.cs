/*
 * Hosts one popup tab that edits the XML file automation directory option and exports or prints a
 * group record for the popup. On first load it fills the two labels, reads every options row and
 * copies the one whose ID is the directory option into the text box. On every request it
 * subscribes to the host popup's save, export and print events. Saving adds a row holding the text
 * box value to the popup's shared PopupEntity and writes nothing itself. Export and Print both go
 * through Export, which finds the group by the popup's PrimaryKey and returns the report bytes in
 * the requested format.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using JaltaZo;
    using System;
    using System.Collections;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Summary description for GeneralFileAutomation.
    /// </summary>
    public class GeneralFileAutomation : ControlBase
    {
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.TextBox XMLFileAutomationTextBox;

        #region EventHandler

        /// <summary>
        /// Events are wired on every request, before the postback check, because handlers added in
        /// one request are not kept for the next.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            InitializeEvents();

            if (!this.IsPostBack)
            {
                Label24.Text = GetLanguageLabel(LanguageLabelEnum.PopupGeneralPage_Label10);
                Label25.Text = GetLanguageLabel(LanguageLabelEnum.PopupGeneralPage_Label11);

                //fill the time to auto save file form options table
                //get the business service
                IBusinessService bService = BusinessFactory.CreateService();

                //get the options manager component
                IEntityManager oEntityManager = bService.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);

                //build the find entity and its mask
                OptionsEntity optionEntityMask = (OptionsEntity)oEntityManager.CreateEmptyEntity();
                // The signature and the mask each hold one blank options row, and the result is
                // scanned below for the directory option instead of being filtered by ID.
                optionEntityMask.AddOptionsRow(0, "", "");
                OptionsEntity optionSignatureEmpty = (OptionsEntity)oEntityManager.CreateEmptyEntity();
                optionSignatureEmpty.AddOptionsRow(0, "", "");
                FindEntityData findData = new FindEntityData(optionSignatureEmpty, optionEntityMask);

                OptionsEntity optionEntity = (OptionsEntity)oEntityManager.FindEntity(findData);
                // If several rows carry the directory ID the last one wins, and if none does the
                // text box is left as it was.
                foreach (OptionDataSet.OptionsRow row in optionEntity.Options.Rows)
                {
                    if ((long)OptionsEntityEnum.XmlFileAutomationDirectory == row.OptionID)
                    {
                        XMLFileAutomationTextBox.Text = row.OptionValue;
                    }
                }
            }
        }

        #endregion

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

        #region Popup event

        private void InitializeEvents()
        {
            // This direct cast throws InvalidCastException if the control is placed on a page that
            // is not a PopupBase.
            PopupBase popup = (PopupBase)this.Page;

            popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
            popup.ExportData += new PopupBaseEventHandler(PopupBase_ExportData);
            popup.PrintData += new PopupBaseEventHandler(PopupBase_PrintData);
        }

        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            SaveData();
        }

        private void PopupBase_ExportData(object sender, EventArgs e)
        {
            ContinueExportProcess();
        }

        private void PopupBase_PrintData(object sender, System.EventArgs e)
        {
            Print();
        }

        #endregion

        #region Main function

        /// <summary>
        /// Only appends a row to the entity owned by the popup page; if PopupEntity is not an
        /// OptionsEntity the as-cast yields null and AddOptionsRow throws.
        /// </summary>
        private void SaveData()
        {
            PopupBase popup = this.Page as PopupBase;
            OptionsEntity optionEntity = popup.PopupEntity as OptionsEntity;

            optionEntity.AddOptionsRow((long)OptionsEntityEnum.XmlFileAutomationDirectory, "", XMLFileAutomationTextBox.Text.ToString());
        }


        /// <summary>
        /// Wraps the single popup PrimaryKey in a list to load the group, pairs it with a one-row
        /// group mask built from 1 and "False", and asks the entity manager for the fixed
        /// group-edit report in the given format.
        /// </summary>
        private byte[] Export(string format)
        {
            PopupBase popup = (PopupBase)this.Page;

            //get a component objects
            IBusinessService bService = BusinessFactory.CreateService();
            IEntityManager oEntityManager = bService.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
            ArrayList primaryKeys = new ArrayList();
            primaryKeys.Add(popup.PrimaryKey);
            IEntity oEntity = oEntityManager.FindEntity(primaryKeys);

            GroupEntity addonfield = (GroupEntity)oEntityManager.CreateEmptyEntity();
            addonfield.AddGroupsRow(1, false.ToString());

            //initialize the objects
            FindEntityData findData = new FindEntityData();
            findData.Entity = oEntity;
            findData.EntityMask = addonfield;

            byte[] exportFile;

            //export in the requested format
            exportFile = oEntityManager.ExportEntity(findData, ExportReportEnum.AdministrationDesktop_GroupEdit_General, format);

            return exportFile;
        }


        /// <summary>
        /// Does nothing unless the session holds export data under the group-edit export popup name
        /// for this page's session ID.
        /// </summary>
        private void ContinueExportProcess()
        {
            PopupDataReader popupDataReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
            if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString()))
            {
                // The same format string picks the export and the file extension, so a format
                // whose extension is pdf yields the download name "export.pdf".
                string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

                byte[] exportFile = Export(exportFormat);
                // export.your extension ex: export.pdf or export.xls or export.doc or export.rtf
                string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));

                AttachBufferToDownloadFrame(fileName, exportFile, "../CommonDialogs/");
            }
        }

        /// <summary>
        /// Print in "Preview" mode
        /// </summary>
        private void Print()
        {
            byte[] exportFile;

            // Printing always exports as PDF and then shows those bytes in the preview popup.
            exportFile = this.Export(ExportFormatTypeEnum.PDF.ToString());

            ShowPrintPreviewPopup("../CommonDialogs/", exportFile);
        }
        #endregion

    }
}
