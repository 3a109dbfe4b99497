/*
 * A pop-up form for choosing users. One grid lists candidate users, found either by a text search
 * or by membership of the group picked in a dropdown. The other grid lists the users already
 * chosen, whose IDs are kept as an ArrayList in view state. Every event handler ends by calling
 * Display, which rebuilds both grids and drops already chosen users from the candidate list. OK
 * writes the ID list through PopupDataWriter and closes the window, while Cancel closes it without
 * writing. Page_Load must seed the view state list before any Display call, because Display and
 * the add/remove handlers cast it without a null check.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessEntities;

	/// <summary>
	///	Role web main window find and select members
	/// </summary>
	public class RoleFindMembers : ControlBase
	{
		public class PopupParameters
		{
			/// <summary>
			/// Key under which OkButton_Click hands the chosen user IDs to the opener through
			/// PopupDataWriter.
			/// </summary>
			public const string SelectedUsers = "SelectedUsers";
		}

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

		private const string _CheckSelectedID = "CheckSelectedID";
		private const string _CheckAvailableID = "CheckAvailableID";
		/// <summary>
		/// The name of this single member, as a string, is the view state key for the ArrayList of
		/// chosen user IDs (longs).
		/// </summary>
		private enum ViewStateEnum{SelectedUsers}

		private void Page_Load(object sender, System.EventArgs e)
		{

			// This runs only on the first request. On postbacks, view state restores the dropdown
			// items and the chosen list, so repeating this would wipe the selection.
			if(!IsPostBack)
			{
				// Set headers.
				AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstName);
				AvailableDataGrid.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.LastName);
				SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstName);
				SelectedDataGrid.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.LastName);

				// Set label
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.AdministrationDesktop_RoleFindMembers_Title);
				DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.AdministrationDesktop_RoleFindMembers_Description);
				FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.AdministrationDesktop_RoleFindMembers_FindTitle);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.Filter);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.Go);
				GroupFilterLabel.Text = GetLanguageLabel(LanguageLabelEnum.GroupFilter);
				AvailablUsersLabel.Text = GetLanguageLabel(LanguageLabelEnum.AvailableUsers);
				SelectedUsersLabel.Text = GetLanguageLabel(LanguageLabelEnum.SelectedUsers);

				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.Cancel);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OK);
				
				// Set group filter
				IBusinessService objEntityService = BusinessFactory.CreateService();
				// Passing the same empty entity as both FindEntityData arguments fetches the
				// groups used to fill the dropdown. GroupID becomes the item value, which Display
				// and Find later parse as a long.
				IEntityManager objEntityManager = objEntityService.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
				GroupEntity objFilterGroupEntity = (GroupEntity) objEntityManager.CreateEmptyEntity();
				GroupEntity objGroupEntity = (GroupEntity) objEntityManager.FindEntity(
					new FindEntityData(objFilterGroupEntity, objFilterGroupEntity));
				SelectGroupFilterDropDownList.DataSource = objGroupEntity.GetTable();
				SelectGroupFilterDropDownList.DataTextField = "GroupName";
				SelectGroupFilterDropDownList.DataValueField = "GroupID";
				SelectGroupFilterDropDownList.DataBind();
				
				// Initialize view state
				ViewState[ViewStateEnum.SelectedUsers.ToString()] = new ArrayList();


				// All-null arguments mean page 0 and the grid's last sort mode. The group filter
				// is whichever dropdown item is selected after binding.
				Display(null, null, null, null);
			}

		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    


			this.GoButton.Click += new EventHandler(GoButton_Click);
			this.SelectGroupFilterDropDownList.SelectedIndexChanged+=new EventHandler(SelectGroupFilterDropDownList_SelectedIndexChanged);
			this.AvailableDataGrid.PageIndexChanged+=new DataGridPageChangedEventHandler(AvailableDataGrid_PageIndexChanged);
			this.AvailableDataGrid.SortCommand+=new DataGridSortCommandEventHandler(AvailableDataGrid_SortCommand);
			this.AvailableDataGrid.ItemDataBound+=new DataGridItemEventHandler(AvailableDataGrid_ItemDataBound);
			this.AddUsersButton.Click+=new EventHandler(AddUsersButton_Click);
			this.RemoveUsersButton.Click+=new EventHandler(RemoveUsersButton_Click);
			this.SelectedDataGrid.PageIndexChanged+=new DataGridPageChangedEventHandler(SelectedDataGrid_PageIndexChanged);
			this.SelectedDataGrid.SortCommand+=new DataGridSortCommandEventHandler(SelectedDataGrid_SortCommand);
			this.OkButton.Click+=new EventHandler(OkButton_Click);
			this.CancelButton.Click+=new EventHandler(CancelButton_Click);
			this.Load += new EventHandler(Page_Load);
		}
		#endregion

		/// <summary>
		/// Each argument is non-null only when Display is called from the matching grid's pager or
		/// sort event. A null page argument resets that grid to page 0, so filter changes and
		/// add/remove also return both grids to their first page.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs,
			DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
		{
			IBusinessService objService = BusinessFactory.CreateService();
			IEntityManager objEntityManager = objService.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			
			// Both grids take their page size from the hosting PageBase's options. This assumes
			// the control sits on a PageBase.
			PageBase page = this.Page as PageBase;
			AvailableDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;
			SelectedDataGrid.PageSize = page.Options.NumberOfRowInFindWebForm;
			
			UserEntity objAvailableUser = null;
			// Any search text takes priority. An empty box falls back to listing the members of
			// the selected group.
			if(""!=FindTextBox.Text)
			{
				objAvailableUser = objEntityManager.CreateEmptyEntity() as UserEntity;
				// Find's result is merged into a fresh empty UserEntity. The chosen users are then
				// pruned from that entity's Users rows below.
				objAvailableUser.Merge(((UserEntity)Find()).Copy());
			}
			else
			{
				IEntityManager objGroupEntityManager = objService.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
				GroupEntity objFilterGroupEntity = (GroupEntity) objGroupEntityManager.CreateEmptyEntity();
				// The filter row carries the selected group ID. SelectedValue must parse as a
				// long, so a group has to be selected.
				objFilterGroupEntity.AddGroupsRow(long.Parse(SelectGroupFilterDropDownList.SelectedValue), "");

				GroupEntity objGroupEntity = (GroupEntity) objGroupEntityManager.CreateEmptyEntity();
				objGroupEntity.AddGroupsRow(1, "");

				FindEntityData objFindEntityData=new FindEntityData(objFilterGroupEntity, objGroupEntity);

				GroupEntity objResultGroupEntity = (GroupEntity) objGroupEntityManager.FindEntity(objFindEntityData);

				// Members are read only when exactly one group matches. Otherwise objAvailableUser
				// stays null and the candidate grid is bound empty.
				if(1==objResultGroupEntity.Groups.Rows.Count)
				{
					// The member list is passed straight to FindEntity(ArrayList), the same
					// overload used later to load the chosen users by ID.
					ArrayList objArrayList = objResultGroupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);
					if(null!=objArrayList &&  0!=objArrayList.Count)
					{
						objAvailableUser = objEntityManager.CreateEmptyEntity() as UserEntity;
						objAvailableUser.Merge(((UserEntity)objEntityManager.FindEntity(objArrayList)).Copy());
					}
				}
			}

			// This cast relies on Page_Load having stored the list on the first request.
			ArrayList objSelectedUsers = (ArrayList)ViewState[ViewStateEnum.SelectedUsers.ToString()];

			if(null!=objAvailableUser)
			{
				// remove selected user from availables
				foreach(long objUserID in objSelectedUsers)
				{
					ArrayList objDeleteRows = new ArrayList();
					foreach(UserDataSet.UsersRow objRow in objAvailableUser.Users.Rows)
					{
						if(objRow.UserID == objUserID)
						{
							objDeleteRows.Add(objRow);
						}
					}
					foreach(UserDataSet.UsersRow objRow in objDeleteRows)
					{
						objAvailableUser.Users.Rows.Remove(objRow);
					}
				}
			}


			//AvailableDataGrid
			if(null!=objAvailableUser && 
				0!=objAvailableUser.Users.Rows.Count)
			{
				if(null!=availableDataGridPageChangedEventArgs)
				{
					AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					AvailableDataGrid.CurrentPageIndex = 0;
				}

				DataView objDataView = new DataView(objAvailableUser.GetTable());
	
				if(null!=availableDataGridSortCommandEventArgs)
				{
					// A clicked column header yields a new sort expression from the grid.
					// Otherwise the last sort mode is reapplied, so paging and add/remove keep the
					// current order.
					objDataView.Sort= AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					objDataView.Sort = AvailableDataGrid.GetGridLastSortMode();
				}
				AvailableDataGrid.DataSource = objDataView;
			}
			else
			{
				DataTable dt =  new DataTable();
				DataView dv = new DataView(dt);
				AvailableDataGrid.DataSource=dv;
			}
			AvailableDataGrid.DataBind();
								

			// The chosen grid is loaded fresh from the stored IDs on every call. No pruning is
			// needed here because the candidate list is the one that excludes these IDs.
			if(0!=objSelectedUsers.Count)
			{
				UserEntity objSelectedUserEntity = (UserEntity) objEntityManager.FindEntity(objSelectedUsers);
				if(null!=selectedDataGridPageChangedEventArgs)
				{
					SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					SelectedDataGrid.CurrentPageIndex = 0;
				}

				DataView objDataView = new DataView(objSelectedUserEntity.GetTable());

				if(null!=selectedDataGridSortCommandEventArgs)
				{
					objDataView.Sort= SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					objDataView.Sort = SelectedDataGrid.GetGridLastSortMode();
				}
				SelectedDataGrid.DataSource=objDataView;
			}
			else
			{
				DataTable dt =  new DataTable();
				DataView dv = new DataView(dt);
				SelectedDataGrid.DataSource=dv;
			}
			SelectedDataGrid.DataBind();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// The whole view state ArrayList is written under the SelectedUsers key and committed
			// before the window is closed by script.
			PopupDataWriter objPopupDataWriter = new PopupDataWriter();
			objPopupDataWriter.AddData(PopupParameters.SelectedUsers, ViewState[ViewStateEnum.SelectedUsers.ToString()]);
			objPopupDataWriter.Commit();

			JavascriptHelper.CloseBrowserWindow();
		}

		private void SelectGroupFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Clearing the search text makes Display take the group-membership branch instead of
			// the text search.
			FindTextBox.Text="";
			Display(null, null, null, null);
		}

		private void AddUsersButton_Click(object sender, System.EventArgs e)
		{
			ArrayList objViewStateSelectedUsers = (ArrayList)ViewState[ViewStateEnum.SelectedUsers.ToString()];
			// UpdateSelectedItems returns the checked rows' IDs, which the foreach unboxes as
			// longs. Display keeps chosen IDs out of the candidate grid, so checked IDs are
			// normally not in the list yet, and nothing here checks for duplicates.
			ArrayList objDataGridSelectedUsers = AvailableDataGrid.UpdateSelectedItems();

			foreach(long objID in objDataGridSelectedUsers)
			{
				objViewStateSelectedUsers.Add(objID);
			}

			// Clearing the grid's stored checks stops them from applying to the rows shown after
			// the rebuild.
			AvailableDataGrid.SelectedItems.Clear();

			Display(null, null, null, null);
		}

		private void RemoveUsersButton_Click(object sender, System.EventArgs e)
		{
			ArrayList objViewStateSelectedUsers = (ArrayList)ViewState[ViewStateEnum.SelectedUsers.ToString()];
			ArrayList objDataGridSelectedUsers = SelectedDataGrid.UpdateSelectedItems();

			foreach(long objID in objDataGridSelectedUsers)
			{
				// ArrayList.Remove compares boxed longs by value and removes only the first
				// occurrence of each ID.
				objViewStateSelectedUsers.Remove(objID);
			}

			SelectedDataGrid.SelectedItems.Clear();

			Display(null, null, null, null);
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		private void AvailableDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null, null, null);
		}

		private void SelectedDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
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

		private void GoButton_Click(object sender, System.EventArgs e)
		{
			// With text entered, Go runs the name search through Find. With an empty box, it
			// re-lists the group's members.
			AvailableDataGrid.CurrentPageIndex=0;
			Display(null, null, null, null);
		}


		/// <summary>
		/// The search text fills two fields of the filter row, mirrored by the parse row. Or is
		/// added as the inner entity operator, and the selected group ID is passed as the
		/// GroupMembers filter value.
		/// </summary>
		private Renridor.ServiceDesk.BusinessEntities.IEntity Find()
		{

			IBusinessService objBusinessService;
			IEntityManager objUserEntityManager;
		
			objBusinessService=BusinessFactory.CreateService();
			objUserEntityManager=objBusinessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);

			// Create filter entity.
			UserEntity objFilterEntity;
			objFilterEntity=(UserEntity)objUserEntityManager.CreateEmptyEntity();
			objFilterEntity.AddUsersRow(0, FindTextBox.Text, FindTextBox.Text, "", 0, "",  "", false);
		
			// Create parse entity.
			UserEntity objParseEntity;
			objParseEntity=(UserEntity)objUserEntityManager.CreateEmptyEntity();
			objParseEntity.AddUsersRow(0, "parse", "parse", "", 0, "","", false);
			FindEntityData objFindEntityData=new FindEntityData(objFilterEntity, objParseEntity);
		
			objFindEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
			objFindEntityData.FindFilter.Add(enumFindEntity.GroupMembers, Convert.ToInt64(SelectGroupFilterDropDownList.SelectedValue));		

			UserEntity objAvailableUser = (UserEntity) objUserEntityManager.FindEntity(objFindEntityData);

			return objAvailableUser;
		}

		private void AvailableDataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Every bound candidate row goes through the grid's standard setup, with UserEdit.aspx
			// as its page argument.
			AvailableDataGrid.SetupStandardDataGrid("UserEdit.aspx", "", null, e);
		}



	}
}
