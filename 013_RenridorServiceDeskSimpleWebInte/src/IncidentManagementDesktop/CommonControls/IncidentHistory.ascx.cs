/*
 * Shows an incident's history records in a sortable, pageable grid inside a popup, and exports or
 * prints them. On first load it stores the popup entity's history child entity in view state, or
 * an empty list for a new record. Display reads that list back as an ArrayList of keys, loads the
 * history entity, fills localized priority and status names on each row, and binds a DataView with
 * the requested page and sort order. Grid page and sort events call Display again. When the parent
 * popup finishes saving, the control reloads the incident by its ID and refreshes the list. Export
 * and print pass the same view-state list to the history entity manager.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	public class IncidentHistory : ControlBase
	{
		private enum ViewStateEnum
		{
			/// <summary>
			/// Key for the history key list shared by Display, Export and the save handler.
			/// </summary>
			RoleUsers,
			GridLastSortMode,
		}
		
		protected GeneralGridToolbar GGT;
		protected DataGridBase HistoryDataGridBase;
		
		
		#region private methods
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase PrntPage = (PopupBase)Page;
			
			//fill generic grid toolbar info
			StandardEditToolbarParam oStandardEditToolbarParam = new StandardEditToolbarParam();
			oStandardEditToolbarParam.AddPopupName = "FindMembers";
			oStandardEditToolbarParam.AddPopupUrl = "GroupFindMembers.aspx";
			oStandardEditToolbarParam.ExportPopupName = ExportPopupNamesEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory.ToString();

			// The toolbar is generated on every load, postbacks included, and only when the
			// control is present in the markup.
			if (GGT != null)
			{ 
				GGT.Generate(GeneralGridToolbarEnum.IncidentHistory, oStandardEditToolbarParam);
			}

			// On postbacks the key list is already in view state, and grid events or the save
			// handler call Display instead.
			if (!IsPostBack)
			{
				// A zero PrimaryKey means the popup has no saved entity, so an empty list is
				// stored and Display binds an empty table.
				if (0 != PrntPage.PrimaryKey)
				{
					ViewState[ViewStateEnum.RoleUsers.ToString()] = PrntPage.PopupEntity.GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
				}
				else
				{
					ArrayList alRoleUsersPKs = new ArrayList();
					ViewState[ViewStateEnum.RoleUsers.ToString()] = alRoleUsersPKs;
				}
				Display(null, null);
			}
		}

		protected override void OnInit(System.EventArgs e)
		{
			PopupBase PrntPage = (PopupBase)Page;
			// Subscribing here lets a save in the parent popup reload the history shown below it.
			PrntPage.SaveCompleted += new PopupBaseSaveCompletedEventHandler(PopupBase_SaveCompleted);

			InitializeGeneralControl(GGT);

			// init grid columns titles!
			HistoryDataGridBase.Columns[0].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryDateDataGridColumn);
			HistoryDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryActionUserNameDataGridColumn);
			HistoryDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryToUserNameDataGridColumn);
			HistoryDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryPriorityDataGridColumn);
			HistoryDataGridBase.Columns[4].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryStatusDataGridColumn);
			HistoryDataGridBase.Columns[5].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryResolutionTimeStampDataGridColumn);
			HistoryDataGridBase.Columns[6].HeaderText = GetLanguageLabel(LanguageLabelEnum.WiewHistoryCommentDataGridColumn);
			// set permissions for views secirity areas
			Permissions _permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			// view Resolution
			PermissionsEntry _oViewResolution = _permissions.Get(ItemsEnum.Incident_GeneralTab_Resolution);
			// Columns are removed from the highest index down (6, 5, 4, then 2), so each removal
			// leaves the indices of the later ones unchanged. Both column 6 and column 5 depend on
			// the same Incident_GeneralTab_Resolution permission.
			if (!_oViewResolution.Read)
			{
				// remove this column from gridview
				HistoryDataGridBase.Columns.RemoveAt(6);
			}
			// view ResolutionTimeStamp
			PermissionsEntry _oViewResolutionTimeStamp = _permissions.Get(ItemsEnum.Incident_GeneralTab_Resolution);
			if (!_oViewResolutionTimeStamp.Read)
			{
				// remove this column from gridview
				HistoryDataGridBase.Columns.RemoveAt(5);
			}
			PermissionsEntry _oViewIncidentStatus = _permissions.Get(ItemsEnum.IncidentStatus);
			if (!_oViewIncidentStatus.Read)
			{
				// remove this column from gridview
				HistoryDataGridBase.Columns.RemoveAt(4);
			}
			// view worknode
			PermissionsEntry _oViewDestinationWorkNode = _permissions.Get(ItemsEnum.AssigneeGroup);
			if (!_oViewDestinationWorkNode.Read)
			{
				// remove this column from gridview
				HistoryDataGridBase.Columns.RemoveAt(2);
			}
			HistoryDataGridBase.IsAutomaticColumnsArrangable = false;//disable automatic arrange for columns ...

			// Wires the grid handlers and Page_Load before base.OnInit runs.
			InitializeComponent();

			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.HistoryDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.HistoryDataGridBase_SortCommand);
			this.HistoryDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.HistoryDataGridBase_PageIndexChanged);
			this.HistoryDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.HistoryDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		
		/// <summary>
		/// Rebuilds the grid from the view-state key list. A non-null page selects that page, a
		/// non-null sort builds a new sort expression, and two nulls mean the first page with the
		/// last saved sort.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			IBusinessService oBusService = BusinessFactory.CreateService();
			IEntityManager oIncidentsManager = oBusService.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);

			PageBase oPage = Page as PageBase;
			// Page size comes from the user's options on the hosting PageBase.
			HistoryDataGridBase.PageSize = oPage.Options.NumberOfRowInWebForm;

			ArrayList alIncidentHistoryPK = (ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()];
			
			// An empty list skips the entity manager and binds an empty DataView, so the grid
			// renders with no rows.
			if (alIncidentHistoryPK.Count != 0)
			{
				IEntity lEntity = oIncidentsManager.FindEntity(alIncidentHistoryPK);
				IncidentHistoryEntity _oIncidentHistoryEntity = lEntity as IncidentHistoryEntity;
				// Rows are edited in place to fill their display names. For example, PriorityID 2
				// gets the High label, and an ID outside 1 to 5 leaves PriorityName unchanged.
				foreach (IncidentHistoryDataSet.IncidentHistoryRow row in _oIncidentHistoryEntity.IncidentHistory)
				{
					// fill priority
					switch (row.PriorityID)
					{
						case 1:
							row.PriorityName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsPriorityActionCritical);
							break;
						case 2:
							row.PriorityName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsPriorityActionHigh);
							break;
						case 3:
							row.PriorityName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsPriorityActionMedium);
							break;
						case 4:
							row.PriorityName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsPriorityActionLow);
							break;
						case 5:
							row.PriorityName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsPriorityActionNegligible);
							break;
					}
					// fill status
					switch (row.IncidentStatusID)
					{
						case 1:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionNew);
							break;
						case 2:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionInProcess);
							break;
						case 3:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionResolved);
							break;
						case 4:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionClosed);
							break;
						case 5:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionReopened);
							break;
						case 6:
							row.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.FormIncidentDetailsStatusActionOnHold);
							break;
					}
				}
				// paging
				if (null != page)
				{
					HistoryDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					HistoryDataGridBase.CurrentPageIndex = 0;
				}
				
				DataView _oDataViewSource = new DataView(lEntity.GetTable());
				// Without a sort command the last saved sort mode is reapplied, so paging keeps
				// the order the user chose.
				if (null != sort)
				{
					_oDataViewSource.Sort = HistoryDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					// set sort mode from last viewstate saved 
					_oDataViewSource.Sort = HistoryDataGridBase.GetGridLastSortMode();
				}
				HistoryDataGridBase.DataSource = _oDataViewSource;
				HistoryDataGridBase.DataBind();
			}
			else
			{
				DataTable _oEmptyDataTable = new DataTable();
				DataView	_oDataViewSource = new DataView(_oEmptyDataTable);
				HistoryDataGridBase.DataSource = _oDataViewSource;
				HistoryDataGridBase.DataBind();
			}

		}
		#endregion
		#region protected methods

		public override void	OnGridToolbarExport(object sender, System.EventArgs e)
		{
			// The file is prepared before the base handler runs.
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		private void ContinueExportProcess()
		{

			// Reads the data the export popup stored for this page's session, under the export
			// popup name set in Page_Load. If nothing was stored, no file is produced.
			PopupDataReader PDR = new PopupDataReader(((PageBase)Page).UniquePageSessionId);

			if (PDR.LoadDataFromSession(ExportPopupNamesEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory.ToString()))
			{
				string strExportType = (string)PDR.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] btBuffer = Export(strExportType);

				//attach buffer and open frame with response stream
				string strFileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(strExportType));
				AttachBufferToDownloadFrame(strFileName, btBuffer, "../CommonDialogs/");
			}
		}

		public override void	OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Printing reuses the export path with HTML 4.0 output and shows that buffer in a
			// preview popup.
			byte[] btBuffer = Export(ExportFormatTypeEnum.HTML40.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/",btBuffer);

			base.OnGridToolbarPrint (sender, e);
		}

			

		private byte[] Export(string format)
		{
			IBusinessService oBusService = BusinessFactory.CreateService();
			IEntityManager oIncidentsManager = oBusService.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager); 

			ArrayList alIncidentHistoryPK = (ArrayList)ViewState[ViewStateEnum.RoleUsers.ToString()];
			
			// Exports by the full key list in view state, not the grid's current page or sort
			// order.
			byte [] oOut = oIncidentsManager.ExportEntity(alIncidentHistoryPK, ExportReportEnum.IncidentManagementDesktop_IncidentDetails_IncidentHistory, format);

			return oOut;
		}

		#region GridDataGrid handlers
		
		private void HistoryDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void HistoryDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void HistoryDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Applies the shared grid setup to each bound item, with IncidentHistoryEdit.aspx as
			// the edit page and the toolbar GGT.
			HistoryDataGridBase.SetupStandardDataGrid("IncidentHistoryEdit.aspx","", GGT, e);
		}

		#endregion
		
		/// <summary>
		/// Runs after the parent popup saves. It loads the incident by the single ID lEntityID,
		/// replaces the stored history list with that incident's child entity, and redisplays from
		/// page 0.
		/// </summary>
		private void PopupBase_SaveCompleted(long lEntityID)
		{
			IBusinessService oBusService =  BusinessFactory.CreateService();
			IEntityManager oMan = oBusService.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			ArrayList alRoleUsersPKs = new ArrayList();
			alRoleUsersPKs.Add((long)lEntityID);
			IEntity oEntity = oMan.FindEntity(alRoleUsersPKs);
			ViewState[ViewStateEnum.RoleUsers.ToString()] = oEntity.GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
			Display(null,null);
		}

		#endregion
	}
}
