/*
 * Keeps the list of SLA IDs linked to the business unit open in an edit popup, and shows those
 * SLAs in a paged, sortable grid. The ID list lives in ViewState between postbacks. On the first
 * request it is seeded from the popup entity's SLA links, or is empty when the primary key is 0.
 * Later postbacks merge in IDs picked in the FindSLAs popup, which are read back from session.
 * Display turns the IDs into rows through the SLA entity manager after every change. The entity is
 * only touched when the page raises SaveData, and then its link list is replaced by the ViewState
 * list.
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
	public class BusinessUnitSLAs : ControlBase
	{
		/// <summary>
		/// Grid toolbar; Page_Load checks it for null before generating its buttons.
		/// </summary>
		protected GeneralGridToolbar GGT;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected DataGridBase MembersDataGridBase;

		/// <summary>
		/// The member name is the ViewState key for the ArrayList of linked SLA IDs.
		/// </summary>
		private enum ViewStateEnum
		{
			MemberSLAs
		}		

		private const string _SelectCheckBox = "SelectCheckBox";

		private void Page_Load(object sender, System.EventArgs e)
		{						
			PopupBase popup = (PopupBase)this.Page;

			// The Add button opens BusinessUnitFindSLAs.aspx under the popup name FindSLAs, the
			// same name later used to read the picked IDs back from session.
			StandardEditToolbarParam param = new StandardEditToolbarParam();
			param.AddPopupName = "FindSLAs";
			param.AddPopupUrl = "BusinessUnitFindSLAs.aspx";
			param.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString();
			
			if(null != this.GGT)
			{
				this.GGT.Generate(GeneralGridToolbarEnum.BusinessUnitSLAsPopup, param);
			}

			if(!IsPostBack)
			{	                                 
				// Column 1 gets its localized header only on the first request.
				this.MembersDataGridBase.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.PageADBusinessUnitSLAsNameHeader);   	   
								
				// With a primary key of 0 the list starts empty instead of being read from the
				// entity's links.
				if(0 != popup.PrimaryKey)
				{
					this.ViewState[ViewStateEnum.MemberSLAs.ToString()] = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);					
				}
				else
				{
					this.ViewState[ViewStateEnum.MemberSLAs.ToString()] = new ArrayList();
				}
				
				// Display from scratch
				Display(null, null);				
			}
			else
			{
				PopupDataReader info = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				
				// True only when the FindSLAs popup has stored data for this page's session id, so
				// ordinary postbacks skip the merge.
				if(info.LoadDataFromSession("FindSLAs"))
				{
					ArrayList selectedEntities = (ArrayList)info.Data[BusinessUnitFindSLAs.PopupParametersEnum.SelectedSLAs];
												
					if(null != selectedEntities)
					{						
						ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.MemberSLAs.ToString()];

						// Elements are unboxed as long, so the session list must hold long IDs; an
						// ID already present is skipped, so current [5,7] plus picks [7,9] gives
						// [5,7,9].
						foreach(long entityMemberID in selectedEntities)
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
		/// The SaveData subscription in InitializeEvents is made on every request, because
		/// postbacks create a new control instance.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			this.InitializeGeneralControl(this.GGT);
			this.InitializeComponent();
			this.InitializeEvents();
			base.OnInit(e);
		}

        private void InitializeComponent()
        {                        
			this.MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);			
		}	

		private void InitializeEvents()
		{
			PopupBase popup = (PopupBase)this.Page;
			popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
		}

		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			this.SaveData();
		}
		
		/// <summary>
		/// The entity's link list is cleared and refilled from the ViewState list, so both
		/// additions and removals made in the grid reach the entity; SaveingPopupEntity is then set
		/// on the popup.
		/// </summary>
		private void SaveData()
		{
			PopupBase popup = (PopupBase)this.Page;					
			ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.MemberSLAs.ToString()];
			ArrayList entityChildrenLinks = popup.PopupEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);			
			entityChildrenLinks.Clear();			
			foreach(long entityMemberID in entityMembers)
			{							
				entityChildrenLinks.Add(entityMemberID);
			}		
			popup.SaveingPopupEntity = true;			
		}

		/// <summary>
		/// With both arguments null, the grid goes back to page 0 and reapplies its last sort mode.
		/// A page event sets its new index instead, and a sort event builds a new sort expression
		/// from the clicked column.
		/// </summary>
		private void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{			
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.SLAEntityManager);						

			PageBase page_base = this.Page as PageBase;
			// Page size comes from the user's options on every call.
			this.MembersDataGridBase.PageSize = page_base.Options.NumberOfRowInWebForm;

			ArrayList selectedMembers = (ArrayList)this.ViewState[ViewStateEnum.MemberSLAs.ToString()];
			
			// An empty ID list binds an empty DataTable instead of querying the entity manager, so
			// the grid shows no rows.
			if(selectedMembers.Count != 0)
			{
				SLAEntity members = (SLAEntity)mngr.FindEntity(selectedMembers);								                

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
		/// UpdateSelectedItems returns the keys of the checked rows, and each one is removed from
		/// the ViewState list; ArrayList.Remove does nothing for a value that is absent. The
		/// selection is then cleared and the grid is redrawn from page 0.
		/// </summary>
		public override void OnGridToolbarRemove(object sender, EventArgs e)
		{
			ArrayList entityMembers = (ArrayList)this.ViewState[ViewStateEnum.MemberSLAs.ToString()];
			ArrayList selectedMembers = this.MembersDataGridBase.UpdateSelectedItems();
				
			foreach(object obj in selectedMembers)
			{								
				entityMembers.Remove(obj);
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
		/// The format chosen in the export popup is read from session, and if nothing is stored no
		/// download is attached.
		/// </summary>
		private void ContinueExportProcess()
		{
			PopupDataReader info = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				
			if(info.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString()))
			{
				string exportFormat = (string)info.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] bin = this.Export(exportFormat);
				// If GetExportFormatExtension returns "pdf", the file name is "export.pdf".
				string filename = string.Format("export.{0}", ExportHelper.GetExportFormatExtension(exportFormat));				
				AttachBufferToDownloadFrame(filename, bin, "../CommonDialogs/");
			}
		}		

		/// <summary>
		/// Exports exactly the IDs now in ViewState, including additions and removals not yet
		/// saved.
		/// </summary>
		private byte[] Export(string format)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager mngr = service.CreateEntityManager(EntityManagerEnum.SLAEntityManager);			
			ArrayList selectedMembers = (ArrayList)this.ViewState[ViewStateEnum.MemberSLAs.ToString()];			
			byte[] bin = mngr.ExportEntity(selectedMembers, ExportReportEnum.AdministrationDesktop_ServiceLevelAgreements, format);			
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
		/// Runs once for each bound row, and passes SLAEdit.aspx and the toolbar to the grid's
		/// standard row setup.
		/// </summary>
		private void MembersDataGridBase_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			this.MembersDataGridBase.SetupStandardDataGrid("SLAEdit.aspx",  "", this.GGT, e);
		}
	}
}
