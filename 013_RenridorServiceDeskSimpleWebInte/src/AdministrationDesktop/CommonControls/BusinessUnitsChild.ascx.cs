/*
 * Keeps the list of business unit IDs whose parent link points to the unit open in an edit popup,
 * and shows them in a paged, sortable grid. On the first request the ID list in ViewState is
 * seeded from the popup entity's child links, or is empty when the primary key is 0. Postbacks
 * merge in IDs picked in the FindBusinessUnits popup and read from session. The page's SaveData
 * event copies the list back into the entity. Display turns the IDs into rows through the business
 * unit entity manager after each change, and export and print use the same list.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class BusinessUnitsChild : ControlBase
	{
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected DataGridBase MembersDataGridBase;

		/// <summary>
		/// The member name is the ViewState key for the ArrayList of child business unit IDs.
		/// </summary>
		private enum ViewStateEnum
		{
			BusinessUnitChildren
		}		

		private const string _SelectCheckBox = "SelectCheckBox";

		private void Page_Load(object sender, System.EventArgs e)
		{			
			PopupBase popup = (PopupBase)this.Page;

			if(!IsPostBack)
			{	                                
				// set up headers
				this.MembersDataGridBase.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.PageADBusinessUnitsChildMembersNameHeader);   
			   
				// obtain the primary key from the page
				if(0 != popup.PrimaryKey)
				{
					// The entity's parent-business-unit link list becomes the starting ViewState
					// list.
					this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()] = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_BusinessUnitEntity_ParentBusinessUnit);
				}
				else
				{
					this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()] = new ArrayList();
				}
				
				Display(null, null);				
			}
			else
			{			
				// get the information from modal popup
				PopupDataReader info = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
										
				// True only when the FindBusinessUnits popup has stored data for this page's
				// session id.
				if(info.LoadDataFromSession("FindBusinessUnits"))
				{
					ArrayList selectedBusinessUnits = (ArrayList)info.Data[FindBusinessUnits.PopupParametersEnum.SelectedBusinessUnits];
												
					if(null != selectedBusinessUnits)
					{						
						ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];

						// Elements are unboxed as long, and IDs already in the list are skipped,
						// so current [3,4] plus picks [4,6] gives [3,4,6].
						foreach(long entityMemberID in selectedBusinessUnits)
						{
							if(!entityMembers.Contains(entityMemberID))
							{							
								entityMembers.Add(entityMemberID);
							}
						}					

						Display(null, null);					
					}
				}
			}
		}

		/// <summary>
		/// SaveData is subscribed on every request, because each postback builds a new control
		/// instance.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			PopupBase popup = (PopupBase)this.Page;
			// Add events for the popup		
			popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

			GeneralMenu mainCommand = (GeneralMenu)popup.GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString());
					
			this.InitializeComponent();       
			base.OnInit(e);	
		}

        private void InitializeComponent()
        {                        
			this.MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
			
		}	

		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			this.SaveData();
		}
		
		/// <summary>
		/// The entity's link list is cleared and rebuilt from ViewState, so removals made in the
		/// grid are kept as well as additions; the popup is then flagged with SaveingPopupEntity.
		/// </summary>
		private void SaveData()
		{
			PopupBase popup = (PopupBase)this.Page;					
			ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];
			ArrayList entityChildrenLinks = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_BusinessUnitEntity_ParentBusinessUnit);			
			entityChildrenLinks.Clear();			
			foreach(long entityMemberID in entityMembers)
			{							
				entityChildrenLinks.Add(entityMemberID);
			}		
			popup.SaveingPopupEntity = true;			
		}

		/// <summary>
		/// A page event sets the grid's page index, and a sort event builds a new sort expression.
		/// With both arguments null, the index is reset to 0 and the last sort mode is reused.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{			
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);						

			PageBase page_base = this.Page as PageBase;
			this.MembersDataGridBase.PageSize = page_base.Options.NumberOfRowInWebForm;

			ArrayList selectedMembers = (ArrayList)this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];
			
			// An empty list binds an empty DataTable instead of calling FindEntity.
			if(selectedMembers.Count != 0)
			{
				BusinessUnitEntity members = (BusinessUnitEntity)mngr.FindEntity(selectedMembers);

				if(null != page)
				{
					this.MembersDataGridBase.CurrentPageIndex = page.NewPageIndex; 
				}
				else
				{
					this.MembersDataGridBase.CurrentPageIndex = 0;
				}

				DataView dataview = new DataView(members.GetTable());
				
				if(null != sort)
				{
					dataview.Sort = this.MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					dataview.Sort = this.MembersDataGridBase.GetGridLastSortMode();
				}

				this.MembersDataGridBase.DataSource = dataview;
				this.MembersDataGridBase.DataBind();
				
			}
			else
			{
				DataTable val = new DataTable();
				DataView dataview = new DataView(val);
				this.MembersDataGridBase.DataSource = dataview;
				this.MembersDataGridBase.DataBind();				
			}
		}

		/// <summary>
		/// Each key returned by UpdateSelectedItems is removed from the ViewState list. After that
		/// the selection is cleared and the grid is redrawn from page 0.
		/// </summary>
		public override void OnGridToolbarRemove(object sender, EventArgs e)
		{
			ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];
			ArrayList selectedMembers = this.MembersDataGridBase.UpdateSelectedItems();
				
			foreach(object obj in selectedMembers)
			{								
				// A selected ID equal to 2 is left in the list; every other selected ID is
				// removed. The cast requires the row keys to be boxed longs.
				if(2 != (long)obj)
				{
					entityMembers.Remove(obj);
				}
			}
				
			this.MembersDataGridBase.SelectedItems.Clear();			
				
			this.Display(null, null);
			base.OnGridToolbarRemove (sender,e);
		}

		public override void OnGridToolbarExport(object sender, EventArgs e)
		{
			this.ContinueExportProcess();			
			base.OnGridToolbarExport (sender,e);
		}

		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{			
			byte[] bin = this.Export(ExportFormatTypeEnum.PDF.ToString());			
			this.ShowPrintPreviewPopup("../CommonDialogs/", bin);
			base.OnGridToolbarPrint (sender, e);
		}
				

		/// <summary>
		/// Reads the export format stored under the group-members export popup name, and does
		/// nothing if no data is found.
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader info = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				
			if(info.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString()))
			{
				string exportFormat = (string)info.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] bin = this.Export(exportFormat);
				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));				
				AttachBufferToDownloadFrame(filename, bin, "../CommonDialogs/");
			}
		}		

		/// <summary>
		/// Exports the current ViewState IDs, including any unsaved changes, as the business units
		/// report.
		/// </summary>
		private byte[] Export(string format)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);			
			ArrayList selectedMembers = (ArrayList)this.ViewState[ViewStateEnum.BusinessUnitChildren.ToString()];			
			byte[] bin = mngr.ExportEntity(selectedMembers, ExportReportEnum.AdministrationDesktop_BusinessUnits, format);			
			return bin;
		}
		
		private void MembersDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.Display(e, null);
		}

		private void MembersDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			this.Display(null, e);
		}

		/// <summary>
		/// A null toolbar is passed to the row setup, and rows link to BusinessUnitEdit.aspx.
		/// </summary>
		private void MembersDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			this.MembersDataGridBase.SetupStandardDataGrid("BusinessUnitEdit.aspx",  "", null, e);
		}
	}
}
