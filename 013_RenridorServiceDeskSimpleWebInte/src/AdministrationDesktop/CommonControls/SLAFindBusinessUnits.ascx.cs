/*
 * Runs a popup picker that moves business units between an "available" grid and a "selected" grid
 * and returns the chosen IDs to the opener. The IDs picked so far live in an ArrayList kept in
 * view state, and Add and Remove change that list in place. Every action, including first load,
 * Go, Add, Remove, sorting and paging, ends in Display, which rebuilds both grids from a fresh
 * query each time. Display gets the available rows from a text search or an unfiltered find,
 * removes any row whose ID is in the selected list, and loads the selected grid by its ID list. OK
 * hands the list to PopupDataWriter and closes the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using System.Data.SqlClient;


namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	///		Summary description for FindBusinesUnits.
	/// </summary>
	public class SLAFindBusinessUnits : ControlBase
	{
		#region Inner Enums

		/// <summary>
		/// Key under which OkButton_Click passes the selected business unit ID list to the opener.
		/// </summary>
		public enum PopupParametersEnum
		{
			SelectedBusinessUnits,
		}

		/// <summary>
		/// View state keys: SelectedGroups holds the long IDs the user has picked, and
		/// AvailableBusinessUnits holds the ID list that Display passes to FindEntity when it is
		/// not empty.
		/// </summary>
		private enum ViewStateEnum
		{
			SelectedGroups,
			AvailableBusinessUnits
		}

		#endregion

		#region Page Controls Tags
		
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
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase SelectedDataGrid;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableDataGrid;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		#endregion

		#region Page Life Cycle Evants

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				// Column 1 of both grids gets the localized business unit heading; this is set
				// only on first load and is kept through view state on postbacks.
				AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BusinessUnitLabel);
				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.BusinessUnitLabel);

				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.SLA) + " " + GetLanguageLabel(LanguageLabelEnum.General);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.SLABusinessUnitsDescription);
				FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindBusinessUnit);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindLabel);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.GoButton);
				AvailableLabel.Text = GetLanguageLabel(LanguageLabelEnum.Available);
				SelectedLabel.Text = GetLanguageLabel(LanguageLabelEnum.Selected);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.Cancel);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OK);

				// Both lists are created once, on first load; later postbacks read these same view
				// state instances and change them in place.
				ViewState[ViewStateEnum.SelectedGroups.ToString()] = new System.Collections.ArrayList(); 
				ViewState[ViewStateEnum.AvailableBusinessUnits.ToString()] = new System.Collections.ArrayList();

				Display(null, null, null, null);
			}		
		}
		
		#endregion

		#region Service Methods

		/// <summary>
		/// Each argument is null unless that grid raised the matching event, so a grid not named in
		/// the call goes back to page 0 and its last sort mode.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs, 
			DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager businessUnitEntityManager = businessService.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			// Needs the host page to be a PageBase, because page size comes from its Options.
			PageBase pageBase = this.Page as PageBase;

			AvailableDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;

			BusinessUnitEntity businessUnitEntity = null;

			System.Collections.ArrayList availableBusinessUnits = (System.Collections.ArrayList)ViewState[ViewStateEnum.AvailableBusinessUnits.ToString()];

			// Any non-empty search text uses Find's text query; otherwise the available list is
			// loaded without a text filter.
			if ("" != FindTextBox.Text)
			{
				businessUnitEntity = businessUnitEntityManager.CreateEmptyEntity() as BusinessUnitEntity;
				businessUnitEntity.Merge(((BusinessUnitEntity)Find()).Copy());
			}
			else
			{
				businessUnitEntity = businessUnitEntityManager.CreateEmptyEntity() as BusinessUnitEntity;
				// With no stored ID list, FindEntity gets a FindEntityData built from two empty
				// entities, so no condition row is set; otherwise the stored ID list is used.
				if (availableBusinessUnits.Count == 0)
				{
					BusinessUnitEntity businessUnitEntityAddCondition= (BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();
					BusinessUnitEntity businessUnitEntityResult= (BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();
					FindEntityData findEntityData= new FindEntityData(businessUnitEntityAddCondition, businessUnitEntityResult);
					
					businessUnitEntity.Merge(((BusinessUnitEntity)businessUnitEntityManager.FindEntity(findEntityData)).Copy());
				}
				else
				{
				businessUnitEntity.Merge(((BusinessUnitEntity)businessUnitEntityManager.FindEntity(availableBusinessUnits)).Copy());
			}
			}

			
			System.Collections.ArrayList selectedBusinessUnitsIDs = (System.Collections.ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];

			// Remove selected Groups form available Group
			if( businessUnitEntity!= null )
			{										
				// For example, if the selected IDs are [3, 7] and the found rows have IDs 1, 3, 5
				// and 7, only rows 1 and 5 remain for the available grid.
				foreach (long selectedBusinessUnitID in selectedBusinessUnitsIDs)
				{
					// Matching rows are gathered first and removed in a second loop, because
					// removing from Rows while it is being enumerated would break the foreach
					// enumerator.
					ArrayList businessUnitsDeleteRow = new ArrayList();
					foreach (BusinessUnitDataSet.BusinessUnitRow businessUnitRow in businessUnitEntity.BusinessUnit.Rows)
					{
						if (businessUnitRow.BusinessUnitID == selectedBusinessUnitID)
						{
							businessUnitsDeleteRow.Add(businessUnitRow);
						}
					}
					foreach (BusinessUnitDataSet.BusinessUnitRow businessUnitFroDeleteRow in businessUnitsDeleteRow)
					{
						businessUnitEntity.BusinessUnit.Rows.Remove(businessUnitFroDeleteRow);
					}
				}
			}

			// Display available BusinessUnits
			if (businessUnitEntity!=null)
			{

				// A page change keeps the new index; any other call goes back to page 0, so a
				// shorter result set never opens past its last page.
				if (availableDataGridPageChangedEventArgs != null)
				{
					AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					AvailableDataGrid.CurrentPageIndex = 0;
				}
				// The sort goes on a DataView over the entity's table, so the grid shows rows in
				// the new order without another query.
				DataView availableView = new DataView(businessUnitEntity.GetTable());
												
				if (availableDataGridSortCommandEventArgs != null)
				{
					availableView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					availableView.Sort = AvailableDataGrid.GetGridLastSortMode();
				}
				AvailableDataGrid.DataSource= availableView;
			}
			else
			{
				DataTable tableForEmptyInit= new DataTable();
				DataView viewForEmptyInit= new DataView(tableForEmptyInit);
				AvailableDataGrid.DataSource= viewForEmptyInit;
				AvailableDataGrid.DataBind();
			}

			AvailableDataGrid.DataBind();

			// Display selected BusinessUnits
			if (selectedBusinessUnitsIDs.Count != 0)
			{
				// The selected grid is always loaded by ID from the view state list, so the search
				// text never hides units that are already chosen.
				BusinessUnitEntity assignedBusinessUnitEntity = (BusinessUnitEntity)businessUnitEntityManager.FindEntity(selectedBusinessUnitsIDs);
				
				if (selectedDataGridPageChangedEventArgs != null)
				{
					SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					SelectedDataGrid.CurrentPageIndex = 0;
				}
								
				DataView selectedView = new DataView(assignedBusinessUnitEntity.GetTable());
				
				if (selectedDataGridSortCommandEventArgs != null)
				{
					selectedView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					selectedView.Sort = SelectedDataGrid.GetGridLastSortMode();
				}
				SelectedDataGrid.DataSource= selectedView;
			}
			else
			{
				DataTable tableForEmptyInit= new DataTable();
				DataView viewForEmptyInit= new DataView(tableForEmptyInit);
				SelectedDataGrid.DataSource= viewForEmptyInit;
				SelectedDataGrid.DataBind();
			}

			SelectedDataGrid.DataBind();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// The list is added and committed before the window closes, so the opener can read it.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			PopupDataWriter popupDataWriter= new PopupDataWriter();
			popupDataWriter.AddData(PopupParametersEnum.SelectedBusinessUnits, ViewState[ViewStateEnum.SelectedGroups.ToString()]);
			popupDataWriter.Commit();
			JavascriptHelper.CloseBrowserWindow();
		}
		
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			// This local reads the SelectedGroups list, and the IDs checked in the available grid
			// are appended to it.
			System.Collections.ArrayList availableBusinessUnitsIDs = (System.Collections.ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];
			System.Collections.ArrayList selectedBusinessUnitsIDs = AvailableDataGrid.UpdateSelectedItems();

			foreach (long selectedBusinessUnitID in selectedBusinessUnitsIDs)
			{
				availableBusinessUnitsIDs.Add(selectedBusinessUnitID);
			}
			// Clears the available grid's selection before the redisplay removes the added rows
			// from that grid.
			AvailableDataGrid.SelectedItems.Clear();

			Display(null, null, null, null);
		}
		
		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			// Again the SelectedGroups list; ArrayList.Remove deletes the first match of each
			// checked ID and ignores IDs that are not in the list.
			System.Collections.ArrayList availableBusinessUnitsIDs = (System.Collections.ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];
			System.Collections.ArrayList selectedBusinessUnitsIDs = SelectedDataGrid.UpdateSelectedItems();

			foreach (long selectedBusinessUnitID in selectedBusinessUnitsIDs)
			{
				availableBusinessUnitsIDs.Remove(selectedBusinessUnitID);
			}

			SelectedDataGrid.SelectedItems.Clear();
			Display(null, null, null, null);
		}

		#region Sorting And Paging

		/// <summary>
		/// Each sort or paging handler passes only its own event args to Display, so the other grid
		/// goes back to page 0.
		/// </summary>
		private void AvailableDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e, null, null);
		}

		private void AvailableDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null, null, null);
		}

		private void SelectedDataGrid_PageIndexChanged(object source,DataGridPageChangedEventArgs e)
		{
			Display(null, null, e, null);
		}

		private void SelectedDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, null, null, e);
		}

		#endregion

		/// <summary>
		/// Builds a one-row condition entity with the search text in two of its text columns, and a
		/// result entity in the same layout; Convert.ToDateTime(null) gives DateTime.MinValue for
		/// the date columns.
		/// </summary>
		private IEntity Find()
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager businessUnitEntityManager = businessService.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			BusinessUnitEntity addConditionBusinessUnitEntity = (BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();

			addConditionBusinessUnitEntity.BusinessUnit.AddBusinessUnitRow(0, FindTextBox.Text, "", "", "", "", "", "", "", "", "", "", 0, "", 0, "", FindTextBox.Text, 0, "", Convert.ToDateTime(null), Convert.ToDateTime(null), false);
			BusinessUnitEntity resultBusinessUnitEntity = (BusinessUnitEntity)businessUnitEntityManager.CreateEmptyEntity();
			resultBusinessUnitEntity.BusinessUnit.AddBusinessUnitRow(0, "parse", "", "", "", "", "", "", "", "", "", "", 0, "", 0, "", "parse", 0, Convert.ToBoolean(false).ToString() , Convert.ToDateTime(null), Convert.ToDateTime(null), false);

			FindEntityData findEntityData = new FindEntityData(addConditionBusinessUnitEntity, resultBusinessUnitEntity);
			// The Or inner operator joins the conditions in the row, so a match in either text
			// column is enough.
			findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);

			BusinessUnitEntity ret = (BusinessUnitEntity)businessUnitEntityManager.FindEntity(findEntityData);
			return ret;
		}


		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// Resets to page 0 so a shorter result set is not shown at a page index past its end.
			// Display runs the search with the selected rows removed.
			AvailableDataGrid.CurrentPageIndex = 0;
			Display(null, null, null, null);
		}

		/// <summary>
		/// Gives every bound row of the available grid the grid's standard setup, with
		/// BusinessUnitEdit.aspx as the page argument.
		/// </summary>
		private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			AvailableDataGrid.SetupStandardDataGrid("BusinessUnitEdit.aspx", "", null, e);
		}

		#endregion

		#region Web Forms

		/// <summary>
		/// This call is required by the ASP.NET Web Form Designer.
		/// </summary>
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
				this.AvailableDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler( this.AvailableDataGrid_SortCommand );
				this.AvailableDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler( this.AvailableDataGrid_PageIndexChanged );
				this.AvailableDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler( this.AvailableDataGrid_ItemDataBound );
				this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
				this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
				this.SelectedDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler( this.SelectedDataGrid_SortCommand );
				this.SelectedDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler( this.SelectedDataGrid_PageIndexChanged );
				this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
				this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
				this.Load += new System.EventHandler(this.Page_Load);
			}
		
		#endregion

	}
}
