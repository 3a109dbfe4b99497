/*
 * Shows and edits the list of users who are members of a business unit, as a paged, sortable grid
 * inside a popup. The member user IDs live in an ArrayList in view state. On the first request
 * they are taken from the popup entity, or start empty for a new unit. Later they grow with IDs
 * picked in the FindMembers popup, shrink through the toolbar's Remove, and can be replaced by a
 * group's members from the main menu. Display looks up the users for the current IDs and binds
 * them to the grid. SaveData copies the IDs into the popup entity; export and print also read the
 * view-state list, so unsaved changes are included.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using skmMenu;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Summary description for BusinessUnitMembers.
	/// </summary>
	public class BusinessUnitMembers : ControlBase
	{
		#region Member variabled declaration

		/// <summary>
		/// Grid toolbar; it may be absent, which Page_Load checks before generating it.
		/// </summary>
		protected GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected DataGridBase MembersDataGridBase;
		#endregion

		private const string _SelectCheckBox = "SelectCheckBox";

		#region ViewState variables
		/// <summary>
		/// View State 
		/// </summary>
		private enum ViewStateEnum
		{
			/// <summary>
			/// View-state key for the ArrayList of member user IDs (longs).
			/// </summary>
			MemberUsers
		}
		#endregion
		#region Event Handlers
		
		/// <summary>
		/// Load event used to call DisplayData when page 
		/// available first time
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase popup = this.Page as PopupBase;

			// generate layout for grid toolbar
			StandardEditToolbarParam ggtp = new StandardEditToolbarParam();
			// Add opens GroupFindMembers.aspx under the name "FindMembers"; Page_Load reads that
			// popup's result from session under the same name.
			ggtp.AddPopupName = "FindMembers";
			ggtp.AddPopupUrl = "GroupFindMembers.aspx";
			// Export popup name; ContinueExportProcess loads the export choice from session under
			// this same name.
			ggtp.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_BUEdit_BUMembers.ToString();
			if (null != GGT)
			{
				// Runs on every request, postbacks included, before the IsPostBack branch.
				GGT.Generate(GeneralGridToolbarEnum.BuyssinessUnitMembersPopUp, ggtp);
			}

			if (!IsPostBack)
			{
				MembersDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstName);
				MembersDataGridBase.Columns[2].HeaderText = GetLanguageLabel(LanguageLabelEnum.LastName);

				// A PrimaryKey of NoLongValue means a new unit with no stored members, so the list
				// starts empty.
				if (NoLongValue != popup.PrimaryKey)
				{
					ViewState[ViewStateEnum.MemberUsers.ToString()] = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);
				}
				else 
				{
					ViewState[ViewStateEnum.MemberUsers.ToString()] = new ArrayList();
				}
				Display(null, null);
			}
			else
			{
				// Session data is keyed by the page's unique session ID, so each open popup reads
				// only its own picker results.
				PopupDataReader popupData = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);

				if (popupData.LoadDataFromSession("FindMembers"))
				{
					ArrayList findedUserIDs = (ArrayList)popupData.Data["SelectedUsers"];

					if (null != findedUserIDs)
					{
						ArrayList viewStateUserIds = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];

						// Adds only IDs not already present: members {5, 7} plus found {7, 9}
						// gives {5, 7, 9}.
						foreach (long id in findedUserIDs)
						{ 
							if (!viewStateUserIds.Contains(id))
							{
								viewStateUserIds.Add(id);
							}
						}
						Display(null, null);
					}
				}
			}
		}

		/// <summary>
		/// On Init Event
		/// </summary>
		/// <param name="e"></param>
		override protected void OnInit(EventArgs e)
		{

			PopupBase popup = this.Page as PopupBase;
			popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

			// The main menu is fetched by name from the popup's control container; its copy
			// command replaces the member list from a group.
			GeneralMenu generalMenu = (GeneralMenu)popup.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			generalMenu.CopyGroupMembersToBusinessUnit += new Renridor.ServiceDesk.SimpleWebInterface.CommonControls.MenuEventHandler(GeneralMenu_CopyGroupMembersToBusinessUnit);



			InitializeGeneralControl(GGT);

			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Init Component
		/// </summary>
		private void InitializeComponent()
		{
			this.MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Handler for save data event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}


		/// <summary>
		/// Save data
		/// </summary>
		private void SaveData()
		{
			PopupBase popup = this.Page as PopupBase;

			// The entity's child list is cleared and refilled in place, so the popup entity
			// carries the current IDs when it saves.
			ArrayList members = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];
			ArrayList popupEntityMembers = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);

			popupEntityMembers.Clear();
			foreach (long systemCode in members)
			{
				popupEntityMembers.Add(systemCode);
			}
			popup.SaveingPopupEntity = true;
		}

		/// <summary>
		/// Display data int grid
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			PageBase popup = this.Page as PageBase;
			// Page size comes from the user's options.
			MembersDataGridBase.PageSize = popup.Options.NumberOfRowInWebForm;

			ArrayList members = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];

			// With no members, FindEntity is skipped and an empty table is bound so the grid
			// renders with no rows.
			if (0 != members.Count)
			{

				UserEntity entity = (UserEntity)entityManager.FindEntity(members);

				if (null != page)
				{
					MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else 
				{
					// Without a page event the grid returns to page 0, so a shrunken list never
					// leaves the page index past the last page.
					MembersDataGridBase.CurrentPageIndex = 0;
				}

				DataView dataview = new DataView(entity.GetTable());
				// sorting
				if (null != sort)
				{
					// A clicked column yields a new sort expression; otherwise the last sort is
					// reused so paging keeps the order.
					dataview.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else 
				{
					dataview.Sort = MembersDataGridBase.GetGridLastSortMode();
				}
				MembersDataGridBase.DataSource = dataview;
				MembersDataGridBase.DataBind();
			}
			else 
			{
				// create empty grid
				DataTable dataTable = new DataTable();
				DataView empty = new DataView(dataTable);
				MembersDataGridBase.DataSource = empty;
				MembersDataGridBase.DataBind();
			}
		}
		#endregion

		#region Toolbar Event
			
		/// <summary>
		/// Remove button handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnGridToolbarRemove(object sender, EventArgs e)
		{

			ArrayList members = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];
			// The selected items come back as user IDs; ArrayList.Remove deletes the first equal
			// boxed long and ignores IDs not in the list.
			ArrayList selectedUserIndexes = this.MembersDataGridBase.UpdateSelectedItems();
			// process all selected items 
			foreach (long systemCode in selectedUserIndexes)
			{
				members.Remove(systemCode);
			}
			// Selection is cleared so removed rows do not stay marked as selected.
			MembersDataGridBase.SelectedItems.Clear();
			Display(null, null);

			base.OnGridToolbarRemove(sender, e);
		}

		public override void OnGridToolbarExport(object sender, EventArgs e)
		{
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);	
		}

		/// <summary>
		/// Print button handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{
			// Export all data	
			byte[] buffer = Export(ExportFormatTypeEnum.HTML40.ToString());


			ShowPrintPreviewPopup("../CommonDialogs/", buffer);

			base.OnGridToolbarPrint (sender, e);
		}
		#endregion

		#region Export
		/// <summary>
		/// Continue proces export
		/// </summary>
		private void ContinueExportProcess()
		{
			// Load flags which asp.net client send from session
			PopupDataReader dataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			// Exports only if the export popup has left a format in session.
			if (dataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_BUEdit_BUMembers.ToString()))
			{
				byte[] buffer;
				string fileName;
				string exportFormat;

				exportFormat = (string) dataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				buffer = Export(exportFormat);
				// The file is named export.<extension>, with the extension chosen for the format.
				fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));
				AttachBufferToDownloadFrame(fileName, buffer, "../CommonDialogs/");
			}
		}


		/// <summary>
		/// Export account
		/// <returns>Array which contains exported data</returns>
		/// </summary>
		private byte[] Export(string format)
		{

			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			ArrayList members = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];

			// Exports the current view-state IDs, including changes not yet saved.
			byte[] buffer = entityManager.ExportEntity(members, ExportReportEnum.AdministrationDesktop_BUEdit_BUMembers, format);
			return buffer;
		}
		#endregion

		#region MembersDataGridBase management
		/// <summary>
		/// PageIndexChanged event handler.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void MembersDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}


		/// <summary>
		/// SortCommand event handler.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void MembersDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		private void MembersDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Sets up each row with links to UserEdit.aspx and ties it to the toolbar.
			MembersDataGridBase.SetupStandardDataGrid("UserEdit.aspx", "", this.GGT, e);
		}
		#endregion

		private void GeneralMenu_CopyGroupMembersToBusinessUnit(skmMenu.Menu menu)
		{
			PopupBase popup = this.Page as PopupBase;

			// Holds the ID of the group picked in the group finder; 0 means none was picked.
			long channelID = 0;
			if (null == popup.ImportingFromEntity)
			{

				channelID = GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindGroup, this);
				if (0 != channelID)
				{
					IBusinessService businessService = BusinessFactory.CreateService();
					IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
					ArrayList argument = new ArrayList();
					argument.Add(channelID);
					// The loaded group is kept on the popup, so later calls reuse it without
					// reading the picker again.
					popup.ImportingFromEntity = (GroupEntity)entityManager.FindEntity(argument);
				}
			}


			if (null != popup.ImportingFromEntity)
			{
				ArrayList userIDs = ((GroupEntity)popup.ImportingFromEntity).GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);
				if (null == userIDs)
				{
					userIDs = new ArrayList();
				}

				ArrayList members = (ArrayList)ViewState[ViewStateEnum.MemberUsers.ToString()];
				// The group's members replace the list rather than being merged into it; a group
				// with no member list leaves the list empty.
				members.Clear();
				foreach (long systemCode in userIDs)
				{
					members.Add(systemCode);
				}

				Display(null, null);
			}
		}


	}
}
