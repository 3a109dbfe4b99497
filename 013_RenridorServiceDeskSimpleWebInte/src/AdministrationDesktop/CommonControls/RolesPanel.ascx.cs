/*
 * Lists roles in the administration desktop through a shared DesktopGeneralDataGrid and handles
 * its print and export toolbar buttons. OnInit sets up the grid before Load: a role name column,
 * RoleID as the key, and RoleEdit.aspx for both grid URLs. It also hides the toolbar when there is
 * no license. Print and export both call Export, which queries the roles with a blank find entity
 * and renders them with the roles report. Print always uses PDF, while export takes the format
 * stored in session for this page.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Microsoft.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class RolesPanel : ControlBase
	{
		protected TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid PageViewDesktopGeneralDataGrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			SetupTabStrip(TabStrip);

			if (!IsPostBack)
			{
				TabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.role);

			}
		}

		protected override void OnInit(EventArgs e)
		{
			// Grid setup runs in OnInit, before Load, so its column, key field and toolbar
			// handlers are in place for the rest of the request.
			InitDesktopGeneralDataGrid();

			InitializeComponent();
			base.OnInit(e);
		}		
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}	

		public void InitDesktopGeneralDataGrid()
		{
			PageViewDesktopGeneralDataGrid.NewPopupUrl							= "../AdministrationDesktop/RoleEdit.aspx";
			PageViewDesktopGeneralDataGrid.PathSetupStandardDataGrid			= "../AdministrationDesktop/RoleEdit.aspx";

			PageViewDesktopGeneralDataGrid.FilterVisible						= false;
			PageViewDesktopGeneralDataGrid.FindVisible							= false;

			PageViewDesktopGeneralDataGrid.DesktopEntityManagerEnum				= EntityManagerEnum.RoleEntityManager;
			PageViewDesktopGeneralDataGrid.DesktopGeneralGridToolbarEnum		= GeneralGridToolbarEnum.RoleDesktop;

            // A license type of None hides the whole grid toolbar.
            LicenseTypeEnum licenseType = BusinessFactory.CreateService().GetLicenceManager().LicenseType;
            if (LicenseTypeEnum.None == licenseType)
            {
                PageViewDesktopGeneralDataGrid.ShowGridToolbar = false;
            }

			BoundColumn nameColumn		= new BoundColumn();

			nameColumn.HeaderText		= GetLanguageLabel(LanguageLabelEnum.administration_column_name);
			nameColumn.DataField		= "RoleName";
			nameColumn.SortExpression	= "RoleName";

			PageViewDesktopGeneralDataGrid.DesktopDataGridBase.Columns.Add(nameColumn);

			PageViewDesktopGeneralDataGrid.DesktopDataGridBase.DataKeyField	= "RoleID";			
			PageViewDesktopGeneralDataGrid.GridToolbarPrint					+= new DesktopGeneralDataGridEventHandler (OnDataGridToolbarPrint);
			PageViewDesktopGeneralDataGrid.GridToolbarExport				+= new DesktopGeneralDataGridEventHandler (OnDataGridToolbarExport);
		}

		/// <summary>
		/// Both the entity and the mask are blank, with no criteria set; Export runs the role query
		/// with them.
		/// </summary>
		private FindEntityData CreateDataGridFindEntity()
		{			
			IBusinessService bs			= BusinessFactory.CreateService();
			IEntityManager manager		= bs.CreateEntityManager(EntityManagerEnum.RoleEntityManager);

			RoleEntity findEntity		= (RoleEntity)manager.CreateEmptyEntity();
			RoleEntity findEntityMask	= (RoleEntity)manager.CreateEmptyEntity();
				
			//create the find data
			FindEntityData findData		= new FindEntityData();
			findData.Entity				= findEntity;
			findData.EntityMask			= findEntityMask;

			return findData;
		}

		private byte[] Export(string format)
		{
			FindEntityData findData		= CreateDataGridFindEntity();
			IBusinessService bs			= BusinessFactory.CreateService();
			IEntityManager manager		= bs.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
			IEntity roles				= manager.FindEntity(findData);
			// Renders the found roles by their entity ID with the roles report in the requested
			// format and returns the bytes.
			byte[] resultData			= manager.ExportEntity(roles.GetEntityID(), ExportReportEnum.AdministrationDesktop_Roles, format);
			return resultData;
		}

		private void ContinueExportProcess()
		{
			// The page must derive from PageBase; otherwise 'as' gives null and the next line
			// throws.
			PageBase pageBase = this.Page as PageBase;
            PopupDataReader dataReader	= new PopupDataReader(pageBase.UniquePageSessionId);
            // Returns false when no export choice is stored under this page's session ID and the
            // roles export name; in that case nothing is downloaded.
            bool isDAtaAvailable = dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_Roles.ToString());

            if(isDAtaAvailable)
			{
				string format	= (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] resultData	= Export(format);					
				
				// The file name is "export." followed by the extension that ExportHelper gives for
				// the format.
				string extension = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
				AttachBufferToDownloadFrame(extension, resultData, "../CommonDialogs/");
			}
		}

		public void OnDataGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Print always renders PDF and shows it in the preview popup.
			byte[] resultData			= Export(ExportFormatTypeEnum.PDF.ToString());			
			ShowPrintPreviewPopup("../CommonDialogs/", resultData);
		}

		public void OnDataGridToolbarExport(object sender, System.EventArgs e)
		{
			// The download is attached before the base export handler runs.
			ContinueExportProcess();
			base.OnGridToolbarExport(sender, e);
		}
	}
}
