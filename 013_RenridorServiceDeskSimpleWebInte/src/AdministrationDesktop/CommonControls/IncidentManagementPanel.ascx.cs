namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	/// <summary>
	/// Tabbed admin panel with three grids: categories, origins and closure classifications. Each
	/// grid has its own print and export handlers.
	/// </summary>
	public class IncidentManagementPanel : ControlBase
	{
		#region aspx controls
		/// <summary>
		/// The tab item order must match the MultiPage page order and the grid numbering 2, 3, 4.
		/// The labels below are set by index 0, 1, 2.
		/// </summary>
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;

		protected DesktopGeneralDataGrid DesktopGeneralDataGrid2;
		protected DesktopGeneralDataGrid DesktopGeneralDataGrid3;
		protected DesktopGeneralDataGrid DesktopGeneralDataGrid4;
		#endregion

		/// <summary>
		/// Handles the Page control's Load event, which occurs when the page is loaded.
		/// </summary>
		/// <param name="sender">
		/// The sender to the Page control.
		/// </param>
		/// <param name="e">
		/// The event arguments that are passed.
		/// </param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup tabstrip configuration.
			SetupTabStrip(TabStrip);

			// Put here all code dependent from IsPostBack == false property.
			if (!IsPostBack)
			{
				// Init heading labels.
				TabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.IncidentCategory);
				// Index 1 is the origin tab and index 2 is the closure classification tab.
				// Reordering the tabs in markup means these indexes have to change too.
				TabStrip.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.IncidentOrigin);
				TabStrip.Items[2].Text = GetLanguageLabel(LanguageLabelEnum.IncidentClosureClassification);
			}
		}

		#region OnInit
		/// <summary>
		/// Handles the raising the Init event. The Init event initializes the page framework.
		/// </summary>
		/// <param name="e">
		/// An EventArgs that contains the event data.
		/// </param>
		protected override void OnInit( System.EventArgs e )
		{
			// Initialize static properties of common data grid 
			InitDesktopGeneralDataGrid();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			// Call the base class Init method.
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// Bind to Page Load event.
			Load += new EventHandler(Page_Load);
		}

		/// <summary>
		/// Initialize static properties of the Desktop Data Grids
		/// </summary>
		public void InitDesktopGeneralDataGrid()
		{
			// Init IncidentCategory data grid
			DesktopGeneralDataGrid2.NewPopupUrl = "../AdministrationDesktop/IncidentCategoryEdit.aspx";
			// This grid setup runs in OnInit, before InitializeComponent and base.OnInit. That way
			// the columns and handlers exist before view state and postback events are processed.
			// Added columns are not kept between requests, so this must run on every request.
			DesktopGeneralDataGrid2.PathSetupStandardDataGrid = "IncidentCategoryEdit.aspx";
			// Filter and find are hidden, so each grid always lists every row. The export helpers
			// below likewise search with empty masks.
			DesktopGeneralDataGrid2.FilterVisible = false;
			DesktopGeneralDataGrid2.FindVisible = false;
			DesktopGeneralDataGrid2.DesktopEntityManagerEnum = EntityManagerEnum.IncidentCategoryEntityManager;
			DesktopGeneralDataGrid2.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.IncidentCategory;

			BoundColumn boundColumn21 = new BoundColumn();
			boundColumn21.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentCategoryName);
			boundColumn21.DataField = "IncidentCategoryName";
			boundColumn21.SortExpression = "IncidentCategoryName";
			// Columns are appended in order: name first, then Active. DataField and SortExpression
			// must match the entity's column names exactly.
			DesktopGeneralDataGrid2.DesktopDataGridBase.Columns.Add(boundColumn21);

			boundColumn21 = new BoundColumn();
			boundColumn21.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentActive);
			boundColumn21.DataField = "Active";
			boundColumn21.SortExpression = "Active";
			DesktopGeneralDataGrid2.DesktopDataGridBase.Columns.Add(boundColumn21);

			// DataKeyField must be the entity's key column so the edit popup can open the row the
			// user selected.
			DesktopGeneralDataGrid2.DesktopDataGridBase.DataKeyField = "IncidentCategoryID";
			// Bind to GridToolbar events Print/Export.
			DesktopGeneralDataGrid2.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(OnIncidentCategoryDataGridToolbarPrint);
			// Print and export come from the grid toolbar and are routed to the handlers for this
			// grid's entity type.
			DesktopGeneralDataGrid2.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnIncidentCategoryDataGridToolbarExport);

			// Init IncidentOrigin data grid
			DesktopGeneralDataGrid3.NewPopupUrl = "../AdministrationDesktop/IncidentOriginEdit.aspx";
			// Same setup as the category grid, for incident origins.
			DesktopGeneralDataGrid3.PathSetupStandardDataGrid = "IncidentOriginEdit.aspx";
			DesktopGeneralDataGrid3.FilterVisible = false;
			DesktopGeneralDataGrid3.FindVisible = false;
			DesktopGeneralDataGrid3.DesktopEntityManagerEnum = EntityManagerEnum.IncidentOriginEntityManager;
			DesktopGeneralDataGrid3.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.IncidentOrigin;

			BoundColumn boundColumn31 = new BoundColumn();
			boundColumn31.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentOriginName);
			boundColumn31.DataField = "IncidentOriginName";
			boundColumn31.SortExpression = "IncidentOriginName";
			DesktopGeneralDataGrid3.DesktopDataGridBase.Columns.Add(boundColumn31);

			boundColumn31 = new BoundColumn();
			boundColumn31.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentActive);
			boundColumn31.DataField = "Active";
			boundColumn31.SortExpression = "Active";
			DesktopGeneralDataGrid3.DesktopDataGridBase.Columns.Add(boundColumn31);

			DesktopGeneralDataGrid3.DesktopDataGridBase.DataKeyField = "IncidentOriginID";
			// Bind to GridToolbar events Print/Export.
			DesktopGeneralDataGrid3.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(OnIncidentOriginDataGridToolbarPrint);
			DesktopGeneralDataGrid3.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnIncidentOriginDataGridToolbarExport);

			// Init IncidentClosureClassification data grid
			DesktopGeneralDataGrid4.NewPopupUrl = "../AdministrationDesktop/IncidentClousureClasificationEdit.aspx";
			// Same setup again, for closure classifications. The page names keep the
			// "Clousure/Clasification" spelling, so the URLs must match the .aspx files exactly.
			DesktopGeneralDataGrid4.PathSetupStandardDataGrid = "IncidentClousureClasificationEdit.aspx";
			DesktopGeneralDataGrid4.FilterVisible = false;
			DesktopGeneralDataGrid4.FindVisible = false;
			DesktopGeneralDataGrid4.DesktopEntityManagerEnum = EntityManagerEnum.ClosureClassificationEntityManager;
			DesktopGeneralDataGrid4.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.IncidentClosureClassification;

			BoundColumn boundColumn41 = new BoundColumn();
			boundColumn41.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentClosureClassificationName);
			boundColumn41.DataField = "ClosureClassificationName";
			boundColumn41.SortExpression = "ClosureClassificationName";
			DesktopGeneralDataGrid4.DesktopDataGridBase.Columns.Add(boundColumn41);

			boundColumn41 = new BoundColumn();
			boundColumn41.HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentActive);
			boundColumn41.DataField = "Active";
			boundColumn41.SortExpression = "Active";
			DesktopGeneralDataGrid4.DesktopDataGridBase.Columns.Add(boundColumn41);

			DesktopGeneralDataGrid4.DesktopDataGridBase.DataKeyField = "ClosureClassificationID";
			// Bind to GridToolbar events Print/Export.
			DesktopGeneralDataGrid4.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(OnIncidentClosureClassificationDataGridToolbarPrint);
			DesktopGeneralDataGrid4.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnIncidentClosureClassificationDataGridToolbarExport);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Incident status has no grid on this panel. This helper, and the status export and print
		/// members, are not bound to any toolbar event here.
		/// </summary>
		private FindEntityData CreateIncidentStatusDataGridFindEntity()
		{
			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);

			// Create an empty entity.
			IncidentStatusEntity incidentStatusEntity = (IncidentStatusEntity)entityManager.CreateEmptyEntity();
			// Create an auxiliary empty clone to serve as mask.
			IncidentStatusEntity clonedIncidentStatusEntity = (IncidentStatusEntity)entityManager.CreateEmptyEntity();

			// Entity and mask are both empty, so the search applies no restriction and returns all
			// rows.
			FindEntityData findData = new FindEntityData();		
			findData.Entity = incidentStatusEntity;
			findData.EntityMask = clonedIncidentStatusEntity;

			return findData;
		}

		private FindEntityData CreateIncidentCategoryDataGridFindEntity()
		{
			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentCategoryEntityManager);

			// Create an empty entity.
			IncidentCategoryEntity incidentCategoryEntity = (IncidentCategoryEntity)entityManager.CreateEmptyEntity();
			// The second empty entity is passed as the mask, the same way as in the status helper.
			IncidentCategoryEntity clonedIncidentCategoryEntity = (IncidentCategoryEntity)entityManager.CreateEmptyEntity();

			FindEntityData findData = new FindEntityData();		
			findData.Entity = incidentCategoryEntity;
			findData.EntityMask = clonedIncidentCategoryEntity;

			return findData;
		}

		private FindEntityData CreateIncidentOriginDataGridFindEntity()
		{
			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);

			// Create an empty entity.
			IncidentOriginEntity incidentOriginEntity = (IncidentOriginEntity)entityManager.CreateEmptyEntity();
			IncidentOriginEntity clonedIncidentOriginEntity = (IncidentOriginEntity)entityManager.CreateEmptyEntity();

			FindEntityData findData = new FindEntityData();		
			findData.Entity = incidentOriginEntity;
			findData.EntityMask = clonedIncidentOriginEntity;

			return findData;
		}

		private FindEntityData CreateIncidentClosureClassificationDataGridFindEntity()
		{
			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);

			// Create an empty entity.
			ClosureClassificationEntity closureClassificationEntity = (ClosureClassificationEntity)entityManager.CreateEmptyEntity();
			ClosureClassificationEntity clonedClosureClassificationEntity = (ClosureClassificationEntity)entityManager.CreateEmptyEntity();

			FindEntityData findData = new FindEntityData();		
			findData.Entity = closureClassificationEntity;
			findData.EntityMask = clonedClosureClassificationEntity;

			return findData;
		}

		private byte[] IncidentStatusExport(string format)
		{
			// Get find entity data.
			FindEntityData findData = CreateIncidentStatusDataGridFindEntity();

			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentStatusEntityManager);

			// Find entity.
			IEntity entity = entityManager.FindEntity(findData);
			
			// The entity found is exported by its id. If FindEntity returns null, calling
			// GetEntityID throws.
			byte[] buffer = entityManager.ExportEntity(entity.GetEntityID(), 
				ExportReportEnum.AdministrationDesktop_IncidentData_IncidentStatus, format);

			return buffer;
		}

		private byte[] IncidentCategoryExport(string format)
		{
			// Get find entity data.
			FindEntityData findData = CreateIncidentCategoryDataGridFindEntity();

			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentCategoryEntityManager);

			// Find entity.
			IEntity entity = entityManager.FindEntity(findData);
			
			// Same find-then-export pattern as the status export, using the category report.
			byte[] buffer = entityManager.ExportEntity(entity.GetEntityID(), 
				ExportReportEnum.AdministrationDesktop_IncidentData_IncidentCategory, format);

			return buffer;
		}

		private byte[] IncidentOriginExport(string format)
		{
			// Get find entity data.
			FindEntityData findData = CreateIncidentOriginDataGridFindEntity();

			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentOriginEntityManager);

			// Find entity.
			IEntity entity = entityManager.FindEntity(findData);
			
			// Same find-then-export pattern as the status export, using the origin report.
			byte[] buffer = entityManager.ExportEntity(entity.GetEntityID(), 
				ExportReportEnum.AdministrationDesktop_IncidentData_IncidentOrigin, format);

			return buffer;
		}

		private byte[] IncidentClosureClassificationExport(string format)
		{
			// Get find entity data.
			FindEntityData findData = CreateIncidentClosureClassificationDataGridFindEntity();

			// Create entity manager.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ClosureClassificationEntityManager);

			// Find entity.
			IEntity entity = entityManager.FindEntity(findData);
			
			// Same find-then-export pattern as the status export, using the closure classification
			// report.
			byte[] buffer = entityManager.ExportEntity(entity.GetEntityID(), 
				ExportReportEnum.AdministrationDesktop_IncidentData_IncidentClosureClassification, format);

			return buffer;
		}

		private void ContinueIncidentStatusExportProcess()
		{
			// Each export reads its own session key, named after the grid's export popup. Data
			// stored under one grid's name is never picked up by another grid.
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentData_IncidentStatus.ToString()))
			{
				string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] reportBody = IncidentStatusExport(exportFormat);

				// Finally attach buffer to download frame with requested name.
				string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				AttachBufferToDownloadFrame(fileName, reportBody, "../CommonDialogs/");
			}
		}

		private void ContinueIncidentCategoryExportProcess()
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			// The report is produced only if the export popup has already saved the chosen format
			// in session.
			if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentData_IncidentCategory.ToString()))
			{
				string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] reportBody = IncidentCategoryExport(exportFormat);

				// Finally attach buffer to download frame with requested name.
				string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				// The file name has the form "export.<extension>", e.g. "export.pdf" when the
				// format maps to "pdf".
				AttachBufferToDownloadFrame(fileName, reportBody, "../CommonDialogs/");
			}
		}

		private void ContinueIncidentOriginExportProcess()
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentData_IncidentOrigin.ToString()))
			{
				string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] reportBody = IncidentOriginExport(exportFormat);

				// Finally attach buffer to download frame with requested name.
				string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				AttachBufferToDownloadFrame(fileName, reportBody, "../CommonDialogs/");
			}
		}

		private void ContinueIncidentClosureClassificationExportProcess()
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			// The export format must be stored under PopupDataEnum.ExportFormat. If it is missing,
			// the cast gives null and the export is called with a null format.
			if (popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_IncidentData_IncidentClosureClassification.ToString()))
			{
				string exportFormat = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] reportBody = IncidentClosureClassificationExport(exportFormat);

				// Finally attach buffer to download frame with requested name.
				string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				AttachBufferToDownloadFrame(fileName, reportBody, "../CommonDialogs/");
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Event handler for the IncidentStatusDataGrid's Print event. Runs the report and shows print preview popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentStatusDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Export document to HTML format.
			byte[] reportBody = IncidentStatusExport(ExportFormatTypeEnum.HTML40.ToString());

			// Pass to PrintPreview popup buffer.
			ShowPrintPreviewPopup("../CommonDialogs/", reportBody);
		}

		/// <summary>
		/// Event handler for the IncidentCategoryDataGrid's Print event. Runs the report and shows print preview popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentCategoryDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Export document to HTML format.
			byte[] reportBody = IncidentCategoryExport(ExportFormatTypeEnum.HTML40.ToString());

			// Pass to PrintPreview popup buffer.
			ShowPrintPreviewPopup("../CommonDialogs/", reportBody);
		}

		/// <summary>
		/// Event handler for the IncidentOriginDataGrid's Print event. Runs the report and shows print preview popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentOriginDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Export document to HTML format.
			byte[] reportBody = IncidentOriginExport(ExportFormatTypeEnum.HTML40.ToString());

			// Pass to PrintPreview popup buffer.
			ShowPrintPreviewPopup("../CommonDialogs/", reportBody);
		}

		/// <summary>
		/// Event handler for the IncidentClosureClassificationDataGrid's Print event. Runs the report and shows print preview popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentClosureClassificationDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Export document to HTML format.
			byte[] reportBody = IncidentClosureClassificationExport(ExportFormatTypeEnum.HTML40.ToString());

			// Pass to PrintPreview popup buffer.
			ShowPrintPreviewPopup("../CommonDialogs/", reportBody);
		}

		/// <summary>
		/// Event handler for the IncidentStatusDataGrid's Export event. Exports the report
		/// in the format chosen in the export popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentStatusDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Continue export process:
			ContinueIncidentStatusExportProcess();

			// Call the base method:
			base.OnGridToolbarExport(sender, e);
		}

		/// <summary>
		/// Event handler for the IncidentCategoryDataGrid's Export event. Exports the report
		/// in the format chosen in the export popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentCategoryDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Continue export process:
			ContinueIncidentCategoryExportProcess();

			// Call the base method:
			base.OnGridToolbarExport(sender, e);
		}

		/// <summary>
		/// Event handler for the IncidentOriginDataGrid's Export event. Exports the report
		/// in the format chosen in the export popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentOriginDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Continue export process:
			ContinueIncidentOriginExportProcess();

			// Call the base method:
			base.OnGridToolbarExport(sender, e);
		}

		/// <summary>
		/// Event handler for the IncidentClosureClassificationDataGrid's Export event. Exports the report
		/// in the format chosen in the export popup.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnIncidentClosureClassificationDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Continue export process:
			ContinueIncidentClosureClassificationExportProcess();

			// Call the base method:
			base.OnGridToolbarExport(sender, e);
		}
		#endregion
	}
}
