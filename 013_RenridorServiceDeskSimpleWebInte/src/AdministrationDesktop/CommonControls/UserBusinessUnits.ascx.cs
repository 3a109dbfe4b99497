/*
 * Keeps the list of business-unit ids that belong to the user edited in the parent popup, shows it
 * in a grid and writes it back to the popup entity on save. The ids live as an ArrayList of longs
 * in ViewState. On the first load the list comes from the entity's member child list, or for a new
 * user it starts as the single id 2. On each postback, ids picked in the FindBusinessUnits popup
 * are merged in through session data. Remove, export, print and the parent's save event all work
 * on that same ViewState list.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using JaltaZo;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class UserBusinessUnits : ControlBase
	{
		const string _SelectCheckBox = "SelectCheckBox";

		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase MembersDataGridBase;

		/// <summary>
		/// The ViewState key; BusinessUnitChildren holds the ArrayList of long ids that every
		/// handler reads and edits in place.
		/// </summary>
		private enum ViewStateEnum
			{
				BusinessUnitChildren,
			};

		/// <summary>
		/// Page init.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase parent = (PopupBase)Page;

			StandardEditToolbarParam StndToolbarParam = new StandardEditToolbarParam();
			// The add button opens FindBusinessUnits under this popup name, and the postback
			// branch below reads its results from session under the same name.
			StndToolbarParam.AddPopupName = "FindBusinessUnits";
			StndToolbarParam.AddPopupUrl  = "FindBusinessUnitsPopup.aspx";
			StndToolbarParam.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString();

			if (GGT != null)
				GGT.Generate(GeneralGridToolbarEnum.UserBusinessUnitsPopup, StndToolbarParam);

			if (!IsPostBack)
			{
				MembersDataGridBase.Columns[1].HeaderText				= GetLanguageLabel(LanguageLabelEnum.UserNameLabel);

				// A nonzero primary key means a stored user, so the list starts from the entity's
				// member child list; otherwise it starts with id 2 only, which OnGridToolbarRemove
				// will not remove.
				if (0 != parent.PrimaryKey)
				{
					ViewState[ViewStateEnum.BusinessUnitChildren.ToString()] = parent.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
				}
				else
				{
					ArrayList	businessUnites = new ArrayList();
					businessUnites.Add(2L);

					ViewState[ViewStateEnum.BusinessUnitChildren.ToString()] = businessUnites;
				}

				Display(null, null);
			}
			else
			{
				// Ids picked in the find popup are merged into the list. Contains compares boxed
				// longs by value, so with [2, 5] held and 5 picked again, 5 is skipped. The list
				// is changed in place, so ViewState keeps the new contents without reassignment.
				PopupDataReader data = new PopupDataReader(((PageBase)Page).UniquePageSessionId);

				if (data.LoadDataFromSession("FindBusinessUnits"))
				{
					ArrayList	businessUnites = (ArrayList)data.Data[FindBusinessUnits.PopupParametersEnum.SelectedBusinessUnits];
					if (businessUnites != null)
					{
						ArrayList selectedSession = (ArrayList)ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];
						foreach(long id in businessUnites)
						{
							if (!selectedSession.Contains(id))
							{
								selectedSession.Add(id);
							}
						}
					
						Display(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Override OnInit.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			PopupBase parent= (PopupBase)Page;

			// Hooking the parent's SaveData event here means the id list is copied into the entity
			// whenever the popup raises its save.
			parent.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

			GeneralMenu mainMenu = (GeneralMenu)((PopupBase)Page).GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
			InitializeGeneralControl(GGT);
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// InitializeComponent.
		/// </summary>
		private void InitializeComponent()
		{    
			MembersDataGridBase.SortCommand			+= new DataGridSortCommandEventHandler(MembersDataGridBase_SortCommand);
			MembersDataGridBase.PageIndexChanged	+= new DataGridPageChangedEventHandler(MembersDataGridBase_PageIndexChanged);
			MembersDataGridBase.ItemDataBound		+=new DataGridItemEventHandler(MembersDataGridBase_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}


		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			SaveData();
		}

		private void SaveData()
		{
			PopupBase parent= (PopupBase)Page;

			ArrayList		businessUnitChildren = (ArrayList)ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];

			// The child list from the entity is cleared and refilled with the ViewState ids in
			// their order, so it ends with exactly those ids.
			ArrayList		entityBusinessUnit = parent.PopupEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);	
			entityBusinessUnit.Clear();
			foreach(long entityID in businessUnitChildren)
			{
				entityBusinessUnit.Add(entityID);
			}

			parent.SaveingPopupEntity = true;
		}
	
		/// <summary>
		/// Display current info.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			IBusinessService bs = BusinessFactory.CreateService();
			IEntityManager	manager = bs.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

			PageBase pagebase = this.Page as PageBase;
			// Page size comes from the user's options on every call. Any call not caused by paging
			// goes back to page 0, so a sort or a shorter list starts on the first page.
			MembersDataGridBase.PageSize = pagebase.Options.NumberOfRowInWebForm;

			ArrayList		businessUnitChildren = (ArrayList)ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];

			// An empty id list binds an empty DataTable instead of calling FindEntity, which
			// clears the grid.
			if (0 != businessUnitChildren.Count)
			{
				BusinessUnitEntity		businessUnit = (BusinessUnitEntity)manager.FindEntity(businessUnitChildren);

				if (page != null)
				{
					MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					MembersDataGridBase.CurrentPageIndex = 0;
				}

				DataView	table = new DataView(businessUnit.GetTable());

				if (sort != null)
				{					
					// A sort click builds a new expression from the clicked column; other calls
					// reuse the grid's last sort, so paging keeps the order.
					table.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					table.Sort = MembersDataGridBase.GetGridLastSortMode();
				}
				MembersDataGridBase.DataSource			= table;
				MembersDataGridBase.DataBind();
			}
			else
			{
				DataTable	empty = new DataTable();
				DataView	table = new DataView(empty);

				MembersDataGridBase.DataSource = table;
				MembersDataGridBase.DataBind();
			}
		}

		/// <summary>
		/// OnGridToolbarRemove.
		/// </summary>
		public override void OnGridToolbarRemove(object sender, System.EventArgs e)
		{
			ArrayList		businessUnitChildren = (ArrayList)ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];
			// UpdateSelectedItems gives the ids checked in the grid. Each one is removed except 2,
			// so the id seeded for a new user stays. Clearing SelectedItems afterwards stops old
			// checks from carrying over to the redrawn grid.
			ArrayList selectedMembers = MembersDataGridBase.UpdateSelectedItems();
			
			foreach(long user in selectedMembers)
			{
				if (2 != user)
				businessUnitChildren.Remove(user);
			}
			MembersDataGridBase.SelectedItems.Clear();

			Display(null, null);

			base.OnGridToolbarRemove (sender, e);
		}		
			
		/// <summary>
		/// OnGridToolbarExport.
		/// </summary>
		public override void OnGridToolbarExport(object sender, System.EventArgs e)
		{
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		/// <summary>
		/// OnGridToolbarPrint.
		/// </summary>
		public override void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Printing always exports PDF and shows the result in a preview popup.
			byte[] buffer = Export(ExportFormatTypeEnum.PDF.ToString());
			
			this.ShowPrintPreviewPopup("../CommonDialogs/", buffer);
			
			base.OnGridToolbarPrint (sender, e);
		}
		
		
		private void ContinueExportProcess()
		{
			PopupDataReader data = new PopupDataReader(((PageBase)Page).UniquePageSessionId);
			if (data.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString()))
			{
				string		exportFormat = (string)data.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				// The format read from session drives both the export and the extension of the
				// download name, export.<extension>.
				byte[]		buffer = Export(exportFormat);				

				string filename = String.Format("export.{0}",ExportHelper.GetExportFormatExtension(exportFormat));
				this.AttachBufferToDownloadFrame(filename, buffer, "../CommonDialogs/");
			}
		}

		
		/// <summary>
		/// Export.
		/// </summary>
		private byte[] Export(string format)
		{
			IBusinessService	bs = BusinessFactory.CreateService();
			IEntityManager		manager	= bs.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			ArrayList			businessUnitChildren = (ArrayList)ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];

			// The report is built from the ids held in ViewState, not from the rows on screen, so
			// it covers every id in the list.
			byte[] buffer = manager.ExportEntity(businessUnitChildren, ExportReportEnum.AdministrationDesktop_BusinessUnits, format);
			return buffer;
		}

		/// <summary>
		/// MembersDataGridBase_PageIndexChanged.
		/// </summary>
		private void MembersDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		/// <summary>
		/// MembersDataGridBase_SortCommand.
		/// </summary>
		private void MembersDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		/// <summary>
		/// MembersDataGridBase_ItemDataBound.
		/// </summary>
		private void MembersDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Each bound row is set up with BusinessUnitEdit.aspx as its edit page and GGT as its
			// toolbar.
			MembersDataGridBase.SetupStandardDataGrid("BusinessUnitEdit.aspx", "", GGT, e);
		}
	}
}
