/*
 * Shows three administration grids, for services, service levels and SLAs, behind a tab strip.
 * OnInit configures each grid with its entity manager, toolbar, key column, default sort, edit
 * page paths and columns, and attaches its print and export handlers. A print handler exports that
 * grid's entity type in HTML40 format and opens a print preview. An export handler reads the
 * format the export popup left in session, exports in that format and attaches the bytes as a file
 * download. Each grid has its own parallel chain of find-data builder, exporter, export
 * continuation and toolbar handlers, differing only in entity manager, report and popup name.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	///		Summary description for SLMPanel.
	/// </summary>
	public class SLMPanel : ControlBase
	{
		/// <summary>
		/// Tab strip whose first three items get language labels in Page_Load.
		/// </summary>
		protected Microsoft.Web.UI.WebControls.TabStrip			TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage		MultiPage;
		/// <summary>
		/// Lists services, keyed by ServiceID and sorted by ServiceName.
		/// </summary>
		protected DesktopGeneralDataGrid						DesktopGeneralDataGrid2;
		/// <summary>
		/// Lists service levels, keyed by ServiceLevelID and sorted by ServiceLevelName.
		/// </summary>
		protected DesktopGeneralDataGrid						DesktopGeneralDataGrid3;
		/// <summary>
		/// Lists SLAs, keyed by SLAID, with SLA, service level and service name columns.
		/// </summary>
		protected DesktopGeneralDataGrid						DesktopGeneralDataGrid4;


		/// <summary>
		/// SetupTabStrip runs on every request, postbacks included, while the tab labels are
		/// assigned only on the first request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			SetupTabStrip(TabStrip);
			if (!IsPostBack)
			{
				// Indexes 0 to 2 require the tab strip to declare at least three items.
				TabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.Services);
				TabStrip.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.ServiceLevels);
				TabStrip.Items[2].Text = GetLanguageLabel(LanguageLabelEnum.SLAs);				
			}
		}
		

		#region Web Form Designer generated code
		/// <summary>
		/// The grids are configured here, during Init, so their columns and print and export
		/// handlers are attached on every request, postbacks included, before Load and before any
		/// toolbar event from the postback is raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitDesktopGeneralDataGrid();

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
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
		/// Each grid gets an entity manager, a toolbar kind, its key column, a default sort
		/// expression, an edit page path in two forms and two boolean flags, then its columns as
		/// header label and bound field pairs, then its print and export handlers.
		/// </summary>
		public void InitDesktopGeneralDataGrid()
		{			
			DesktopGeneralDataGrid2.InitializeDesktopDataGrid(EntityManagerEnum.ServiceEntityManager, GeneralGridToolbarEnum.ServicesDesktop, "ServiceID", "ServiceName ASC", 
				"../AdministrationDesktop/ServiceEdit.aspx", "ServiceEdit.aspx", false, false);

			DesktopGeneralDataGrid2.AddColumn(GetLanguageLabel(LanguageLabelEnum.ServiceName),		"ServiceName");
			DesktopGeneralDataGrid2.AddColumn(GetLanguageLabel(LanguageLabelEnum.Description),	"Description");

			DesktopGeneralDataGrid2.GridToolbarPrint  += new DesktopGeneralDataGridEventHandler(OnServiceDataGridToolbarPrint);
			DesktopGeneralDataGrid2.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnServiceDataGridToolbarExport);

			DesktopGeneralDataGrid3.InitializeDesktopDataGrid(EntityManagerEnum.ServiceLevelEntityManager, GeneralGridToolbarEnum.ServiceLevelsDesktop, "ServiceLevelID", "ServiceLevelName ASC", 
				"../AdministrationDesktop/ServiceLevelEdit.aspx", "ServiceLevelEdit.aspx", false, false);

			DesktopGeneralDataGrid3.AddColumn(GetLanguageLabel(LanguageLabelEnum.ServiceLevelName),		"ServiceLevelName");
			DesktopGeneralDataGrid3.AddColumn(GetLanguageLabel(LanguageLabelEnum.ServiceLevelDescription),	"Description");

			DesktopGeneralDataGrid3.GridToolbarPrint  += new DesktopGeneralDataGridEventHandler(OnServiceLevelDataGridToolbarPrint);
			DesktopGeneralDataGrid3.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnServiceLevelDataGridToolbarExport);

			// This grid's default sort uses ServiceLevelName, which is also the second column
			// added below.
			DesktopGeneralDataGrid4.InitializeDesktopDataGrid(EntityManagerEnum.SLAEntityManager, GeneralGridToolbarEnum.ServiceLevelAgreementsDesktop, "SLAID", "ServiceLevelName ASC", 
				"../AdministrationDesktop/SLAEdit.aspx", "SLAEdit.aspx", false, false);

			DesktopGeneralDataGrid4.AddColumn(GetLanguageLabel(LanguageLabelEnum.SLAName),		"SLAName");
			DesktopGeneralDataGrid4.AddColumn(GetLanguageLabel(LanguageLabelEnum.ServiceLevelName),	"ServiceLevelName");
			DesktopGeneralDataGrid4.AddColumn(GetLanguageLabel(LanguageLabelEnum.ServiceName),	"ServiceName");

			DesktopGeneralDataGrid4.GridToolbarPrint  += new DesktopGeneralDataGridEventHandler(OnSLADataGridToolbarPrint);
			DesktopGeneralDataGrid4.GridToolbarExport += new DesktopGeneralDataGridEventHandler(OnSLADataGridToolbarExport);
		}

		/// <summary>
		/// Both the pattern and the mask are fresh empty entities from the service manager, so the
		/// search sets no field criteria; the cast requires the manager to return a ServiceEntity.
		/// </summary>
		private FindEntityData CreateServiceDataGridFindEntity()
		{	
			IBusinessService	businessService	= BusinessFactory.CreateService();
			IEntityManager		entityManager	= businessService.CreateEntityManager(EntityManagerEnum.ServiceEntityManager);

			ServiceEntity entity		= (ServiceEntity)entityManager.CreateEmptyEntity();
			ServiceEntity entityMask	= (ServiceEntity)entityManager.CreateEmptyEntity();

			FindEntityData data = new FindEntityData();
			
			data.Entity				= entity;
			data.EntityMask			= entityMask;
				
			return data;
		}

		/// <summary>
		/// Same shape as CreateServiceDataGridFindEntity, with the service level manager and
		/// ServiceLevelEntity.
		/// </summary>
		private FindEntityData CreateServiceLevelDataGridFindEntity()
		{	
			IBusinessService	businessService	= BusinessFactory.CreateService();
			IEntityManager		entityManager	= businessService.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);

			ServiceLevelEntity entity		= (ServiceLevelEntity)entityManager.CreateEmptyEntity();
			ServiceLevelEntity entityMask	= (ServiceLevelEntity)entityManager.CreateEmptyEntity();

			FindEntityData data = new FindEntityData();
			
			data.Entity				= entity;
			data.EntityMask			= entityMask;
				
			return data;
		}

		/// <summary>
		/// Same shape as CreateServiceDataGridFindEntity, with the SLA manager and SLAEntity.
		/// </summary>
		private FindEntityData CreateSLADataGridFindEntity()
		{	
			IBusinessService	businessService	= BusinessFactory.CreateService();
			IEntityManager		entityManager	= businessService.CreateEntityManager(EntityManagerEnum.SLAEntityManager);

			SLAEntity entity		= (SLAEntity)entityManager.CreateEmptyEntity();
			SLAEntity entityMask	= (SLAEntity)entityManager.CreateEmptyEntity();

			FindEntityData data = new FindEntityData();
			
			data.Entity				= entity;
			data.EntityMask			= entityMask;
				
			return data;
		}

		/// <summary>
		/// Finds entities with the empty pattern and mask, then exports by the ID value the found
		/// entity reports, using the services report in the requested format string.
		/// </summary>
		private byte[] ServiceExport(string format)
		{			
			// Get entityId.
			FindEntityData findEntityData = CreateServiceDataGridFindEntity();

			IBusinessService businessService	= BusinessFactory.CreateService();
			IEntityManager	 entityManager		= businessService.CreateEntityManager(EntityManagerEnum.ServiceEntityManager);
			IEntity			 entity				= entityManager.FindEntity(findEntityData);
			// The format string goes through unchanged; the print handler passes "HTML40" and the
			// export path passes whatever the popup stored in session.
			byte[]			 ret				= entityManager.ExportEntity(entity.GetEntityID(), ExportReportEnum.AdministrationDesktop_Services, format);

			return ret;
		}

		/// <summary>
		/// Same as ServiceExport, with the service level manager and report.
		/// </summary>
		private byte[] ServiceLevelExport(string format)
		{			
			// Get entityId.
			FindEntityData findEntityData = CreateServiceLevelDataGridFindEntity();

			IBusinessService businessService	= BusinessFactory.CreateService();
			IEntityManager	 entityManager		= businessService.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
			IEntity			 entity				= entityManager.FindEntity(findEntityData);
			byte[]			 ret				= entityManager.ExportEntity(entity.GetEntityID(), ExportReportEnum.AdministrationDesktop_ServiceLevels, format);

			return ret;
		}

		/// <summary>
		/// Same as ServiceExport, with the SLA manager and report.
		/// </summary>
		private byte[] SLAExport(string format)
		{			
			// Get entityId.
			FindEntityData findEntityData = CreateSLADataGridFindEntity();

			IBusinessService businessService	= BusinessFactory.CreateService();
			IEntityManager	 entityManager		= businessService.CreateEntityManager(EntityManagerEnum.SLAEntityManager);
			IEntity			 entity				= entityManager.FindEntity(findEntityData);
			byte[]			 ret				= entityManager.ExportEntity(entity.GetEntityID(), ExportReportEnum.AdministrationDesktop_ServiceLevelAgreements, format);

			return ret;
		}

		/// <summary>
		/// Runs only when the services export popup has left data in session under this page's
		/// unique session id; otherwise nothing is exported or attached.
		/// </summary>
		private void ContinueServiceExportProcess()
		{	
			// get return parameters
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_Services.ToString()))
			{
				// The cast requires the stored export format value to be a string.
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] fileData = ServiceExport(format);

				// The file name is "export." plus the extension ExportHelper maps the format to;
				// an extension of "xls" gives "export.xls".
				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
			
				// Sends the exported bytes to the browser through the download frame, with dialog
				// pages resolved under ../CommonDialogs/.
				AttachBufferToDownloadFrame(filename, fileData, "../CommonDialogs/");
			}
		}

		/// <summary>
		/// Same flow as ContinueServiceExportProcess, keyed by the service levels export popup
		/// name.
		/// </summary>
		private void ContinueServiceLevelExportProcess()
		{	
			// get return parameters
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_ServiceLevels.ToString()))
			{
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] fileData = ServiceLevelExport(format);

				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
			
				AttachBufferToDownloadFrame(filename, fileData, "../CommonDialogs/");
			}
		}

		/// <summary>
		/// Same flow as ContinueServiceExportProcess, keyed by the SLA export popup name.
		/// </summary>
		private void ContinueSLAExportProcess()
		{	
			// get return parameters
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_ServiceLevelAgreements.ToString()))
			{
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] fileData = SLAExport(format);

				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
			
				AttachBufferToDownloadFrame(filename, fileData, "../CommonDialogs/");
			}
		}

		public void OnServiceDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Enum.GetName yields the string "HTML40", so printing takes the same export path as a
			// download with that format.
			byte[] fileData = ServiceExport(Enum.GetName(typeof(ExportFormatTypeEnum),ExportFormatTypeEnum.HTML40));

			ShowPrintPreviewPopup("../CommonDialogs/", fileData);
		}

		public void OnServiceLevelDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			byte[] fileData = ServiceLevelExport(Enum.GetName(typeof(ExportFormatTypeEnum),ExportFormatTypeEnum.HTML40));

			ShowPrintPreviewPopup("../CommonDialogs/", fileData);
		}

		public void OnSLADataGridToolbarPrint(object sender, System.EventArgs e)
		{
			byte[] fileData = SLAExport(Enum.GetName(typeof(ExportFormatTypeEnum),ExportFormatTypeEnum.HTML40));

			ShowPrintPreviewPopup("../CommonDialogs/", fileData);
		}

		public void OnServiceDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// The download is attached first, and the base export handling runs after it.
			ContinueServiceExportProcess();
			base.OnGridToolbarExport(sender, e);
		}

		public void OnServiceLevelDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Same order as the services export handler: attach the download, then run the base
			// handling.
			ContinueServiceLevelExportProcess();
			base.OnGridToolbarExport(sender, e);
		}

		public void OnSLADataGridToolbarExport(object sender, System.EventArgs e)
		{
			// Same order as the services export handler: attach the download, then run the base
			// handling.
			ContinueSLAExportProcess();
			base.OnGridToolbarExport(sender, e);
		}

	}
}
