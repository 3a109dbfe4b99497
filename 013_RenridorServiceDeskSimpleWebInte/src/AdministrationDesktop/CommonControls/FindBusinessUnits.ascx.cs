/*
 * A popup user control for picking business units. An available grid lists search results, and a
 * selected grid lists the IDs chosen so far. Both ID lists are ArrayLists kept in ViewState,
 * created on the first request, so they survive postbacks. The add, remove, search, paging and
 * sorting handlers change state and then call Display. Display reloads both grids through the
 * business-unit entity manager, drops already-selected IDs from the available results, and applies
 * paging or sorting from whichever event argument is non-null. OkButton_Click hands the selected
 * ID list back through PopupDataWriter and closes the window.
 */
using System ;
using System.Collections ;
using System.Data ;
using System.Web ;
using System.Web.UI.WebControls ;
using System.Web.UI.HtmlControls ;

using JaltaZo ;
using Renridor.ServiceDesk.BusinessProcesses ;
using Renridor.ServiceDesk.BusinessEntities ;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for FindBusinessUnits.
	/// </summary>
	public class FindBusinessUnits : ControlBase
	{
		#region Control Declarations

		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label FindTitleLabel;
		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button GoButton;
		protected System.Web.UI.WebControls.Label AvailableLabel;
		protected System.Web.UI.WebControls.Label SelectedLabel;
		protected System.Web.UI.WebControls.Button AddButton;
		protected System.Web.UI.WebControls.Button RemoveButton;

		/// <summary>
		/// Both grids are DataGridBase, which supplies the selection, sort-expression and link
		/// helpers used below; column 1 of each gets the localized business-unit name header on the
		/// first request.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase SelectedDataGrid;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableDataGrid;

		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		#endregion

		#region Page Events

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Localization, the ViewState lists and the first bind happen only on the initial
			// request; on postbacks the controls keep their state and the event handlers call
			// Display.
			if (!IsPostBack)
			{

				//Initialize data grids with language labels
				AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BusinessUnitNameLabel);
				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BusinessUnitNameLabel);
			
				//Initialize language labels
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindLabel) + " " + GetLanguageLabel(LanguageLabelEnum.BusinessUnitLabel);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindBusinessUnitsDescriptionLabel);
				FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindBusinessUnitLabel);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindTitleLabel);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.GoButton);
				AvailableLabel.Text = GetLanguageLabel(LanguageLabelEnum.AvailableBusinessUnitsLabel);
				SelectedLabel.Text = GetLanguageLabel(LanguageLabelEnum.SelectedBusinessUnitsLabel);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);

				// Both lists must exist before any postback handler runs, because Display and the
				// Add and Remove handlers cast these entries to ArrayList and read or change them;
				// a missing entry would make selectedMembers.Count throw.
				ViewState[ViewStateEnum.SelectedBusinessUnits.ToString()] = new ArrayList();
				ViewState[ViewStateEnum.AvailableBusinessUnits.ToString()] = new ArrayList();

				// All four arguments are null, so both grids start at page 0 with the sort from
				// GetGridLastSortMode.
				Display(null,null,null,null);
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Wiring the handlers in OnInit attaches Page_Load and the grid and button events before
		/// the Load phase raises them.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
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
			this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
			this.AvailableDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.AvailableDataGrid_SortCommand);
			this.AvailableDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.AvailableDataGrid_PageIndexChanged);
			this.AvailableDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.AvailableDataGrid_ItemDataBound);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			this.SelectedDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.SelectedDataGrid_SortCommand);
			this.SelectedDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.SelectedDataGrid_PageIndexChanged);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#endregion

		#region Display and Refresh Methods

		/// <summary>
		/// Each parameter is null unless the call comes from that grid's paging or sorting event,
		/// so one call changes at most one grid's page or sort. For example,
		/// AvailableDataGrid_PageIndexChanged passes only the first argument, so the available grid
		/// moves to NewPageIndex while a non-empty selected grid is rebound at page 0.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs, DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
			// create a new service and entity manager
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

			// The host page must be a PageBase; otherwise the as-cast gives null and reading
			// Options throws. Its NumberOfRowInFindWebForm option sets the page size of both
			// grids.
			PageBase page = this.Page  as PageBase;

			AvailableDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;

			// load necessary data for the grid - available members
			BusinessUnitEntity businessUnitEntity = null;
			ArrayList selectedMembers = (ArrayList)ViewState[ViewStateEnum.AvailableBusinessUnits.ToString()];

			// A non-empty search box takes priority and goes through Find. Otherwise, when the
			// list stored under AvailableBusinessUnits is empty, two empty entities are passed as
			// criteria, and a non-empty list is handed to FindEntity directly.
			if (FindTextBox.Text != "")
			{
				businessUnitEntity = (BusinessUnitEntity)Find();
			}
			else if (selectedMembers.Count == 0)
			{
				BusinessUnitEntity tempEntity = (BusinessUnitEntity)entityManager.CreateEmptyEntity();
				BusinessUnitEntity tempEntity2 = (BusinessUnitEntity)entityManager.CreateEmptyEntity();

				FindEntityData findEntityData = new FindEntityData(tempEntity, tempEntity2);
				businessUnitEntity = (BusinessUnitEntity)entityManager.FindEntity(findEntityData);					
			}
			else
			{
				businessUnitEntity = (BusinessUnitEntity)entityManager.FindEntity(selectedMembers);
			}

			ArrayList selectedBusinessUnits = (ArrayList)ViewState[ViewStateEnum.SelectedBusinessUnits.ToString()];
			if(null != businessUnitEntity)
			{
				//Remove dups
				foreach(long selectedBusinessUnitID in selectedBusinessUnits)
				{
					ArrayList RowsToRemove = new ArrayList();

					foreach(BusinessUnitDataSet.BusinessUnitRow row in businessUnitEntity.BusinessUnit.Rows)
					{
						if(row.BusinessUnitID == selectedBusinessUnitID)
							RowsToRemove.Add(row);
					}

					foreach(BusinessUnitDataSet.BusinessUnitRow row in RowsToRemove)
					{
						businessUnitEntity.BusinessUnit.Rows.Remove(row);
					}
				}
			}


			// set the data grid to the results of the find
			if(businessUnitEntity != null)
			{
				if (null != availableDataGridPageChangedEventArgs)
				{
					AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					AvailableDataGrid.CurrentPageIndex = 0;
				}

				// The DataView wraps the entity's table, so the sort applies to the view without
				// reordering the underlying rows.
				DataView dataView = new DataView(businessUnitEntity.GetTable());

				if (null != availableDataGridSortCommandEventArgs)
				{
					dataView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					dataView.Sort = AvailableDataGrid.GetGridLastSortMode();
				}

				AvailableDataGrid.DataSource = dataView;
			}
			else
			{
				// With no result entity an empty DataTable is bound so the grid shows no rows; its
				// page index and sort are left as they were.
				DataTable tempTable =  new DataTable();
				DataView dataView = new DataView(tempTable);
				AvailableDataGrid.DataSource = dataView;
				AvailableDataGrid.DataBind();

			}

			AvailableDataGrid.DataBind();



			// load necessary data for the grid - selected members
			if(selectedBusinessUnits.Count != 0)
			{
				BusinessUnitEntity entity = (BusinessUnitEntity)entityManager.FindEntity(selectedBusinessUnits);
				
				if (null != selectedDataGridPageChangedEventArgs)
				{
					SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					SelectedDataGrid.CurrentPageIndex = 0;
				}

				DataView dataView = new DataView(entity.GetTable());

				if (null != selectedDataGridSortCommandEventArgs)
				{
					dataView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					dataView.Sort = SelectedDataGrid.GetGridLastSortMode();
				}

				SelectedDataGrid.DataSource = dataView;

			}
			else
			{
				DataTable tempTable =  new DataTable();
				DataView dataView = new DataView(tempTable);
				SelectedDataGrid.DataSource = dataView;
				SelectedDataGrid.DataBind();
			}

			SelectedDataGrid.DataBind();
		}

		#endregion

		#region Event Handlers

		private void OkButton_Click(object sender, EventArgs e)
		{
			//Sets processor back as selected member
			PopupDataWriter dataWriter = new PopupDataWriter();
			// The stored ArrayList of selected IDs is written under the PopupParametersEnum key
			// and committed before the window-close script is requested.
			dataWriter.AddData(PopupParametersEnum.SelectedBusinessUnits,ViewState[ViewStateEnum.SelectedBusinessUnits.ToString()]);
			dataWriter.Commit();
			
			// close the window
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// Closes without writing any popup data.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			// close the window
			JavascriptHelper.CloseBrowserWindow();
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			ArrayList selectedBusinessUnits =  (ArrayList)ViewState[ViewStateEnum.SelectedBusinessUnits.ToString()];

			// IDs checked in the available grid come from UpdateSelectedItems; each must be a
			// boxed long or the foreach cast throws. The ViewState list is changed in place, so
			// the entry needs no reassignment.
			ArrayList tempArray = AvailableDataGrid.UpdateSelectedItems();

			foreach (long tempCurrentSelectItem in tempArray)
			{
				selectedBusinessUnits.Add(tempCurrentSelectItem);
			}

			// The grid's own selection is cleared before rebinding, since the chosen rows drop out
			// of the available results.
			AvailableDataGrid.SelectedItems.Clear();
			
			Display(null,null,null,null);
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			
			ArrayList selectedBusinessUnits = (ArrayList)ViewState[ViewStateEnum.SelectedBusinessUnits.ToString()];

			ArrayList tempArray = SelectedDataGrid.UpdateSelectedItems();

			foreach (long tempBusinessUnitItem in tempArray)
			{
				// ArrayList.Remove drops the first entry equal to the ID and ignores IDs not in
				// the list; the removed units can reappear in the available grid in the rebinding
				// below if the search still finds them.
				selectedBusinessUnits.Remove(tempBusinessUnitItem);
			}

			SelectedDataGrid.SelectedItems.Clear();
			Display(null,null,null,null);
		}

		private void AvailableDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null,e,null,null);
		}

		private void AvailableDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e,null,null,null);
		}

		private void SelectedDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(null,null,e,null);
		}

		private void SelectedDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null,null,null,e);
		}

		#endregion

		#region Find Methods

		/// <summary>
		/// Builds a query from two entity rows. The first puts the search text in several text
		/// fields with zero IDs and minimum dates, and the second puts the marker "parse" in the
		/// same fields. The pair goes to FindEntity with the inner-entity operator set to Or.
		/// Display calls this only when the search box is not empty.
		/// </summary>
		private IEntity Find()
		{
			// create a new service and entity manager
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

			// create first entity
			BusinessUnitEntity firstBusinessUnitEntity = (BusinessUnitEntity)entityManager.CreateEmptyEntity();
			firstBusinessUnitEntity.AddBusinessUnitRow(0, FindTextBox.Text, "","","","","",FindTextBox.Text, FindTextBox.Text, FindTextBox.Text,FindTextBox.Text,FindTextBox.Text, 0, FindTextBox.Text, 0, "", "",Convert.ToInt64(LanguageEnum.EnglishUnitedStates), "", DateTime.MinValue, DateTime.MinValue, false);

			// create second entity
			BusinessUnitEntity secondBusinessUnitEntity = (BusinessUnitEntity)entityManager.CreateEmptyEntity();
			secondBusinessUnitEntity.AddBusinessUnitRow(0, "parse", "","","","","","parse", "parse", "parse", "parse","parse", 0, "parse", 0, "", "",0, false.ToString(), DateTime.MinValue, DateTime.MinValue, false);

			//create find data object
			FindEntityData findEntityData = new FindEntityData(firstBusinessUnitEntity, secondBusinessUnitEntity);
			findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);

			BusinessUnitEntity foundBusinessUnitEntity = (BusinessUnitEntity)entityManager.FindEntity(findEntityData);

			return foundBusinessUnitEntity;
		}

		private void GoButton_Click(object sender, EventArgs e)
		{
			// Display runs the search and leaves out the rows that are already selected.
			AvailableDataGrid.CurrentPageIndex = 0;
			Display(null,null,null,null);
		}

		/// <summary>
		/// ItemDataBound fires for every grid item, header and footer included;
		/// SetupStandardDataGrid receives each one with BusinessUnitEdit.aspx as the link target.
		/// </summary>
		private void AvailableDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//Set column to linked column
			string linkUrl = "BusinessUnitEdit.aspx";
			AvailableDataGrid.SetupStandardDataGrid(linkUrl, "", null, e);
		}

		/// <summary>
		/// Key under which OkButton_Click writes the selected ID list for PopupDataWriter.
		/// </summary>
		public enum PopupParametersEnum
		{
			SelectedBusinessUnits = 0,
		}
		#endregion

		/// <summary>
		/// The ViewState keys are these members' names via ToString, e.g. "SelectedBusinessUnits";
		/// renaming a member changes its key, so state saved under the old name is no longer found.
		/// </summary>
		private enum ViewStateEnum
		{
			SelectedBusinessUnits = 0,
			AvailableBusinessUnits = 1,
		}
	}

}
