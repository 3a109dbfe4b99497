/*
 * Builds an incident-desktop style control that pairs a tree view, time and assignment filters, a
 * find box, a toolbar and a data grid, with an optional list of incident templates on the right.
 * Every user action (tree selection, filter change, Go, paging, sorting, refresh, delete, global
 * refresh) clears or keeps the find text and then funnels into Display, which queries the
 * configured entity manager and rebinds the grid. Display also stores the result's entity IDs in
 * ViewState so postbacks that skip Display can rebuild the toolbar in Page_Load. OnInit must run
 * first: it casts the page to PageBase and wires every handler, including Load itself.
 */
using System;
using Renridor.ServiceDesk.BusinessEntities;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessProcesses;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop;
using System.Collections;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public partial class GeneralTreeViewDataGrid : ControlBase
	{
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralGridToolbar GGT;
		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button GoButton;
		protected System.Web.UI.WebControls.LinkButton AdvancedSearchLinkButton;
		protected System.Web.UI.WebControls.Label ViewLabel;
		protected System.Web.UI.WebControls.Label CreateIncidentLabel;
		protected System.Web.UI.WebControls.DropDownList TimeViewFilterDropDownList;
		protected System.Web.UI.WebControls.DropDownList AssignedViewFilterDropDownList;
		protected System.Web.UI.WebControls.Table FilterTable;
		protected System.Web.UI.WebControls.TableCell TreeHeaderCell;
		protected System.Web.UI.WebControls.TableCell TreeCell;
		protected System.Web.UI.WebControls.TableCell GridCell;
		protected System.Web.UI.WebControls.Table ToolBarTable;
		protected System.Web.UI.WebControls.Table GridTable;
		protected System.Web.UI.WebControls.TableCell RightToolBarCell;
		protected System.Web.UI.WebControls.TableCell RightContentCell;
		protected System.Web.UI.WebControls.TableCell AssignedViewFilterTableCell;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralTreeView GeneralTreeView;
		/// <summary>
		/// Public layout flags are read in Page_Load, so a host must set them before the Load event
		/// for them to take effect.
		/// </summary>
		public bool FilterVisible = true;
		public bool FindVisible = true;
		public bool IsRightContentVisible = false;
		public bool IsAssignedViewFilterVisible = false;
		public string FindLabelText = string.Empty;
		public string NewPopupUrl;
		public string PathSetupStandardDataGrid;
		public EntityManagerEnum DesktopEntityManagerEnum;
		public GeneralGridToolbarEnum DesktopGeneralGridToolbarEnum;
		public DataGridBase DesktopDataGridBase;
		public GeneralTreeViewEnum DesktopGeneralTreeViewEnum;
		public event GeneralTreeViewDataGridEventHandler GridToolbarPrint;
		public event GeneralTreeViewDataGridEventHandler GridToolbarExport;
		public event UserControlEventHandler PreRenderUserControl;
		/// <summary>
		/// When left null, Display searches with two freshly created empty entities; a host can
		/// assign search criteria through GridFindEntityData instead.
		/// </summary>
		private FindEntityData _gridFindEntityData = null;

		public GeneralTreeViewDataGrid()
		{
		}

		// Public

		public void SetTreeViewVisibility(bool bVisible)
		{
			// The left border is added to the grid cell whether the tree is being shown or hidden.
			TreeCell.Visible = bVisible;
			TreeHeaderCell.Visible = bVisible;
			GridCell.Style.Add("border-left", "solid 1px #C6C7B5");
		}

		/// <summary>
		/// This class represents what we place in the data we send back to the callbacks
		/// </summary>
		public class PositionData 
		{
			/// <summary>
			/// Immutable row item for Repeater1; each instance carries a template name, its icon
			/// path and the popup script used as its link.
			/// </summary>
			public PositionData(string entityName, string imageUrl, string navigateUrl)
			{
				this.entityName = entityName;
				this.imageUrl = imageUrl;
				this.navigateUrl = navigateUrl;
			}

			public string EntityName
			{
				get { return this.entityName; }
	
			}
			public string ImageUrl
			{
				get { return this.imageUrl; }
			}
			public String NavigateUrl
			{
				get { return this.navigateUrl; }
			}
			private string entityName;
			private string imageUrl;
			private string navigateUrl;
		}

		// Page load and init

		private void Page_Load(Object sender, EventArgs e)
		{
			// Rebuilt on every request, including postbacks, because FindLabel.Text is only
			// assigned on the first load below.
			FindLabelText = GetLanguageLabel(LanguageLabelEnum.Find) + " " + GetLanguageLabel(LanguageLabelEnum.Incident_PagesTitle_Incident) + ":&nbsp";

			if (! IsPostBack)
			{
				// Create time view filter
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Today));
				// Item order matters: TimeViewFilterHelper maps by index, so index 0 is Today
				// through index 6 for All.
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last2Day));
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_ThisWeek));
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last7Day));
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_ThisMonth));
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_Last30Day));
				TimeViewFilterDropDownList.Items.Add(GetLanguageLabel(LanguageLabelEnum.TimeViewFilter_All));
				// Set the drop down list default 
				TimeViewFilterDropDownList.SelectedIndex = 5;

				// Create Assigned View Filter
				ListItem li = new ListItem(GetLanguageLabel(LanguageLabelEnum.AssignedViewFilter_Assigned), "1");
				// Values "1" and "2" mark the assigned and unassigned views; group items added
				// next use their group ID as the value, and AssignedViewFilterHelper returns
				// whichever value is selected.
				AssignedViewFilterDropDownList.Items.Add( li );	
				ListItem li2 = new ListItem(GetLanguageLabel(LanguageLabelEnum.AssignedViewFilter_Unassigned), "2");
				AssignedViewFilterDropDownList.Items.Add( li2 );	
				foreach (ListItem listItem in ListCurrentUserGroups())
				{
					AssignedViewFilterDropDownList.Items.Add(listItem);	
				}
				AssignedViewFilterDropDownList.SelectedIndex = 0;

				CreateIncidentLabel.Text = GetLanguageLabel(LanguageLabelEnum.General_Create_a_New) + " " + GetLanguageLabel(LanguageLabelEnum.Incident_PagesTitle_Incident) + ":";
				FindLabel.Text = FindLabelText;
				ViewLabel.Text = GetLanguageLabel (LanguageLabelEnum.ViewLabel)+":&nbsp";
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.Go);
				AdvancedSearchLinkButton.Text = GetLanguageLabel(LanguageLabelEnum.AdvancedSearchLinkButton);
				AdvancedSearchLinkButton.Attributes.Add("onclick", IncidentAdvancedSearchPopup.BuildShowPopupScript());
					
				// Create right content
				if(IsRightContentVisible)
				{
					// An empty search string is passed, and each returned template becomes one
					// repeater link that opens IncidentEdit with that template ID.
					IncidentTemplateEntity incidentTemplateEntity = (IncidentTemplateEntity)SelectIncidentTemplatePopup.FindIncidentTemplate("");
					ArrayList arrayCol = new ArrayList();
					foreach (IncidentTemplateDataSet.IncidentTemplateRow incidentTemplateRow in incidentTemplateEntity.IncidentTemplate.Rows)
					{
						string url = IncidentEdit.BuildShowPopupScript(0, incidentTemplateRow.IncidentTemplateID, 0);
						arrayCol.Add(new PositionData(incidentTemplateRow.IncidentTemplateName,"../Images/16incident.gif", url));
					}
					Repeater1.DataSource = arrayCol;
					Repeater1.DataBind();
				}
			}

			// Visibility is reapplied on every request because it depends on the public flags
			// rather than on view state.
			if (! FilterVisible)
			{
				ViewLabel.Visible = false;
				TimeViewFilterDropDownList.Visible = false;
			}
			if (! FindVisible)
			{
				FindLabel.Visible = false;
				FindTextBox.Visible = false;
				GoButton.Visible = false;
			}
			if( !FindVisible && !FilterVisible )
			{
				// The whole filter table is hidden only when both the find and filter parts are
				// off.
				FilterTable.Visible = false;
			}

			//Display data grid
			if( !IsPostBack || ( "" != FindTextBox.Text && "" == Request.Form["__EVENTTARGET"] ))
			{
				// Display runs on the first load, or on a postback that has find text and an empty
				// __EVENTTARGET, as with a plain submit button or Enter in the text box; passing
				// null resets paging to page 0 and keeps the last sort.
				Display(null, null);
			}
			else
			{
				//Generate toolbar from view state
				ArrayList IncidentsGridToolbar = this.ViewState["PrintIncidentsGridToolbar"] as ArrayList;
				if (IncidentsGridToolbar != null)
				{
					// The entity IDs stored by the last Display let the toolbar be regenerated
					// without querying again.
					GGT.GenerateIncidentDesktopGridToolbar(IncidentsGridToolbar);
				}
			}
			if(!IsRightContentVisible)
			{
				// Without the right column, the grid cell gets its own right border to close the
				// frame.
				RightContentCell.Visible = false;
				RightToolBarCell.Visible = false;
				GridCell.Style.Add("border-right", "solid 1px #C6C7B5");
			}

			if (!IsAssignedViewFilterVisible)
			{
				AssignedViewFilterDropDownList.Visible = false;
				AssignedViewFilterTableCell.Visible = false;
			}
		}


		// Init
		protected override void OnInit(EventArgs e)
		{
			// The hosting page is expected to be a PageBase; its global refresh event reruns the
			// query through RefreshEventManager_GlobalRefresh.
			PageBase page = this.Page as PageBase;
			page.RefreshEventManager.GlobalRefresh +=new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
			
			// The toolbar is initialized before handlers are wired and before base.OnInit runs.
			InitializeGeneralControl(GGT);
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Page_Load is attached here too, so none of the load logic runs unless OnInit has called
		/// this method.
		/// </summary>
		private void InitializeComponent()
		{
			DesktopDataGridBase.SortCommand += new DataGridSortCommandEventHandler(DesktopDataGridBase_SortCommand);
			DesktopDataGridBase.PageIndexChanged += new DataGridPageChangedEventHandler(DesktopDataGridBase_PageIndexChanged);
			DesktopDataGridBase.ItemDataBound += new DataGridItemEventHandler(DesktopDataGridBase_ItemDataBound);
			TimeViewFilterDropDownList.SelectedIndexChanged += new System.EventHandler(this.TimeViewFilterDropDownList_SelectedIndexChanged);
			AssignedViewFilterDropDownList.SelectedIndexChanged += new System.EventHandler(this.AssignedViewFilterDropDownList_SelectedIndexChanged);
			GeneralTreeView.GeneralTreeViewBaseControl.SelectedIndexChange += new Microsoft.Web.UI.WebControls.SelectEventHandler(this.GeneralTreeViewBaseControl_SelectedIndexChange);
			this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Central refresh path: regenerates the tree, runs the find, adjusts incident results,
		/// then binds a sorted, paged DataView; page and sort are null except when called from the
		/// grid's paging and sort events.
		/// </summary>
		public void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
		{
			// If control treeview is visible update it
			if( this.GeneralTreeView != null )
			{
				this.GeneralTreeView.Generate(this.DesktopGeneralTreeViewEnum);
			}
			
			if (! IsPostBack && GeneralTreeView != null && GeneralTreeView.GeneralTreeViewBaseControl.Nodes[0].Nodes.Count > 0)
			{	
				// On the first load, "0.0" selects the first child of the first root node,
				// provided that root has children.
				this.GeneralTreeView.GeneralTreeViewBaseControl.SelectedNodeIndex = "0.0";
			}
			if ( this.PreRenderUserControl != null)
			{
				// Subscribers run after the tree has been regenerated and before
				// GridFindEntityData is read below, so a handler that assigns that property
				// changes this search.
				this.PreRenderUserControl();
			}

			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(this.DesktopEntityManagerEnum);
			PageBase page_ = this.Page as PageBase;
			IEntity entity = null;
			FindEntityData data = null;

			if (null == GridFindEntityData)
			{
				data = new FindEntityData(em.CreateEmptyEntity(), em.CreateEmptyEntity());
			}
			else
			{
				data = GridFindEntityData;
			}
			// This first result is the entity the grid shows; the incident branch below may merge
			// more rows into it.
			entity = em.FindEntity(data);

			if (em is IncidentEntityManager)
			{
				// Build list of task returned from view. Incidents will be filtered to only include these incidents
				ArrayList viewIncidentList = null;
				// Group-based visibility is only built when the user has read permission on
				// incidents.
				PermissionsEntry permission = page_.Permissions.Get(ItemsEnum.Incident);

				if (permission.Read)
				{
					ArrayList serviceUserGroupList = new ArrayList();
					IEntityManager userService = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
					serviceUserGroupList.Add(BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);
					UserEntity userEntity = userService.FindEntity(serviceUserGroupList) as UserEntity;
					// The user's group memberships are used only when exactly one user row matches
					// the logged-in ID.
					if (1 == userEntity.Users.Rows.Count)
					{
						viewIncidentList = new ArrayList(userEntity.GetChildEntity(Renridor.ServiceDesk.BusinessEntities.ChildEntityEnum.UserEntity_GroupEntity_Member));  
					}
				}
				// Remove all incidents that are not in viewIncidentList
				IncidentEntity findEntityToFindIn = data.Entity as IncidentEntity;
				IncidentEntity findEntityMask = data.EntityMask as IncidentEntity;
				bool refind = false;
				if (viewIncidentList != null)
				{
					// The search is widened to incidents of the user's groups, and ServiceUserID
					// is zeroed in both the search entity and the mask before searching again.
					data.FindFilter[enumFindEntity.IncidentsOfMyGroups] = viewIncidentList;
					foreach (IncidentDataSet.IncidentRow incidentRow in findEntityToFindIn.Incident.Rows)
					{
						incidentRow.ServiceUserID = 0;
					}
					foreach (IncidentDataSet.IncidentRow incidentRow in findEntityMask.Incident.Rows)
					{
						incidentRow.ServiceUserID = 0;
					}
					refind = true;
				}

				// Add filter to find entity to work around a problem in the designer
				if (0 != findEntityToFindIn.Incident[0].IncidentID)
				{
					findEntityToFindIn.Incident[0].IncidentID = 0;
					findEntityMask.Incident[0].IncidentID = 0;
					// The find box text becomes a desktop search filter for the second query.
					data.FindFilter.Add(enumFindEntity.IncidentDesktopSearch, FindTextBox.Text);
					refind = true;
				}

				if (refind)
				{
					// Rows from the second query whose IncidentID already appears in the first
					// result are dropped before merging; for example, a first result of 1 and 2
					// with a requery of 2 and 3 merges only 3, leaving 1, 2 and 3.
					IncidentEntity corrRefind =  em.FindEntity(data) as IncidentEntity;
					try
					{
					IncidentEntity entityX = (IncidentEntity)entity;
					ArrayList incidentRemoveRow = new ArrayList();
					foreach (IncidentDataSet.IncidentRow incidentRow in corrRefind.Incident.Rows)
					{
						foreach (IncidentDataSet.IncidentRow incidentRowX in entityX.Incident.Rows)
						{
							if (incidentRowX.IncidentID == incidentRow.IncidentID)
							{
								incidentRemoveRow.Add(incidentRow);
							}
						}
					}

					foreach (IncidentDataSet.IncidentRow incidentRow in incidentRemoveRow)
					{
						corrRefind.Incident.Rows.Remove(incidentRow);
					}
					// The copy is merged, so the displayed entity gains the extra rows without
					// sharing the requery entity itself.
					entityX.Merge(corrRefind.Copy());
					}
					catch
					{}
				}

				// Show priority and status names in the current language
				IncidentEntity displayEntity = entity as IncidentEntity;
				foreach (IncidentDataSet.IncidentRow incidentRow in displayEntity.Incident.Rows)
				{
					// Priority IDs 1 to 5 and status IDs 1 to 6 get localized names; any other ID
					// keeps whatever name the row already had.
					switch (incidentRow.PriorityID)
					{
						case 1:
							incidentRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Incident_Priority1);
							break;
						case 2:
							incidentRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Incident_Priority2);
							break;
						case 3:
							incidentRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Incident_Priority3);
							break;
						case 4:
							incidentRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Incident_Priority4);
							break;
						case 5:
							incidentRow.PriorityName = GetLanguageLabel(LanguageLabelEnum.Incident_Priority5);
							break;
					}
					switch (incidentRow.IncidentStatusID)
					{
						case 1:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status1);
							break;
						case 2:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status2);
							break;
						case 3:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status3);
							break;
						case 4:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status4);
							break;
						case 5:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status5);
							break;
						case 6:
							incidentRow.IncidentStatusName = GetLanguageLabel(LanguageLabelEnum.Incident_Status6);
							break;
					}
				}
			}

			if ( DesktopDataGridBase.PageSize != page_.Options.NumberOfRowInDesktop)
			{
				// The page size follows the user's option on every call, so changed options apply
				// on the next refresh.
				DesktopDataGridBase.PageSize = page_.Options.NumberOfRowInDesktop;
			}
			if (page != null)
			{
				// Only a paging event keeps the requested page; every other caller goes back to
				// the first page.
				DesktopDataGridBase.CurrentPageIndex = page.NewPageIndex;
			}
			else
			{
				DesktopDataGridBase.CurrentPageIndex = 0;
			}
			// Saved so that a later postback that skips Display can rebuild the same toolbar in
			// Page_Load.
			this.ViewState["PrintIncidentsGridToolbar"] = entity.GetEntityID();
			GGT.GenerateIncidentDesktopGridToolbar(entity.GetEntityID());
			System.Data.DataView dataView = new DataView(entity.GetTable());
			if (sort != null)
			{
				// A sort event produces a new sort expression from the clicked column; otherwise
				// the grid's last sort mode is reapplied.
				dataView.Sort = this.DesktopDataGridBase.GetNewSortExpression(sort.SortExpression);
			}
			else
			{
				dataView.Sort = this.DesktopDataGridBase.GetGridLastSortMode();
			}
			this.DesktopDataGridBase.DataSource = dataView;
			this.DesktopDataGridBase.DataBind();
		}

		public FindEntityData GridFindEntityData
		{
			get{return _gridFindEntityData;}
			set{_gridFindEntityData = value;}
		}

		public override void OnGridToolbarDelete(object sender, System.EventArgs e)
		{
			// The confirmation is looked up by the ID of the toolbar button that raised the event.
			bool isConfirmed = ConfirmationPopup.Confirmed(((Microsoft.Web.UI.WebControls.ToolbarButton)sender).ID, this);			
			if (isConfirmed)
			{
				bool deleteSuccessFull = DesktopDataGridBase.DeleteSelectedItems(DesktopEntityManagerEnum,null);
				if (deleteSuccessFull)
				{
					// The grid is only requeried when the delete succeeded.
					Display(null,null);
				}
				PageBase page = this.Page as PageBase;
				// Once confirmed, the preview frame is reloaded with a primary key parameter of 0,
				// whether or not the delete succeeded.
				page.ClientScriptingManager.AddGlobalScriptCode("parent.gDesktopContentsLoader.LoadPreview('" + this.DesktopDataGridBase.PreviewFrameURL + PopupBase.BuildPrimaryKeyParameter("?",0)  +"')");
			}


			base.OnGridToolbarDelete(sender, e);
		}

		public override void OnGridToolbarRefresh(object sender, System.EventArgs e)
		{
			// Selected items are updated before the requery.
			this.DesktopDataGridBase.UpdateSelectedItems();
			Display(null,null);
			base.OnGridToolbarRefresh (sender, e);
		}

		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{
			// The event is passed on to host subscribers first, then to the base handler.
			if (GridToolbarPrint != null)
				this.GridToolbarPrint(sender, e);
			base.OnGridToolbarPrint (sender, e);
		}
		public override void OnGridToolbarExport(object sender, EventArgs e)
		{
			if (GridToolbarExport != null)
				this.GridToolbarExport(sender, e);
			base.OnGridToolbarExport (sender, e);
		}
		
		private void DesktopDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			Display(e, null);
		}

		private void DesktopDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			Display(null, e);
		}

		public TimeViewFilterEnum TimeViewFilterHelper()
		{
			switch (this.TimeViewFilterDropDownList.SelectedIndex)
			{
				// Indexes 0 to 6 follow the order the items were added in Page_Load; the default
				// index 5 gives Last30Day.
				case (0):
					return TimeViewFilterEnum.Today;
				case (1):
					return TimeViewFilterEnum.Last2Day;
				case (2):
					return TimeViewFilterEnum.ThisWeek;
				case (3):
					return TimeViewFilterEnum.Last7Day;
				case (4):
					return TimeViewFilterEnum.ThisMonth;
				case (5):
					return TimeViewFilterEnum.Last30Day;
				case (6):
					return TimeViewFilterEnum.AllTime;
			}

			// Any other index, such as -1 when nothing is selected, falls back to AllTime.
			return TimeViewFilterEnum.AllTime;
		}

		public long AssignedViewFilterHelper()
		{
			// Returns 1 for assigned, 2 for unassigned, or the selected group's ID.
			return Convert.ToInt64(this.AssignedViewFilterDropDownList.SelectedValue);	
		}

		private void GeneralTreeViewBaseControl_SelectedIndexChange(object sender, Microsoft.Web.UI.WebControls.TreeViewSelectEventArgs e)
		{
			// Clearing the find text makes the new tree selection act as the only search
			// criterion.
			FindTextBox.Text = "";
			Display(null, null);
		}

		public UserControlData GetUserControlData()
		{
			// Convert the node index into a entity id
			System.Collections.Hashtable hashTable = this.GeneralTreeView.GetTreeNodeIDs();		
			long treeEntityID = 0; 
			try
			{
				// GetTreeNodeIDs maps node index strings such as "0.0" to entity IDs; if the value
				// for the selected index is not a long, the ID stays 0.
				if (hashTable[this.GeneralTreeView.GeneralTreeViewBaseControl.SelectedNodeIndex] is long)
				{
					treeEntityID = (long) hashTable[this.GeneralTreeView.GeneralTreeViewBaseControl.SelectedNodeIndex];
				}
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
			// Bundles the current tree, time, assignment and find selections for a caller.
			UserControlData userControlData = new UserControlData();
			userControlData.TreeEntityID = treeEntityID;
			userControlData.TimeViewFilterEnum = this.TimeViewFilterHelper();
			userControlData.AssignedViewFilter = this.AssignedViewFilterHelper();
			userControlData.FindText = FindTextBox.Text;
			return userControlData;
		}
		
		private void TimeViewFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A filter change drops any earlier text search before requerying.
			FindTextBox.Text = "";
			Display(null, null);
		}

		private void GoButton_Click(object sender, System.EventArgs e)
		{
			Display(null, null);
		}

		public void ColumnsHelper(GeneralTreeViewDataGrid generalTreeViewDataGrid, int columns, int width, bool wrap)
		{
			// Changes the column at index columns of the passed control's grid, not necessarily
			// this instance's; header, item and footer widths are kept equal so the column lines
			// up.
			generalTreeViewDataGrid.DesktopDataGridBase.Columns[columns].HeaderStyle.Width=width;
			generalTreeViewDataGrid.DesktopDataGridBase.Columns[columns].ItemStyle.Width=width;
			generalTreeViewDataGrid.DesktopDataGridBase.Columns[columns].ItemStyle.Wrap = wrap;
			generalTreeViewDataGrid.DesktopDataGridBase.Columns[columns].FooterStyle.Width=width;
		}

		/// <summary>
		/// Returns a ListItemCollection of user groups that the current user 
		/// belongs to.
		/// </summary>
		public ListItemCollection ListCurrentUserGroups()
		{
			// Get the current user's entity
			long userId = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
			// Finding the user works like Display: an entity holding the logged-in user's ID plus
			// a mask entity are passed to FindEntity.
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager em = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			IEntity entity = em.CreateEmptyEntity();
			IEntity entityMask = em.CreateEmptyEntity();

			((UserEntity)entity).AddUsersRow(userId, string.Empty, string.Empty, string.Empty,
				0, string.Empty, string.Empty, false);
			((UserEntity)entityMask).AddUsersRow(1,
				 System.Convert.ToString(false),
				 System.Convert.ToString(false),
				 System.Convert.ToString(false),
				 0,
				 System.Convert.ToString(false),
				 System.Convert.ToString(false),
				 false);

			FindEntityData findData = new FindEntityData(entity, entityMask);
			IEntity resultEntity;
			resultEntity = em.FindEntity(findData);;

			// Now retrieve all the groups of the user
			IEntityManager gem = service.CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			ArrayList idArray;
			// The user's group IDs come from the member child relation and are then loaded as
			// group rows.
			idArray =  resultEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
			IEntity respGroups = gem.FindEntity(idArray);

			// For each group that is not Unassigned or undefined, add to the group list
			// box

			ListItemCollection listItemCollection = new ListItemCollection();
			foreach (GroupDataSet.GroupsRow groupsRow in respGroups.GetTable().Rows)
			{
				// The AllUsers and SystemUsers groups are left out; each other group becomes an
				// item whose text is the localized prefix plus the group name and whose value is
				// the group ID.
				if (groupsRow.GroupID != Convert.ToInt64(GroupEntityEnum.AllUsers) && 
					groupsRow.GroupID != Convert.ToInt64(GroupEntityEnum.SystemUsers))
				{
					ListItem listItem = new ListItem(GetLanguageLabel(LanguageLabelEnum.GroupNamePrefix) + ": " + 
						groupsRow.GroupName, Convert.ToString(groupsRow.GroupID));
					listItemCollection.Add(listItem);
				}
			}
			return listItemCollection;
		}

		private void AssignedViewFilterDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FindTextBox.Text = "";
			Display(null, null);
		}

		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			// Reacts to the page-wide refresh event like the toolbar refresh: selected items are
			// updated, then the grid is requeried.
			this.DesktopDataGridBase.UpdateSelectedItems();
			Display(null,null);
		}

	}

	/// <summary>
	/// Snapshot returned by GetUserControlData; TreeEntityID is 0 when the selected tree node has
	/// no long ID.
	/// </summary>
	public class UserControlData
	{
		public string FindText;
		public TimeViewFilterEnum TimeViewFilterEnum;
		public long AssignedViewFilter;
		public long TreeEntityID;
	}

}
