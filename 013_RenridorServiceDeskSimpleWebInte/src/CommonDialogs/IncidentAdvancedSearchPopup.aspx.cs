/*
 * Runs an incident search popup page. A static helper builds the script that opens the page, and
 * OnInit adds four sortable, paged grid columns. Display runs the search constraint list kept in
 * view state under the Available key through the incident entity manager and binds the result to
 * the grid. Paging and sorting events call Display again with their own event arguments. The
 * criteria checkboxes enable or disable their label and dropdown pairs, and the assignee pair is
 * usable only while the group box is checked. Helpers fill dropdowns from an entity manager, map
 * the time dropdown position to a time filter, and turn a dropdown selection into an ID where 0
 * means none.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public partial class IncidentAdvancedSearchPopup : PopupBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableItemsDataGrid;
		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button FindButton;
		protected System.Web.UI.WebControls.CheckBox StatusCheckbox;
		protected System.Web.UI.WebControls.CheckBox ServiceCheckbox;
		protected System.Web.UI.WebControls.CheckBox CategoryCheckbox;
		protected System.Web.UI.WebControls.CheckBox GroupCheckbox;
		protected System.Web.UI.WebControls.CheckBox AssigneeCheckbox;
		protected System.Web.UI.WebControls.CheckBox TimeCheckbox;
		protected System.Web.UI.WebControls.Label StatusLabel;
		protected System.Web.UI.WebControls.Label ServiceLabel;
		protected System.Web.UI.WebControls.Label CategoryLabel;
		protected System.Web.UI.WebControls.Label GroupLabel;
		protected System.Web.UI.WebControls.Label AssigneeLabel;
		protected System.Web.UI.WebControls.Label TimeLabel;
		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label DescriptionLabel;
		protected System.Web.UI.WebControls.DropDownList StatusDropdownlist;
		protected System.Web.UI.WebControls.DropDownList ServiceDropdownlist;
		protected System.Web.UI.WebControls.DropDownList CategoryDropdownlist;
		protected System.Web.UI.WebControls.DropDownList GroupDropdownlist;
		protected System.Web.UI.WebControls.DropDownList AssigneeDropdownlist;
		protected System.Web.UI.WebControls.DropDownList TimeDropdownlist;
		protected System.Web.UI.WebControls.Button ClearSearchButton;

		/// <summary>
		/// Returns a script that opens this page in an 800 by 700 resizable window with scrollbars.
		/// The application path is added only when the site is not at the root. A virtual directory
		/// /sd yields /sd/CommonDialogs/..., while a root site yields /CommonDialogs/... with no
		/// doubled slash.
		/// </summary>
		public static string BuildShowPopupScript()
		{
			int width  = 800;
			int height = 700;

			StringBuilder message = new StringBuilder();
			message.Append( "window.open('" );
			if( "/" != HttpContext.Current.Request.ApplicationPath )
			{
				message.Append( HttpContext.Current.Request.ApplicationPath );
			}
			message.Append( "/CommonDialogs/IncidentAdvancedSearchPopup.aspx', '', 'height=" );
			message.Append( height );
			message.Append( ", width=" );
			message.Append( width );
			message.Append( ", scrollbars=1, toolbar=0, status=0, resizable=1', 1);\n" );
			
			return message.ToString();
		}
		
		
		/// <summary>
		/// Holds the view state key: Available.ToString() is the key under which Display reads the
		/// search constraint list.
		/// </summary>
		private enum ViewStateEnum
		{
			Available,
		}

		/// <summary>
		/// Calls the overload below with orderByName set to true, so items come sorted by their
		/// display text.
		/// </summary>
		private void DropDownListHelper( DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem )
		{
			DropDownListHelper( dropDownList, entityManagerEnum, findEntityData, strID, strName, fAddFirstBlankItem, true ); 
		}

		/// <summary>
		/// Fills a dropdown from what the chosen entity manager finds, using strID as each item's
		/// value and strName as its text. With no filter given, a FindEntityData is built from two
		/// empty entities. When orderByName is set, an ascending order on strName is added to the
		/// filter, and this also changes a filter passed in by the caller.
		/// </summary>
		private void DropDownListHelper( DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem, bool orderByName )
		{
			IBusinessService businessService = BusinessFactory.CreateService();

			IEntityManager entityManager = businessService.CreateEntityManager( entityManagerEnum );

			if( findEntityData == null )
			{
				findEntityData = new FindEntityData( entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity() );
			}

			if( orderByName )
			{
				Hashtable orderField = new Hashtable();
				orderField.Add( strName, enumOrderBy.Asc );
				findEntityData.FindFilter.Add( enumFindEntity.OrderBy, orderField );
			}

			IEntity entity = entityManager.FindEntity( findEntityData );
			
			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			if( fAddFirstBlankItem )
			{
				// Inserted after DataBind because binding replaces the items. The value "0" is
				// what HelperForGetIDFormDropDownList returns for this blank entry.
				ListItem listItem = new ListItem("", "0");
				dropDownList.Items.Insert(0, listItem);
			}
		}
		
		/// <summary>
		/// Adds the four bound columns on every request, before the events are wired and before
		/// base.OnInit runs. Each SortExpression equals its DataField, so a header click passes
		/// that field name to the sort handler.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Grid columns inisialization.
			BoundColumn column = new BoundColumn();
			column.DataField = "IncidentID";
			column.SortExpression = "IncidentID";
			column.HeaderText = GetLanguageLabel( LanguageLabelEnum.FullIncidentIDLabel );
			column.HeaderStyle.Wrap = false;
			AvailableItemsDataGrid.Columns.Add(column);

			column = new BoundColumn();
			column.DataField = "Title";
			column.HeaderText = GetLanguageLabel( LanguageLabelEnum.TitleLabel );
			column.SortExpression = "Title";
			// Title takes 60 percent of the width, while the other headers are kept from wrapping.
			column.HeaderStyle.Width = Unit.Percentage(60);
			AvailableItemsDataGrid.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText = GetLanguageLabel( LanguageLabelEnum.UserLabel );
			column.DataField = "ServiceUser";
			column.SortExpression = "ServiceUser";
			column.HeaderStyle.Wrap = false;
			AvailableItemsDataGrid.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText = GetLanguageLabel( LanguageLabelEnum.UpdatedOnLabel );
			column.DataField = "ModifiedOn";
			column.SortExpression = "ModifiedOn";
			column.HeaderStyle.Wrap = false;
			AvailableItemsDataGrid.Columns.Add(column);

			// Grid basic settings.
			AvailableItemsDataGrid.DataKeyField = "IncidentID";
			// The first display sorts newest modification first and shows 16 rows per page.
			AvailableItemsDataGrid.Sort = "ModifiedOn DESC";
			AvailableItemsDataGrid.PageSize = 16;

			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.AvailableItemsDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler( this.AvailableItemsDataGrid_PageIndexChanged );
			this.AvailableItemsDataGrid.ItemDataBound += new DataGridItemEventHandler( this.AvailableItemsDataGrid_ItemDataBound );
			this.AvailableItemsDataGrid.SortCommand += new DataGridSortCommandEventHandler( this.AvailableItemsDataGrid_SortCommand );
			this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
			this.StatusCheckbox.CheckedChanged += new EventHandler(this.StatusCheckbox_CheckedChanged);
			this.ClearSearchButton.Click += new EventHandler(this.ClearSearchButton_Click);
			this.ServiceCheckbox.CheckedChanged += new EventHandler(this.ServiceCheckbox_CheckedChanged);
			this.CategoryCheckbox.CheckedChanged += new EventHandler(this.CategoryCheckbox_CheckedChanged);
			this.GroupCheckbox.CheckedChanged +=new EventHandler(this.GroupCheckbox_CheckedChanged);
			this.GroupDropdownlist.SelectedIndexChanged +=new System.EventHandler(this.GroupDropdownlist_SelectedIndexChanged);
			this.AssigneeCheckbox.CheckedChanged +=new EventHandler(this.AssigneeCheckbox_CheckedChanged);
			this.TimeCheckbox.CheckedChanged +=new EventHandler(this.TimeCheckbox_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Display the user's incidents who are matched to the constrains.
		/// </summary>
		/// <param name="pageEventArgs"></param>
		/// <param name="sortEventArgs"></param>
		public void Display( DataGridPageChangedEventArgs pageEventArgs, DataGridSortCommandEventArgs sortEventArgs )
		{
			// Rebuilds the whole result from the stored constraints on every call, so paging and
			// sorting run the search again.
			IBusinessService businessService = BusinessFactory.CreateService();
			
			// Incidents.
			IEntityManager incidentManager = businessService.CreateEntityManager( EntityManagerEnum.IncidentEntityManager );
			// This is the constraint list stored in view state. When it has no entries, the grid
			// is bound to an empty incident table and no search is run.
			ArrayList searchConstraint = (ArrayList)this.ViewState[IncidentAdvancedSearchPopup.ViewStateEnum.Available.ToString()];
			if( 0 < searchConstraint.Count )
			{
				IEntity incidents = incidentManager.FindEntity( searchConstraint );

				// A page event moves to the requested zero-based page, so clicking page 3 passes
				// NewPageIndex 2. Any other call, including a new sort, returns to page 0.
				if( null != pageEventArgs ) // For paging action.
				{
					AvailableItemsDataGrid.CurrentPageIndex = pageEventArgs.NewPageIndex;
				}
				else
				{
					AvailableItemsDataGrid.CurrentPageIndex = 0;
				}

				DataView availableView = new DataView( incidents.GetTable() );
				// A sort event asks the grid for a new expression built from the clicked field.
				// Otherwise the grid's last sort mode is reused, so paging keeps the current
				// order.
				if( null != sortEventArgs ) // For sorting action.
				{
					availableView.Sort = AvailableItemsDataGrid.GetNewSortExpression( sortEventArgs.SortExpression );
				}
				else
				{
					availableView.Sort = AvailableItemsDataGrid.GetGridLastSortMode();
				}
				AvailableItemsDataGrid.DataSource = availableView;
			}
			else
			{
                // An empty entity still supplies a table, so the grid binds to zero rows.
                IEntity incidents = incidentManager.CreateEmptyEntity();

				DataView availableView = new DataView( incidents.GetTable() );
				AvailableItemsDataGrid.DataSource = availableView;
			}
			AvailableItemsDataGrid.DataBind();
		}
		
		
		/// <summary>
		/// Change the grid's page.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void AvailableItemsDataGrid_PageIndexChanged( object source, DataGridPageChangedEventArgs e )
		{
			this.Display( e, null );
		}
		
		/// <summary>
		/// Sets the mouse-over style and makes each row open its incident in a popup window when clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AvailableItemsDataGrid_ItemDataBound( object sender, DataGridItemEventArgs e )
		{
			// Mouse-over styling applies to every item type, while the click script goes only on
			// data rows.
			DataGridStyle.SetMouseOverStyle( this, e );
			// Bind the data row to use Javascript to display in a popup window when user clicks on the row
			if( (ListItemType.Item == e.Item.ItemType) || 
				(ListItemType.AlternatingItem == e.Item.ItemType) )
			{
				if( 0 < AvailableItemsDataGrid.DataKeys.Count )
				{
					// ItemIndex is the row's position within the current page, which is also how
					// DataKeys is indexed.
					long incidentID = Convert.ToInt64( AvailableItemsDataGrid.DataKeys[e.Item.ItemIndex] );

					foreach( TableCell cell in e.Item.Cells )
					{
						// Only cells with no child controls get the handler, so cells holding
						// controls keep their own click behaviour. Plain bound cells open the
						// incident editor popup for this row's incident ID.
						if( 0 == cell.Controls.Count )
						{
							cell.Attributes.Add( "onclick", IncidentEdit.BuildShowPopupScript( incidentID, 0, 0 ) );
						}
					}
				}
			}
		}

		/// <summary>
		/// Sort the grid.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void AvailableItemsDataGrid_SortCommand( object source, DataGridSortCommandEventArgs e )
		{
			this.Display( null, e );
		}

		/// <summary>
		/// Each criteria checkbox enables or disables its matching label and dropdown.
		/// </summary>
		private void StatusCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			StatusLabel.Enabled = StatusCheckbox.Checked;
			StatusDropdownlist.Enabled = StatusCheckbox.Checked;
		}

		private void ServiceCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			ServiceLabel.Enabled = ServiceCheckbox.Checked;
			ServiceDropdownlist.Enabled = ServiceCheckbox.Checked;
		}

		private void CategoryCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			CategoryLabel.Enabled = CategoryCheckbox.Checked;
			CategoryDropdownlist.Enabled = CategoryCheckbox.Checked;
		}

		private void GroupCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			GroupLabel.Enabled = GroupCheckbox.Checked;
			GroupDropdownlist.Enabled = GroupCheckbox.Checked;

			// Assignee depends on group. Unchecking group disables the whole assignee row.
			// Checking it re-enables the assignee checkbox, and the assignee label and list then
			// follow that checkbox's own state.
			if( false == GroupCheckbox.Checked )
			{
				AssigneeCheckbox.Enabled = false;
				AssigneeLabel.Enabled = false;
				AssigneeDropdownlist.Enabled = false;
			}
			else
			{
				AssigneeCheckbox.Enabled = true;
				if( true == AssigneeCheckbox.Checked )
				{
					AssigneeLabel.Enabled = true;
					AssigneeDropdownlist.Enabled = true;
				}
				else
				{
					AssigneeLabel.Enabled = false;
					AssigneeDropdownlist.Enabled = false;
				}
			}
		}

		private void AssigneeCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			AssigneeLabel.Enabled = AssigneeCheckbox.Checked;
			AssigneeDropdownlist.Enabled = AssigneeCheckbox.Checked;

			// Refills the assignee list every time the box changes, whether it is checked or
			// unchecked.
			FillAssigneeDropdownlist();
		}

		private void TimeCheckbox_CheckedChanged( object sender, EventArgs e )
		{
			TimeLabel.Enabled = TimeCheckbox.Checked;
			TimeDropdownlist.Enabled = TimeCheckbox.Checked;
		}

		private void GroupDropdownlist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The assignee list is refilled on a group change only while the list is enabled and
			// its checkbox is checked.
			if( true == AssigneeDropdownlist.Enabled )
			{
				if( true == AssigneeCheckbox.Checked )
				{
					FillAssigneeDropdownlist();
				}
			}
		}

		private TimeViewFilterEnum TimeViewFilterHelper()
		{
			// Maps the dropdown position, not its value, to a filter, so the item order in the
			// list must match: index 0 is Today and index 6 is AllTime. No selection (-1) or any
			// index above 6 falls back to AllTime.
			switch( TimeDropdownlist.SelectedIndex )
			{
				case 0:
					return TimeViewFilterEnum.Today;
				case 1:
					return TimeViewFilterEnum.Last2Day;
				case 2:
					return TimeViewFilterEnum.ThisWeek;
				case 3:
					return TimeViewFilterEnum.Last7Day;
				case 4:
					return TimeViewFilterEnum.ThisMonth;
				case 5:
					return TimeViewFilterEnum.Last30Day;
				case 6:
					return TimeViewFilterEnum.AllTime;
				default:
					return TimeViewFilterEnum.AllTime;
			}
		}
				
		/// <summary>
		/// Returns 0 for an empty list, an empty value, a value of -1, or any exception, such as
		/// unconvertible text or no selected item. For example, "42" gives 42, the blank first
		/// item's "0" gives 0, and "abc" gives 0 through the catch.
		/// </summary>
		private long HelperForGetIDFormDropDownList( DropDownList dropDownList )
		{
			try
			{
				if( 0 == dropDownList.Items.Count )
				{
					return 0;
				}

				if( "" == dropDownList.SelectedItem.Value )
				{
					return 0;
				}

				long ID = Convert.ToInt64( dropDownList.SelectedItem.Value );
				if( -1 == ID )
				{
					return 0;
				}

				return ID;
			}
			catch
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Clears the results by binding an empty view. The constraints in view state are left
		/// unchanged, so a later page or sort event searches with them again.
		/// </summary>
		private void ClearSearchButton_Click(object sender, System.EventArgs e)
		{
			DataView availableView = new DataView();
			AvailableItemsDataGrid.DataSource = availableView;
			AvailableItemsDataGrid.DataBind();
		}
	}
}
