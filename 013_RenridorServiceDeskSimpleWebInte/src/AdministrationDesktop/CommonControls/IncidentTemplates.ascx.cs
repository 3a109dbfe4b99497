/*
 * An administration user control that sets up a shared general data grid to list incident
 * templates in a single name column, keyed by template ID, and handles the grid toolbar's print
 * and export events. Both print and export build a find request from two empty incident template
 * entities, look up the result through the incident template entity manager and export it to a
 * byte buffer in a given format. Print renders HTML 4.0 into a print preview popup. Export takes
 * the format chosen in the export popup from session data and sends the file to a download frame.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using skmMenu;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls {
    /// <summary>
    /// This control provides the IncidentTemplates feature for the administration application
    /// </summary>
    public class IncidentTemplates : ControlBase {
        #region Initialization

        /// <summary>
        /// The grid declared in the markup; listing, toolbar and edit popups for incident templates
        /// are all configured on it.
        /// </summary>
        protected DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;

        private void Page_Load(object sender, System.EventArgs e) {
        }

        protected override void OnInit(EventArgs e) {
            // The grid is configured here in OnInit, ahead of Load, so its column and toolbar
            // handlers are in place before any postback event is raised.
            InitDesktopGeneralDataGrid();

            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Both the new-item popup and the standard row setup point at the same edit page. Filter
        /// and find are hidden, and the entity manager and toolbar layout are chosen before the
        /// name column is added.
        /// </summary>
        public void InitDesktopGeneralDataGrid() {
            this.PageViewDesktopGeneralDataGrid.NewPopupUrl = "../AdministrationDesktop/IncidentTemplateEdit.aspx";
            this.PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid = "../AdministrationDesktop/IncidentTemplateEdit.aspx";
            this.PageViewDesktopGeneralDataGrid.FilterVisible = false;
            this.PageViewDesktopGeneralDataGrid.FindVisible = false;
            PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum = EntityManagerEnum.IncidentTemplateEntityManager;
            PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.TemplatesIncidentDesktop;

            BoundColumn bc1 = new BoundColumn();
            bc1.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentTemplateNameCL);
            bc1.DataField = "IncidentTemplateName";
            // The sort expression equals the data field, so sorting this column sorts by template
            // name.
            bc1.SortExpression = "IncidentTemplateName";
            PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(bc1);
            // Each row is keyed by its template ID, which the grid exposes through its DataKeys.
            PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField = "IncidentTemplateID";

            // Print and export are the toolbar events this control handles itself.
            PageViewDesktopGeneralDataGrid.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(OnDataGridToolbarPrint);
            PageViewDesktopGeneralDataGrid.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnDataGridToolbarExport);
        }
        #endregion

        #region General

        /// <summary>
        /// Both the entity and its mask come straight from CreateEmptyEntity, and neither gets any
        /// field set here.
        /// </summary>
        private FindEntityData CreateDataGridFindEntity() {
            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

            IncidentTemplateEntity entity = (IncidentTemplateEntity)manager.CreateEmptyEntity();
            IncidentTemplateEntity entityEntityMask = (IncidentTemplateEntity)manager.CreateEmptyEntity();

            FindEntityData ret = new FindEntityData();
            ret.Entity = entity;
            ret.EntityMask = entityEntityMask;
            return ret;
        }
        #endregion

        #region Export

        /// <summary>
        /// Runs the find, then passes only the found entity's ID to ExportEntity under the incident
        /// templates report, returning the manager's raw bytes for the requested format.
        /// </summary>
        private byte[] Export(string format) {
            FindEntityData findData = CreateDataGridFindEntity();

            IEntity entity = null;

            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

            entity = manager.FindEntity(findData);
            byte[] buff = manager.ExportEntity(entity.GetEntityID(),
                                                    ExportReportEnum.AdministrationDesktop_IncidentTemplates,
                                                    format);
            return buff;
        }

        /// <summary>
        /// Reads what the export popup stored in session under this page's unique session ID and
        /// the incident templates export name; if nothing loads, no export happens.
        /// </summary>
        private void ContinueExportProcess() {
            PopupDataReader popup = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
            if (popup.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentTemplates.ToString())) {
                string format = (string)popup.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
                byte[] retBuffer = Export(format);
                // The extension comes from ExportHelper for the stored format, so an extension of
                // "pdf" gives the name "export.pdf".
                string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));

                AttachBufferToDownloadFrame(fileName, retBuffer, PopupBase.CommonDialogsPath);
            }
        }
        #endregion

        #region Event Handlers

        public void OnDataGridToolbarPrint(object sender, EventArgs e) {
            // Print needs no session data: it always exports in HTML 4.0 and shows those bytes in
            // the preview.
            byte[] buff = Export(ExportFormatTypeEnum.HTML40.ToString());
            ShowPrintPreviewPopup(PopupBase.CommonDialogsPath, buff);
        }

        public void OnDataGridToolbarExport(object sender, EventArgs e) {
            // Any pending export is finished before the base toolbar handler runs.
            ContinueExportProcess();
            base.OnGridToolbarExport(sender, e);
        }

        #endregion
    }
}
