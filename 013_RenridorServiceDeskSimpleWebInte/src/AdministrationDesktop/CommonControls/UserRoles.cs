namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    #region namespace(s)
    using System;
    using System.Data;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using Microsoft.Web.UI.WebControls;

    using JaltaZo;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

    #endregion

    /// <summary>
    /// This control is used to edit user roles.
    /// </summary>
    public class UserRoles : ControlBase
    {
        #region fields

        const string _SelectCheckBox = "SelectCheckBox";

        // ViewState keys.
        enum ViewStateEnum
        {
            MemberRoles,    // Current assigned roles for this User.
        }
        #endregion

        #region web controls

        /// <summary>
        /// Generic general toolbar placeholder control.
        /// </summary>
        protected GeneralGridToolbar GGT;

        /// <summary>
        /// Multi page container.
        /// </summary>
        protected MultiPage MultiPage1;

        /// <summary>
        /// General Grid Toolbar wrapper.
        /// </summary>
        protected HtmlGenericControl GeneralGridToolbarDIV;

        /// <summary>
        /// Data presenter. Allocated at compilation 
        /// </summary>
        protected DataGridBase MembersDataGridBase;
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// This method sets up all of our event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.MembersDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
            this.MembersDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
            this.MembersDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);
            this.Load += new EventHandler(this.Page_Load);
        }
        #endregion

        #region event handling
        /// <summary>
        /// Event handler that is called when the page is loaded.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            PopupBase popup = (PopupBase)Page;

            StandardEditToolbarParam param = new StandardEditToolbarParam();
            param.AddPopupName = "FindRoles";
            param.AddPopupUrl = "UserFindRoles.aspx";
            param.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserRoles.ToString();

            if (GGT != null)
            {
                GGT.Generate(GeneralGridToolbarEnum.UserRolesPopUp, param);
            }

            if (!Page.IsPostBack)
            {
                MembersDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.UserRoles);

                if (0 != popup.PrimaryKey)
                {
                    // The role list lives in ViewState, so it must stay serializable and survives
                    // postbacks without touching the entity until SaveData copies it back.
                    ViewState[ViewStateEnum.MemberRoles.ToString()] = popup.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
                }
                else
                {
                    // If this is a new User, then assign the default role.
                    ArrayList defaultRoles = new ArrayList();
                    // The literal must stay a long: every loop over this list casts to long, and a
                    // boxed int would throw InvalidCastException on unboxing.
                    defaultRoles.Add(4L);
                    ViewState[ViewStateEnum.MemberRoles.ToString()] = defaultRoles;
                }

                Display(null, null);

                // GGT is used here without the null check made above, so on a first load this
                // control expects GGT to be present.
                if (!GGT.Visible)
                {
                    GeneralGridToolbarDIV.Visible = false;
                }
            }
            else
            {
                // Check for additions from the find roles popup.
                PopupDataReader pdr = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
                // On postback the find roles popup may have left its selection in session under
                // the same name given as AddPopupName; no entry means nothing was picked.
                if (pdr.LoadDataFromSession("FindRoles") == true)
                {
                    ArrayList foundRoles = (ArrayList)pdr.Data[UserFindRoles.PopupParametersEnum.SelectedRoles];
                    if (foundRoles != null)
                    {
                        ArrayList currentParticipants = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];
                        // Keys are merged into the existing list in place, so earlier additions
                        // and removals on this page are kept.
                        foreach (long roleKey in foundRoles)
                        {
                            // ArrayList.Contains compares boxed longs by value, so a role already
                            // assigned is skipped and the list never holds the same key twice.
                            if (currentParticipants.Contains(roleKey) == false)
                            {
                                currentParticipants.Add(roleKey);
                            }
                        }

                        // Redisplay resets to the first page and reuses the last sort, since both
                        // arguments are null.
                        Display(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// This method performs extra steps for initialization.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // GGT is initialised before the event handlers are wired and before the base OnInit
            // runs.
            InitializeGeneralControl(GGT);
            InitializeComponent();
            InitializeEvents();
            base.OnInit(e);
        }

        /// <summary>
        /// Initializes all the page event handlers.
        /// </summary>
        private void InitializeEvents()
        {
            PopupBase popup = (PopupBase)this.Page;
            popup.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            popup.CopyGroupSettingsFromUser +=new PopupBaseEventHandler(popupBase_CopyGroupSettingsFromUser);
        }

        /// <summary>
        /// Event handler that is called when the set data.
        /// </summary>
        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Save the data that this control is responsible for.
        /// </summary>
        private void SaveData()
        {
            PopupBase popup = this.Page as PopupBase;
            if (popup.PopupEntity != null)
            {
                // Get MemberRoles list first.
                ArrayList roleList = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];
                ArrayList userRoleList = popup.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
                // The entity's role list is cleared and refilled rather than replaced, so the
                // entity keeps its own list object and ends with exactly the roles shown here.
                userRoleList.Clear();
                foreach (long role in roleList)
                {
                    userRoleList.Add(role);                
                }
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Display the records currently in the application.
        /// </summary>
        private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
        {
            // Business procedure.
            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
               
            // #Items per page
            PageBase popup = this.Page as PageBase;
            // Page size comes from the user's options on every call, so it follows option changes
            // before paging is applied.
            MembersDataGridBase.PageSize = popup.Options.NumberOfRowInWebForm;

            // Get MemberRoles list first.
            ArrayList roleList = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];
            // An empty key list is never sent to FindEntity; an empty DataTable is bound instead
            // so the grid still renders with no rows.
            if (roleList.Count != 0)
            {
                // FindEntity receives the whole key list at once and returns one RoleEntity whose
                // table holds every matching row.
                RoleEntity matchingMembers = (RoleEntity)entityManager.FindEntity(roleList);

                // Set up the paging data.
                if (page != null )
                {
                    MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;  
                }
                else
                {
                    // Any rebind other than paging returns to page 0, which keeps the index in
                    // range after rows are removed or the list is replaced.
                    MembersDataGridBase.CurrentPageIndex = 0;
                }

                // Do the sorting.
                DataView displayMembers = new DataView(matchingMembers.GetTable());
                if (sort != null)
                {
                    // A sort click yields a new expression from the grid, which may toggle
                    // direction on repeat clicks; otherwise the last sort mode is kept so paging
                    // does not lose the order.
                    displayMembers.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
                }
                else
                {
                    displayMembers.Sort = MembersDataGridBase.GetGridLastSortMode();
                }

                // Rebind.
                MembersDataGridBase.DataSource = displayMembers;
                MembersDataGridBase.DataBind();
            }
            else
            {
                DataTable empty = new DataTable();
                DataView    displayMembers = new DataView(empty);

                // Rebind.
                MembersDataGridBase.DataSource = displayMembers;
                MembersDataGridBase.DataBind();
            }
        }

        /// <summary>
        /// OnGridToolbarRemoveEvent
        /// </summary>
        public override void OnGridToolbarRemove(
            object sender, EventArgs e)
        {
            // Remove the roles.
            ArrayList roleList = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];

            // Get selected items.
            ArrayList selectedKeyIndex = MembersDataGridBase.UpdateSelectedItems();
            // Only keys in the current list are affected; Remove ignores a key that is not
            // present.
            foreach (long roleKey in selectedKeyIndex)
            {
                roleList.Remove(roleKey);
            }

            // Clear the items.
            MembersDataGridBase.SelectedItems.Clear();

            // Redisplay.
            this.Display(null, null);

            // Do the rest.
            base.OnGridToolbarRemove(sender, e);
        }

        /// <summary>
        /// OnGridToolbarExport
        /// </summary>
        public override void OnGridToolbarExport(
            object sender, EventArgs e)
        {
            // The export runs only if the format popup has stored its choice in session; otherwise
            // the call does nothing but the base step.
            ContinueExportProcess();
            base.OnGridToolbarExport (sender, e);
        }

        /// <summary>
        /// OnGridToolbarPrint
        /// </summary>
        public override void OnGridToolbarPrint(
            object sender, EventArgs e)
        {
            // Printing always renders HTML, whatever format export would use.
            byte[] buffer = Export(ExportFormatTypeEnum.HTML40.ToString());
            ShowPrintPreviewPopup("../CommonDialogs/", buffer);
            base.OnGridToolbarPrint (sender, e);
        }

        /// <summary>
        /// Method that continues where OnGridToolbarExport left off. This method
        /// is called based on return of the type of format entry.
        /// </summary>
        private void ContinueExportProcess()
        {
            // Get the popup format data.
            PopupDataReader pr = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
            if (pr.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserRoles.ToString()) == true)
            {
                // Format of export.
                string format = (string)pr.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

                // Generate.
                byte[] buffer = Export(format);
                // The download name is "export" plus the extension for the chosen format, for
                // example "export.csv" when the helper maps the format to csv.
                string fileName = String.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));
                AttachBufferToDownloadFrame(fileName, buffer, "../CommonDialogs/");
            }
        }

        /// <summary>
        /// This method generates an export.
        /// </summary>
        private byte[] Export(string format)
        {
            IBusinessService service = BusinessFactory.CreateService();
            IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.RoleEntityManager);

            // Get MemberRoles list first.
            ArrayList roleList = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];
            // Export works from the unsaved roles in ViewState, so the file shows what is on
            // screen rather than what is stored.
            byte[] buffer = entityManager.ExportEntity(roleList, ExportReportEnum.AdministrationDesktop_UserEdit_UserRoles, format);
            return buffer;     
        }

        /// <summary>
        /// Refresh grid if paging took place.
        /// </summary>
        private void MembersDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            this.Display(e, null);
        }

        /// <summary>
        /// Refresh grid if sorting took place.
        /// </summary>
        private void MembersDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            this.Display(null, e);
        }

        /// <summary>
        /// OnItemDataBound
        /// </summary>
        private void MembersDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Ok to have no URL.
            MembersDataGridBase.SetupStandardDataGrid(
                "RoleEdit.aspx", 
                string.Empty, 
                GGT,
                e);
        }

        /// <summary>
        /// Event handler that is called when the copy group settings from user button is clicked.
        /// </summary>
        private void popupBase_CopyGroupSettingsFromUser(object sender, EventArgs e)
        {
            PopupBase popup = (PopupBase)Page;

            // Find user to copy.
            long key = 0;
            // A user already chosen for import is reused, so the find dialog is only read when no
            // source entity is set yet.
            if (popup.ImportingFromEntity == null)
            {
                key = GeneralFindSingleEntity.ReadDataIfAvailable(
                    string.Empty, 
                    GeneralFindSingleEntity.DisplayTypeEnum.FindUser,
                    this);
                // A key of 0 means no user was selected, and nothing is copied.
                if (0 != key)
                {
                    // Get entity to copy from.
                    IBusinessService service = BusinessFactory.CreateService();
                    IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);
                    ArrayList fk = new ArrayList();
                    fk.Add(key);
                    popup.ImportingFromEntity = (Renridor.ServiceDesk.BusinessEntities.UserEntity)entityManager.FindEntity(fk);
                }
            }

            // Copy from given entity.
            if (popup.ImportingFromEntity != null)
            {
                UserEntity user = (UserEntity)popup.ImportingFromEntity;
                ArrayList userRolesList = user.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
                // A source user with no role list is treated as having none, which clears every
                // role here.
                if (userRolesList == null)
                {
                    userRolesList = new ArrayList();
                }

                // Get MemberRoles list.
                ArrayList roleList = (ArrayList)ViewState[ViewStateEnum.MemberRoles.ToString()];
                // Copying replaces the current roles rather than merging with them.
                roleList.Clear();
                foreach (long role in userRolesList)
                {
                    roleList.Add(role);
                }

                // Redisplay.
                this.Display(null, null);
            }          
        }
        #endregion
    }
}
