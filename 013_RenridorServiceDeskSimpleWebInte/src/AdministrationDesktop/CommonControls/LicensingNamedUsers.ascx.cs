/*
 * Maintains the named users of a license inside a popup page and keeps the selected user IDs as an
 * ArrayList in view state between postbacks. On first load the list comes from the popup's license
 * entity, or starts empty. Later postbacks merge in IDs that the FindNamedUsers popup left in
 * session, and the toolbar remove action drops the checked rows. Display looks up the users for
 * the kept IDs and binds them to the grid with paging and sorting. On the popup's SaveData, the
 * list size is checked against the named-user count the license key allows. If it fits, the key is
 * registered and the license's named-user child list is refilled; if not, saving is turned off and
 * an error message popup is scripted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using Microsoft.Web.UI.WebControls;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls {
    /// <summary>
	/// This user control represents the Grid datagrid destributed in the application
	/// </summary>
	public class LicensingNamedUsers : ControlBase {
		private const string _SelectCheckBox = "SelectCheckBox";
		protected GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected DataGridBase MembersDataGridBase;

		#region Enums

		/// <summary>
		/// The member's name, via ToString, is the view state key for the selected ID list.
		/// </summary>
		private enum ViewStateEnum {
			LicenseNamedUsers
		}

		#endregion

		#region Events Handlers
		private void Page_Load(object sender, System.EventArgs e) {
			 PopupBase popup = (PopupBase)this.Page;

			// The toolbar is generated on every load, postbacks included. Its add action opens
			// GroupFindMembers.aspx under the popup name "FindNamedUsers", which is the same name
			// read back from session below.
			StandardEditToolbarParam param = new StandardEditToolbarParam();
			param.AddPopupName = "FindNamedUsers";
			param.AddPopupUrl = "GroupFindMembers.aspx";
            param.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString();

			GGT.Generate(GeneralGridToolbarEnum.LicenseNamedUsersPopUp, param);
			
			if (!this.IsPostBack) {
				// Column headers are set only on first load; columns 1 and 2 hold the first and
				// last names.
				MembersDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstNameUserGL);
				MembersDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.LastNameUserGL);
                if (popup.PopupEntity != null) {
                    // The license's named-user child list becomes the kept list.
                    this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()] = 
                        ((LicenseEntity)popup.PopupEntity).GetChildEntity(ChildEntityEnum.LicenseEntity_UserEntity_NamedUser);
                }
                else {
                    // Without a popup entity, an empty list is kept so that later merges and
                    // removals have a list to work on.
                    ArrayList selectedUsersId = new ArrayList();
                    this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()] = selectedUsersId;
                }
				Display(null, null);
			}
			else {
				PopupDataReader popupDataReader = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				// Merging happens only when the find popup has left data in session for this
				// page's unique session ID.
				if (popupDataReader.LoadDataFromSession("FindNamedUsers")) {
					ArrayList selectedUsersId = (ArrayList)popupDataReader.Data["SelectedUsers"];
                    if (selectedUsersId != null) {
                        ArrayList viewStateSelectedUsersId = (ArrayList)this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()];
                        // IDs already kept are skipped, so the list stays free of duplicates: kept
                        // [5, 7] plus returned [7, 9] gives [5, 7, 9].
                        foreach(long userId in selectedUsersId) {
                            if (!viewStateSelectedUsersId.Contains(userId))
                                viewStateSelectedUsersId.Add(userId);
                        }
						Display(null, null);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e) {
			// The toolbar is initialised and the SaveData handler attached during Init, before
			// Load builds the toolbar contents.
			InitializeGeneralControl(GGT);
			PopupBase popup = (PopupBase)this.Page;
            popup.SaveData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_SaveData);

			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent() {
			this.MembersDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Popup Events Handlers
        
        private void PopupBase_SaveData(object sender, EventArgs e) {
			this.SaveData();
		}

		private void SaveData() {
			PopupBase popup = (PopupBase)this.Page;
			// Acts only when SaveingPopupEntity is already true at this point; otherwise the list
			// is neither checked nor written back.
			if (popup.SaveingPopupEntity) {
                LicenseEntity entity = popup.PopupEntity as LicenseEntity;
                // Verify that the license you're trying to save doesnt allow more user than 
                // the license key permit.
                ArrayList viewStateSelectedUsersId = this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()] as ArrayList;
                IBusinessService service = BusinessFactory.CreateService();
                ILicenceManager manager = service.GetLicenceManager();
                string licenseKey = entity.License[0].LicenseKey;
                // This is the number of named users the license key permits.
                int numOfUsers = manager.CalculateNamedUserCount(entity.License[0].LicenseKey);
                
                // A key that permits 10 accepts 10 selected users but rejects 11.
                if (viewStateSelectedUsersId.Count <= numOfUsers) {
                    manager.RegisterLicenceKey(licenseKey);
                    ArrayList licensingSelectedUserID = entity.GetChildEntity(ChildEntityEnum.LicenseEntity_UserEntity_NamedUser);
                    if (licensingSelectedUserID != null) {
                        // The entity's child list is cleared and refilled in the order of the kept
                        // IDs.
                        licensingSelectedUserID.Clear();
                        foreach (long userID in viewStateSelectedUsersId) {
                            licensingSelectedUserID.Add(userID);
                        }
                    }
                }
                else {
                    // Turning off SaveingPopupEntity withdraws the save, and the message popup
                    // script is queued on the page.
                    popup.SaveingPopupEntity = false;
                    string script = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.LicenseErrorTitleCL), 
                        GetLanguageLabel(LanguageLabelEnum.LicenseErrorUserNumberMsgCL), MessagePopup.PopupTypeEnum.Standard);
                    popup.ClientScriptingManager.AddGlobalScriptCode(script);
                }
			}
		}
		#endregion

		#region Install

		/// <summary>
		/// The page size comes from the page options. The page index resets to 0 unless a
		/// page-change event supplies a new one. Sorting uses the clicked column's new expression,
		/// or otherwise the grid's last sort mode.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort) {
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			PageBase pageBase = (PageBase)this.Page;
			MembersDataGridBase.PageSize = pageBase.Options.NumberOfRowInWebForm;
            ArrayList selectedUsersId = this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()] as ArrayList;
            if (selectedUsersId.Count != 0) {
                // Users are looked up by the whole list of kept IDs at once.
                UserEntity entity = (UserEntity)manager.FindEntity(selectedUsersId);
                if (page != null) {
                    MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
                }
                else {
                    MembersDataGridBase.CurrentPageIndex = 0;
                }
                DataView dataView = new DataView(entity.GetTable());
                if (sort != null) {
                    dataView.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
                }
                else {
                    dataView.Sort = MembersDataGridBase.GetGridLastSortMode();
                }
                MembersDataGridBase.DataSource = dataView;
                MembersDataGridBase.DataBind();
            }
            else {
                // With no kept IDs, an empty table is bound so the grid shows no rows, and no user
                // lookup is made.
                DataTable table = new DataTable();
                DataView dataView = new DataView(table);
                MembersDataGridBase.DataSource = dataView;
                MembersDataGridBase.DataBind();
            }
		}
		#endregion

		#region Event Handlers

        public override void OnGridToolbarRemove(object sender, EventArgs e) {
            ArrayList selectedUsersID = (ArrayList)this.ViewState[ViewStateEnum.LicenseNamedUsers.ToString()];
            // UpdateSelectedItems yields the IDs of the checked rows; removing an ID that is not
            // kept leaves the list unchanged.
            ArrayList selectedItems = MembersDataGridBase.UpdateSelectedItems();
            foreach (long userId in selectedItems) {
                selectedUsersID.Remove(userId);
            }
            // The selection is cleared before redisplay, so removed rows are not carried forward
            // as checked.
            MembersDataGridBase.SelectedItems.Clear();
            this.Display(null, null);
            base.OnGridToolbarRemove(sender,e);
        }

		private void MembersDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
			this.Display(e, null);
		}

		private void MembersDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e) {
			this.Display(null, e);
		}

		private void MembersDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e) {
			// Each bound row gets the grid's standard setup, linking to UserEdit.aspx through this
			// toolbar.
			this.MembersDataGridBase.SetupStandardDataGrid("UserEdit.aspx", "", this.GGT, e);
		}

		#endregion
	}
}
