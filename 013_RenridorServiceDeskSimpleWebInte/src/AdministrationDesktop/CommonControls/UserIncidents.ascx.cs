/*
 * Shows, in a pageable and sortable grid, the incidents tied to the user whose key the popup page
 * holds, and lets the grid toolbar export or print them. The incident IDs are found on first load,
 * or again on a global refresh, and kept in ViewState under the Incidents key. Every later
 * Display, export and print works from that stored list. Display reloads full incident rows for
 * those IDs, applies the page index and sort order, and binds the grid. Export reads the chosen
 * format from session data saved by the export popup and sends the resulting bytes to a download
 * frame.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

using Microsoft.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class UserIncidents : ControlBase
    {
		// ViewState enum
		private enum ViewStateEnum
		{
			/// <summary>
			/// Names the ViewState slot that holds the ArrayList of incident IDs.
			/// </summary>
			Incidents,
		}

		private const string _SelectCheckBox = "SelectCheckBox";

		protected GeneralGridToolbar GGT = null;
		protected MultiPage MultiPage1 = null;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase IncidentDataGridBase;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Standard Edit Toolbar
			PopupBase page = this.Page as PopupBase;

			StandardEditToolbarParam stdToolbarParam = new StandardEditToolbarParam();
			stdToolbarParam.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserIncidents.ToString();
			// The toolbar is generated on every request, not only the first, and is skipped when
			// no toolbar control is present.
			if (GGT != null)
			{
				GGT.Generate(GeneralGridToolbarEnum.AllIncidentsByUser, stdToolbarParam);
			}

			if (!IsPostBack)
			{
				// Data Grid column header
				IncidentDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BasicDescriptionLabel);
				IncidentDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentStatusLabel);
				IncidentDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentPriorityLabel);
				IncidentDataGridBase.Columns[4].HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentDateCreatedLabel);

				// Display the result in the data grid at the start
				if (0 != page.PrimaryKey)
				{
					// A zero PrimaryKey means there is no user to look up, so an empty list is
					// stored and Display binds an empty grid.
					ViewState[ViewStateEnum.Incidents.ToString()] = FindUserIncidents(page.PrimaryKey);
				}
				else
				{
					ViewState[ViewStateEnum.Incidents.ToString()] = new ArrayList();
				}
				
				Display(null, null);
			}
		}

		/// <summary>
		/// Returns only the IncidentID of each matching row, so ViewState carries a list of keys
		/// instead of whole data rows.
		/// </summary>
		private ArrayList FindUserIncidents(long lPrimaryKey)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			IncidentEntity returnedIncident = (IncidentEntity)entityManager.CreateEmptyEntity();
			// Two one-row template entities form the search. The first carries the user key in its
			// fourth column and the second carries 1 in that same column, and all other fields are
			// zero or empty.
			returnedIncident.AddIncidentRow(0, 0, "", lPrimaryKey, 0, 0, 0, 0, 0, 0, 0, 0, 0, "", "", "");
			IncidentEntity startIncident = (IncidentEntity)entityManager.CreateEmptyEntity();
			startIncident.AddIncidentRow(0, 0, "", 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, "", "", "");
			IncidentEntity incidentEntity = (IncidentEntity)entityManager.FindEntity(new FindEntityData(returnedIncident, startIncident));
			ArrayList incidentIDList = new ArrayList();
			foreach (IncidentDataSet.IncidentRow incidentRow in incidentEntity.Incident.Rows)
			{
				incidentIDList.Add(incidentRow.IncidentID);
			}
			return incidentIDList;
		}

        protected override void OnInit(EventArgs e)
        {
			PopupBase page = this.Page as PopupBase;
			page.RefreshEventManager.GlobalRefresh += new GlobalRefreshEventHandler(this.RefreshEventManager_GlobalRefresh);

			InitializeGeneralControl(GGT);
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			IncidentDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.IncidentDataGridBase_SortCommand);
			IncidentDataGridBase.PageIndexChanged +=new DataGridPageChangedEventHandler(this.IncidentDataGridBase_PageIndexChanged);
			IncidentDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.IncidentDataGridBase_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}

        /// <summary>
        /// Display the information (filtered or not) in the data grid
        /// </summary>
        /// <param name="page">The Page arguments from the OnPageIndexChanged</param>
        /// <param name="sort">The Sort arguments from the OnSortIndexChanged</param>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
        {
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			PageBase pageBase = this.Page as PageBase;
			// Set the grid size
			IncidentDataGridBase.PageSize = pageBase.Options.NumberOfRowInWebForm;

            // The list survives postbacks in ViewState, so paging and sorting rebind from it
            // without repeating the user search.
            ArrayList incidentIDList = (ArrayList)ViewState[ViewStateEnum.Incidents.ToString()];
			// With no IDs, no lookup is made and an empty DataTable is bound so the grid still
			// renders, showing no rows.
			if (incidentIDList.Count != 0)
			{
                IncidentEntity listIncident = (IncidentEntity)entityManager.FindEntity(incidentIDList);

				// Only a page change keeps a new index. A sort or a first display goes back to
				// page 0, so sorting while on page 3 returns to the first page.
				if (page != null)
				{
					IncidentDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					IncidentDataGridBase.CurrentPageIndex = 0;
				}

				DataView dataView = new DataView(listIncident.GetTable());

				// A sort click asks the grid for the new expression built from the clicked column.
				// Otherwise the grid's last sort mode is reused, so paging keeps the current
				// order.
				if (sort != null)
				{
					dataView.Sort = IncidentDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					dataView.Sort = IncidentDataGridBase.GetGridLastSortMode();
				}
				IncidentDataGridBase.DataSource = dataView;
				IncidentDataGridBase.DataBind();
			}
			else
			{
				DataTable dataTable = new DataTable();
				DataView dataView = new DataView(dataTable);
				IncidentDataGridBase.DataSource = dataView;
				IncidentDataGridBase.DataBind();
			}
        }

		public override void OnGridToolbarExport(object sender, EventArgs e)
		{
			ContinueExportProcess();
			base.OnGridToolbarExport(sender, e);
		}

		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{
			// Printing reuses the export path with the HTML 4.0 format and shows the bytes in a
			// print preview popup.
			byte[] buffer = Export(ExportFormatTypeEnum.HTML40.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/", buffer);
			base.OnGridToolbarPrint(sender, e);
		}

		private void ContinueExportProcess()
		{
			PopupDataReader dataReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
			// Nothing happens unless the export popup left data in session under this control's
			// export name. The format string stored there chooses both the export and the file's
			// extension after 'export.'.
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserIncidents.ToString()))
			{
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] buffer = Export(format);
				string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
				AttachBufferToDownloadFrame(fileName, buffer, "../CommonDialogs/");
			}
		}

		private byte[] Export(string format)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			ArrayList incidentIDList = (ArrayList)ViewState[ViewStateEnum.Incidents.ToString()];
			// The export covers every stored incident ID, not just the page currently shown.
			byte[] buffer = entityManager.ExportEntity(incidentIDList, ExportReportEnum.AdministrationDesktop_UserEdit_UserIncidents, format);

			return buffer;
		}

        private void IncidentDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
			Display(e, null);
        }

        private void IncidentDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
			Display(null, e);
        }

		private void IncidentDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Each bound item is passed to the grid's standard setup together with the incident
			// edit page path and the toolbar.
			IncidentDataGridBase.SetupStandardDataGrid("../IncidentManagementDesktop/IncidentEdit.aspx", "", GGT, e);
		}

		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			PopupBase page = this.Page as PopupBase;
			// A refresh with no user key leaves the stored list and grid unchanged. Otherwise the
			// search is rerun and the grid returns to page 0 with the last sort.
			if (0 != page.PrimaryKey)
			{
				ViewState[ViewStateEnum.Incidents.ToString()] = FindUserIncidents(page.PrimaryKey);
				Display(null, null);
			}
		}

    }
}
