/*
 * Runs a popup where the user moves incident templates between an available grid and a selected
 * grid, then hands the chosen template IDs back to the page that opened it. The chosen IDs live in
 * an ArrayList kept in ViewState, which is created on the first request. The add and remove
 * handlers change that list from the IDs the grids report as checked, and then call Display, which
 * rebuilds both grids. Display fills the available grid from a substring search on the find text,
 * or from an unfiltered query, and drops rows whose IDs are already chosen; it loads the selected
 * grid by the ID list. The paging and sorting handlers pass their event args into Display, and OK
 * writes the list through PopupDataWriter and closes the window.
 */
using System;
using System.Collections;
using System.Data;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Popup used to select the incident templates of a role.
	/// </summary>
	public class RoleFindIncidentTemplate : ControlBase
	{
		/// <summary>
		/// The member name, turned into a string with ToString, is the ViewState key under which
		/// the chosen template IDs are kept between postbacks.
		/// </summary>
		private enum ViewStateEnum
		{
			SelectedIncidentTemplates,
		}

		private const string _CheckSelectedID = "CheckSelectedID";
		private const string _CheckAvailableID = "CheckAvailableID";

		/// <summary>
		/// Shows templates whose IDs are not in the chosen list, narrowed by FindTextBox when it
		/// holds text.
		/// </summary>
		protected DataGridBase AvailableDataGrid;
		/// <summary>
		/// Shows the templates whose IDs are in the ViewState list.
		/// </summary>
		protected DataGridBase SelectedDataGrid;
		protected System.Web.UI.WebControls.Button OkButton;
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

		#region Pagecontrol methods
		private void Page_Load(object sender, System.EventArgs e)
		{	
			// Runs only on the first request; on postbacks ViewState restores the labels and the
			// list, and running it again would reset the chosen list to empty.
			if (!IsPostBack) 
			{
				// Setup grid column headers
				AvailableDataGrid.Columns[1].HeaderText  = GetLanguageLabel(LanguageLabelEnum.incidentTemplateLabel);
				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.incidentTemplateLabel);
                
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.selectIncidentTemplatesLabel);					
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.clickOkLabel);
				FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.chooseFiltersLabel);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.enterNameLabel);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.goButton);
				AvailableTemplatesLabel.Text = GetLanguageLabel(LanguageLabelEnum.availableListLabel);
				SelectedTemplatesLabel.Text = GetLanguageLabel(LanguageLabelEnum.selectedListLabel);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.cancelButton);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.okButton);
									
				// The list has to exist before Display runs, because Display casts it and
				// enumerates it with no null check.
				ViewState[ViewStateEnum.SelectedIncidentTemplates.ToString()] = new ArrayList();
				// Four null arguments mean both grids start on page 0 with their last sort mode.
				Display(null, null, null, null);			
			}
		}
		#endregion

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
			this.AddUsersButton.Click += new System.EventHandler(this.AddUsersButton_Click);
			this.RemoveUsersButton.Click += new System.EventHandler(this.RemoveUsersButton_Click);
			this.SelectedDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.SelectedDataGrid_SortCommand);
			this.SelectedDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.SelectedDataGrid_PageIndexChanged);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region Popup transfer
		/// <summary>
		/// Holds the key name under which OkButton_Click stores the chosen ID list for the opening
		/// page.
		/// </summary>
		public class PopupParameters
		{
			public const string SelectedIncidentTemplates = "SelectedIncidentTemplates";
		}
		#endregion
		
		#region Display
		/// <summary>
		///  Display the Grids with all the results
		/// </summary>
		private void Display(System.Web.UI.WebControls.DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs,
			System.Web.UI.WebControls.DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs,
			System.Web.UI.WebControls.DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs,
			System.Web.UI.WebControls.DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

			PageBase pageBase = this.Page as PageBase;
			// The hosting page must derive from PageBase; otherwise the as cast yields null. Both
			// grids use the same configured page size.
			AvailableDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;

			IncidentTemplateEntity filteredIncidentTemplates = entityManager.CreateEmptyEntity() as IncidentTemplateEntity;

			// loading available templates
			if (FindTextBox.Text != "")
			{
				// Text in FindTextBox means a substring search through Find; empty text loads all
				// templates through a FindEntityData whose entity and filter are both empty.
				filteredIncidentTemplates.Merge(((IncidentTemplateEntity)Find()).Copy());			
			}
			else
			{
				// loading available templates
				FindEntityData findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
				filteredIncidentTemplates.Merge(((IncidentTemplateEntity)entityManager.FindEntity(findEntityData)).Copy());			
			}

			 
			// The list holds boxed Int64 template IDs added by AddUsersButton_Click.
			ArrayList tmpSelectedIncidentTemplatesList = (ArrayList)ViewState[ViewStateEnum.SelectedIncidentTemplates.ToString()];

			if (filteredIncidentTemplates != null)
			{
				// Leaves out of the available list every row that is already chosen. For example,
				// with chosen IDs {5, 9} and found rows 3, 5 and 7, row 5 is removed, 9 matches
				// nothing, and the grid shows 3 and 7.
				foreach (Int64 incidentTemplate in tmpSelectedIncidentTemplatesList)
				{
					ArrayList tmpList = new ArrayList();
					foreach (IncidentTemplateDataSet.IncidentTemplateRow row in filteredIncidentTemplates.IncidentTemplate.Rows)
					{
						if (row.IncidentTemplateID == incidentTemplate)
						{
							tmpList.Add(row);
						}
					}

					// between the 2 for, we can NOT use "Remove" inside the for
					foreach (IncidentTemplateDataSet.IncidentTemplateRow row in tmpList)
					{
						filteredIncidentTemplates.IncidentTemplate.Rows.Remove(row);
					}

				}
			}


			// Available templates
			if (filteredIncidentTemplates != null && filteredIncidentTemplates.IncidentTemplate.Rows.Count != 0)
			{
				// Any call without page args, including after add, remove or Go, goes back to the
				// first page.
				if (availableDataGridPageChangedEventArgs != null)
				{
					// Set new page index
					AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					// back to first page
					AvailableDataGrid.CurrentPageIndex = 0;
				}

				// create view
				DataView filteredUnresolvedSourcesDataView = new DataView(filteredIncidentTemplates.GetTable());

				// A header click gives a sort expression worked out from the clicked column.
				// Otherwise the last sort mode is reused, so paging and add or remove keep the
				// current order.
				if (availableDataGridSortCommandEventArgs != null)
				{
					filteredUnresolvedSourcesDataView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					// restore last sort
					filteredUnresolvedSourcesDataView.Sort = AvailableDataGrid.GetGridLastSortMode();
				}

				AvailableDataGrid.DataSource = filteredUnresolvedSourcesDataView;
			}
			else
			{
				// no more objects
				DataTable filteredUserContractDataTable = new DataTable();
				// When nothing matched or every match is already chosen, a view over an empty
				// table is bound, so the grid still binds with zero rows.
				DataView filteredUserContractDataView = new DataView(filteredUserContractDataTable);
				AvailableDataGrid.DataSource = filteredUserContractDataView;
			}

			AvailableDataGrid.DataBind();
			

			// The selected grid is queried by the ID list itself, and an empty list skips that
			// query.
			if (tmpSelectedIncidentTemplatesList.Count != 0)
			{
				// loading selected templates
				IncidentTemplateEntity selectedIncidentTemplates = (IncidentTemplateEntity)entityManager.FindEntity(tmpSelectedIncidentTemplatesList);					

				// Same paging rule as the available grid, kept apart so each grid pages on its
				// own.
				if (selectedDataGridPageChangedEventArgs != null)
				{
					// Set new page index
					SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					// back to first page
					SelectedDataGrid.CurrentPageIndex = 0;
				}
							
				// create view
				DataView selectedUserDataView = new DataView(selectedIncidentTemplates.GetTable());
							
				if (selectedDataGridSortCommandEventArgs != null)
				{
					selectedUserDataView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					// restore last sort
					selectedUserDataView.Sort = SelectedDataGrid.GetGridLastSortMode();
				}
							
				SelectedDataGrid.DataSource = selectedUserDataView;
			}
			else
			{
				DataTable selectedUserDataTable = new DataTable();
				DataView selectedUserSkillDataView = new DataView(selectedUserDataTable);
				SelectedDataGrid.DataSource = selectedUserSkillDataView;
			}

			SelectedDataGrid.DataBind();
		}
		#endregion

		#region Action Buttons
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Send the data back to main page
			PopupDataWriter dataWriter = new PopupDataWriter();
			// The whole ArrayList of Int64 IDs is handed over under the PopupParameters key.
			// Commit comes before the window closes, so the opener can read it.
			dataWriter.AddData(RoleFindIncidentTemplate.PopupParameters.SelectedIncidentTemplates, ViewState[ViewStateEnum.SelectedIncidentTemplates.ToString()]);				
			dataWriter.Commit();
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// Moves the checked available templates into the chosen list. The next Display drops them
		/// from the available grid, so they appear only on the selected side.
		/// </summary>
		private void AddUsersButton_Click(object sender, System.EventArgs e)
		{
			// Concatenate the list of template ids
			ArrayList selectedIncidentTemplatesList = (ArrayList)ViewState[ViewStateEnum.SelectedIncidentTemplates.ToString()];
            
			// updates the selected available templates from the previous pages
			ArrayList updateList	= AvailableDataGrid.UpdateSelectedItems();

			foreach (Int64 id in updateList)
			{
				// Elements stay boxed Int64, because Display casts each one to Int64 in its
				// foreach; a value of another type would fail there.
				selectedIncidentTemplatesList.Add(id);
			}
			
			// clear the selections
			AvailableDataGrid.SelectedItems.Clear();
			
			// Rebuilds both grids so the moved IDs change sides at once.
			Display(null,null,null,null);
		}

		/// <summary>
		/// Moves the checked templates back out of the chosen list, and they show up again in the
		/// available grid when they match the current filter.
		/// </summary>
		private void RemoveUsersButton_Click(object sender, System.EventArgs e)
		{
			// Update the list of selected template ids with the help of the checked boxes
			ArrayList selectedIncidentTemplatesList = (ArrayList)ViewState[ViewStateEnum.SelectedIncidentTemplates.ToString()];
			// updates the templates selected from the previous pages and removes them
			ArrayList updateList	= SelectedDataGrid.UpdateSelectedItems();

			foreach (Int64 id in updateList)
			{
				// ArrayList.Remove compares with Equals, so a boxed Int64 matches by value; it
				// removes only the first occurrence, and an ID that is not in the list is ignored.
				selectedIncidentTemplatesList.Remove(id);
			}
			
			// clear the selections
			SelectedDataGrid.SelectedItems.Clear();
			
			Display(null,null,null,null);
		}

        /// <summary>
        /// Closes without writing popup data, so the opening page gets no list back.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}
		#endregion

		#region Grid callback methods

		//Display only the required page
		private void AvailableDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{			
			// Passes only the available grid's page args, so the selected grid goes back to page
			// 0.
			Display(e,null,null,null);
		}

		//Display only the required page
		private void SelectedDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{			
			// Passes only the selected grid's page args, so the available grid goes back to page
			// 0.
			Display(null,null,e,null);
		}

		//Sort only the required column
		private void AvailableDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// The available grid moves to page 0 with the new sort.
			Display(null,e,null,null);
		}

		private void SelectedDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// The selected grid moves to page 0 with the new sort.
			Display(null,null,null,e);
		}

		private void GoButton_Click(object sender, System.EventArgs e)
		{
			//Back to first page
			AvailableDataGrid.CurrentPageIndex = 0;
			
			// Display rebuilds the available grid from the filter text, leaves out the selected
			// templates and keeps the last sort.
			Display(null,null,null,null);
		}
		#endregion

		#region Find by text filter
		/// <summary>
		/// Builds a query by example: one empty entity gets a row with the typed text, and a second
		/// gets a row with the Substring search-type name. The two are paired in FindEntityData,
		/// and And is set as the inner-entity operator.
		/// </summary>
		private IEntity Find()
		{	
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

			//Find incident template
			IncidentTemplateEntity findEntity = (IncidentTemplateEntity)entityManager.CreateEmptyEntity();
			findEntity.AddIncidentTemplateRow(FindTextBox.Text);

			IncidentTemplateEntity findFilter = (IncidentTemplateEntity)entityManager.CreateEmptyEntity();
			findFilter.AddIncidentTemplateRow(StringSearchTypeEnum.Substring.ToString());

			FindEntityData findIncidentEntityData = new FindEntityData(findEntity,findFilter);
			findIncidentEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator,enumLogicalOperator.And);

			IncidentTemplateEntity incidentTemplateEntity	= (IncidentTemplateEntity)entityManager.FindEntity(findIncidentEntityData);
			return incidentTemplateEntity;
		}
		#endregion

		#region Complex Table Setup
		/// <summary>
		///  Needed to setup the appropriate links and table behaviors
		/// </summary>
		private void AvailableDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Runs for every bound item of the available grid, and hands each one to the grid's
			// standard setup with the IncidentTemplateEdit.aspx page.
			AvailableDataGrid.SetupStandardDataGrid("IncidentTemplateEdit.aspx", "", null , e);
		}

		#endregion
	}
}
