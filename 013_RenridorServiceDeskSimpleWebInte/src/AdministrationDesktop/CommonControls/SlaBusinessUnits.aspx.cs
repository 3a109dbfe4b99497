/*
 * Keeps a list of business-unit IDs for the SLA edited in the hosting popup, shows them in a
 * sortable, paged grid, and writes the list back to the entity's business-unit child collection on
 * save. A grid toolbar is built on every request. The first request seeds the list from the
 * entity, or empties it for a new entity. Later postbacks merge in IDs that a find popup returned
 * through session data under the name "FindGroups". Removing rows, copying from a group and the
 * toolbar's add-existing action complete the flow, and each path that changes the list ends by
 * calling Display. The grid is always filled through the business-unit entity manager.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Resources;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

	public class SLABusinessUnits : ControlBase
	{
		private const string _SelectCheckBox = "SelectCheckBox";

		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase MembersDataGridBase;

		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbar GGT;
		
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;

		protected System.Web.UI.HtmlControls.HtmlGenericControl GeneralGridToolbarDIV;
 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The control must be hosted by a PopupBase page; the cast result is used later
			// without a null check.
			PopupBase thePopup = this.Page as PopupBase;
			// Init General Control Tool Bar 
			StandardEditToolbarParam parameters = new StandardEditToolbarParam();
			// This name must match the session key read on postback below, or the units picked in
			// the find popup are never merged.
			parameters.AddPopupName = "FindGroups";
			parameters.AddPopupUrl = "SLAFindBusinessUnits.aspx";
			parameters.ExportPopupName = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit_Members.ToString();
			// The toolbar is generated on every request, before the postback and first-load
			// branches run.
			if(null != this.GGT )
			{
				GGT.Generate(GeneralGridToolbarEnum.SLAMembersBusinessUnitsPopUp,parameters);
			}
			// End Init General Control Tool Bar 

			if(false == this.IsPostBack)
			{
				// Init Localization items for the sort Items list box
				MembersDataGridBase.Columns[1].HeaderText=this.GetLanguageLabel(LanguageLabelEnum.PopupMemberParticipantOrganizationLabel);
				MembersDataGridBase.Columns[2].HeaderText=this.GetLanguageLabel(LanguageLabelEnum.PopupMemberParticipantBusinessUnitLabel);
				// 
				// Init view state containers
				if(0 != thePopup.PrimaryKey)
				{
					// An existing entity starts from the business units it already holds.
					ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()] = thePopup.PopupEntity.
						GetChildEntity(Renridor.ServiceDesk.BusinessEntities.ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
				}
				else
				{
					ArrayList emptyArrayList = new ArrayList();
					ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()] = emptyArrayList;
				}
				//	
				Display(null,null);
				//
				if(false == this.GGT.Visible)
				{
					// Hides the toolbar's wrapper element as well, so an empty container is not
					// rendered.
					GeneralGridToolbarDIV.Visible = false;
				}
				//
			}
			else
			{
				// New Business Unit Choice coming up
				PopupDataReader data = new PopupDataReader(((PageBase)this.Page).UniquePageSessionId);
				// Postback data from the find popup is picked up only when that popup left data
				// under the matching name.
				if(data.LoadDataFromSession("FindGroups"))
				{
					// that means it is a New Business Unit Choice which it should be processed
					ArrayList ListOfNewData = (ArrayList) data.Data[SLAFindBusinessUnits.PopupParametersEnum.SelectedBusinessUnits];
					if(null != ListOfNewData)
					{
						// The user did not click cancel
						ArrayList oldData = ( (ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()] );
						// Merges rather than replaces: for example, old {4,7} and new {7,9} become
						// {4,7,9}. Each entry must be a long for the cast in this loop to succeed.
						foreach(long ID in ListOfNewData) // Add new Business Units
						{
							if(false == oldData.Contains(ID))
							{
								oldData.Add(ID);
							}
						}
						Display(null,null);
					}
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			// The toolbar handler and the general-control setup are wired before the designer
			// wiring and base.OnInit run.
			this.GGT.AddExistingItem +=new GridToolbarEventHandler(this.IDGeneralGridToolbar_AddExistingItem);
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
			this.MembersDataGridBase.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.MembersDataGridBase_SortCommand);
			this.MembersDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.MembersDataGridBase_PageIndexChanged);
			this.MembersDataGridBase.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.MembersDataGridBase_ItemDataBound);

			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Subscribes to the popup's save and copy events on each request.
		/// </summary>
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
		/// Overwrites the entity's business-unit child list with the view-state list. If the
		/// view-state list is null, the child list is left unchanged, but the save flag is still
		/// set.
		/// </summary>
		private void SaveData()
		{
			PopupBase thePopup = (this.Page as PopupBase);
			ArrayList willSaveParent = ((ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()]);
			ArrayList willSaveChildren = thePopup.PopupEntity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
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

		/// <summary>
		/// Passing null for both arguments is a plain refresh: it goes back to page 0 and keeps the
		/// last sort.
		/// </summary>
		private void Display(System.Web.UI.WebControls.DataGridPageChangedEventArgs page, System.Web.UI.WebControls.DataGridSortCommandEventArgs sort)
		{
			// Create your business service interface first
			IBusinessService serviceInterface;
			serviceInterface = BusinessFactory.CreateService();

			// Create instance of entity manager
			IEntityManager manager = serviceInterface.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

			// Set the paging info
			PageBase basePage = this.Page as PageBase;
			// Page size is read from the page options on every call.
			MembersDataGridBase.PageSize = basePage.Options.NumberOfRowInWebForm;

			// Get the selected choice (they could have been any)
			ArrayList choice = ((ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()]);

			// With no IDs, an empty view is bound instead of querying for nothing.
			if(null != choice && choice.Count != 0)
			{
				// Get the population
				BusinessUnitEntity population = (BusinessUnitEntity) manager.FindEntity(choice);

				if(null != page)
				{
					// For example, a click on the second pager link gives NewPageIndex 1.
					MembersDataGridBase.CurrentPageIndex = page.NewPageIndex;
				}
				else
				{
					// Resetting to the first page keeps the index valid after the list shrinks.
					MembersDataGridBase.CurrentPageIndex = 0;
				}

				// Generate the form
				DataView view = new DataView(population.GetTable()); 
				if(null != sort)
				{
					// A sort click derives the new sort expression from the clicked column.
					view.Sort = MembersDataGridBase.GetNewSortExpression(sort.SortExpression);
				}
				else
				{
					// Without a sort click, the previous sort mode is reapplied.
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
		/// Removes each checked ID from the view-state list. An ID that is not present is a no-op.
		/// The selection is then cleared and the grid redrawn from the first page.
		/// </summary>
		public override void OnGridToolbarRemove(object sender,EventArgs e)
		{
			// Update the view state with the grid values
			ArrayList memberIDs = ((ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()]);

			ArrayList SelectedItems = MembersDataGridBase.UpdateSelectedItems();
			// Every selected ID is removed.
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
			// Does nothing unless the export popup stored a format in session.
			ContinueExportProcess();
			base.OnGridToolbarExport (sender, e);
		}

		public override void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
			// Print always uses PDF and opens the result in a preview popup.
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
				// The file name is "export." followed by the extension for the chosen format.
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
			ArrayList choice = ((ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()]);
			// Sends the whole ID list with the business-units report, regardless of the page shown
			// or the sort order.
			byte [] buffer = manager.ExportEntity(choice,
				Renridor.ServiceDesk.BusinessEntities.ExportReportEnum.AdministrationDesktop_BusinessUnits,
				format);
			return buffer;
		}
		#endregion //Exotica
		private enum ViewStateEnum
		{
			/// <summary>
			/// Name of the view-state slot that holds the business-unit IDs.
			/// </summary>
			AssociatedBusinessUnits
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
			// Each bound row is linked to BusinessUnitEdit.aspx, and the toolbar is passed so row
			// setup can work with it.
			MembersDataGridBase.SetupStandardDataGrid(@"BusinessUnitEdit.aspx",string.Empty,GGT,e);
		} 
		#endregion // Sort & Page & Select Events
		#region CopyFrom
		/// <summary>
		/// Replaces the current list with the business units of a chosen group. If the popup has
		/// not yet cached a group, the group ID from the find dialog is read, and 0 means none was
		/// picked. The fetched group is kept on the popup, so it is shared with any other control
		/// that handles the same event.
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
					Renridor.ServiceDesk.BusinessEntities.ChildEntityEnum.BusinessUnitChild);
				// A group without business-unit children counts as empty, so the copy clears the
				// list.
				if(null == importParticipantBuList)
				{
					importParticipantBuList = new ArrayList();
				}
				ArrayList children = ((ArrayList)ViewState[ViewStateEnum.AssociatedBusinessUnits.ToString()]);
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

		/// <summary>
		/// Builds a query fragment such as "&amp;BusinessUnitReturnEntityID=true", where the enum
		/// is appended by name. It then registers script that opens BusinessUnitEdit.aspx with ID 0
		/// and that fragment. The popup opens on the client after this response is rendered.
		/// </summary>
		private void IDGeneralGridToolbar_AddExistingItem(Toolbar toolbar)
		{
			PopupBase thePopup = this.Page as PopupBase;
			StringBuilder scriptParameters = new StringBuilder();
			scriptParameters.Append("&");
			scriptParameters.Append(BusinessUnitEdit.PopupParameteresEnum.BusinessUnitReturnEntityID);
			scriptParameters.Append("=");
			scriptParameters.Append("true");
			string script = JavascriptHelper.BuildShowPopupScript(@"../AdministrationDesktop/BusinessUnitEdit.aspx",0,scriptParameters.ToString());
			thePopup.ClientScriptingManager.AddGlobalScriptCode(script);
		}
	}
}
