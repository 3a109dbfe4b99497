/*
 * Lets the user pick groups in a popup. The available grid lists groups from a name search or from
 * a general lookup, and the selected grid lists the chosen ones. Add and Remove move checked ids
 * between the two. The chosen ids are kept as an ArrayList of longs in ViewState, and each change
 * redraws both grids through Display, which drops selected groups from the available list. OK
 * writes the selected ids to popup data and closes the window; Cancel only closes it.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class UserFindGroups : ControlBase
	{
		#region Enums

		/// <summary>
		/// Public so the opening page can read the result key that OkButton_Click writes.
		/// </summary>
		public enum PopupParametersEnum
		{
			SelectedGroups,
		};

		/// <summary>
		/// ViewState keys. SelectedGroups holds the chosen group ids; AvailableGroups, when not
		/// empty, limits the available grid to the ids it holds.
		/// </summary>
		private enum ViewStateEnum
			{
				SelectedGroups,
				AvailableGroups,
			};

		#endregion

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.GroupNameTitle);

				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.GroupNameTitle);

				TitleLabel.Text	= GetLanguageLabel(LanguageLabelEnum.GroupAddTitleLabel);
				DescriptionLabel.Text	= GetLanguageLabel(LanguageLabelEnum.GroupDescriptionLabel);
				FindTitleLabel.Text	= GetLanguageLabel(LanguageLabelEnum.FindTitleLabel);
				FindLabel.Text		= GetLanguageLabel(LanguageLabelEnum.FindLabel);
				GoButton.Text		= GetLanguageLabel(LanguageLabelEnum.GoLabel);
				AvailableLabel.Text	= GetLanguageLabel(LanguageLabelEnum.ListGroupTitle);
				SelectedLabel.Text	= GetLanguageLabel(LanguageLabelEnum.ListSelectedGroupTitle);
				CancelButton.Text	= GetLanguageLabel(LanguageLabelEnum.CancelLabel);
				OkButton.Text		= GetLanguageLabel(LanguageLabelEnum.OkLabel);

				// Both lists start empty, so unless the search box has text, the first Display
				// lists groups found with empty criteria.
				ViewState[ViewStateEnum.SelectedGroups.ToString()]	= new ArrayList();
				ViewState[ViewStateEnum.AvailableGroups.ToString()] = new ArrayList();					
				Display(null, null, null, null);
			}			
		}
		
		/// <summary>
		/// Web Form Designer generated code.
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
			this.AvailableDataGrid.SortCommand += new DataGridSortCommandEventHandler(this.AvailableDataGrid_SortCommand);
			this.AvailableDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.AvailableDataGrid_PageIndexChanged);
			this.AvailableDataGrid.ItemDataBound +=new DataGridItemEventHandler(AvailableDataGrid_ItemDataBound);
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
			this.SelectedDataGrid.SortCommand += new DataGridSortCommandEventHandler(this.SelectedDataGrid_SortCommand);
			this.SelectedDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.SelectedDataGrid_PageIndexChanged);

			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);

			this.Load += new System.EventHandler(this.Page_Load);
		}

		
		/// <summary>
		/// Display.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs, DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
			IBusinessService bs = BusinessFactory.CreateService();
			IEntityManager	manager = bs.CreateEntityManager(EntityManagerEnum.GroupEntityManager);

			PageBase page = this.Page as PageBase;
			// Both grids take their page size from the find-form row count in the user's options.
			AvailableDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;

			GroupEntity		group = null;
			ArrayList		availableGroups = (ArrayList)ViewState[ViewStateEnum.AvailableGroups.ToString()];

			// A non-empty search box takes priority: the available list then comes from Find, and
			// AvailableGroups is not consulted.
			if ("" != FindTextBox.Text)
			{
				group = manager.CreateEmptyEntity() as GroupEntity;
				group.Merge(((GroupEntity)Find()).Copy());
			}
			else
			{
				// Results are merged into a fresh empty entity, and the row removals below act on
				// that entity.
				group = manager.CreateEmptyEntity() as GroupEntity;
				if (availableGroups.Count == 0)
				{
					// With no stored ids, FindEntity runs with two empty entities as criteria;
					// with stored ids it fetches just those.
					GroupEntity groupTerm = (GroupEntity)manager.CreateEmptyEntity();
					GroupEntity groupParse	= (GroupEntity)manager.CreateEmptyEntity();
					FindEntityData criteria = new FindEntityData(groupTerm, groupParse);
					group.Merge(((GroupEntity)manager.FindEntity(criteria)).Copy());
				}
				else	group.Merge(((GroupEntity)manager.FindEntity(availableGroups)).Copy());

			}
			
			ArrayList		selectedGroups = (ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];

			// filter out the common ones
			if (group != null)
			{
				// For each selected id, matching rows are collected first and removed after the
				// scan, because removing rows from a DataRowCollection while enumerating it
				// throws. For example, selected [3] with available rows 1, 3 and 4 leaves 1 and 4.
				foreach(long id in selectedGroups)
				{
					ArrayList toBeRemoved = new ArrayList();
					foreach(GroupDataSet.GroupsRow entityRow in group.Groups.Rows)
					{
						if (entityRow.GroupID == id)
						{
							toBeRemoved.Add(entityRow);
						}
					}

					foreach(GroupDataSet.GroupsRow row in toBeRemoved)
					{
						group.Groups.Rows.Remove(row);
					}
				}
			}

			if (group != null)
			{
				// Only a paging event for this grid keeps its page; any other redraw sends the
				// available grid back to page 0.
				if (availableDataGridPageChangedEventArgs != null)
				{
					AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					AvailableDataGrid.CurrentPageIndex = 0;
				}

				DataView	table = new DataView(group.GetTable());
			
				// On a sort event the expression comes from the clicked column; otherwise the
				// grid's last sort is reused, so paging keeps the order.
				if (availableDataGridSortCommandEventArgs != null)
				{					
					table.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					table.Sort = AvailableDataGrid.GetGridLastSortMode();
				}
				AvailableDataGrid.DataSource	= table;
			}
			else
			{
				DataTable	empty = new DataTable();
				DataView	table = new DataView(empty);

				AvailableDataGrid.DataSource = table;
				AvailableDataGrid.DataBind();
			}
			AvailableDataGrid.DataBind();

			// display Selected
			if (0 != selectedGroups.Count)
			{
				GroupEntity		entity = (GroupEntity)manager.FindEntity(selectedGroups);

				if (selectedDataGridPageChangedEventArgs != null)
				{
					SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					SelectedDataGrid.CurrentPageIndex = 0;
				}

				DataView	table = new DataView(entity.GetTable());

				if (selectedDataGridSortCommandEventArgs != null)
				{					
					table.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					table.Sort = SelectedDataGrid.GetGridLastSortMode();
				}
				SelectedDataGrid.DataSource = table;
			}
			else
			{
				DataTable	empty = new DataTable();
				DataView	table = new DataView(empty);

				SelectedDataGrid.DataSource = table;
				SelectedDataGrid.DataBind();
			}
			SelectedDataGrid.DataBind();
		}

		/// <summary>
		/// OkButton_Click.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			PopupDataWriter data = new PopupDataWriter();			
			// The ViewState ArrayList is stored under the public enum key, and Commit runs before
			// the script closes the window.
			data.AddData(PopupParametersEnum.SelectedGroups, ViewState[ViewStateEnum.SelectedGroups.ToString()]);
			data.Commit();
			JavascriptHelper.CloseBrowserWindow();
		}
		/// <summary>
		/// CancelButton_Click.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// AddButton_Click.
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			ArrayList selectedGroups = (ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];
			// Checked ids in the available grid are appended to the selection, and the next
			// Display filters them out of the available list. Clearing SelectedItems drops the
			// checks so they do not carry over after the redraw.
			ArrayList	selectedAvailable = AvailableDataGrid.UpdateSelectedItems();

			foreach(long userID in selectedAvailable)
			{
				selectedGroups.Add(userID);
			}
			AvailableDataGrid.SelectedItems.Clear();
			
			Display(null, null, null, null);
		}
		
		/// <summary>
		/// RemoveButton_Click.
		/// </summary>
		private void RemoveButton_Click(object sender, System.EventArgs e)
		{
			ArrayList		selectedGroups = (ArrayList)ViewState[ViewStateEnum.SelectedGroups.ToString()];
			ArrayList	selected = SelectedDataGrid.UpdateSelectedItems();
						
			foreach(long userID in selected)
			{
				// ArrayList.Remove deletes the first equal boxed long and does nothing for an id
				// not in the list. Removed groups show up again in the available grid on redraw.
				selectedGroups.Remove(userID);
			}
			SelectedDataGrid.SelectedItems.Clear();

			Display(null, null, null, null);
		}

		/// <summary>
		/// AvailableDataGrid_SortCommand.
		/// </summary>
		private void AvailableDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			// Each grid event passes its args in its own slot of Display. Only that grid pages or
			// re-sorts; the other goes back to page 0 with its last sort.
			Display(null, e, null, null);
}

		/// <summary>
		/// AvailableDataGrid_PageIndexChanged.
		/// </summary>
		private void AvailableDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null, null, null);
		}

		/// <summary>
		/// SelectedDataGrid_PageIndexChanged.
		/// </summary>
		private void SelectedDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(null, null, e, null);
		}

		/// <summary>
		/// SelectedDataGrid_SortCommand.
		/// </summary>
		private void SelectedDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, null, null, e);
		}

		


		/// <summary>
		/// Find.
		/// </summary>
		private IEntity Find()
		{
			IBusinessService bs = BusinessFactory.CreateService();
			IEntityManager	manager = bs.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			
			GroupEntity		findEntity = (GroupEntity)manager.CreateEmptyEntity();
			// The search text fills both text columns of a new row with id 0. A second entity with
			// "parse" in both columns is passed as the filter term.
			findEntity.Groups.AddGroupsRow(0, FindTextBox.Text, FindTextBox.Text);

			GroupEntity		filterTerm = (GroupEntity)manager.CreateEmptyEntity();
			filterTerm.Groups.AddGroupsRow(0, "parse", "parse");

			FindEntityData	criteria = new FindEntityData(findEntity, filterTerm);
			// The inner-entity operator on the criteria is set to Or before FindEntity runs.
			criteria.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
			
			GroupEntity		result = (GroupEntity)manager.FindEntity(criteria);

			return result;
		}


		/// <summary>
		/// GoButton_Click.
		/// </summary>
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// A new search starts at page 0. Display runs it with the selected groups filtered
			// out.
			AvailableDataGrid.CurrentPageIndex = 0;

			Display(null, null, null, null);
		}
		/// <summary>
		/// AvailableDataGrid_ItemDataBound.
		/// </summary>
		private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Rows of the available grid are set up with GroupEdit.aspx as their edit page and no
			// toolbar.
			AvailableDataGrid.SetupStandardDataGrid("GroupEdit.aspx", "", null, e);
		}
	}
}
