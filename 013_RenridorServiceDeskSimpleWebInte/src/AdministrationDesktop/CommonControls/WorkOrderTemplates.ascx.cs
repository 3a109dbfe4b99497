/*
 * Sets up the desktop grid that lists work order templates, with one sortable name column keyed by
 * template ID and new and setup actions that open WorkOrderTemplateEdit.aspx. The print and export
 * toolbar events both query templates through the work order template manager and turn the result
 * into the templates report with ExportEntity. Print previews the report as PDF. Export takes its
 * format from data an export popup left in session.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for WorkOrderTemplates.
	/// </summary>
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class WorkOrderTemplates : ControlBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// The grid is configured during Init, before the control's Load handler is attached and
		/// before base initialization runs.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitDesktopGeneralDataGrid();
			InitializeComponent();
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
		#endregion

		/// <summary>
		/// The filter and find panels are turned off. DataKeyField ties each grid row to its
		/// WorkOrderTemplateID.
		/// </summary>
		public void InitDesktopGeneralDataGrid()
		{
			PageViewDesktopGeneralDataGrid.NewPopupUrl = "../AdministrationDesktop/WorkOrderTemplateEdit.aspx";
			PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid = "../AdministrationDesktop/WorkOrderTemplateEdit.aspx";
			PageViewDesktopGeneralDataGrid.FilterVisible = false;
			PageViewDesktopGeneralDataGrid.FindVisible = false;
			PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum = EntityManagerEnum.WorkOrderTemplateEntityManager;
			PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.WorkOrderTemplateDesktop;
			
			BoundColumn standardColumn = new BoundColumn();
			standardColumn.HeaderText = GetLanguageLabel(LanguageLabelEnum.Name);
			standardColumn.DataField = "WorkOrderTemplateName";
			standardColumn.SortExpression = "WorkOrderTemplateName";
			PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(standardColumn);

			PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField = "WorkOrderTemplateID";

			PageViewDesktopGeneralDataGrid.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarPrint);
			PageViewDesktopGeneralDataGrid.GridToolbarExport += new DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarExport);
		}
		/// <summary>
		/// Wraps two empty template entities as search data and mask. This is the same empty pair
		/// the list loaders in WorkOrderTemplateGeneral pass to FindEntity.
		/// </summary>
		private FindEntityData CreateDataGridFindEntity()
		{
			IBusinessService services = BusinessFactory.CreateService();
			IEntityManager manager = services.CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
		
			WorkOrderTemplateEntity primary = (WorkOrderTemplateEntity)manager.CreateEmptyEntity();
			WorkOrderTemplateEntity mask = (WorkOrderTemplateEntity)manager.CreateEmptyEntity();

			FindEntityData findEntityData = new FindEntityData();
			findEntityData.Entity = primary;
			findEntityData.EntityMask = mask;
			return findEntityData;
		}

		//--------------------------------------------------------------
		// Common code starts here
		//--------------------------------------------------------------
		private byte[] Export(string format)
		{
			// Runs the search first, then exports by the found entity's ID under the templates
			// report. The bytes therefore reflect whatever the search returned.
			FindEntityData findEntityData	= CreateDataGridFindEntity();

			IBusinessService services	= BusinessFactory.CreateService();
			IEntityManager manager		= services.CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
			IEntity entity				= manager.FindEntity(findEntityData);
 
			byte[] export = manager.ExportEntity(entity.GetEntityID(), 
				ExportReportEnum.AdministrationDesktop_WorkOrderTemplates, 
				format);

			return export;
		}

		/// <summary>
		/// Does nothing unless the export popup stored its data in session under this page's unique
		/// session ID. The stored format selects both the export and the file name, which is
		/// "export." followed by the extension ExportHelper returns for that format.
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader popupReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
			if(popupReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_WorkOrderTemplate.ToString()))
			{
				string exportFormat		= (string)popupReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] export = Export(exportFormat);
			
				string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				AttachBufferToDownloadFrame(fileName, export, "../CommonDialogs/");
			}
		}
		
		/// <summary>
		/// Printing always uses PDF bytes, shown in a preview popup from the common dialogs folder.
		/// </summary>
		public void OnDataGridToolbarPrint(object sender, EventArgs e)
		{
			byte[] export = Export(ExportFormatTypeEnum.PDF.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/", export);
		} 

		/// <summary>
		/// Any download is attached before the base handler runs, and the base handler is called
		/// whether or not session data was found.
		/// </summary>
		public void OnDataGridToolbarExport(object sender, EventArgs e)
		{
			ContinueExportProcess();
			base.OnGridToolbarExport(sender, e);
		}
	}
}
