/*
 * Maintains the user ids that make up a group's membership inside a popup page, and keeps the
 * working list in view state between postbacks. The first load seeds the list from the popup
 * entity's member child list, or with the single id 2L when the primary key is 0, and then binds
 * the grid. Later postbacks merge in the users returned by the FindMembers popup. When the group
 * key is 3L, each user is first checked for AdministratorDesktop read permission. Remove, sort,
 * paging and copy-from-another-group all edit or redisplay that same list through Display. Only
 * the page's save event copies the list into the popup entity and sets its save flag.
 */
using System;
using System.Collections;
using System.Data;

using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Microsoft.Web.UI.WebControls;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    /// <summary>
    ///		Summary description for GroupMemberse.
    /// </summary>
    public class GroupMembers : ControlBase
    {
        protected GeneralGridToolbar GGT;
        protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
        protected DataGridBase MembersDataGridBase;

        #region Class Data Members

        /// <summary>
        /// The enum name serves as the view-state key, so every read and write of the member list
        /// uses the same string.
        /// </summary>
        private enum ViewStateEnum
        {
            MemberUsers
        }

        private const string _SelectCheckBox = "SelectCheckBox";

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            PopupBase popupBase = ( PopupBase )Page;

            // The toolbar is rebuilt on every request, and its popup name "FindMembers" must match
            // the session key that the postback branch reads below.
            StandardEditToolbarParam param = new StandardEditToolbarParam();
            param.AddPopupName = "FindMembers";
            param.AddPopupUrl = "GroupFindMembers.aspx";
            param.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString();
            
            if ( GGT != null )
            {
                GGT.Generate( GeneralGridToolbarEnum.GroupMembersPopUp, param );
            }

            if ( !IsPostBack )
            {
                MembersDataGridBase.Columns[ 1 ].HeaderText = GetLanguageLabel( LanguageLabelEnum.FirstName0341 );
                MembersDataGridBase.Columns[ 2 ].HeaderText = GetLanguageLabel( LanguageLabelEnum.LastName0342 );

				MembersDataGridBase.GetNewSortExpression( "LastName" );

				// A non-zero key is an existing group, so its current member ids are taken from
				// the popup entity's member child list.
				if ( popupBase.PrimaryKey != 0 )
                {
                    // Load in all users

                    ViewState[ ViewStateEnum.MemberUsers.ToString() ] = popupBase.PopupEntity.GetChildEntity( ChildEntityEnum.GroupEntity_UserEntity_Member );
                }
                else
                {
                    // Load in default administrator

                    ArrayList memberUsersList = new ArrayList();
                    // A new group starts with id 2L as its only member; the remove handler below
                    // refuses to delete this id.
                    memberUsersList.Add( 2L );

                    ViewState[ ViewStateEnum.MemberUsers.ToString() ] = memberUsersList;
                }

                // Display current entity

                Display( null, null );
            }
            else
            {
                PopupDataReader popupDataReader = new PopupDataReader( ( ( PageBase )Page ).UniquePageSessionId );

                // This key is the AddPopupName set above; data is present only after that popup
                // has returned a selection.
                if ( popupDataReader.LoadDataFromSession( "FindMembers" ) )
                {
                    ArrayList usersList = ( ArrayList )popupDataReader.Data[ "SelectedUsers" ];

                    if ( usersList != null )
                    {
                        bool isSupervisorFound = false;

                        // The list is changed in place, and it is the same object held in
                        // ViewState, so additions are kept without writing it back.
                        ArrayList memberUsersList = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

                        // Add to member users list

                        foreach( long id in usersList )
                        {
                            // Each selected id here costs a separate user lookup and permission
                            // check.
                            if ( 3L == popupBase.PrimaryKey ) // Must be a supervisor for an inport user group
                            {
                                BusinessFactory.CreateService();
                                IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager( EntityManagerEnum.UserEntityManager );

                                ArrayList ItemClassIdList = new ArrayList();
                                ItemClassIdList.Add( id );

                                UserEntity userEntity = ( UserEntity )entityManager.FindEntity( ItemClassIdList );

                                Permissions generalPermissions = new Permissions( userEntity );

                                // The user's permissions are built from the fetched entity, and
                                // only the AdministratorDesktop entry's Read flag decides
                                // admission.
                                PermissionsEntry entry = generalPermissions.Get( ItemsEnum.AdministratorDesktop );

                                // If the user has read access to the administration support desktop, then may stay, otherwise inform the user.

                                if ( entry.Read ) 
                                {
                                    // The Contains check keeps ids unique, so re-selecting an
                                    // existing member adds nothing.
                                    if ( !memberUsersList.Contains( id ) )
                                    {
                                        memberUsersList.Add( id );
                                    }
                                }
                                else
                                {
                                    // The denial message is queued only once per batch, however
                                    // many selected users fail; users who fail are simply not
                                    // added.
                                    if ( !isSupervisorFound )
                                    {
                                        string message = MessagePopup.BuildShowPopup( GetLanguageLabel( LanguageLabelEnum.PermissionDeniedTitle ),
                                                                                      GetLanguageLabel( LanguageLabelEnum.SupervisorOnlyFailedText ),
                                                                                      MessagePopup.PopupTypeEnum.Standard );

                                        popupBase.ClientScriptingManager.AddGlobalScriptCode( message );
                                    }

                                    // From here on the flag only suppresses repeat messages, and
                                    // it resets with each postback.
                                    isSupervisorFound = true;
                                }
                            }
                            else
                            {
                                if ( !memberUsersList.Contains( id ) )
                                {
                                    memberUsersList.Add( id );
                                }
                            }
                        }
                        
                        // The grid is redrawn only when the popup actually returned a user list,
                        // and Display puts it back on page 0.
                        Display( null, null );
                    }
                }
            }
        }

        #region Web Form Designer generated code

        protected override void OnInit( EventArgs e )
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeGeneralControl( GGT );

            InitializeComponent();
            // The handlers are attached on every request, so the page's save and copy events reach
            // this control on postbacks.
            InitializeEvents();

            base.OnInit( e );
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler( this.MembersDataGridBase_SortCommand );
            MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler( this.MembersDataGridBase_PageIndexChanged );
            MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler( this.MembersDataGridBase_ItemDataBound );
            Load += new System.EventHandler( this.Page_Load );
        }

        private void InitializeEvents()
        {
            PopupBase popupBasePage = ( PopupBase )Page;

            popupBasePage.SaveData += new PopupBaseEventHandler( PopupBase_SaveData );
            popupBasePage.CopyGroupMembersFromGroup += new PopupBaseEventHandler( popupBase_CopyGroupMembersFromGroup );
        }


        #endregion

        private void PopupBase_SaveData( object sender, EventArgs e )
        {
            SaveData(); // Save database info
        }

        private void SaveData()
        {
            PopupBase popupBase = ( PopupBase )Page;

            // This is the working list from view state, which already includes every add and
            // remove made since the first load.
            ArrayList memberUsersList = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

            ArrayList popupMemberUsersList = popupBase.PopupEntity.GetChildEntity( ChildEntityEnum.GroupEntity_UserEntity_Member );
            // Clearing and then refilling replaces the entity's members with exactly the
            // view-state list, in the same order, so removed ids disappear from the saved entity.
            popupMemberUsersList.Clear();

            foreach( long temp in memberUsersList )
            {
                popupMemberUsersList.Add( temp );
            }
        
            // Persisting is left to the page; this flag tells it the entity has changes to save.
            popupBase.SaveingPopupEntity = true;
        }

        /// <summary>
        /// Passing null for both arguments is a plain refresh: the grid goes to page 0 and its last
        /// stored sort is applied again.
        /// </summary>
        private void Display( DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort )
        {
            // Always display default row, ( Administrator )

            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.UserEntityManager );

            // Get the base page

            PageBase pageBase = Page as PageBase;

            // Grab the current settings from the options for the number of rows on the form.

            MembersDataGridBase.PageSize = pageBase.Options.NumberOfRowInWebForm;

            // The grid rows are always fetched fresh from the id list, so names shown reflect the
            // current user records.
            ArrayList memberUsersList = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

            // An empty list skips the lookup and binds an empty DataTable, so the grid shows no
            // rows instead of keeping stale ones.
            if ( memberUsersList.Count != 0 )
            {
                // The whole id list goes to FindEntity in one call, and the resulting table
                // becomes the grid's view.
                UserEntity userEntity = ( UserEntity )entityManager.FindEntity( memberUsersList );

                // Determine paging information

                if ( page != null )
                {
                    MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
                }
                else
                {
                    MembersDataGridBase.CurrentPageIndex = 0;
                }

                // Determine sorting information

                DataView dataView = new DataView( userEntity.GetTable() );

                if ( sort != null )
                {
                    // A header click turns the clicked column's expression into the grid's new
                    // sort string; otherwise the stored last sort is reused, so paging keeps the
                    // current order.
                    dataView.Sort = MembersDataGridBase.GetNewSortExpression( sort.SortExpression );
                }
                else
                {
                    dataView.Sort = MembersDataGridBase.GetGridLastSortMode();
                }

                MembersDataGridBase.DataSource = dataView;
                MembersDataGridBase.DataBind();
            }
            else
            {
                DataTable dataTable = new DataTable();

                DataView dataView = new DataView( dataTable );

                MembersDataGridBase.DataSource = dataView;
                MembersDataGridBase.DataBind();
            }
        }

        public override void OnGridToolbarRemove( object sender, EventArgs e )
        {
            // Retrieve the current member users

            ArrayList memberUsersList = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

            // Determine which items should be removed

            ArrayList removeItems = MembersDataGridBase.UpdateSelectedItems();

            // Attempt to remove the items from the current member users list, but not the Administrator.

            foreach( long id in removeItems )
            {
                // For example, if ids 2, 5 and 9 are selected, 5 and 9 are removed and 2 stays.
                if ( 2L != id ) // Can't be removed
                {
                    memberUsersList.Remove( id );
                }
            }

            // Be sure to clear out the selected list and update the display

            MembersDataGridBase.SelectedItems.Clear();

            // After a removal the grid returns to page 0, so a page left empty by the removal is
            // not shown.
            Display( null, null );

            base.OnGridToolbarRemove (sender, e);
        }

        public override void OnGridToolbarExport( object sender, EventArgs e )
        {
            // The export is driven by the format the export popup stored in session; base handling
            // runs afterwards.
            ContinueExportProcess();

            base.OnGridToolbarExport (sender, e);
        }
        
        public override void OnGridToolbarPrint( object sender, EventArgs e )
        {
            // Print uses HTML40 no matter what format was picked for export.
            byte[] Data = Export( ExportFormatTypeEnum.HTML40.ToString() );
            ShowPrintPreviewPopup( "../CommonDialogs/", Data );

            base.OnGridToolbarPrint (sender, e);
        }

        private void ContinueExportProcess()
        {
            // Attempt to get the returned popup data.

            PopupDataReader popupDataReader = new PopupDataReader( ( ( PageBase )Page ).UniquePageSessionId );

            // This name must match the ExportPopupName given to the toolbar in Page_Load.
            if ( popupDataReader.LoadDataFromSession( ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString() ) )
            {
                string Format = ( string )popupDataReader.Data[ ModalPopup.PopupDataEnum.ExportFormat.ToString() ];
                byte[] Data = Export( Format );
                string Name = string.Format( "export.{0}", ExportHelper.GetExportFormatExtension( Format ) );
                                            
                // Will add the dynamic frame to attach the browse file(s)
                AttachBufferToDownloadFrame( Name, Data, "../CommonDialogs/" );
            }
        }

		private byte[] Export( string format )
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.UserEntityManager );

			ArrayList memberUsersList = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

			// The export reads the unsaved view-state list, so the report reflects the current
			// edits even before a save.
			byte[] Data = entityManager.ExportEntity( memberUsersList, ExportReportEnum.AdministrationDesktop_GroupEdit_Members, format );

			return( Data );
		}

        /// <summary>
        /// Paging keeps the last sort because Display is called without sort arguments.
        /// </summary>
        private void MembersDataGridBase_PageIndexChanged( object source, DataGridPageChangedEventArgs e )
        {
            Display( e, null );
        }

        private void MembersDataGridBase_SortCommand( object source, DataGridSortCommandEventArgs e )
        {
            Display( null, e );
        }

        private void MembersDataGridBase_ItemDataBound( object sender, DataGridItemEventArgs e )
        {
            // Turn off auto post back for check boxes and handle formatting.

            MembersDataGridBase.SetupStandardDataGrid( "UserEdit.aspx", "", GGT, e );
        }

        /// <summary>
        /// Copies another group's members over the current list, taking the source group either
        /// from an import already set on the page or from the find dialog.
        /// </summary>
        private void popupBase_CopyGroupMembersFromGroup( object sender, EventArgs e )
        {
            // Determine if this event has arrived from an outside import

            PopupBase popupBase = ( PopupBase )Page;

            long groupId = 0;

            // When no import is set, the result of the find dialog is read; a groupId of 0 means
            // nothing was chosen, and the list is left unchanged.
            if ( popupBase.ImportingFromEntity == null )
            {
                // No imported group, so have to display the find or create a new group

                groupId = GeneralFindSingleEntity.ReadDataIfAvailable( string.Empty, GeneralFindSingleEntity.DisplayTypeEnum.FindGroup, this );
                
                if ( groupId != 0 )
                {
                    // Create an export object.

                    IBusinessService businessService = BusinessFactory.CreateService();
                    IEntityManager entityManager = businessService.CreateEntityManager( EntityManagerEnum.GroupEntityManager );
        
                    ArrayList ItemClassIdList = new ArrayList();
                    ItemClassIdList.Add( groupId );

                    // The found group is stored on the page, and the branch below then copies from
                    // it.
                    popupBase.ImportingFromEntity = ( GroupEntity )entityManager.FindEntity( ItemClassIdList );
                }
            }

            // Before actually doing the export, determine if an export entity exists, from an importer or a find.

            if ( popupBase.ImportingFromEntity != null )
            {
                GroupEntity importingFromEntity = ( GroupEntity )popupBase.ImportingFromEntity;

                ArrayList memberUsersList = importingFromEntity.GetChildEntity( ChildEntityEnum.GroupEntity_UserEntity_Member );

                // A source group with no member list is treated as empty, so the copy below leaves
                // this group with no members.
                if ( memberUsersList == null )
                {
                    memberUsersList = new ArrayList();
                }

                ArrayList memberUsersData = ( ArrayList )ViewState[ ViewStateEnum.MemberUsers.ToString() ];

                // This replaces the list rather than merging into it, so unlike remove it can also
                // drop id 2L when the source group lacks it.
                memberUsersData.Clear();

                foreach( long temp in memberUsersList )
                {
                    memberUsersData.Add( temp );
                }

                Display( null, null );
            }

        }
    }
}
