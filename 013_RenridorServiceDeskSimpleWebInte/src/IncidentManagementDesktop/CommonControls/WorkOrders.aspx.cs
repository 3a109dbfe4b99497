/*
 * Configures a work order desktop grid hosted in DGDG and reacts to its events. OnInit builds the
 * grid settings, columns, date filters and assigned-view drop-down on every request, before the
 * designer wiring runs. The find box, the assigned-view drop-down and the date filters each work
 * through a FindEntityData pair of a criteria entity and a mask entity holding one work order row.
 * The grid keeps these pairs in FilterFindEntityData and GridFilterDataArrayList. The print and
 * export toolbar actions fetch work orders through a fresh FindEntityData with no rows. They turn
 * the result into report bytes for a preview popup or a download frame.
 */
using System;
using System.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls 
{
	public class WorkOrders : ControlBase
	{
        // Work Order Controls
        protected DesktopGeneralDataGrid DGDG;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
		}

		#region Web Form Designer generated code
        /// <summary>
        /// InitDesktopGeneralDataGrid runs before InitializeComponent and base.OnInit on every
        /// request, so the added columns and handlers are built again for each postback.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
        {
            InitDesktopGeneralDataGrid();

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
            this.DGDG.FireFindTextBoxEvent += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralDataGridEventHandler(this.DesktopGeneralDataGrid1_FireFindTextBoxEvent);
            this.DGDG.DesktopDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DesktopDataGridBase_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public void InitDesktopGeneralDataGrid()
		{
			// Common settings
            DGDG.NewPopupUrl = "WorkOrderEdit.aspx";    // Must be the same as PathSetupStandardDataGrid
            DGDG.PathSetupStandardDataGrid = "WorkOrderEdit.aspx";  // Must be the same as NewPopupUrl
            DGDG.FilterVisible = true;
            DGDG.FindVisible = true;
            DGDG.FindLabelText = GetLanguageLabel(LanguageLabelEnum.SubjectLabel);
            DGDG.DesktopEntityManagerEnum = BusinessEntities.EntityManagerEnum.WorkOrderEntityManager;
            DGDG.DesktopGeneralGridToolbarEnum = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbarEnum.WorkOrderDesktop;
            DGDG.FilterFindEntityData = null;
            DGDG.GridFilterDataArrayList = this.CreateFilterDataArrayList();
            DGDG.DesktopDataGridBase.EnablePreviewFrameMode = true;
            DGDG.DesktopDataGridBase.PreviewFrameURL = "WorkOrderPreviewFrame.aspx";

            DGDG.IsAssignedViewFilterVisible = true;
            // The three items are added in a fixed order, and DGDG_GridAssignedFilter reads
            // SelectedIndex 1 as assigned to me and 2 as assigned by me, so reordering them
            // changes which filter applies.
            DGDG.AssignedViewFilterDropDownList.Items.Add((new ListItem(GetLanguageLabel(LanguageLabelEnum.AllTicketsLabel))));
            DGDG.AssignedViewFilterDropDownList.Items.Add((new ListItem(GetLanguageLabel(LanguageLabelEnum.AssignedToMeLabel))));
            DGDG.AssignedViewFilterDropDownList.Items.Add((new ListItem(GetLanguageLabel(LanguageLabelEnum.AssignedByMeLabel))));
            DGDG.GridAssignedFilter += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGridFilterEventHandler(this.DGDG_GridAssignedFilter);

			// WorkOrderDataGrid 
            BoundColumn bcWorkOrderID = new BoundColumn();
            bcWorkOrderID.HeaderText = GetLanguageLabel(LanguageLabelEnum.IDLabel);
            bcWorkOrderID.DataField = "WorkOrderID";
            bcWorkOrderID.SortExpression = "WorkOrderID";
            DGDG.DesktopDataGridBase.Columns.Add(bcWorkOrderID);

            // This column gets no header or data field but occupies index 1, which puts the title
            // column at index 2, the cell DesktopDataGridBase_ItemDataBound adds the icon to.
            BoundColumn bcCustomerID = new BoundColumn();
            DGDG.DesktopDataGridBase.Columns.Add(bcCustomerID);

            BoundColumn bcWorkOrderTitle = new BoundColumn();
            bcWorkOrderTitle.HeaderText = GetLanguageLabel(LanguageLabelEnum.TitleLabel);
            bcWorkOrderTitle.DataField = "WorkOrderTitle";
            bcWorkOrderTitle.SortExpression = "WorkOrderTitle";
            DGDG.DesktopDataGridBase.Columns.Add(bcWorkOrderTitle);

            BoundColumn bcWorkOrderStatusName = new BoundColumn();
            bcWorkOrderStatusName.HeaderText = GetLanguageLabel(LanguageLabelEnum.StatusLabel);
            bcWorkOrderStatusName.DataField = "WorkOrderStatusName";
            bcWorkOrderStatusName.SortExpression = "WorkOrderStatusName";
            DGDG.DesktopDataGridBase.Columns.Add(bcWorkOrderStatusName);

            BoundColumn bcGroupName = new BoundColumn();
            bcGroupName.HeaderText = GetLanguageLabel(LanguageLabelEnum.GroupLabel);
            bcGroupName.DataField = "GroupName";
            bcGroupName.SortExpression = "GroupName";
            DGDG.DesktopDataGridBase.Columns.Add(bcGroupName);

            BoundColumn bcAssigneeName = new BoundColumn();
            bcAssigneeName.HeaderText = GetLanguageLabel(LanguageLabelEnum.AssigneeLabel);
            bcAssigneeName.DataField = "AssigneeName";
            bcAssigneeName.SortExpression = "AssigneeName";
            DGDG.DesktopDataGridBase.Columns.Add(bcAssigneeName);

            BoundColumn bcDeadline = new BoundColumn();
            bcDeadline.HeaderText = GetLanguageLabel(LanguageLabelEnum.DeadlineLabel);
            bcDeadline.DataField = "Deadline";
            bcDeadline.SortExpression = "Deadline";
            DGDG.DesktopDataGridBase.Columns.Add(bcDeadline);

            BoundColumn bcModifiedOn = new BoundColumn();
            bcModifiedOn.HeaderText = GetLanguageLabel(LanguageLabelEnum.LastModifiedLabel);
            bcModifiedOn.DataField = "ModifiedOn";
            bcModifiedOn.SortExpression = "ModifiedOn";
            DGDG.DesktopDataGridBase.Columns.Add(bcModifiedOn);

            // Rows are keyed by WorkOrderID, and the default order puts the most recently modified
            // work orders first.
            DGDG.DesktopDataGridBase.DataKeyField = "WorkOrderID";
            DGDG.DesktopDataGridBase.Sort = "ModifiedOn DESC";

            DGDG.DesktopDataGridBase.ColumnsHelper(1, 15, false);

			// Register toolbar events
			DGDG.GridToolbarPrint+=new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarPrint);
            DGDG.GridToolbarExport += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarExport);
		}

		#region FilterDataArrayList filters
		private FilterDataArrayList CreateFilterDataArrayList()
		{
			FilterDataArrayList filterDataArrayList = new FilterDataArrayList();
            // Index 0 selects the first filter added below, the yesterday one.
            filterDataArrayList.SelectedFilter = 0;

			// Relative filters keep this instant's time of day: at 10:30 on the 15th, the
			// yesterday filter gets 10:30 on the 14th; only the week and month filters are moved
			// to midnight.
			DateTime dtNow = DateTime.Now;
			// Every time-range filter below shares this mask for its ModifiedOn value, while All
			// Records pairs DateTime.MaxValue with a mask equal to DateTime.MinValue.
			DateTime dtMask = new DateTime(2, 1, 1);

			// Yesterday filter
            filterDataArrayList.Add(this.CreateFilter(dtNow.AddDays(-1), dtMask, LanguageLabelEnum.FilterYesterdayLabel));
	
			// Day before yesterday filter
            filterDataArrayList.Add(this.CreateFilter(dtNow.AddDays(-2), dtMask, LanguageLabelEnum.FilterDayBeforeYesterdayLabel));
	
			// Since the beginning of week
			int days = (int)dtNow.DayOfWeek;
			// DayOfWeek counts from Sunday as 0, so on a Wednesday days is 3 and the date moves
			// back to Sunday, while on a Sunday it stays on today; the next line clears the time
			// to midnight.
			DateTime weekBeginning = dtNow.AddDays( -days );  
			weekBeginning = new DateTime( weekBeginning.Year, weekBeginning.Month, weekBeginning.Day, 0, 0, 0, 0 );
            filterDataArrayList.Add(this.CreateFilter(weekBeginning, dtMask, LanguageLabelEnum.FilterBeginningWeekLabel));

			// Last 7 Days filter
            filterDataArrayList.Add(this.CreateFilter(dtNow.AddDays(-7), dtMask, LanguageLabelEnum.FilterLast7DaysLabel));

			// Since the beginning of month
			DateTime monthBeginning = dtNow.AddDays( -(dtNow.Day - 1) );  
			// Going back Day - 1 days lands on the first of the month, for example the 15th minus
			// 14 days, and the time is then cleared to midnight.
			monthBeginning = new DateTime( monthBeginning.Year, monthBeginning.Month, monthBeginning.Day, 0, 0, 0, 0 );
            filterDataArrayList.Add(this.CreateFilter(monthBeginning, dtMask, LanguageLabelEnum.FilterBeginningMonthLabel));

			// Last 30 Days filter
            filterDataArrayList.Add(this.CreateFilter(dtNow.AddDays(-30), dtMask, LanguageLabelEnum.FilterLast30DaysLabel));
			
			// All Records filter
            filterDataArrayList.Add(this.CreateFilter(DateTime.MaxValue, new DateTime(1, 1, 1), LanguageLabelEnum.OptionAllLabel));          

			return filterDataArrayList;
		}

        /// <summary>
        /// Builds one filter as a criteria entity and a mask entity, each with a single work order
        /// row whose values are all zero, empty or DateTime.MinValue except the last, ModifiedOn,
        /// argument; the pair is stored with the localized filter name.
        /// </summary>
        private FilterData CreateFilter(DateTime modifiedOn, DateTime modifiedOnMask, LanguageLabelEnum languageLabel)
		{	
			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(BusinessEntities.EntityManagerEnum.WorkOrderEntityManager);

			BusinessEntities.WorkOrderEntity incidentEntity = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;

            incidentEntity.AddWorkOrderRow(0, 0, "", 0, 0, DateTime.MinValue,
				0, 0, 0, "", "", DateTime.MinValue, modifiedOn);    // last modified	

			BusinessEntities.WorkOrderEntity incidentEntityMask = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;
            incidentEntityMask.AddWorkOrderRow(0, 0, "", 0, 0, DateTime.MinValue,
				0, 0, 0, "", "", DateTime.MinValue, modifiedOnMask); // last modified	

			FilterData filterData = new FilterData();

			filterData.FilterFindEntityData = new FindEntityData(incidentEntity, incidentEntityMask);
			filterData.FilterName = GetLanguageLabel(languageLabel);

			return filterData;
		}
		#endregion FilterDataArrayList filters

		/// <summary>
		/// Turns the find box text into a search: the text goes in the third field of the criteria
		/// row, and the mask row holds the Substring search type name in the same position, with
		/// every other field at zero, empty or DateTime.MinValue. The result replaces
		/// DGDG.FilterFindEntityData and is also stored as the find-box entry of the filter list
		/// under the find caption.
		/// </summary>
		private void DesktopGeneralDataGrid1_FireFindTextBoxEvent(object sender, FindTextBoxEventArgs e)
		{
            IBusinessService bs = BusinessFactory.CreateService();

            IEntityManager em = bs.CreateEntityManager(BusinessEntities.EntityManagerEnum.WorkOrderEntityManager);

            BusinessEntities.WorkOrderEntity workOrderEntity = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;
            workOrderEntity.AddWorkOrderRow(0, 0, e.ContentOfTextBox, 0, 0, DateTime.MinValue,
                0, 0, 0, "", "", DateTime.MinValue, DateTime.MinValue);    // last modified	

            BusinessEntities.WorkOrderEntity workOrderEntityMask = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;
            workOrderEntityMask.AddWorkOrderRow(0, 0, BusinessEntities.StringSearchTypeEnum.Substring.ToString(), 0, 0, DateTime.MinValue,
                0, 0, 0, "", "", DateTime.MinValue, DateTime.MinValue);    // last modified

			BusinessEntities.FindEntityData findEntityData = new BusinessEntities.FindEntityData(workOrderEntity, workOrderEntityMask);
			// Adds the title as a search field, combined with AND with the assigned filter's field.
			findEntityData.FindFilter.Add( BusinessEntities.enumFindEntity.InnerEntityOperator, BusinessEntities.enumLogicalOperator.And );

            DGDG.FilterFindEntityData = findEntityData;

            FilterData filterData = new FilterData();
            filterData.FilterFindEntityData = findEntityData;
            filterData.FilterName = GetLanguageLabel(LanguageLabelEnum.FindLabel);

            DGDG.GridFilterDataArrayList.FindTextBoxFilterData = filterData;
		}

        /// <summary>
        /// Returns an entity and a mask with no rows, built fresh rather than read from the grid,
        /// so the find text, date filter and assigned view are not part of it.
        /// </summary>
        private BusinessEntities.FindEntityData CreateDataGridFindEntity()
        {
            IBusinessService bs = BusinessFactory.CreateService();

            IEntityManager em = bs.CreateEntityManager(BusinessEntities.EntityManagerEnum.WorkOrderEntityManager);

            BusinessEntities.WorkOrderEntity workOrderEntity = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;
            BusinessEntities.WorkOrderEntity workOrderEntityMask = em.CreateEmptyEntity() as BusinessEntities.WorkOrderEntity;

            BusinessEntities.FindEntityData findEntityData = new BusinessEntities.FindEntityData();
            findEntityData.Entity = workOrderEntity;
            findEntityData.EntityMask = workOrderEntityMask;
            return findEntityData;
        }

        /// <summary>
        /// Runs FindEntity with that empty pair, then asks the same manager to export the found
        /// entity, by its ID, as the work orders report in the given format, returning the raw
        /// bytes.
        /// </summary>
        private byte[] Export(string format)
        {
            BusinessEntities.FindEntityData findEntityData = CreateDataGridFindEntity();

            IBusinessService bs = BusinessFactory.CreateService();
            IEntityManager em = bs.CreateEntityManager(BusinessEntities.EntityManagerEnum.WorkOrderEntityManager);
            BusinessEntities.IEntity entity = em.FindEntity(findEntityData);
            byte[] output = em.ExportEntity(entity.GetEntityID(), BusinessEntities.ExportReportEnum.IncidentManagementDesktop_WorkOrders, format);
            return output;
        }

        /// <summary>
        /// Acts only when LoadDataFromSession finds stored popup data for this page's
        /// UniquePageSessionId under the work orders export name; the stored format picks both the
        /// report format and the extension of the download name, for example
        /// export.&lt;extension&gt;.
        /// </summary>
        private void ContinueExportProcess()
        {
            PopupDataReader popupDataReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
            if (popupDataReader.LoadDataFromSession(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportPopupNamesEnum.IncidentManagementDesktop_WorkOrders.ToString()))
            {
                string format = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
                byte[] output = Export(format);
                string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
                AttachBufferToDownloadFrame(fileName, output, "../CommonDialogs/");
            }
        }

        #region Grid toolbar events

        /// <summary>
        /// Print always exports as PDF and hands the bytes to the print preview popup.
        /// </summary>
        public void OnDataGridToolbarPrint(Object sender, EventArgs e)
        {
            byte[] output = Export(BusinessEntities.ExportFormatTypeEnum.PDF.ToString());
            ShowPrintPreviewPopup("../CommonDialogs/", output);
        }

        /// <summary>
        /// Any export choice already stored in session is processed first, then the base toolbar
        /// export handler runs.
        /// </summary>
        public void OnDataGridToolbarExport(Object sender, EventArgs e)
        {
            ContinueExportProcess();
            base.OnGridToolbarExport(sender, e);
        }

        #endregion Grid toolbar events

        // Work Order datagrid item bound
        private void DesktopDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and pager rows are skipped, and no icon is added while the grid has
            // no data keys.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                if (this.DGDG.DesktopDataGridBase.DataKeys.Count > 0)
                {   // set icon for these items
                    Image icon = new Image();
                    icon.ImageUrl = "../Images/wog.gif";
                    e.Item.Cells[2].Controls.Add(icon);
                }
            }
            return;
        }

        /// <summary>
        /// Rewrites the assignee and creator fields of the first row of the find entity and its
        /// mask in place: all four are reset to 0 for the all tickets view, then one pair is set
        /// from the selection. With logged user ID 42 and index 1, the entity row gets AssigneeID
        /// 42 and the mask AssigneeID 1, while CreatedByUserID stays 0 in both.
        /// </summary>
        private void DGDG_GridAssignedFilter(Object sender, BusinessEntities.FindEntityData findEntityData)
        {
            // Without a row there is nothing to rewrite, and indexing WorkOrder[0] below would
            // fail.
            if (findEntityData.Entity.GetTable().Rows.Count == 0) return;

            BusinessEntities.WorkOrderEntity tempEntity = (BusinessEntities.WorkOrderEntity)findEntityData.Entity as BusinessEntities.WorkOrderEntity;
            // 0 - All tickets
            tempEntity.WorkOrder[0].AssigneeID = 0;
            tempEntity.WorkOrder[0].CreatedByUserID = 0;

            BusinessEntities.WorkOrderEntity tempEntityMask = (BusinessEntities.WorkOrderEntity)findEntityData.EntityMask as BusinessEntities.WorkOrderEntity;
            tempEntityMask.WorkOrder[0].AssigneeID = 0;
            tempEntityMask.WorkOrder[0].CreatedByUserID = 0;

            // 1 - Assigned to me
            if (DGDG.AssignedViewFilterDropDownList.SelectedIndex == 1)
            {	// Assigned to me
                tempEntity.WorkOrder[0].AssigneeID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
                tempEntityMask.WorkOrder[0].AssigneeID = 1;
            }
            else    // 2 - Assigned by me
                if (DGDG.AssignedViewFilterDropDownList.SelectedIndex == 2)
                {   // Assigned by me
                    tempEntity.WorkOrder[0].CreatedByUserID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
                    tempEntityMask.WorkOrder[0].CreatedByUserID = 1;
                }
        }
	}
}
