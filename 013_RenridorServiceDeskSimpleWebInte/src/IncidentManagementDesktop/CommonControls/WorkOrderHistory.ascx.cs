/*
 * Shows a work order's history entries in a pageable, sortable grid inside a popup page. The keys
 * of those entries live in view state. On first load they come from the popup page's entity, or
 * start as an empty list. After each save, PopupBase_SaveCompleted reloads the saved work order
 * and replaces them. Display, Export and the print and export toolbar handlers all read that same
 * key list, so the grid and any exported file cover the same entries.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	public class WorkOrderHistory : ControlBase 
    {
        /// <summary>
        /// Names the single view-state slot that holds the list of history keys across postbacks.
        /// </summary>
        private enum ViewStateEnum
        {
            HistoryEntry
        }

		protected GeneralGridToolbar GGT;
		protected DataGridBase HistoryDataGridBase;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;
            
            //*****************************************************
            // Generate toolbar (right)
            StandardEditToolbarParam exportParam = new StandardEditToolbarParam();
            // ContinueExportProcess uses this same export popup name as the key for reading the
            // chosen format back from session.
            exportParam.ExportPopupName = ExportPopupNamesEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory.ToString();

            //Generate toolbar (right)
            if (null != this.GGT)
            {
                // The toolbar is generated on every request, postbacks included, and skipped when
                // GGT is null.
                GGT.Generate(GeneralGridToolbarEnum.IncidentHistory, exportParam);
            }
            //*****************************************************

			if (!IsPostBack)
			{
                // Headers are set by index, so the grid needs at least seven columns in this
                // order, or the indexer throws.
                HistoryDataGridBase.Columns[0].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_History);
                HistoryDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_WorkOrder);
                HistoryDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_Author);
                HistoryDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_UserID);
                HistoryDataGridBase.Columns[4].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_Summary);
                HistoryDataGridBase.Columns[5].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_CreatedOn);
                HistoryDataGridBase.Columns[6].HeaderText = GetLanguageLabel(LanguageLabelEnum.WebControls_HistoryEdit_ModifiedOn);

				if (null != popupBase.PopupEntity)
				{
					this.ViewState[ViewStateEnum.HistoryEntry.ToString()] = popupBase.PopupEntity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
				}
				else
				{
					this.ViewState[ViewStateEnum.HistoryEntry.ToString()] = new System.Collections.ArrayList();
				}

				// Passing no page or sort arguments shows the first page in the grid's last sort
				// order.
				Display(null, null);
			}
		}

		/// <summary>
		/// Subscribes to SaveCompleted and initializes the toolbar control before
		/// InitializeComponent wires the grid and Load handlers and base.OnInit runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
            PopupBase popupBase = this.Page as PopupBase;
            popupBase.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);

            //
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
            InitializeGeneralControl(this.GGT);
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
            this.HistoryDataGridBase.SortCommand += new DataGridSortCommandEventHandler(HistoryDataGridBase_SortCommand);
            this.HistoryDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(HistoryDataGridBase_PageIndexChanged);
            this.HistoryDataGridBase.ItemDataBound += new DataGridItemEventHandler(HistoryDataGridBase_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Binds the grid from the keys in view state, taking the page size from the page options.
        /// A page event selects its new page, and any other call returns to page 0. A sort event
        /// sets a new sort expression, and other calls reuse the last one. With no keys, an empty
        /// table is bound so the grid renders without rows.
        /// </summary>
        private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
        {
            IBusinessService bs = BusinessFactory.CreateService();
            IEntityManager historyEntityMngr = bs.CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);

			PageBase pb = this.Page as PageBase;
			this.HistoryDataGridBase.PageSize = pb.Options.NumberOfRowInWebForm;
			System.Collections.ArrayList alFind = (System.Collections.ArrayList)this.ViewState[ViewStateEnum.HistoryEntry.ToString()];

			if (0 != alFind.Count)
			{
				IEntity entity = historyEntityMngr.FindEntity(alFind);

				//get correct page
				if (null != page)
				{
					this.HistoryDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					this.HistoryDataGridBase.CurrentPageIndex = 0;
				}

				//set correct sort mode
				DataView dataView = new DataView(entity.GetTable());

				if (null != sort)
				{
					dataView.Sort = HistoryDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					dataView.Sort = HistoryDataGridBase.GetGridLastSortMode();
				}

				//set datasource
				HistoryDataGridBase.DataSource = dataView;
				HistoryDataGridBase.DataBind();
			}
			else
			{
				DataTable dataTable = new DataTable();
				DataView dataView = new DataView(dataTable);
				HistoryDataGridBase.DataSource = dataView;
				HistoryDataGridBase.DataBind();
			}
        }

        public override void OnGridToolbarExport(object sender, EventArgs e)
        {
            ContinueExportProcess();
            base.OnGridToolbarExport(sender, e);
        }

        /// <summary>
        /// Runs only when the export popup has stored data in session under this page's session ID.
        /// The stored format drives both the export and the file name; for example, a format whose
        /// extension is csv yields export.csv.
        /// </summary>
        private void ContinueExportProcess()
        {
            PageBase pageBase = (PageBase)this.Page;
            PopupDataReader popupDataReader = new PopupDataReader(pageBase.UniquePageSessionId);

            if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory.ToString()))
            {
                //read the file format
                string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

                //export data
                byte[] buffer = Export(exportFormat);

                //create filename
                string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));

                //call javascript function which will pop up a file download dialog
                AttachBufferToDownloadFrame(fileName, buffer, "../CommonDialogs/");
            }
        }

        public override void OnGridToolbarPrint(object sender, EventArgs e)
        {
            // Printing always exports as PDF and shows the result in a preview popup before the
            // base handler runs.
            byte[] buffer = Export(ExportFormatTypeEnum.PDF.ToString());
            ShowPrintPreviewPopup("../CommonDialogs/", buffer);

            base.OnGridToolbarPrint(sender, e);
        }

        /// <summary>
        /// Exports the entries named by the view-state keys with the work-order report layout,
        /// returning the bytes in the requested format.
        /// </summary>
        private byte[] Export(string format)
        {
            IBusinessService bs = BusinessFactory.CreateService();
            IEntityManager historyEntityMngr = bs.CreateEntityManager(EntityManagerEnum.WorkOrderHistoryEntityManager);

			System.Collections.ArrayList alFind = (System.Collections.ArrayList)this.ViewState[ViewStateEnum.HistoryEntry.ToString()];
			byte[] buffer = historyEntityMngr.ExportEntity(alFind, ExportReportEnum.IncidentManagementDesktop_WorkOrders, format);
			return buffer;
        }

        private void HistoryDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            Display(e, null);
        }

        private void HistoryDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            Display(null, e);
        }

        /// <summary>
        /// Runs once per bound item, applying the standard grid setup with
        /// WorkOrderHistoryEdit.aspx as the edit page and GGT as the toolbar.
        /// </summary>
        private void HistoryDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            HistoryDataGridBase.SetupStandardDataGrid("WorkOrderHistoryEdit.aspx",
                                                       "",
                                                       GGT,
                                                       e);
        }

        /// <summary>
        /// Reloads the saved work order by its ID and stores its history keys, so the grid then
        /// shows the entries held for it after the save.
        /// </summary>
        private void PopupBase_SaveCompleted(long lEntityID)
        {
            IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.WorkOrderEntityManager);
            System.Collections.ArrayList alFind = new System.Collections.ArrayList();
            alFind.Add(lEntityID);
            IEntity entity = entityManager.FindEntity(alFind);
            this.ViewState[ViewStateEnum.HistoryEntry.ToString()] = entity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);

            Display(null, null);
        }
	}
}
