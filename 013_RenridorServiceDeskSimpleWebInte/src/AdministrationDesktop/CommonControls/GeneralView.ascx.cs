/*
 * Shows and edits general administration options, such as grid row counts, popup sizes and a
 * welcome message. On the first request it fills the localized captions and copies each stored
 * options row into the text box for that numeric option ID. Saving packs the same text boxes back
 * into an options entity under the same IDs and hands it to the host page rather than writing it
 * to the store here. During init the control subscribes to the host page's save, export and print
 * events, so it only works on a page that is a PopupBase. Export and print both use Export, which
 * returns a report buffer that is then offered for download or shown in a print preview.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Infragistics.WebUI.UltraWebChart;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Microsoft.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class GeneralView : ControlBase
    {
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.Label Label27;
        protected System.Web.UI.WebControls.TextBox Textbox20;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.WebControls.Label Label22;
        protected System.Web.UI.WebControls.Label Label28;
        protected System.Web.UI.WebControls.TextBox Textbox21;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.WebControls.TextBox DesktopGridNumberOfRowsTextbox;
        protected System.Web.UI.WebControls.TextBox PopupWebFormSizeXTextbox;
        protected System.Web.UI.WebControls.TextBox PopupWebFormSizeYTextbox;
        protected System.Web.UI.WebControls.TextBox PopupWebFormGridNumberOfRowsTextbox;
        protected System.Web.UI.WebControls.TextBox PopupFindWebFormSizeYTextbox;
        protected System.Web.UI.WebControls.TextBox PopupFindWebFormGridNumberOfRowsTextbox;
        protected System.Web.UI.WebControls.TextBox PopupFindWebFormSizeXTextbox;
        protected System.Web.UI.WebControls.Label WelcomeMessageLabel;
        protected System.Web.UI.WebControls.TextBox WelcomeMessageTextBox;

        /// <summary>
        /// Runs only on the first request, so text the user typed is not overwritten by stored
        /// values when the page posts back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                Label24.Text = this.GetLanguageLabel(LanguageLabelEnum.AdministratonDesktopGeneralViewDesktopGridLabel);
                Label25.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewNumberOfRowLabel);
                Label27.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewNumberOfRowLabel);
                Label28.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewNumberOfRowLabel);
                Label1.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewTablesHeightLabel);
                Label19.Text = Label22.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewDesktopFindLabel);
                Label20.Text = Label23.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewWidthLabel);
                Label21.Text = this.GetLanguageLabel(LanguageLabelEnum.GeneralViewHeightLabel);
                WelcomeMessageLabel.Text = GetLanguageLabel(LanguageLabelEnum.AdministratorDesktopGeneralViewWelcomeMessageLabel);

                IBusinessService unitOfWork = BusinessFactory.CreateService();
                IEntityManager serviceManagementEntityManager = unitOfWork.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
                // The options query is built from a query entity and a mask of the same shape,
                // each holding one placeholder row (0, "", ""); the rows that come back are then
                // walked one by one.
                OptionsEntity optionsMask = (OptionsEntity)serviceManagementEntityManager.CreateEmptyEntity();
                optionsMask.AddOptionsRow(0, "", "");
                OptionsEntity options = (OptionsEntity)serviceManagementEntityManager.CreateEmptyEntity();
                options.AddOptionsRow(0, "", "");
                FindEntityData findData = new FindEntityData(options, optionsMask);
                OptionsEntity optionsResult = (OptionsEntity)serviceManagementEntityManager.FindEntity(findData);
                foreach (OptionDataSet.OptionsRow row in optionsResult.Options.Rows)
                {
                    // Maps option IDs to boxes: 1 desktop grid rows, 2 popup grid rows, 3 popup
                    // find grid rows, 4 and 5 popup width and height, 6 and 7 popup find width and
                    // height, 16 welcome message. Any other ID is ignored, and a box whose ID is
                    // not returned keeps its markup text. These IDs must match the ones written in
                    // SaveData.
                    switch ((Int32)row.OptionID)
                    {
                        case 1: DesktopGridNumberOfRowsTextbox.Text = row.OptionValue; break;
                        case 2: PopupWebFormGridNumberOfRowsTextbox.Text = row.OptionValue; break;
                        case 3: PopupFindWebFormGridNumberOfRowsTextbox.Text = row.OptionValue; break;
                        case 4: PopupWebFormSizeXTextbox.Text = row.OptionValue; break;
                        case 5: PopupWebFormSizeYTextbox.Text = row.OptionValue; break;
                        case 6: PopupFindWebFormSizeXTextbox.Text = row.OptionValue; break;
                        case 7: PopupFindWebFormSizeYTextbox.Text = row.OptionValue; break;
                        case 16: WelcomeMessageTextBox.Text = row.OptionValue; break;
                        default: break;
                    }
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Handlers are attached before base.OnInit runs, so they are in place before any host
            // page event can fire.
            InitializeEvents();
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

        private void InitializeEvents()
        {
            // This direct cast throws InvalidCastException if the control is placed on a page that
            // is not a PopupBase.
            PopupBase popupBase = (PopupBase)this.Page;
            popupBase.SaveData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_SaveData);
            popupBase.ExportData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_ExportData);
            popupBase.PrintData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_PrintData);
        }

        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            this.SaveData();
        }

        private void PopupBase_ExportData(object sender, EventArgs e)
        {
            this.ContinueExportProcess();
        }

        private void PopupBase_PrintData(object sender, EventArgs e)
        {
            this.Print();
        }

        /// <summary>
        /// Writes one row per text box, using the same option IDs that Page_Load reads. The values
        /// are passed as raw strings, with no number check in this method.
        /// </summary>
        private void SaveData()
        {
            PopupBase popupBase = this.Page as PopupBase;

            IBusinessService unitOfWork = BusinessFactory.CreateService();
            IEntityManager optionManager = unitOfWork.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
            OptionsEntity optionsEntity = optionManager.CreateEmptyEntity() as OptionsEntity;
            optionsEntity.AddOptionsRow(1, "", this.DesktopGridNumberOfRowsTextbox.Text);
            optionsEntity.AddOptionsRow(4, "", this.PopupWebFormSizeXTextbox.Text);
            optionsEntity.AddOptionsRow(5, "", this.PopupWebFormSizeYTextbox.Text);
            optionsEntity.AddOptionsRow(2, "", this.PopupWebFormGridNumberOfRowsTextbox.Text);
            optionsEntity.AddOptionsRow(6, "", this.PopupFindWebFormSizeXTextbox.Text);
            optionsEntity.AddOptionsRow(7, "", this.PopupFindWebFormSizeYTextbox.Text);
            optionsEntity.AddOptionsRow(3, "", this.PopupFindWebFormGridNumberOfRowsTextbox.Text);
            optionsEntity.AddOptionsRow(16, "", this.WelcomeMessageTextBox.Text);
            // The page receives the entity through PopupEntity, with PrimaryKey set to -1 and
            // SaveingPopupEntity set to true.
            popupBase.PrimaryKey = -1;
            popupBase.PopupEntity = optionsEntity;
            popupBase.SaveingPopupEntity = true;
        }

        /// <summary>
        /// Loads the entity whose key is the page's current PrimaryKey through the group entity
        /// manager. It builds a mask with one group row and asks that manager for the group-edit
        /// general report in the requested format, then returns the raw bytes.
        /// </summary>
        private byte[] Export(string format)
        {
            PopupBase popupBase = (PopupBase)this.Page;

            IBusinessService unitOfWork = BusinessFactory.CreateService();
            IEntityManager entityManager = unitOfWork.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
            ArrayList primaryKeyArrayList = new ArrayList();
            primaryKeyArrayList.Add(popupBase.PrimaryKey);
            IEntity entity = entityManager.FindEntity(primaryKeyArrayList);
            GroupEntity entityMask = (GroupEntity)entityManager.CreateEmptyEntity();
            entityMask.AddGroupsRow(1, bool.FalseString);
            FindEntityData findData = new FindEntityData();
            findData.Entity = entity;
            findData.EntityMask = entityMask;
            byte[] returnBuffer = entityManager.ExportEntity(findData, ExportReportEnum.AdministrationDesktop_GroupEdit_General, format);
            return returnBuffer;
        }

        private void ContinueExportProcess()
        {
            // Export data is read from the session using this page's unique session ID and the
            // group-edit export popup name.
            PopupDataReader popupDataReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
            // If no data is stored under that name, nothing is exported and no download is
            // attached.
            if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit.ToString()))
            {
                string format = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
                byte[] bufer = this.Export(format);
                // The same format string selects both the report format and the file extension.
                // For example, if the helper returns "pdf", the file is named export.pdf.
                string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
                this.AttachBufferToDownloadFrame(filename, bufer, Util.GetSimpleWebInterfaceRelativeDesktopLocation + "CommonDialogs/");
            }
        }

        private void Print()
        {
            // Print always renders as PDF, whatever the export format, and opens the preview from
            // the common dialogs folder.
            byte[] bufer = this.Export(ExportFormatTypeEnum.PDF.ToString());
            this.ShowPrintPreviewPopup(Util.GetSimpleWebInterfaceRelativeDesktopLocation + "CommonDialogs/", bufer);
        }
    }
}
