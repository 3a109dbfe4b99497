/*
 * Keeps a list of SLA IDs for the entity edited in the hosting popup, shows those SLAs in a
 * sortable, paged grid, and writes the list back to the entity when the popup saves. The first
 * request seeds the list in view state from the entity, or with an empty list for a new entity.
 * Postbacks, toolbar actions and the popup's copy-from-group event then change that list and call
 * Display. Display re-fetches the matching SLA rows through the SLA entity manager on every call.
 * SaveData copies the list into the entity's child collection.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Resources;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class ServiceSLAs : ControlBase
	{
		private const string _SelectCheckBox = "SelectCheckBox";

		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase MembersDataGridBase;

		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The control must be hosted by a PopupBase page; this method, InitializeEvents and
			// the event handlers use the cast result without a null check.
			PopupBase thePopup = this.Page as PopupBase;
			if(false == this.IsPostBack)
			{
				// Init Localization items for the sort Items list box
				MembersDataGridBase.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.Sla_EditPopup_Sla_lable);
				MembersDataGridBase.Columns[2].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GeneralListNameLabel);
				// 
				// Init view state containers
				if(0 != thePopup.PrimaryKey)
				{
					// A non-zero PrimaryKey means an existing entity, so the grid starts from the
					// SLA children it already has.
					ViewState[ViewStateEnum.SLAChild.ToString()] = thePopup.PopupEntity.
						GetChildEntity(Renridor.ServiceDesk.BusinessEntities.ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
				}
				else
				{
					// A new entity has no children yet; an empty list gives Contains, Add, Remove
					// and Clear something to work on.
					ArrayList empty = new ArrayList();
					ViewState[ViewStateEnum.SLAChild.ToString()] = empty;
				}
				//	
				Display(null,null);
			}
			else
			{
				// These are the standard form fields that an ASP.NET client postback fills with
				// the target name and its argument.
				string controlName = Request.Form["__EVENTTARGET"];
				string eventArgument = Request.Form["__EVENTARGUMENT"]; 
					
				if(SLAEdit.PopupParameteresEnum.SLAParentAddEntity.ToString() == controlName)
				{
					// The argument carries the ID of the SLA to add; long.Parse throws if the
					// argument is not a number.
					long TargetID = long.Parse(eventArgument);
					
					ArrayList old = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);

					// An ID that is already present is ignored, so the list never holds
					// duplicates. The grid is redrawn only when the list actually changed.
					if(null != old && false == old.Contains(TargetID))
					{
						// Stored as a boxed long; the foreach loops that cast entries to long, and
						// Contains, depend on every entry being a long.
						old.Add(TargetID);
						Display(null,null);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Subscribes to popup events on each request, because handlers are not kept between
			// requests.
			InitializeEvents();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}

		private void InitializeEvents()
		{
			PopupBase thePopup = (this.Page as PopupBase);
			thePopup.SaveData +=new PopupBaseEventHandler(this.PopupBase_SaveData);
			thePopup.CopyGroupMembersFromGroup +=new PopupBaseEventHandler(this.popupBase_CopyGroupMembersFromGroup);
		}

		private void PopupBase_SaveData(object sender,EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// Replaces the contents of the entity's SLA child list with the view-state list. If the
		/// view-state list is null, the child list is left as it was, but the save flag is still
		/// set.
		/// </summary>
		private void SaveData()
		{
			PopupBase thePopup = (this.Page as PopupBase);
			ArrayList willSaveParent = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);
			ArrayList willSaveChildren = thePopup.PopupEntity.GetChildEntity(ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
			if(null != willSaveParent)
			{
				willSaveChildren.Clear();
				foreach(long childID in willSaveParent)
				{
					willSaveChildren.Add(childID);
				}
			}
			thePopup.SaveingPopupEntity = true;
		}

		private void Display(System.Web.UI.WebControls.DataGridPageChangedEventArgs page, System.Web.UI.WebControls.DataGridSortCommandEventArgs sort)
		{
			// Create your business service interface first
			IBusinessService serviceInterface;
			serviceInterface = BusinessFactory.CreateService();

			// Create instance of entity manager
			IEntityManager manager = serviceInterface.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager);

			// Set the paging info
			PageBase basePage = this.Page as PageBase;
			// Page size comes from the page options on every call, so a changed option takes
			// effect at the next display.
			MembersDataGridBase.PageSize = basePage.Options.NumberOfRowInWebForm;

			// Get the selected choice (they could have been any)
			ArrayList choice = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);

			// A missing or empty list binds an empty view, so no fetch is made with zero IDs.
			if(null != choice && choice.Count != 0)
			{
				// Get the population
				SLAEntity population = (SLAEntity) manager.FindEntity(choice);

				if(null != page)
				{
					// For example, clicking the third pager link gives NewPageIndex 2.
					MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					// A refresh that is not a page change returns to the first page. This keeps
					// the index valid after removals shrink the list.
					MembersDataGridBase.CurrentPageIndex = 0;
				}

				// Generate the form
				DataView view = new DataView(population.GetTable()); 
				if(null != sort)
				{
					view.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					// With no sort click, the grid's last sort mode is reapplied, so the order
					// survives refreshes.
					view.Sort = MembersDataGridBase.GetGridLastSortMode();
				}
				MembersDataGridBase.DataSource = view;
				MembersDataGridBase.DataBind();
			}
			else
			{
				// Better to show nothing instead of message, there is no record found.
				DataTable EmptyDataTable = new DataTable();
				DataView EmptyDataView = new DataView(EmptyDataTable);
				MembersDataGridBase.DataSource = EmptyDataView;
				MembersDataGridBase.DataBind();
			}
		}
		#region Exotica
		/// <summary>
		/// Takes the IDs checked in the grid and removes each one from the view-state list.
		/// Removing an ID that is not present does nothing. The selection is then cleared so that
		/// removed rows do not stay selected, and the grid is redrawn from page 0.
		/// </summary>
		public override void OnGridToolbarRemove(object sender,EventArgs e)
		{
			// Update the view state with the grid values
			ArrayList memberIDs = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);

			ArrayList SelectedItems = MembersDataGridBase.UpdateSelectedItems();
			foreach(long ID in SelectedItems)
			{
				memberIDs.Remove(ID);
			}

			MembersDataGridBase.SelectedItems.Clear();

			Display(null,null);
			base.OnGridToolbarRemove (sender, e);

		}
		public override void OnGridToolbarExport(object sender, System.EventArgs e)
		{
			// Runs only when the export popup has left its chosen format in session.
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		public override void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Print always renders a PDF of the current list and shows it in a preview popup.
			byte[] buffer = Export(ExportFormatTypeEnum.PDF.ToString());
			this.ShowPrintPreviewPopup("../CommonDialogs/", buffer);

			base.OnGridToolbarPrint (sender, e);
		}

		private void ContinueExportProcess()
		{
			PopupDataReader data = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
			if(data.LoadDataFromSession(ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString()))
			{
				string ExportFormat = (string) data.Data[ModalPopup.PopupDataEnum.ExportFormat.ToString()];
				byte[] buffer = Export(ExportFormat);
				// For example, a format whose extension is "pdf" gives "export.pdf".
				string FileName = string.Format("export.{0}",ExportHelper.GetExportFormatExtension(ExportFormat));
				this.AttachBufferToDownloadFrame(FileName,buffer,"../CommonDialogs/");
			}
		}

		private byte[] Export(string format)
		{
			// Create your business service interface first
			IBusinessService serviceInterface;
			serviceInterface = BusinessFactory.CreateService();

			// Create instance of entity manager
			IEntityManager manager = serviceInterface.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.SLAEntityManager);

			// Get the selected choice (they could have been any)
			ArrayList choice = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);
			// Exports every ID in the list, not only the current page, and does not use the grid's
			// sort order.
			byte [] buffer = manager.ExportEntity(choice,
				Renridor.ServiceDesk.BusinessEntities.ExportReportEnum.AdministrationDesktop_ServiceLevelAgreements,
				format);
			return buffer;
		}
		#endregion //Exotica
		private enum ViewStateEnum
		{
			/// <summary>
			/// Name of the single view-state slot that holds the list of SLA IDs.
			/// </summary>
			SLAChild
		}
		#region Sort & Page & Select Events
		private void MembersDataGridBase_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Display(e,null);
		}

		private void MembersDataGridBase_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{  
			Display(null,e);
		}

		private void MembersDataGridBase_ItemDataBound(object sender,DataGridItemEventArgs e)
		{
			// Runs once per bound row and links rows to SLAEdit.aspx; no toolbar is passed.
			MembersDataGridBase.SetupStandardDataGrid(@"SLAEdit.aspx",string.Empty,null,e);
		} 
		#endregion // Sort & Page & Select Events
		#region CopyFrom
		/// <summary>
		/// Replaces the list with the children of a chosen group. If the popup has not yet cached a
		/// group, the group ID picked in the find dialog is read, and 0 means nothing was picked.
		/// The fetched group is stored on the popup, so other controls that handle the same event
		/// reuse it instead of fetching it again.
		/// </summary>
		private void popupBase_CopyGroupMembersFromGroup(object sender,EventArgs e)
		{
			PopupBase thePopup = (this.Page as PopupBase);
			long selectedGroupID = 0;

			if(null == thePopup.ImportingFromEntity)
			{
				selectedGroupID = GeneralFindSingleEntity.ReadDataIfAvailable(string.Empty,GeneralFindSingleEntity.DisplayTypeEnum.FindGroup,this);
				if(0 != selectedGroupID)
				{
					IBusinessService businessService = BusinessFactory.CreateService();
					IEntityManager manager = businessService.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.GroupEntityManager);
					ArrayList IDs = new ArrayList();
					IDs.Add(selectedGroupID);
					thePopup.ImportingFromEntity = (GroupEntity)manager.FindEntity(IDs);
				}
			}

			if(null != thePopup.ImportingFromEntity)
			{
				Renridor.ServiceDesk.BusinessEntities.GroupEntity importFromGroup = (Renridor.ServiceDesk.BusinessEntities.GroupEntity)thePopup.ImportingFromEntity;
				ArrayList importParticipantBuList = importFromGroup.GetChildEntity(
					Renridor.ServiceDesk.BusinessEntities.ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
				// A group without this child list is treated as empty, so the copy then clears the
				// current list.
				if(null == importParticipantBuList)
				{
					importParticipantBuList = new ArrayList();
				}
				ArrayList children = ((ArrayList)ViewState[ViewStateEnum.SLAChild.ToString()]);
				// Remove the list
				children.Clear();
				// Add the new items
				foreach(long childID in importParticipantBuList)
				{
					children.Add(childID);
				}
				Display(null,null);
			}
		}
		#endregion
	}
}
