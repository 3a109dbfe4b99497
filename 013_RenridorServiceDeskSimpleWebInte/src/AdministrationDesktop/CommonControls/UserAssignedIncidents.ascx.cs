/*
 * Lists the incidents linked to one user inside a popup page. On the first request it searches
 * incidents by the popup's primary key and keeps only their IDs in ViewState. Display fetches full
 * incident rows for those IDs on every bind, so paging, sorting, printing and export all work from
 * that one stored list. OnInit subscribes to the popup's global refresh event, which rebuilds the
 * list and rebinds. Page is cast with "as" in several places and dereferenced straight away, so
 * the control needs a PopupBase host page.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Data;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	
	/// <summary>
	///		Summary description for UserAssignedIncidents.
	/// </summary>
	public class UserAssignedIncidents : ControlBase
	{
		#region Enums

		/// <summary>
		/// The name of Incidents is the ViewState key under which the ArrayList of incident IDs is
		/// stored.
		/// </summary>
		private enum ViewStateEnum
		{
			Incidents,
		}

		private const string _SelectCheckBox	= "SelectCheckBox";

		#endregion

		/// <summary>
		/// Toolbar generated on every request in Page_Load and passed to SetupStandardDataGrid for
		/// each bound row.
		/// </summary>
		protected GeneralGridToolbar			GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage			MultiPage1;
		protected DataGridBase		IncidentDataGridBase;


		private void Page_Load(object sender, System.EventArgs e)
		{	
			PopupBase tmpPopupBase		= Page as PopupBase; // The control is always loaded to a popup.

			// Generate the toolbar.
			StandardEditToolbarParam param = new StandardEditToolbarParam();
			// This popup name has to match the key ContinueExportProcess reads from session, or
			// the export finds no data.
			param.ExportPopupName			= ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserIncidents.ToString();

			// The toolbar is generated on every request, postbacks included, when the toolbar
			// control is present.
			if(GGT != null)
			{
				GGT.Generate(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbarEnum.AllIncidentsByUser,param);
			}
			
			if(!IsPostBack)
			{
				// Headers are set for columns 1 to 6 only; column 0 keeps its markup header.
				IncidentDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.Contact);
				IncidentDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.CreationDate);
				IncidentDataGridBase.Columns[3].HeaderText = GetLanguageLabel(LanguageLabelEnum.IncidentHeader);
				IncidentDataGridBase.Columns[4].HeaderText = GetLanguageLabel(LanguageLabelEnum.Status);
				IncidentDataGridBase.Columns[5].HeaderText = GetLanguageLabel(LanguageLabelEnum.AssigendTo);
				IncidentDataGridBase.Columns[6].HeaderText = GetLanguageLabel(LanguageLabelEnum.Priority);
				
				// A primary key of 0 stores an empty list, so Display binds an empty table without
				// searching.
				if(0L != tmpPopupBase.PrimaryKey)
				{
					ViewState[ViewStateEnum.Incidents.ToString()] = FindUserIncidents(tmpPopupBase.PrimaryKey);
				}
				else
				{
					ViewState[ViewStateEnum.Incidents.ToString()] = new ArrayList();
				}
				// With no paging or sort arguments, Display starts on page 0 and uses the grid's
				// last sort mode.
				Display(null, null);
			}
		}

		/// <summary>
		///		Find user's incidents.
		/// </summary>		
		private ArrayList FindUserIncidents(long lPrimaryKey)
		{
			// Builds a pattern row carrying the user key and a mask row, then returns the
			// IncidentID of each matching row; three matches give a list of three IDs.
			IBusinessService	businessService		= BusinessFactory.CreateService();
			IEntityManager		entityManager		= businessService.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			IncidentEntity      incidentEntity      = (IncidentEntity) entityManager.CreateEmptyEntity();
			incidentEntity.AddIncidentRow(0L, 0L, "", 0L, 0L, 0L, 0L, lPrimaryKey, 0L, 0L, 0L, 0L, 0L, "", "", "");
			
			// vytvorim pattern zakaznika.
			IncidentEntity      incidentEntityMask      = (IncidentEntity) entityManager.CreateEmptyEntity();
			// The mask's only nonzero value, 1L, sits in the same position where the pattern row
			// carries the user key.
			incidentEntityMask.AddIncidentRow(0L, 0L, "", 0L, 0L, 0L, 0L, 1L, 0L, 0L, 0L, 0L, 0L, "", "", "");


			IncidentEntity icident = (IncidentEntity) entityManager.FindEntity(new FindEntityData(incidentEntity, incidentEntityMask));

			ArrayList result = new ArrayList();

			// Only IDs are kept because the list lives in ViewState, and Display reloads the full
			// rows from them.
			foreach(IncidentDataSet.IncidentRow entityRow in icident.Incident.Rows)
			{
				result.Add(entityRow.IncidentID);
			}

			return result;
			
		}

		#region Web Form Designer generated code	
		
		/// <summary>
		/// The refresh handler is attached on every request during Init, because event
		/// subscriptions do not survive postbacks.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			PopupBase tmpPopupBase		= Page as PopupBase; // The control is always loaded to a popup.
			tmpPopupBase.RefreshEventManager.GlobalRefresh	+= new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
	
			InitializeGeneralControl(GGT);
			
			
			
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
			this.IncidentDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.IncidentDataGridBase_SortCommand);
			this.IncidentDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.IncidentDataGridBase_PageIndexChanged);
			this.IncidentDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.IncidentDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Methods

		
		/// <summary>
		/// A null page argument resets to page 0, so sorting from page 3 returns to page 0; a null
		/// sort argument reuses the last sort mode, so paging keeps the current order.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{					
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager   entityManager	 = businessService.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			PageBase tmpPageBase = Page as PageBase;

			// Page size is read from the host page options on every bind.
			IncidentDataGridBase.PageSize		= tmpPageBase.Options.NumberOfRowInWebForm; 

			ArrayList incidents	= (ArrayList) ViewState[ViewStateEnum.Incidents.ToString()];
			
			//	Found only if there is somethink to found
			if(incidents.Count != 0)
			{			
				// Rows are fetched by the stored ID list, so changes to those incidents show on
				// each bind.
				IncidentEntity tmpEntity = (IncidentEntity) entityManager.FindEntity(incidents);

				if(null != page)
				{
					IncidentDataGridBase.CurrentPageIndex	= page.NewPageIndex;
				}
				else {
					IncidentDataGridBase.CurrentPageIndex	= 0;
				}
				
				DataView tmpDataView	= new DataView(tmpEntity.GetTable());

				if(null != sort)
				{
					tmpDataView.Sort	= IncidentDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					tmpDataView.Sort	= IncidentDataGridBase.GetGridLastSortMode();
				}

				IncidentDataGridBase.DataSource		= tmpDataView;
				IncidentDataGridBase.DataBind();
			}
			else
			{
				// An empty list binds an empty table, so the grid renders no rows.
				DataTable tmptable			= new DataTable();
				DataView tmpDataView		= new DataView(tmptable);
				IncidentDataGridBase.DataSource		= tmpDataView;
				IncidentDataGridBase.DataBind();
			}
		}


		#region complex toolbar operations
		/// <summary>
		/// The download is attached first, and the base export handling runs after it.
		/// </summary>
		public override void OnGridToolbarExport(object sender, System.EventArgs e)
		{			
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		public override void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Prints through the HTML40 export, then runs the base print handling.
			byte[] fileData = Export(Enum.GetName(typeof(ExportFormatTypeEnum),ExportFormatTypeEnum.HTML40));
				
			ShowPrintPreviewPopup("../CommonDialogs/", fileData);
			base.OnGridToolbarPrint (sender, e);				
		}

		/// <summary>
		/// Runs only when the export popup left data in session for this page's unique session id;
		/// the chosen format then drives Export and the file extension.
		/// </summary>
		private void ContinueExportProcess()
		{	
			// get return parameters
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserIncidents.ToString()))
			{
				string format = (string)dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] fileData = Export(format);

				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
			
				AttachBufferToDownloadFrame(filename, fileData, "../CommonDialogs/");
			}
		}


		/// <summary>
		/// Exports from the whole stored ID list, not only the rows on the current grid page.
		/// </summary>
		private byte[] Export(string format)
		{			
			IBusinessService	businessService	= BusinessFactory.CreateService();			
			IEntityManager		entityManager	= businessService.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

			ArrayList incidents	= (ArrayList) ViewState[ViewStateEnum.Incidents.ToString()];

			byte[] ret = entityManager.ExportEntity(incidents, ExportReportEnum.AdministrationDesktop_UserEdit_UserIncidents, format);
								
			return ret;				
		}
	
		#endregion


		#endregion

		
		#region Event handlers

		private void IncidentDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);		
		}

		private void IncidentDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);		
		}

		private	void IncidentDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Each bound item is set up with the incident edit page path and the toolbar.
			IncidentDataGridBase.SetupStandardDataGrid("../IncidentManagementDesktop/IncidentEdit.aspx", "", GGT, e);
		}

		
		/// <summary>
		/// Rebuilds the ID list and rebinds at page 0 only for a nonzero primary key; with a key of
		/// 0 the current list and grid stay as they are.
		/// </summary>
		private void RefreshEventManager_GlobalRefresh(string strParam)
		{			
			// The control is always loaded to a popup.
			PopupBase tmpPopupBase		= Page as PopupBase; 

			if(0L != tmpPopupBase.PrimaryKey)
			{
				ViewState[ViewStateEnum.Incidents.ToString()] = FindUserIncidents(tmpPopupBase.PrimaryKey);
				Display(null, null);
			}
		}




		#endregion

		
	}
}
