/*
 * Runs a popup that lets the user pick a set of users. A left grid shows available users, either
 * the members of the group chosen in the dropdown or the results of a text search. A right grid
 * shows the chosen users, whose ids are kept in view state as an ArrayList of long. Each handler
 * first changes that list or the search inputs, then calls Display, which rebuilds both grids from
 * scratch and gets the paging or sort argument that triggered it. OK hands the id list to the
 * opener through PopupDataWriter and closes the window; Cancel only closes it. The first-request
 * branch of Page_Load must seed the list, because every handler casts it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.SimpleWebInterface;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class BusinessUnitFindMembers : ControlBase
	{
		#region Popup Parameters
		/// <summary>
		/// Holds the key under which OkButton_Click passes the chosen user ids back through
		/// PopupDataWriter.
		/// </summary>
		public class PopupParameters
		{
			public const string SelectedUsers = "SelectedUsers";
		}
		#endregion
		#region Properties, delegates and enums
		private const string _CheckSelectedID = "CheckSelectedID";
		private const string _CheckAvailableID = "CheckAvailableID";
		#region Protected members
		protected System.Web.UI.WebControls.DropDownList SelectGroupFilterDropDownList;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableDataGrid;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase SelectedDataGrid;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button AddUsersButton;
		protected System.Web.UI.WebControls.Button RemoveUsersButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button GoButton;
		protected System.Web.UI.WebControls.Label GroupFilterLabel;
		protected System.Web.UI.WebControls.Label SelectedUsersLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label FindTitleLabel;
		protected System.Web.UI.WebControls.Label AvailablUsersLabel;
		#endregion
		#endregion
		#region Events
		#region Public events
		#endregion
		#region Protected events
		/// <summary>
		/// The member name, turned into a string, is the view-state key for the ArrayList of chosen
		/// user ids.
		/// </summary>
		private enum ViewStateEnum
		{
			SelectedUsers
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Setting Labels
				this.AvailableDataGrid.Columns[ 1 ].HeaderText	= GetLanguageLabel( LanguageLabelEnum.SuserId );
				// Headers of columns 1 and 2 in both grids come from language labels, so each grid
				// needs at least three columns in its markup.
				this.AvailableDataGrid.Columns[ 2 ].HeaderText	= GetLanguageLabel( LanguageLabelEnum.Susername );
				this.SelectedDataGrid.Columns[ 1 ].HeaderText	= GetLanguageLabel( LanguageLabelEnum.SuserId );
				this.SelectedDataGrid.Columns[ 2 ].HeaderText	= GetLanguageLabel( LanguageLabelEnum.Susername );
				this.TitleLabel.Text							= GetLanguageLabel( LanguageLabelEnum.BUMembershipTitleLabel );
				this.DescriptionLabel.Text						= GetLanguageLabel( LanguageLabelEnum.BUMembershipDescriptionLabel );			
				this.FindTitleLabel.Text						= GetLanguageLabel( LanguageLabelEnum.BUMembershipFindTitleLabel );
				this.FindLabel.Text								= GetLanguageLabel( LanguageLabelEnum.BUMembershipFindLabel );			
				this.GoButton.Text								= GetLanguageLabel( LanguageLabelEnum.Go_Button );
				this.GroupFilterLabel.Text						= GetLanguageLabel( LanguageLabelEnum.BUMembershipFilterLabel );			
				this.AvailablUsersLabel.Text					= GetLanguageLabel( LanguageLabelEnum.BUMembershipAvailableLabel );
				this.SelectedUsersLabel.Text					= GetLanguageLabel( LanguageLabelEnum.BUMembershipSelectedLabel );
				this.CancelButton.Text							= GetLanguageLabel( LanguageLabelEnum.Cancel_Button );
				// The OK button shows the Send label.
				this.OkButton.Text								= GetLanguageLabel( LanguageLabelEnum.Send_Button);

				// Group Filter
				IBusinessService		bsService		= BusinessFactory.CreateService();
				IEntityManager			groupManager	= bsService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );
				GroupEntity				groupEntity		= (GroupEntity)groupManager.CreateEmptyEntity();
				// An empty group entity is passed as both arguments of FindEntityData. The groups
				// found fill the filter list, with GroupName as the text and GroupID as the value.
				GroupEntity				allGroups		= (GroupEntity)groupManager.FindEntity( new FindEntityData( groupEntity, groupEntity ) );

				this.SelectGroupFilterDropDownList.DataSource	= allGroups.GetTable();
				this.SelectGroupFilterDropDownList.DataTextField = "GroupName";
				this.SelectGroupFilterDropDownList.DataValueField= "GroupID";
				this.SelectGroupFilterDropDownList.DataBind();

				// Clearing the view state
				this.ViewState[ ViewStateEnum.SelectedUsers.ToString() ]	= new ArrayList();

				// The search box is empty at this point, so Display lists the members of the group
				// bound first, which is the dropdown's current selection.
				Display( null, null, null, null );
			} 
		}
		#endregion
		#endregion

		#region Initialization
		#region Protected methods
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GoButton.Click += new EventHandler( GoButton_Click );
			this.SelectGroupFilterDropDownList.SelectedIndexChanged += new EventHandler( SelectGroupFilterDropDownList_SelectedIndexChanged );
			this.AvailableDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler( AvailableDataGrid_PageIndexChanged );
			this.AvailableDataGrid.SortCommand += new DataGridSortCommandEventHandler( AvailableDataGrid_SortCommand );
			this.AvailableDataGrid.ItemDataBound += new DataGridItemEventHandler(AvailableDataGrid_ItemDataBound);

			this.AddUsersButton.Click+= new EventHandler(AddUsersButton_Click);
			this.RemoveUsersButton.Click+= new EventHandler(RemoveUsersButton_Click);
			this.SelectedDataGrid.PageIndexChanged+= new DataGridPageChangedEventHandler(SelectedDataGrid_PageIndexChanged);
			this.SelectedDataGrid.SortCommand+= new DataGridSortCommandEventHandler(SelectedDataGrid_SortCommand);			
			this.OkButton.Click+= new EventHandler(OkButton_Click);
			this.CancelButton.Click+= new EventHandler(CancelButton_Click);
			this.Load+= new EventHandler(Page_Load);
		}
		#endregion
		#endregion

		#region Methods
		#region Public methods
		#endregion
		#region Protected methods
		#endregion
		#region Private methods
		/// <summary>
		/// Rebuilds both grids on every call. The available list comes from the selected group's
		/// members when the find box is empty, and from Find otherwise. Ids already chosen are then
		/// removed from it. Each grid goes back to page 0 unless its paging argument is given. Each
		/// grid takes its sort from its sort argument, or else reuses its last sort mode. Each
		/// caller here passes at most one non-null argument.
		/// </summary>
		private void Display( DataGridPageChangedEventArgs	availableDataGridPageChangedEventArgs,
							  DataGridSortCommandEventArgs	availableDataGridSortCommandEventArgs,
							  DataGridPageChangedEventArgs	selectedDataGridPageChangedEventArgs,
							  DataGridSortCommandEventArgs	selectedDataGridSortCommandEventArgs )
		{
			// Update the data grid
			IBusinessService bsService			= BusinessFactory.CreateService();
			IEntityManager	 userManager		= bsService.CreateEntityManager( EntityManagerEnum.UserEntityManager );
			PageBase				pgbTemp				= this.Page as PageBase;

			// Both grids take their page size from the options of the hosting page, which is cast
			// to PageBase.
			AvailableDataGrid.PageSize=pgbTemp.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize=pgbTemp.Options.NumberOfRowInFindWebForm;
			
			// Find
			UserEntity availableEntity	= null;
			// An empty search text means the available users are the members of the group selected
			// in the dropdown.
			if( ""== this.FindTextBox.Text )
			{
				IBusinessService		bsServiceSelectedGroup		= bsService;
				IEntityManager			groupManagerSelectedGroup	= bsServiceSelectedGroup.CreateEntityManager( EntityManagerEnum.GroupEntityManager );
				GroupEntity				filterEntity				= (GroupEntity)groupManagerSelectedGroup.CreateEmptyEntity();
				// The filter row carries the selected GroupID, parsed as a long from the dropdown
				// value.
				filterEntity.AddGroupsRow( long.Parse(this.SelectGroupFilterDropDownList.SelectedValue), "" );
				GroupEntity				emptyEntity					= (GroupEntity)groupManagerSelectedGroup.CreateEmptyEntity();
				emptyEntity.AddGroupsRow( 1, "" );
				FindEntityData			findEntityData				= new FindEntityData( filterEntity, emptyEntity );
				GroupEntity				groupEntity					= (GroupEntity)groupManagerSelectedGroup.FindEntity( findEntityData );

				// Members are loaded only when exactly one group matches. Otherwise
				// availableEntity stays null and the left grid is bound to an empty table.
				if(1 == groupEntity.Groups.Rows.Count)
				{
                    ArrayList userEntities = groupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

					if(null != userEntities && 0!=userEntities.Count)
					{
						availableEntity = (UserEntity)userManager.FindEntity( userEntities );
					}
				}
			}
			else
			{
				// Any search text replaces the group path with Find, which still limits by the
				// selected group.
				availableEntity = (UserEntity)Find();
			}


			// The list seeded on the first request and changed by the Add and Remove handlers.
			ArrayList selectedItems = (ArrayList)this.ViewState[ ViewStateEnum.SelectedUsers.ToString() ];
			if(null != availableEntity)
			{
				// Rows are collected first and removed in a second pass, because removing rows
				// while enumerating Rows would break the enumeration. Example: chosen ids {5, 7}
				// and available rows 3, 5, 7 leave only row 3.
				foreach(long id in selectedItems)
				{
					ArrayList deleteRows	= new ArrayList();
					foreach(UserDataSet.UsersRow usersRow in availableEntity.Users.Rows)
					{
						if(usersRow.UserID == id)
						{
							deleteRows.Add( usersRow );
						}
					}
					foreach( UserDataSet.UsersRow usersRow in deleteRows )
					{
						availableEntity.Users.Rows.Remove( usersRow );
					}
				}
			}


			// Bind data source
			{
				// Binding happens only when at least one user is left after the chosen ids are
				// removed.
				if( null != availableEntity && 0!=availableEntity.Users.Rows.Count)
				{
					if( null != availableDataGridPageChangedEventArgs )
					{
						this.AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;					
					}
					else
					{
						// Any refresh that is not a page change, such as a sort, an add or a
						// filter change, shows the first page.
						this.AvailableDataGrid.CurrentPageIndex = 0;
					}

					DataView availableDataView			= new DataView( availableEntity.GetTable() );

					if( null != availableDataGridSortCommandEventArgs )
					{						
						// A sort click builds a new expression from the clicked column. Other
						// calls reuse the grid's last sort, so paging keeps the order.
						availableDataView.Sort  = this.AvailableDataGrid.GetNewSortExpression( availableDataGridSortCommandEventArgs.SortExpression );
					}
					else
					{
						availableDataView.Sort  = this.AvailableDataGrid.GetGridLastSortMode();
					}
					AvailableDataGrid.DataSource		= availableDataView;
				}
				else
				{
					// An empty table still lets DataBind run, giving the grid no rows.
					DataTable		tempTable		= new DataTable();
					DataView		tempView		= new DataView( tempTable );
					AvailableDataGrid.DataSource	= tempView;
				}
			}
			this.AvailableDataGrid.DataBind();

			// Selected Items
			{
				// The chosen users are reloaded from the id list on each call. With no ids, the
				// right grid is bound to an empty table.
				if(0 != selectedItems.Count)
				{
					UserEntity filterEntity = (UserEntity)userManager.FindEntity(selectedItems);

					if( null != selectedDataGridPageChangedEventArgs )
					{
						SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;					
					}
					else
					{
						SelectedDataGrid.CurrentPageIndex = 0;
					}

					DataView selectedDataView			= new DataView( filterEntity.GetTable() );

					if( null != selectedDataGridSortCommandEventArgs )
					{						
						selectedDataView.Sort				= SelectedDataGrid.GetNewSortExpression( selectedDataGridSortCommandEventArgs.SortExpression );
					}
					else
					{
						selectedDataView.Sort				= SelectedDataGrid.GetGridLastSortMode();
					}
					SelectedDataGrid.DataSource			= selectedDataView;
				}
				else
				{
					DataTable	SelectedTable	= new DataTable();
					DataView	SelectedView	= new DataView( SelectedTable );
					SelectedDataGrid.DataSource	= SelectedView;
				}
			}
			this.SelectedDataGrid.DataBind();
		}
		#endregion
		#endregion

		#region Popup Parameters
		#endregion
		#region Events
		#region Protected events
		/// <summary>
		/// Writes the whole id ArrayList under PopupParameters.SelectedUsers, commits it, then
		/// closes the popup window.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			PopupDataWriter popupDataWriter	= new PopupDataWriter();

			
			popupDataWriter.AddData( PopupParameters.SelectedUsers,  this.ViewState[ ViewStateEnum.SelectedUsers.ToString() ] );
			popupDataWriter.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}
		private void SelectGroupFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the search text makes Display take the group-members path for the new
			// group.
			this.FindTextBox.Text	= "";
			// Display
			Display( null, null, null, null );
		}

		/// <summary>
		/// Adds the ids checked in the available grid to the chosen list. Duplicates are not
		/// checked here, but Display drops chosen ids from the available grid, so a chosen user is
		/// not offered again.
		/// </summary>
		private void AddUsersButton_Click(object sender, System.EventArgs e)
		{			
			ArrayList			selectedItems	= (ArrayList)this.ViewState[ ViewStateEnum.SelectedUsers.ToString() ];
			ArrayList			newItems		= AvailableDataGrid.UpdateSelectedItems();

			foreach( long id in newItems )
			{
				selectedItems.Add( id );
			}

			// Clears the checked marks so they are not added a second time.
			AvailableDataGrid.SelectedItems.Clear();

			// Display
			Display( null, null, null, null );
		}

		private void RemoveUsersButton_Click(object sender, System.EventArgs e)
		{
			ArrayList			selectedItems	= (ArrayList)this.ViewState[ ViewStateEnum.SelectedUsers.ToString() ];
			ArrayList			newItems		= SelectedDataGrid.UpdateSelectedItems();
			
			foreach( long id in newItems )
			{
				// ArrayList.Remove compares with Equals, so a boxed long id matches by value. It
				// removes only the first match.
				selectedItems.Remove( id );
			}

			SelectedDataGrid.SelectedItems.Clear();

			// Display
			Display(null, null, null, null);
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();		
		}

		private void AvailableDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Display			
			Display(e, null, null, null);
		}

		private void SelectedDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Display
			Display(null, null, e, null);
		}

		private void AvailableDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Display
			Display(null, e, null, null );
		}

		private void SelectedDataGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Display
			Display(null, null, null, e);
		}

		/// <summary>
		/// Display runs the search and filters out the users already selected.
		/// </summary>
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// The search restarts on the first page of the available grid.
			this.AvailableDataGrid.CurrentPageIndex	= 0;
			Display( null, null, null, null );
		}

		/// <summary>
		/// Searches users by the find text, which goes into the second and third fields of the
		/// filter row. The inner operator is set to Or, and the GroupMembers filter adds the group
		/// selected in the dropdown.
		/// </summary>
		private IEntity Find()
		{
			IBusinessService				bsService		= BusinessFactory.CreateService();
			IEntityManager					entityManager	= bsService.CreateEntityManager( EntityManagerEnum.UserEntityManager );
			UserEntity						filterEntity	= (UserEntity)entityManager.CreateEmptyEntity();
			filterEntity.AddUsersRow(0, this.FindTextBox.Text, this.FindTextBox.Text, "",0,"","",false);

			UserEntity						emptyEntity		= (UserEntity)entityManager.CreateEmptyEntity();
			emptyEntity.AddUsersRow(0,  "parse", "parse", "",0,"","",false);

			FindEntityData					findEntityData	= new FindEntityData( filterEntity, emptyEntity );
			findEntityData.FindFilter.Add( enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or );
			findEntityData.FindFilter.Add( enumFindEntity.GroupMembers, Convert.ToInt64( this.SelectGroupFilterDropDownList.SelectedValue ) );
			UserEntity						userEntity		= (UserEntity)entityManager.FindEntity( findEntityData );
			return userEntity;
		}

		private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Every bound row of the available grid is set up by the grid's standard routine, with
			// UserEdit.aspx as the target page.
			AvailableDataGrid.SetupStandardDataGrid( "UserEdit.aspx", "", null , e);
		}
		#endregion
		#region Private events
		#endregion
		#endregion	
	}
}
