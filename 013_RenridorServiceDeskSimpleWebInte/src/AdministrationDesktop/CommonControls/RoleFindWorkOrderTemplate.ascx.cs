/*
 * Builds a picker popup for work order templates with two paged, sortable grids: templates still
 * available and templates already chosen. The chosen set is a list of template IDs in view state,
 * created on the first request and changed by the add and remove buttons. Every event ends in
 * Display, which reloads the available templates (all of them, or those matching the find text),
 * drops any whose ID is already chosen, loads the chosen ones by ID, and rebinds both grids. OK
 * writes the chosen ID list into popup data and closes the window, while Cancel closes it without
 * writing anything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for RoleFindWorkOrderTemplate.
	/// </summary>
	public class RoleFindWorkOrderTemplate : ControlBase
	{
		/// <summary>
		/// Holds the popup data key under which OkButton_Click stores the chosen template IDs, so
		/// the page that opened the popup can read them back.
		/// </summary>
		public class PopupParameters
		{
			public const string SelectedWorkOrderTemplates = "SelectedWorkOrderTemplates";
		}

		#region Controls
		/// <summary>
		/// Lists the templates that are not yet chosen, optionally narrowed by the find text.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableDataGrid;
		/// <summary>
		/// Lists the chosen templates, loaded from the view state ID list each time Display runs.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase SelectedDataGrid;
		protected System.Web.UI.WebControls.Button OkButton;
		/// <summary>
		/// Moves the checked rows of AvailableDataGrid into the chosen list; see
		/// AddUsersButton_Click.
		/// </summary>
		protected System.Web.UI.WebControls.Button AddUsersButton;
		protected System.Web.UI.WebControls.Button RemoveUsersButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button GoButton;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label AvailableTemplatesLabel;
		protected System.Web.UI.WebControls.Label SelectedTemplatesLabel;
		protected System.Web.UI.WebControls.Label FindTitleLabel;

	
		#endregion

		#region Private Properties
		private const string _CheckSelectedID = "CheckSelectedID";
		private const string _CheckAvailableID = "CheckAvailableID";
		
		#endregion

		#region Page Life Cycle
		/// <summary>
		/// Localizes the captions and seeds the chosen list on the first request only, because on
		/// postbacks these values come back from view state.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Column 1 of each grid is the name column, so both grids must define at least two
				// columns.
				AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.NameColumnLabelText);
				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.NameColumnLabelText);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_TitleLabelText);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_DescriptionLabelText);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_FindLabelText);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_GoButtonText);
				AvailableTemplatesLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_AvailableTemplatesLabelText);
				SelectedTemplatesLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_SelectedTemplatesLabelText);
				FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.CommonControls_RoleFindWorkOrderTemplate_FindTitleLabelText);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.ModalPopup_CancelButtonText);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.ModalPopup_OkButtonText);
				// Every handler casts this entry to ArrayList, so it must exist before any
				// postback; it starts empty, which leaves the chosen grid blank on first display.
				this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()] = new ArrayList();
				// With all arguments null, both grids open on page 0 using their last sort mode.
				Display(null, null, null, null);
			}
		}

		/// <summary>
		/// InitializeComponent attaches Page_Load and the grid and button handlers before
		/// base.OnInit runs, so they are in place when Load and the postback events fire.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		#endregion

		#region Web Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			GoButton.Click += new EventHandler( this.GoButton_Click );

            AvailableDataGrid.SortCommand += new DataGridSortCommandEventHandler(this.AvailableDataGrid_SortCommand);
			AvailableDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler( this.AvailableDataGrid_PageIndexChanged );
			AvailableDataGrid.ItemDataBound += new DataGridItemEventHandler(this.AvailableDataGrid_ItemDataBound);
			AddUsersButton.Click += new EventHandler( this.AddUsersButton_Click );
			RemoveUsersButton.Click += new EventHandler( this.RemoveUsersButton_Click );
			SelectedDataGrid.SortCommand += new DataGridSortCommandEventHandler( this.SelectedDataGrid_SortCommand );
			SelectedDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler( this.SelectedDataGrid_PageIndexChanged );
			OkButton.Click += new EventHandler( this.OkButton_Click );
			CancelButton.Click += new EventHandler( this.CancelButton_Click );
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion Web Form Designer generated code
		#region Display

		/// <summary>
		/// Names the view state key that holds the chosen template IDs as an ArrayList of long
		/// values.
		/// </summary>
		private enum ViewStateEnum
		{
			SelectedWorkOrderTemplates,
		}

		/// <summary>
		/// note : The parameters are null on the initial display
        /// </summary>
        /// <param name="availableDataGridPageChangedEventArgs">PageChanged use the NewPageIndex property</param>
        /// <param name="availableDataGridSortCommandEventArgs">Sort use the SortExpression</param>
        /// <param name="selectedDataGridPageChangedEventArgs">PageChanged use the NewPageIndex property</param>
        /// <param name="selectedDataGridSortCommandEventArgs">Sort use the SortExpression</param>
		private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs,
            DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
            IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager lEM = businessService.CreateEntityManager(EntityManagerEnum.WorkOrderTemplateEntityManager);
            PageBase pageBase = (this.Page as PageBase);
            // The host page must derive from PageBase, otherwise pageBase is null and this line
            // throws; both grids use the same row count.
            AvailableDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
            SelectedDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;

            WorkOrderTemplateEntity AvailableWorkOrderTemplateEntity = lEM.CreateEmptyEntity() as WorkOrderTemplateEntity;
			// A non-empty find text runs Find(); otherwise FindEntity gets empty criteria and
			// options entities. In both cases a copy of the result is merged into a fresh empty
			// entity, so that rows removed below are removed from this local entity only.
			if ("" != FindTextBox.Text)
                AvailableWorkOrderTemplateEntity.Merge(((WorkOrderTemplateEntity)Find()).Copy());
            else
				AvailableWorkOrderTemplateEntity.Merge(((WorkOrderTemplateEntity)lEM.FindEntity(
                    new Renridor.ServiceDesk.BusinessEntities.FindEntityData(lEM.CreateEmptyEntity(), lEM.CreateEmptyEntity()))).Copy());

			ArrayList SelectedWorkOrderTemplates = (ArrayList)this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()];
			if (null != AvailableWorkOrderTemplateEntity)
			{
				// Matching rows are first collected and removed afterwards, because removing rows
				// from the Rows collection while enumerating it would break the enumeration.
				foreach (long Id in SelectedWorkOrderTemplates)
				{
					ArrayList WorkOrderTemplatesToRemove = new ArrayList();
					foreach (WorkOrderTemplateDataSet.WorkOrderTemplateRow row in AvailableWorkOrderTemplateEntity.WorkOrderTemplate.Rows)
					{
						if (row.WorkOrderTemplateID == Id)
							WorkOrderTemplatesToRemove.Add(row);
					}

					foreach (WorkOrderTemplateDataSet.WorkOrderTemplateRow row in WorkOrderTemplatesToRemove)
					{
						AvailableWorkOrderTemplateEntity.WorkOrderTemplate.Rows.Remove(row);
					}
				}
			}

            // When filtering leaves no rows, the else branch binds an empty view so that no rows
            // from an earlier bind stay on screen.
            if ((null != AvailableWorkOrderTemplateEntity) && (0 != AvailableWorkOrderTemplateEntity.WorkOrderTemplate.Rows.Count))
			{
                // Only a paging event keeps a page number; sorting, adding, removing or searching
                // puts this grid back on page 0. For example, sorting while on page 3 shows page
                // 0.
                if (null != availableDataGridPageChangedEventArgs)
                    AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
                else
                    AvailableDataGrid.CurrentPageIndex = 0;

				DataView dataView = new DataView(AvailableWorkOrderTemplateEntity.GetTable());
                // A sort event builds a new sort expression from the clicked column, and any other
                // call reuses the grid's last sort mode, so the ordering survives rebinding.
                if (null != availableDataGridSortCommandEventArgs)
                    dataView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
                else
                    dataView.Sort = AvailableDataGrid.GetGridLastSortMode();
				AvailableDataGrid.DataSource = dataView;
			
			}
			else
			{
				DataTable table = new DataTable();
				DataView view = new DataView(table);
				AvailableDataGrid.DataSource = view;
			}
			AvailableDataGrid.DataBind();



			ArrayList IdSelected = (ArrayList)this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()];

			if (0 != IdSelected.Count)
			{
                // Loads the chosen templates by handing the whole ID list to FindEntity.
                WorkOrderTemplateEntity SelectedWorkOrderTemplateEntity = (WorkOrderTemplateEntity)lEM.FindEntity(IdSelected);
                if (null != selectedDataGridPageChangedEventArgs)
                    SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
                else
                    SelectedDataGrid.CurrentPageIndex = 0;
                
				DataView dataView = new DataView(SelectedWorkOrderTemplateEntity.GetTable());
                if (null != selectedDataGridSortCommandEventArgs)
                    dataView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
                else
                    dataView.Sort = SelectedDataGrid.GetGridLastSortMode();
				SelectedDataGrid.DataSource = dataView;
			}
			else
			{
				DataTable table = new DataTable();
				DataView view = new DataView(table);
				SelectedDataGrid.DataSource = view;
			}
			SelectedDataGrid.DataBind();		
		}
		#endregion

		#region Events
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// prepare the result and close.
			PopupDataWriter popupHandle = new PopupDataWriter();
			// The stored value is the view state ArrayList of long IDs itself, and Commit must run
			// before the window closes.
			popupHandle.AddData( PopupParameters.SelectedWorkOrderTemplates, this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()] );
			popupHandle.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}

		private void AddUsersButton_Click(object sender, System.EventArgs e)
		{

			// Despite its name, this variable is the chosen ID list; the IDs checked in
			// AvailableDataGrid are appended to it.
			ArrayList availableWorkOrderTemplates = (ArrayList)this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()];
			// Each item returned by UpdateSelectedItems is unboxed as long, so the grid must
			// return template IDs of that type.
			ArrayList tmpSelectedItems = AvailableDataGrid.UpdateSelectedItems();
			foreach (long lId in tmpSelectedItems)
			{
				availableWorkOrderTemplates.Add(lId);
			}

			// Clearing the checks stops them from carrying over to rows that Display binds to the
			// same positions.
			AvailableDataGrid.SelectedItems.Clear();
			Display(null, null, null, null);
		}

		private void RemoveUsersButton_Click(object sender, System.EventArgs e)
		{
			// Removes the IDs checked in SelectedDataGrid from the chosen list; ArrayList.Remove
			// drops only the first matching entry.
			ArrayList availableWorkOrderTemplates = (ArrayList)this.ViewState[ViewStateEnum.SelectedWorkOrderTemplates.ToString()];
			ArrayList tmpSelectedItems = SelectedDataGrid.UpdateSelectedItems();
			foreach (long lId in tmpSelectedItems)
			{
				availableWorkOrderTemplates.Remove(lId);
			}

			SelectedDataGrid.SelectedItems.Clear();
			Display(null, null, null, null);
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// close with no results.
			JavascriptHelper.CloseBrowserWindow();

		}

		private void AvailableDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Each grid event fills only its own argument slot, so the other grid goes back to
			// page 0 with its last sort mode.
			Display(e, null, null, null);
		}

		private void SelectedDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
            Display(null, null, e, null);
		}



		private void AvailableDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e, null, null);
		}

		private void SelectedDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
            Display(null, null, null, e);
		}

		#endregion

		#region Private Methodes


		/// <summary>
		/// Build template enitty from the search criteria and fill up the page data grid.
		/// </summary>
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// Display runs the search and filters out the templates already picked.
			AvailableDataGrid.CurrentPageIndex = 0;
			Display(null, null, null, null);
		}

		/// <summary>
		/// Runs a text search for work order templates by building two one-row entities from the
		/// find text, a criteria entity and an options entity, and joining them in one find
		/// request.
		/// </summary>
		private IEntity Find()
		{
            IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager lEM = businessService.CreateEntityManager( EntityManagerEnum.WorkOrderTemplateEntityManager );

			Renridor.ServiceDesk.BusinessEntities.FindEntityData findData;
			WorkOrderTemplateEntity findCriteriaEntity = (WorkOrderTemplateEntity)lEM.CreateEmptyEntity();
			// The criteria row carries the find text that the user typed.
			findCriteriaEntity.AddWorkOrderTemplateRow(this.FindTextBox.Text);

            WorkOrderTemplateEntity findOptionsCriteriaEntity = (WorkOrderTemplateEntity)lEM.CreateEmptyEntity();
			// The options row carries the string form of StringSearchTypeEnum.True.
			findOptionsCriteriaEntity.AddWorkOrderTemplateRow(Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum.True.ToString());

            findData = new Renridor.ServiceDesk.BusinessEntities.FindEntityData(findCriteriaEntity, findOptionsCriteriaEntity);
            // Sets the inner entity operator of the search to Or.
            findData.FindFilter.Add(Renridor.ServiceDesk.BusinessEntities.enumFindEntity.InnerEntityOperator,
                Renridor.ServiceDesk.BusinessEntities.enumLogicalOperator.Or);
			WorkOrderTemplateEntity foundEntity = (WorkOrderTemplateEntity)lEM.FindEntity(findData);

			return foundEntity;
		}

		#endregion

		#region Extenal DataGrid events Handlers

		// bind the datagrid item to the controls
		private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
            // Prepares each bound row with WorkOrderTemplateEdit.aspx as its edit page, and passes
            // no toolbar.
            AvailableDataGrid.SetupStandardDataGrid("WorkOrderTemplateEdit.aspx", "" , null , e);
		}

		#endregion



    }
}
