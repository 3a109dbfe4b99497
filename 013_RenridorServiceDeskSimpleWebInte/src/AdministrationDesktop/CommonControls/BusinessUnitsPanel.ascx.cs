/*
 * Shows the Business Units tab of the administration desktop through a general desktop grid. The
 * grid is configured on every request with two localized columns keyed by BusinessUnitID,
 * BusinessUnitEdit.aspx as the edit and new-record target, and its filter and find controls
 * hidden. The grid's print and export events come back to this control. It builds the report by
 * searching with an empty entity and mask and passing the IDs of the result to the entity
 * manager's export.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class BusinessUnitsPanel : ControlBase
	{
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		protected DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The tab strip is set up on every load, but its first tab label is only written on
			// the first request.
			base.SetupTabStrip(TabStrip);
			
			if(false == IsPostBack)
			{
				// TabLabel	
				TabStrip.Items[0].Text = this.GetLanguageLabel(LanguageLabelEnum.PageADBusinessUnitDetailsTabLabel);                                
			}
		}

		/// <summary>
		/// The grid setup runs before base.OnInit on every request, postbacks included, so the
		/// columns and event handlers exist again each time.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{	
			this.InitDesktopGeneralDataGrid();			
			this.InitializeComponent();			
			base.OnInit(e);	
		}

		private void InitializeComponent()
		{			
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		public void InitDesktopGeneralDataGrid()
		{
			this.PageViewDesktopGeneralDataGrid.NewPopupUrl = "../AdministrationDesktop/BusinessUnitEdit.aspx";
			this.PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid = "BusinessUnitEdit.aspx";
			this.PageViewDesktopGeneralDataGrid.FilterVisible = false;
			this.PageViewDesktopGeneralDataGrid.FindVisible = false;
			this.PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum = EntityManagerEnum.BusinessUnitEntityManager;					
			this.PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbarEnum.BusinessUnitsDesktop;

			// The DataField and SortExpression values must match the column names in the table the
			// business unit manager returns.
			BoundColumn bc = new BoundColumn();			
			bc.HeaderText = this.GetLanguageLabel(LanguageLabelEnum.PageADBusinessUnitsChildMembersNameHeader);						
			bc.DataField =  "BusinessUnitName";
			bc.SortExpression = "BusinessUnitName"; 			
			this.PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(bc);

			bc = new BoundColumn();			
			bc.HeaderText = this.GetLanguageLabel(LanguageLabelEnum.BusinessUnitsDesktopParentHeader);						
			bc.DataField =  "ParentBusinessUnitName";
			bc.SortExpression = "ParentBusinessUnitName"; 			
			this.PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(bc);
					
			// Row keys are business unit IDs, which are the values the grid passes on for selected
			// rows.
			this.PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField = "BusinessUnitID";
			this.PageViewDesktopGeneralDataGrid.GridToolbarPrint+=new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarPrint);
			this.PageViewDesktopGeneralDataGrid.GridToolbarExport+=new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarExport);
		}

		/// <summary>
		/// Two fresh empty entities from the manager serve as the search entity and its mask.
		/// </summary>
		private FindEntityData CreateDataGridFindEntity()
		{					
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			BusinessUnitEntity entity = (BusinessUnitEntity)mngr.CreateEmptyEntity();			
			BusinessUnitEntity entityMask = (BusinessUnitEntity)mngr.CreateEmptyEntity();
			FindEntityData data = new FindEntityData();
			data.Entity = entity;
			data.EntityMask = entityMask;
			return data;
		}

		/// <summary>
		/// Runs a fresh search each time and exports every business unit ID it returns, independent
		/// of the page the grid is showing.
		/// </summary>
		private byte[] Export(string format)
		{
			FindEntityData data = this.CreateDataGridFindEntity();
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);						
			IEntity entites = mngr.FindEntity(data);
			byte[] bin = mngr.ExportEntity(entites.GetEntityID(), ExportReportEnum.AdministrationDesktop_BusinessUnits, format);			
			return bin;
		}

		private void ContinueExportProcess()
		{
			PopupDataReader info = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				
			// Export goes ahead only when the export popup has stored a format for this page's
			// session id.
			if(info.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_BusinessUnits.ToString()))
			{
				string exportFormat = (string)info.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] bin = this.Export(exportFormat);
				// If GetExportFormatExtension returns "xls", the file name is "export.xls".
				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));				
				AttachBufferToDownloadFrame(filename, bin, "../CommonDialogs/");
			}
		}
	
		/// <summary>
		/// Print always renders the export as PDF and opens it in the print preview popup.
		/// </summary>
		public void OnDataGridToolbarPrint(object sender , System.EventArgs e)
		{
			byte[] bin = this.Export(ExportFormatTypeEnum.PDF.ToString());			
			this.ShowPrintPreviewPopup("../CommonDialogs/" , bin);			   
		}

		public void OnDataGridToolbarExport(object sender, System.EventArgs e)
		{
			this.ContinueExportProcess();			
			base.OnGridToolbarExport (sender,e);
		}		
	}
}
