/*
 * Edits the list of group IDs that a user belongs to inside a popup editor, keeping the working
 * list in ViewState across postbacks. On first load the list is taken from the popup's user
 * entity, or set to the single ID 1 for a new record. Display then loads those groups through the
 * group entity manager and binds them to the grid, with paging and sorting. Later postbacks change
 * the list: groups picked in the find-groups popup are merged in, the toolbar Remove drops the
 * selected IDs, and copying from another user replaces the list. The user entity only receives the
 * list when the page raises SaveData, while export and print work from the current ViewState list.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;	
	using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
	
	
	public class UserGroups : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		/// <summary>
		/// Keys for ViewState entries; the one entry holds the ArrayList of long group IDs that the
		/// grid shows and that every other method reads or changes.
		/// </summary>
		private enum ViewStateEnum
		{
			AssociatedGroups,
		}
		private const string _SelectCheckBox = "SelectCheckBox";
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl GeneralGridToolbarDIV;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase GroupsDataGridBase;

		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page; // common base for all popups
			
			StandardEditToolbarParam standardEditToolbarParam = new StandardEditToolbarParam();
			// The popup name "FindGroups" must match the name the postback branch below passes to
			// LoadDataFromSession, or picked groups are never read back.
			standardEditToolbarParam.AddPopupName = "FindGroups";
			standardEditToolbarParam.AddPopupUrl = "UserFindGroups.aspx";
			// ContinueExportProcess reads the export format from session under this same name.
			standardEditToolbarParam.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserGroups.ToString();
			if (null != GGT)
			{
				GGT.Generate(Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbarEnum.UserGroupsPopUp, standardEditToolbarParam);
			}

			if(!IsPostBack)
			{
				GroupsDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.Group);

				// A primary key of 0 takes the else branch.
				if(0 != popupBase.PrimaryKey)
				{					
					// SaveData later clears and refills this same child collection of the popup
					// entity.
					ViewState[ViewStateEnum.AssociatedGroups.ToString()] = popupBase.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
				}
				else
				{
					ArrayList groupList = new ArrayList();
					groupList.Add(1L);
					ViewState[ViewStateEnum.AssociatedGroups.ToString()] = groupList;
				}
				
				// With both arguments null, Display shows page 0 using the grid's last sort mode.
				Display(null, null);
				if ((GGT != null) && !GGT.Visible)
				{
					GeneralGridToolbarDIV.Visible = false;
				}
			}
			else
			{
				// just back from find groups
				PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
				// Returns true only when the find-groups popup left data in session for this
				// page's unique session ID; any other postback changes nothing here.
				if(popupDataReader.LoadDataFromSession("FindGroups"))
				{
					ArrayList groupList = (ArrayList)popupDataReader.Data[UserFindGroups.PopupParametersEnum.SelectedGroups];
					if(null != groupList)
					{
						ArrayList loopholeArray = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];
						// Duplicates are skipped: a list {1, 5} merged with picks {5, 7} becomes
						// {1, 5, 7}.
						foreach(long childID in groupList)
						{
							if(!loopholeArray.Contains(childID))
							{
								// new id to add.
								loopholeArray.Add(childID);
							}
						}
						Display(null, null);
					}
				}
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// Handlers are attached during init, before Load runs.
			InitializeGeneralControl(GGT);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			GroupsDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.GroupsDataGridBase_SortCommand);
			GroupsDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.GroupsDataGridBase_PageIndexChanged);
			GroupsDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.GroupsDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// An empty list binds an empty DataTable so the grid clears without querying. A page
		/// change uses its new page index, and every other call resets to page 0. A sort click asks
		/// the grid for an expression built from the clicked column, and every other call reuses
		/// the grid's last sort. Page size comes from the user's options: with 3 IDs and 2 rows per
		/// page the grid has two pages.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs dataGridPageChangedEventArgs, DataGridSortCommandEventArgs dataGridSortCommandEventArgs)
		{
			IBusinessService serviceBus = BusinessFactory.CreateService();
			IEntityManager entityManager = serviceBus.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			PageBase pageBase = (PageBase)Page;
			GroupsDataGridBase.PageSize = pageBase.Options.NumberOfRowInWebForm;
			
			ArrayList groupsToDisplay = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];
			if(groupsToDisplay.Count != 0)
			{
				// One lookup with the whole ID list returns a single GroupEntity holding all
				// matching rows.
				GroupEntity groupEntity = (GroupEntity)entityManager.FindEntity(groupsToDisplay);
				if(null != dataGridPageChangedEventArgs)
				{
					GroupsDataGridBase.CurrentPageIndex = dataGridPageChangedEventArgs.NewPageIndex;
				}
				else
				{
					GroupsDataGridBase.CurrentPageIndex = 0;
				}

				DataView dataView = new DataView(groupEntity.GetTable());
				if(null != dataGridSortCommandEventArgs)
				{
					dataView.Sort = GroupsDataGridBase.GetNewSortExpression(dataGridSortCommandEventArgs.SortExpression);
				}
				else
				{
					dataView.Sort = GroupsDataGridBase.GetGridLastSortMode();
				}
				GroupsDataGridBase.DataSource = dataView;
				GroupsDataGridBase.DataBind();
			}
			else
			{
				DataTable dataTable = new DataTable();
				DataView dataView = new DataView(dataTable);
				GroupsDataGridBase.DataSource = dataView;
				GroupsDataGridBase.DataBind();
			}
		}

		private void GroupsDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Each bound row gets the grid's standard setup, which includes GroupEdit.aspx as its
			// edit page.
			GroupsDataGridBase.SetupStandardDataGrid("GroupEdit.aspx", "", GGT, e);
		}
		
		private void GroupsDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void GroupsDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		#region Events
		private void InitializeEvents()
		{
			PopupBase popupBase = (PopupBase)Page;
			popupBase.SaveData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.ExportData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_ExportData);
			popupBase.PrintData += new Renridor.ServiceDesk.SimpleWebInterface.PopupBaseEventHandler(PopupBase_PrintData);
			popupBase.CopyGroupSettingsFromUser += new PopupBaseEventHandler(popupBase_CopyGroupSettingsFromUser);
		}

		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{
			ContinueExportProcess();
		}

		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{
			Print();
		}

		/// <summary>
		/// Does nothing when the page has no PopupEntity. Otherwise the entity's member list is
		/// cleared and refilled from the ViewState list, so removals made here also reach the
		/// entity.
		/// </summary>
		private void SaveData()
		{
			PopupBase popupBase = (PopupBase)Page;
			if(null != popupBase.PopupEntity)
			{
				ArrayList loopholeArray = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];

				ArrayList childEntity = popupBase.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
				childEntity.Clear();
				foreach(long childID in loopholeArray)
				{
					childEntity.Add(childID);
				}
			}
		}
		#endregion

		#region ToolBar Events
		/// <summary>
		/// The ID 1 is kept even when it is selected. Clearing SelectedItems stops the removed rows
		/// from staying selected on the redisplayed grid, which returns to page 0.
		/// </summary>
		public override void OnGridToolbarRemove(object sender, System.EventArgs e)
		{
			ArrayList loopholeArray = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];
			ArrayList selectedItemList = (ArrayList)GroupsDataGridBase.UpdateSelectedItems();
			foreach(long loopholeID in selectedItemList)
			{
				if(1 != loopholeID)
				{
					loopholeArray.Remove(loopholeID);
				}
			}
			GroupsDataGridBase.SelectedItems.Clear();
			Display(null, null);
			base.OnGridToolbarRemove (sender, e);
		}

		private void Print()
		{
		
		}
		#endregion

		/// <summary>
		/// On the first call no importing entity is cached, so the user picked in the find-user
		/// dialog is loaded and stored on the page. A returned ID of 0 means nothing was picked,
		/// and then nothing changes. A user with no group list yields an empty list, which also
		/// clears the ID 1 from this list.
		/// </summary>
		private void popupBase_CopyGroupSettingsFromUser(object sender, System.EventArgs e)
		{
			PopupBase popupBase = (PopupBase)Page;
			long userID = 0;
			if(null == popupBase.ImportingFromEntity)
			{
				userID = GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindUser, this);
				if(0 != userID)
				{
					IBusinessService serviceBus = BusinessFactory.CreateService();
					IEntityManager entityManager = serviceBus.CreateEntityManager(EntityManagerEnum.UserEntityManager);
					ArrayList list = new ArrayList();
					list.Add(userID);
					popupBase.ImportingFromEntity = (UserEntity)entityManager.FindEntity(list);
				}
			}
			if(null != popupBase.ImportingFromEntity)
			{
				UserEntity userEntity = (UserEntity)popupBase.ImportingFromEntity;
				ArrayList groupList = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
				if(null == groupList)
				{
					groupList = new ArrayList();
				}
				ArrayList loopholeArray = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];
				loopholeArray.Clear();
				foreach(long childID in groupList)
				{
					loopholeArray.Add(childID);
				}
				Display(null, null);
			}
		}


		#region ToolBar Events

		/// <summary>
		/// The print preview is an HTML40 export of the current list.
		/// </summary>
		public override void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			byte[] byteArray = Export(ExportFormatTypeEnum.HTML40.ToString());
			ShowPrintPreviewPopup("../CommonDialogs/", byteArray);
			base.OnGridToolbarPrint (sender, e);
		}

		#endregion ToolBar

		#region Export
		public override void OnGridToolbarExport(object sender, System.EventArgs e)
		{  
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		/// <summary>
		/// Exports the IDs in ViewState, so changes not yet saved are included.
		/// </summary>
		private byte[] Export(string format)
		{
			IBusinessService serviceBus = BusinessFactory.CreateService();
			IEntityManager entityManager = serviceBus.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			ArrayList loopholesToExport = (ArrayList)ViewState[ViewStateEnum.AssociatedGroups.ToString()];
			byte[] byteArray = entityManager.ExportEntity(loopholesToExport, ExportReportEnum.AdministrationDesktop_UserEdit_UserGroups, format);
			return byteArray; 
		}

		/// <summary>
		/// Runs only when the export popup stored a format in session under this control's export
		/// name. The file name is built from that format's extension: an extension of "pdf" gives
		/// "export.pdf".
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if(popupDataReader.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_UserEdit_UserGroups.ToString()))
			{
				string format = (string)popupDataReader.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];

				byte[] byteArray = Export(format);

				string fileName = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(format));

				AttachBufferToDownloadFrame(fileName, byteArray, "../CommonDialogs/");
			}
		}
		#endregion Export

	}
}
