/*
 * A popup where a user picks a set of users by moving them between an available grid and a
 * selected grid, then returns the selection to the opener. The chosen user keys are kept in an
 * ArrayList in view state, which is created on the first request. Each action first changes that
 * list or the filter and then calls Display, which rebuilds both grids. The available grid shows
 * either a text search within the chosen group or all members of that group, in both cases without
 * users already selected. OK writes the key list through PopupDataWriter and closes the window;
 * Cancel only closes it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    public class GroupFindMembers : ControlBase
    {
        #region Static Members

        /// <summary>
        /// Key under which OkButton_Click stores the selected user key list for the opener to read.
        /// </summary>
        public class PopupParameters
        {
            public const string SelectedUsers = "SelectedUsers";
        }

        private const string _CheckSelectedID = "CheckSelectedID";
        private const string _CheckAvailableID = "CheckAvailableID";

        /// <summary>
        /// Names the view state slot that holds the ArrayList of selected Int64 user keys.
        /// </summary>
        private enum ViewStateEnum
        {
            SelectedUsers
        };

        #endregion

        protected System.Web.UI.WebControls.DropDownList SelectGroupFilterDropDownList;
        protected DataGridBase AvailableDataGrid;
        protected DataGridBase SelectedDataGrid;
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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                AvailableDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersAvailableDataGridOperatorColumnHeaderText);
                AvailableDataGrid.Columns[2].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersAvailableDataGridOperatorNameColumnHeaderText);
                SelectedDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersAvailableDataGridOperatorColumnHeaderText);
                SelectedDataGrid.Columns[2].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersAvailableDataGridOperatorNameColumnHeaderText);
                TitleLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersTitle);
                DescriptionLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersDescription);
                FindTitleLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersFindTitle);
                FindLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersFindLabel);
                GoButton.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersGoButton);
                GroupFilterLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersGroupFindLabel);
                AvailablUsersLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersAvailablUsers);
                SelectedUsersLabel.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersSelectedUsersLabel);
                CancelButton.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersPopupFindCancelButton);
                OkButton.Text = this.GetLanguageLabel(LanguageLabelEnum.GroupFindMembersPopupFindOkButton);
                IBusinessService unitOfWork = BusinessFactory.CreateService();
                IEntityManager socManager = unitOfWork.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
                GroupEntity groupEntity = (GroupEntity)socManager.CreateEmptyEntity();
                // The same empty entity is passed as both query and mask; the returned table fills
                // the drop-down, showing GroupName and using GroupID as the value.
                GroupEntity serviceResult = (GroupEntity)
                    socManager.FindEntity(new FindEntityData(groupEntity, groupEntity));
                this.SelectGroupFilterDropDownList.DataSource = serviceResult.GetTable();
                this.SelectGroupFilterDropDownList.DataTextField = "GroupName";
                this.SelectGroupFilterDropDownList.DataValueField = "GroupID";
                this.SelectGroupFilterDropDownList.DataBind();
                // The second item is preselected only when there are at least two groups; with
                // exactly one group, the default first item stays selected.
                if (1 < this.SelectGroupFilterDropDownList.Items.Count)
                {
                    this.SelectGroupFilterDropDownList.SelectedIndex = 1;                    
                }
                // Must be created before the first Display call, because Display casts and
                // enumerates this list without a null check.
                this.ViewState[ViewStateEnum.SelectedUsers.ToString()] = new ArrayList();
                this.Display(null, null, null, null);
            }
        }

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
            this.SelectGroupFilterDropDownList.SelectedIndexChanged += new System.EventHandler(this.SelectGroupFilterDropDownList_SelectedIndexChanged);
            this.AvailableDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.AvailableDataGrid_PageIndexChanged);
            this.AvailableDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.AvailableDataGrid_SortCommand);
            this.AvailableDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.AvailableDataGrid_ItemDataBound);
            this.AddUsersButton.Click += new System.EventHandler(this.AddUsersButton_Click);
            this.RemoveUsersButton.Click += new System.EventHandler(this.RemoveUsersButton_Click);
            this.SelectedDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.SelectedDataGrid_PageIndexChanged);
            this.SelectedDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.SelectedDataGrid_SortCommand);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #region Find Helper

        /// <summary>
        /// Rebuilds both grids from scratch on each call. Each argument is null except the one for
        /// the grid event being handled. A non-null page argument sets that grid's page; otherwise
        /// the grid returns to page 0. A non-null sort argument builds a new sort expression;
        /// otherwise the grid's last sort is used again.
        /// </summary>
        private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs,
            DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
        {
            IBusinessService unitOfWork = BusinessFactory.CreateService();
            IEntityManager userManager = unitOfWork.CreateEntityManager(EntityManagerEnum.UserEntityManager);
            PageBase pageBase = this.Page as PageBase;
            // Both grids take their page size from the page's options value for find forms.
            this.AvailableDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
            this.SelectedDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;

            UserEntity resultUsers = null;
            // Non-empty search text takes priority over the group filter. The result is copied
            // into a fresh entity, so rows can be removed from it below.
            if ("" != this.FindTextBox.Text)
            {
                resultUsers = userManager.CreateEmptyEntity() as UserEntity;
                resultUsers.Merge(((UserEntity)(Find()))
                    .Copy());
            }
            else
            {
                IEntityManager groupManager = unitOfWork.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
                GroupEntity groupMask = (GroupEntity)groupManager.CreateEmptyEntity();
                // SelectedValue is converted to Int64; if the drop-down has no items, the empty
                // string makes Convert.ToInt64 throw FormatException.
                groupMask.AddGroupsRow(Convert.ToInt64(this.SelectGroupFilterDropDownList.SelectedValue), "");
                GroupEntity groupResult = (GroupEntity)groupManager.CreateEmptyEntity();
                groupResult.AddGroupsRow(1, "");
                FindEntityData findDataParameter = new FindEntityData(groupMask, groupResult);
                GroupEntity groupEntityResult = (GroupEntity)groupManager.FindEntity(findDataParameter);
                // Members are loaded only when exactly one group comes back. A null or empty
                // member key list leaves resultUsers null, which leads to the empty grid below.
                if (1 == groupEntityResult.Groups.Rows.Count)
                {
                    ArrayList primaryKeyArrayList = groupEntityResult.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member); 
                    if (null != primaryKeyArrayList)
                    {
                        if (0 < primaryKeyArrayList.Count)
                        {
                            IEntity entity = userManager.FindEntity(primaryKeyArrayList);
                            if (null != entity)
                            {
                                resultUsers = userManager.CreateEmptyEntity() as UserEntity;
                                resultUsers.Merge(((UserEntity)entity).Copy());
                            }
                        }
                    }
                }
            }
            ArrayList selectedUserPK = (ArrayList)this.ViewState[ViewStateEnum.SelectedUsers.ToString()];
            
            if (null != resultUsers)
            {
                // Removes users who are already selected from the available results. Matching rows
                // are collected first and removed afterwards, because changing Rows while
                // enumerating it throws InvalidOperationException. Example: selected keys {5, 9}
                // and results for users 3, 5 and 7 leave 3 and 7.
                foreach(Int64 selectedUserKey in selectedUserPK)
                {
                    ArrayList tmpString = new ArrayList();
                    foreach (UserDataSet.UsersRow userRow in resultUsers.Users.Rows)
                    {
                        if (userRow.UserID == selectedUserKey)
                        {
                            tmpString.Add(userRow);
                        }
                    }
                    foreach (UserDataSet.UsersRow userRow in tmpString)
                    {
                        resultUsers.Users.Rows.Remove(userRow);
                    }
                }
            }

            //Display
            {
                // A null or empty result binds an empty DataTable, so the grid shows no rows
                // instead of data from a previous bind.
                if (null != resultUsers && 0 != resultUsers.Users.Rows.Count)
                {
                    if (null != availableDataGridPageChangedEventArgs)
                    {
                        this.AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
                    }
                    else
                    {
                        this.AvailableDataGrid.CurrentPageIndex = 0;
                    }

                    DataView userView = new DataView(resultUsers.GetTable());
                    if (null != availableDataGridSortCommandEventArgs)
                    {
                        userView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
                    }
                    else
                    {
                        userView.Sort = AvailableDataGrid.GetGridLastSortMode();
                    }

                    this.AvailableDataGrid.DataSource = userView;
                }
                // If No User Found, set to Empty DataGrid
                else
                {
                    DataTable table = new DataTable();
                    DataView newView = new DataView(table);
                    this.AvailableDataGrid.DataSource = newView;
                }

                this.AvailableDataGrid.DataBind();
                

                // Bind Selected DataGrid
                {
                    if (0 != selectedUserPK.Count)
                    {
                        // Selected users are reloaded by key from the store on every call, not
                        // taken from the available results, so they stay listed when the group or
                        // search text changes.
                        UserEntity selectedUsers = (UserEntity)userManager.FindEntity(selectedUserPK);

                        if (null != selectedDataGridPageChangedEventArgs)
                        {
                            this.SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
                        }
                        else
                        {
                            this.SelectedDataGrid.CurrentPageIndex = 0;
                        }

                        DataView selectedUserView = new DataView(selectedUsers.GetTable());
                        if (null != selectedDataGridSortCommandEventArgs)
                        {
                            selectedUserView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
                        }
                        else
                        {
                            selectedUserView.Sort = SelectedDataGrid.GetGridLastSortMode();
                        }
                        this.SelectedDataGrid.DataSource = selectedUserView;
                    }
                    // If No User Selected, set to Empty DataGrid
                    else
                    {
                        DataTable table = new DataTable();
                        DataView newView = new DataView(table);
                        this.SelectedDataGrid.DataSource = newView;
                    }
                    this.SelectedDataGrid.DataBind();
                }
            }
        }

        #endregion

        #region Event Handler

        private void OkButton_Click(object sender, EventArgs e)
        {
            PopupDataWriter popupDataWriter = new PopupDataWriter();
            // The ArrayList of Int64 keys is stored as is, so the opener receives the key list and
            // not user rows.
            popupDataWriter.AddData(PopupParameters.SelectedUsers, this.ViewState[ViewStateEnum.SelectedUsers.ToString()]);
            popupDataWriter.Commit();
            JavascriptHelper.CloseBrowserWindow();
        }

        private void SelectGroupFilterDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the search text makes Display use the group-member branch for the newly
            // chosen group.
            this.FindTextBox.Text = "";
            this.Display(null, null, null, null);
        }

        private void AddUsersButton_Click(object sender, EventArgs e)
        {
            ArrayList selectedGroup = (ArrayList)this.ViewState[ViewStateEnum.SelectedUsers.ToString()];
            // UpdateSelectedItems returns the keys checked in the available grid. They are
            // appended to the view state list in place, and Display then hides them from the
            // available grid, so a user cannot normally be added twice.
            ArrayList newSelectedGroup = this.AvailableDataGrid.UpdateSelectedItems();
            foreach(Int64 userPK in newSelectedGroup)
            {
                selectedGroup.Add(userPK);
            }
            this.AvailableDataGrid.SelectedItems.Clear();
            this.Display(null, null, null, null);
        }

        private void RemoveUsersButton_Click(object sender, EventArgs e)
        {
            ArrayList selectedGroup = (ArrayList)this.ViewState[ViewStateEnum.SelectedUsers.ToString()];
            ArrayList newSelectedGroup = this.SelectedDataGrid.UpdateSelectedItems();
            foreach(Int64 userPK in newSelectedGroup)
            {
                // ArrayList.Remove drops only the first equal entry, and boxed Int64 keys compare
                // by value; a key that is not in the list is ignored.
                selectedGroup.Remove(userPK);
            }
            this.SelectedDataGrid.SelectedItems.Clear();
            this.Display(null, null, null, null);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            JavascriptHelper.CloseBrowserWindow();
        }

        private void AvailableDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Each page and sort handler passes its event arguments in the slot for its own grid,
            // so the other grid goes back to page 0 with its last sort.
            this.Display(e, null, null, null);
        }

        private void SelectedDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.Display(null, null, e, null);
        }

        private void AvailableDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            this.Display(null, e, null, null);
        }

        private void SelectedDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            this.Display(null, null, null, e);
        }

        /// <summary>
        /// Runs the search through Display, which drops users that are already chosen.
        /// </summary>
        private void GoButton_Click(object sender, System.EventArgs e)
        {
            // Force navigation to the first page
            this.AvailableDataGrid.CurrentPageIndex = 0;
            // Display also resets CurrentPageIndex to 0 itself when it is given no page argument.
            this.Display(null, null, null, null);
        }

        /// <summary>
        /// Puts the search text into both the second and third fields of the query row, with the
        /// mask holding "parse" in the same two fields. It asks the filter to join those conditions
        /// with Or and limits the search to members of the group chosen in the drop-down.
        /// </summary>
        private IEntity Find()
        {
            IBusinessService unitOfWork = BusinessFactory.CreateService();
            IEntityManager userManager = unitOfWork.CreateEntityManager(EntityManagerEnum.UserEntityManager);
            UserEntity queryFilter = (UserEntity)userManager.CreateEmptyEntity();
            queryFilter.AddUsersRow(0, this.FindTextBox.Text, this.FindTextBox.Text, "", 0, "", "", false);
            UserEntity userMask = (UserEntity)userManager.CreateEmptyEntity();
            userMask.AddUsersRow(0, "parse", "parse", "", 0, "", "", false);

            FindEntityData findDataParameter = new FindEntityData(queryFilter, userMask);
            findDataParameter.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
            findDataParameter.FindFilter.Add(enumFindEntity.GroupMembers, Convert.ToInt64(this.SelectGroupFilterDropDownList.SelectedValue));
            UserEntity userResult = (UserEntity)userManager.FindEntity(findDataParameter);
            return userResult;
        }

        private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Applies the shared grid setup to each bound item, using UserEdit.aspx as the target
            // page.
            AvailableDataGrid.SetupStandardDataGrid("UserEdit.aspx",
                    "",
                    null,
                    e);
        }

        #endregion

    }
}
