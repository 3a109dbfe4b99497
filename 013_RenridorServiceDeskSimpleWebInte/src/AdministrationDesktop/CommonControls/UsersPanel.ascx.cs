/*
 * Builds an administration panel with two grids, one listing users and one listing user login log
 * entries, each with a drop-down of predefined view filters and a find text box. OnInit configures
 * both grids on every request, setting columns, default sort and filter lists, and then
 * InitializeComponent attaches the find-text handlers and Page_Load. On the first request
 * Page_Load labels the tabs and drops the license tab when the license type is Server. Typing in a
 * find box replaces that grid's find-text filter with a substring search. The login log grid also
 * narrows its rows by the group chosen in its assigned-view drop-down.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Summary description for UsersPanel.
	/// </summary>
	public class UsersPanel : Renridor.ServiceDesk.SimpleWebInterface.ControlBase
	{
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		/// <summary>
		/// Grid of users, whose columns and view filters come from InitDesktopGeneralDataGrid and
		/// whose find-text filter comes from DesktopGeneralDataGrid1_FireFindTextBoxEvent.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid DGDG;
		/// <summary>
		/// Grid of login log entries, configured by GenerateUserLoginLogDataGrid and filtered by
		/// UserLoginLog_FireFindTextBoxEvent and DGDG_GridAssignedFilter.
		/// </summary>
		protected DesktopGeneralDataGrid UserLoginLog;
	

		#region Event Handler Methods

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Tab texts and the license tab removal happen only on the first request, while the
			// find labels below are set on every request.
			if (!IsPostBack)
			{
				SetupTabStrip(TabStrip);

				// setup tab strip collection texts
				TabStrip.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.ViewFilterUsersLabel);
				// Tabs are addressed by position, so the strip must hold at least three tabs, and
				// both RemoveAt(2) and Items[2] refer to the third one as the license tab.
				TabStrip.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.LastLoginsLabel);

				// the license management tabpage is hidden for the server version
				if (LicenseTypeEnum.Server == BusinessFactory.CreateService().GetLicenceManager().LicenseType)
				{
					// remove the license tabpage
					TabStrip.Items.RemoveAt(2);
				}
				else
				{
					// setup tabstrip
					TabStrip.Items[2].Text = GetLanguageLabel(LanguageLabelEnum.LicensesLabel);
				}
			}

			// Both grids get the same label: the find label, a space, the name label and a colon.
			DGDG.FindLabelText = GetLanguageLabel(LanguageLabelEnum.FindTextBoxLabel) + " " + GetLanguageLabel(LanguageLabelEnum.NameLabel) + ":";
			UserLoginLog.FindLabelText = GetLanguageLabel(LanguageLabelEnum.FindTextBoxLabel) + " " + GetLanguageLabel(LanguageLabelEnum.NameLabel) + ":";
		}

		#endregion

		#region overrides

		/// <summary>
		/// The grids are configured before InitializeComponent and before base.OnInit, postbacks
		/// included, so the added columns, filter lists and drop-down handler exist each time the
		/// control is built.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitDesktopGeneralDataGrid();
			// Besides setting up columns, this call queries all groups through the group entity
			// manager on every request to fill the login log grid's group drop-down.
			GenerateUserLoginLogDataGrid();
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			
			base.OnInit(e);
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			////////////////////////////////////////////////////////////
			// Here we associate the panel to event handler methods
			////////////////////////////////////////////////////////////
			this.DGDG.FireFindTextBoxEvent += new GeneralDataGridEventHandler(DesktopGeneralDataGrid1_FireFindTextBoxEvent);
			this.UserLoginLog.FireFindTextBoxEvent += new GeneralDataGridEventHandler(UserLoginLog_FireFindTextBoxEvent);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// Generates the Standard data grid for the Login Log
		/// </summary>
		public void GenerateUserLoginLogDataGrid()
		{
			////////////////////////////////////////////////////////////
			// Setting up the general datagrid
			///////////////////////////////////////////////////////////
			UserLoginLog.NewPopupUrl					= "../AdministrationDesktop/UserEdit.aspx";
			// The new-item popup and the setup path both point at the user edit page, the same as
			// for the users grid.
			UserLoginLog.PathSetupStandardDataGrid		= "../AdministrationDesktop/UserEdit.aspx";

			UserLoginLog.FilterVisible					= true;
			UserLoginLog.FindVisible					= true;
			// Rows come from the login log entity manager, and the grid uses the login log
			// toolbar.
			UserLoginLog.DesktopEntityManagerEnum		= EntityManagerEnum.UserLoginLogEntityManager;
			UserLoginLog.DesktopGeneralGridToolbarEnum	= GeneralGridToolbarEnum.UserLoginLogDesktop;
			UserLoginLog.FilterFindEntityData			= null; // no active filter -> show all
			
			///////////////////////////////////////////////////////////////////////////////
			// Add a view filter dropdown list for switching between subgroup contents
			///////////////////////////////////////////////////////////////////////////////
			UserLoginLog.GridFilterDataArrayList		= GenerateUserLoginLogFilter();
			UserLoginLog.IsAssignedViewFilterVisible	= true;
			// The group list is found by passing one empty GroupEntity as both entity and mask.
			// The result table is bound with GroupName as text and GroupID as value.
			IEntityManager em		= BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			GroupEntity groupEntity = (GroupEntity) em.CreateEmptyEntity();
			GroupEntity results		= (GroupEntity) em.FindEntity(new FindEntityData(groupEntity, groupEntity));
			UserLoginLog.AssignedViewFilterDropDownList.DataSource		= results.GetTable();
			UserLoginLog.AssignedViewFilterDropDownList.DataTextField	= "GroupName";
			UserLoginLog.AssignedViewFilterDropDownList.DataValueField	= "GroupID";
			UserLoginLog.AssignedViewFilterDropDownList.DataBind();
			// With two or more groups the second item is preselected, while with zero or one the
			// drop-down keeps its default selection.
			if (1 < UserLoginLog.AssignedViewFilterDropDownList.Items.Count)
				UserLoginLog.AssignedViewFilterDropDownList.SelectedIndex = 1;		
			// The handler named after DGDG is attached to the login log grid and reads this grid's
			// drop-down, not the users grid.
			UserLoginLog.GridAssignedFilter += new DesktopGeneralDataGridFilterEventHandler(this.DGDG_GridAssignedFilter);

			////////////////////////////////////////////////////
			// create columns
			////////////////////////////////////////////////////
			BoundColumn column;

			// Five columns follow, each sorting by its own data field: UserID, UserName,
			// FirstName, LastName and LoginDate.
			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.IDLabel);
			column.DataField	= "UserID";
			column.SortExpression = "UserID";
			UserLoginLog.DesktopDataGridBase.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.UserNameLabel);
			column.DataField	= "UserName";
			column.SortExpression = "UserName";
			UserLoginLog.DesktopDataGridBase.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.FirstNameLabel);
			column.DataField	= "FirstName";
			column.SortExpression = "FirstName";
			UserLoginLog.DesktopDataGridBase.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.LastNameLabel);
			column.DataField	= "LastName";
			column.SortExpression = "LastName";
			UserLoginLog.DesktopDataGridBase.Columns.Add(column);

			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.LoginDateLabel);
			column.DataField	= "LoginDate";
			column.SortExpression = "LoginDate";
			UserLoginLog.DesktopDataGridBase.Columns.Add(column);


			UserLoginLog.DesktopDataGridBase.DataKeyField = "UserID";
			// Rows are keyed by UserID and start sorted with the newest login first.
			UserLoginLog.DesktopDataGridBase.Sort = "LoginDate DESC";

			UserLoginLog.CustomItemDataBound = true;

			UserLoginLog.DesktopDataGridBase.ItemDataBound += new DataGridItemEventHandler(DesktopDataGridBase_ItemDataBound);
		}

		/// <summary>
		/// Generates the view filters for the login log.
		/// </summary>
		private FilterDataArrayList GenerateUserLoginLogFilter()
		{
			///////////////////////////////////////////////////////////
			// GGDG View dropdown filter definitions
			///////////////////////////////////////////////////////////
			FilterDataArrayList filterDataArrayList = new FilterDataArrayList();
			// Index 0, the last-24-hours filter, is selected at first.
			filterDataArrayList.SelectedFilter = 0;


			// Now is read once, so every relative filter below is computed from the same moment.
			DateTime dateTime = DateTime.Now;
			// Each dated filter passes its start moment as the date value together with the same
			// mask date, while the final filter uses MaxValue with a different mask date.
			filterDataArrayList.Add(CreateFilter(dateTime.AddDays(-1), new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceLast24HoursLabel));
			filterDataArrayList.Add(CreateFilter(dateTime.AddDays(-2), new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceLast48HoursLabel));
			// Subtracting DayOfWeek, which counts Sunday as 0, moves back to the latest Sunday.
			// For example, Wednesday the 10th (value 3) gives the 7th, and on a Sunday the date
			// stays today.
			DateTime modifiedOn = (dateTime.AddDays((double)((-1 * (int)dateTime.DayOfWeek))));
			// The time is cut to midnight, so the week filter starts at the beginning of that
			// Sunday.
			modifiedOn = new DateTime(modifiedOn.Year, modifiedOn.Month, modifiedOn.Day, 0, 0, 0, 0);
			filterDataArrayList.Add(CreateFilter(modifiedOn, new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceThisWeekLabel));
			filterDataArrayList.Add(CreateFilter(dateTime.AddDays(-7), new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceLast7DaysLabel));
			// Subtracting Day - 1 lands on the first of the month; for example, on the 17th, 16
			// days are subtracted.
			modifiedOn = (dateTime.AddDays((double)((-1 * (dateTime.Day - 1)))));
			modifiedOn = new DateTime(modifiedOn.Year, modifiedOn.Month, modifiedOn.Day, 0, 0, 0, 0);
			filterDataArrayList.Add(CreateFilter(modifiedOn, new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceThisMonthLabel));
			filterDataArrayList.Add(CreateFilter(dateTime.AddDays(-30), new DateTime(2, 1, 1), LanguageLabelEnum.FilterSinceLast30DaysLabel));
			filterDataArrayList.Add(CreateFilter(DateTime.MaxValue, new DateTime(1, 1, 1), LanguageLabelEnum.FilterSinceNever));

			// The list holds seven filters in the order added: 24 hours, 48 hours, this week, 7
			// days, this month, 30 days and never.
			return filterDataArrayList;
		}

		/// <summary>
		/// gets the filter.
		/// </summary>
		/// <param name="modifiedOn">Modified on.</param>
		/// <param name="modifiedOnMask">Modified on mask.</param>
		/// <param name="languageLabel">Language label.</param>
		private FilterData CreateFilter(System.DateTime modifiedOn, System.DateTime modifiedOnMask, LanguageLabelEnum languageLabel)
		{
			///////////////////////////////////////////////////////////
			// GGDG view
			///////////////////////////////////////////////////////////
			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserLoginLogEntityManager);
			// Builds a one-row login log entity with the given date in its last column and zeros
			// or empty strings elsewhere, plus a one-row mask entity with the mask date. The pair
			// becomes the filter's FindEntityData.
			UserLoginLogEntity userLoginLogEntity = em.CreateEmptyEntity() as UserLoginLogEntity;
			userLoginLogEntity.AddUserLoginLogRow(0, 0, "", "", "", 0, "", modifiedOn);

			UserLoginLogEntity userLoginLogEntityMask = em.CreateEmptyEntity() as UserLoginLogEntity;
			userLoginLogEntityMask.AddUserLoginLogRow(0, 0, "", "", "", 0, "", modifiedOnMask);

			FilterData entityFilterDataAll		= new FilterData();

			entityFilterDataAll.FilterFindEntityData	= new FindEntityData(userLoginLogEntity, userLoginLogEntityMask);
			// The filter's display name is taken from the localized label.
			entityFilterDataAll.FilterName				= GetLanguageLabel(languageLabel);
			return entityFilterDataAll;
		}

		/// <summary>
		/// Configures the users grid with the popup and setup path on the user edit page, filter
		/// and find controls shown, rows from the user entity manager and no active filter at
		/// start.
		/// </summary>
		public void InitDesktopGeneralDataGrid()
		{
			////////////////////////////////////////////////////////////
			// General
			///////////////////////////////////////////////////////////
			DGDG.NewPopupUrl		= "../AdministrationDesktop/UserEdit.aspx";
			DGDG.PathSetupStandardDataGrid		= "../AdministrationDesktop/UserEdit.aspx";
			DGDG.FilterVisible		= true;
			DGDG.FindVisible		= true;

			DGDG.DesktopEntityManagerEnum			= EntityManagerEnum.UserEntityManager;
			DGDG.DesktopGeneralGridToolbarEnum		= GeneralGridToolbarEnum.UserDesktop;
			///////////////////////////////////////////////////////////
			// if there is no active search / filter then we set it to null!
			// the filter contains a Entity, EntityMask and Sort-field
			///////////////////////////////////////////////////////////
			DGDG.FilterFindEntityData = null;

			///////////////////////////////////////////////////////////
			// lets create the dropdown list for entity view filter
			///////////////////////////////////////////////////////////
			DGDG.GridFilterDataArrayList		= CreateFilterDataArrayList();

			// Four columns follow, username, firstname, lastname and email, each written in lower
			// case as both data field and sort expression.
			BoundColumn column;

			////////////////////////////////////////////////////
			// 	username
			////////////////////////////////////////////////////
			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.UserNameLabel);
			column.DataField	= "username";
			column.SortExpression = "username";
			DGDG.DesktopDataGridBase.Columns.Add(column);
			
			////////////////////////////////////////////////////
			// 	first name
			////////////////////////////////////////////////////
			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.FirstNameLabel);
			column.DataField	= "firstname";
			column.SortExpression = "firstname";
			DGDG.DesktopDataGridBase.Columns.Add(column);
			
			////////////////////////////////////////////////////
			// last name
			////////////////////////////////////////////////////
			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.LastNameLabel);
			column.DataField	= "lastname";
			column.SortExpression = "lastname";
			DGDG.DesktopDataGridBase.Columns.Add(column);
			
			////////////////////////////////////////////////////
			// email
			////////////////////////////////////////////////////
			column = new BoundColumn();
			column.HeaderText	= GetLanguageLabel(LanguageLabelEnum.EmailLabel);
			column.DataField	= "email";
			column.SortExpression = "email";
			DGDG.DesktopDataGridBase.Columns.Add(column);
			

			// UserID is the data key even though no UserID column is shown, and rows start sorted
			// by username ascending.
			DGDG.DesktopDataGridBase.DataKeyField = "UserID";
			DGDG.DesktopDataGridBase.Sort = "username ASC";
		}


		/// <summary>
		/// Builds the users grid's three view filters: all, active and inactive. Each pairs a
		/// one-row UserEntity with a one-row mask whose string fields hold "False" (from
		/// false.ToString()) and whose numeric fields are 0.
		/// </summary>
		private FilterDataArrayList CreateFilterDataArrayList()
		{
			///////////////////////////////////////////////////////////
			// GGDG View doropdown filter definitions
			///////////////////////////////////////////////////////////
			FilterDataArrayList filterDataArrayList = new FilterDataArrayList();
			// The first filter, all users, is selected at first.
			filterDataArrayList.SelectedFilter = 0;

			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager em = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);


			// The three filters differ only in the final boolean argument. All uses false in both
			// entity and mask, active uses true in both, and inactive uses false in the entity and
			// true in the mask.
			FindEntityData enabledFilterData = new FindEntityData();
			enabledFilterData.Entity = em.CreateEmptyEntity();
			(enabledFilterData.Entity as UserEntity).AddUsersRow(0, "", "", "", 0, "", "", false);
			enabledFilterData.EntityMask = em.CreateEmptyEntity();
			(enabledFilterData.EntityMask as UserEntity).AddUsersRow(0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), false);
			FilterData enabledEntitiesFilterData = new FilterData();
			enabledEntitiesFilterData.FilterFindEntityData = enabledFilterData;
			enabledEntitiesFilterData.FilterName = GetLanguageLabel(LanguageLabelEnum.FilterListUserAllLabel);
			filterDataArrayList.Add(enabledEntitiesFilterData);


			FindEntityData activeFilterData = new FindEntityData();
			activeFilterData.Entity = em.CreateEmptyEntity();
			(activeFilterData.Entity as UserEntity).AddUsersRow(0, "", "", "", 0, "", "", true);
			activeFilterData.EntityMask = em.CreateEmptyEntity();
			(activeFilterData.EntityMask as UserEntity).AddUsersRow(0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), true);
			FilterData activeEntitiesFilterData		= new FilterData();
			activeEntitiesFilterData.FilterFindEntityData	= activeFilterData;
			activeEntitiesFilterData.FilterName				= GetLanguageLabel(LanguageLabelEnum.FilterListUserActiveLabel);
			filterDataArrayList.Add(activeEntitiesFilterData);


			FindEntityData disabledFilterData = new FindEntityData();
			disabledFilterData.Entity = em.CreateEmptyEntity();
			(disabledFilterData.Entity as UserEntity).AddUsersRow(0, "", "", "", 0, "", "", false);
			disabledFilterData.EntityMask = em.CreateEmptyEntity();
			(disabledFilterData.EntityMask as UserEntity).AddUsersRow(0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), true);
			FilterData disabledEntitiesFilterData			= new FilterData();
			disabledEntitiesFilterData.FilterFindEntityData	= disabledFilterData;
			disabledEntitiesFilterData.FilterName			= GetLanguageLabel(LanguageLabelEnum.FilterListUserInactiveLabel);
			filterDataArrayList.Add(disabledEntitiesFilterData);

			return filterDataArrayList;
		}

		/// <summary>
		/// Handles text typed in the users grid's find box. The text is placed in four string
		/// fields of a one-row UserEntity, and the mask marks those same fields with the Substring
		/// search type, leaving the rest "False" or 0.
		/// </summary>
		private void DesktopGeneralDataGrid1_FireFindTextBoxEvent(object sender, FindTextBoxEventArgs e)
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager em = service.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			FindEntityData findTextBoxFilter = new FindEntityData();
			findTextBoxFilter.Entity = em.CreateEmptyEntity();
			(findTextBoxFilter.Entity as UserEntity).AddUsersRow(0, e.ContentOfTextBox, e.ContentOfTextBox, e.ContentOfTextBox, 0, "", e.ContentOfTextBox, false);
			findTextBoxFilter.EntityMask = em.CreateEmptyEntity();
			(findTextBoxFilter.EntityMask as UserEntity).AddUsersRow(0, StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), 0, false.ToString(), StringSearchTypeEnum.Substring.ToString(), false);
			// The field conditions of this filter are joined with the Or operator.
			findTextBoxFilter.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
			FilterData findTextBoxFilterData = new FilterData();
			findTextBoxFilterData.FilterFindEntityData	= findTextBoxFilter;
			findTextBoxFilterData.FilterName		= GetLanguageLabel(LanguageLabelEnum.FilterTextBoxLabel);
			// The filter is stored in FindTextBoxFilterData, replacing any earlier find text,
			// rather than being added to the list of view filters.
			DGDG.GridFilterDataArrayList.FindTextBoxFilterData = findTextBoxFilterData;
		}

		/// <summary>
		/// Follows the same pattern for the login log grid. The text fills three string fields and
		/// the date stays at MinValue, and the mask marks those three fields with Substring. In the
		/// mask, the remaining string field is the literal "false" instead of false.ToString().
		/// </summary>
		private void UserLoginLog_FireFindTextBoxEvent(object sender, FindTextBoxEventArgs e)
		{
			IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserLoginLogEntityManager);			
			UserLoginLogEntity findTextBoxFilter = em.CreateEmptyEntity() as UserLoginLogEntity;
			findTextBoxFilter.AddUserLoginLogRow(0, 0, e.ContentOfTextBox, e.ContentOfTextBox, e.ContentOfTextBox, 0, "", DateTime.MinValue);			
			UserLoginLogEntity findTextBoxFilterMask = em.CreateEmptyEntity() as UserLoginLogEntity;
			findTextBoxFilterMask.AddUserLoginLogRow(0, 0, StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), 0, "false", DateTime.MinValue);			
			FilterData findTextBoxFilterData = new FilterData();
			findTextBoxFilterData.FilterFindEntityData	= new FindEntityData(findTextBoxFilter, findTextBoxFilterMask);			
			findTextBoxFilterData.FilterFindEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);			
			findTextBoxFilterData.FilterName		= GetLanguageLabel(LanguageLabelEnum.FilterTextBoxLabel);
			UserLoginLog.GridFilterDataArrayList.FindTextBoxFilterData = findTextBoxFilterData;
		}
		
		private void DesktopDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
		{

		}

		/// <summary>
		/// Narrows the login log grid to the selected group. If the entity or the mask has no row,
		/// a row is added first so that index 0 exists. The entity row's GroupID gets the selected
		/// value, and the mask row's GroupID is set to 1.
		/// </summary>
		private void DGDG_GridAssignedFilter(object sender, FindEntityData findEntityData) 
		{
			UserLoginLogEntity userLoginLogEntity = findEntityData.Entity as UserLoginLogEntity;
			if (userLoginLogEntity.UserLoginLog.Rows.Count == 0)
				userLoginLogEntity.AddUserLoginLogRow(0);
			// Int64.Parse throws FormatException when SelectedValue is empty, as it is when the
			// drop-down has no items, or when the value is not a whole number.
			userLoginLogEntity.UserLoginLog[0].GroupID =  System.Int64.Parse(UserLoginLog.AssignedViewFilterDropDownList.SelectedValue);
			UserLoginLogEntity userLoginLogEntityMask = findEntityData.EntityMask as UserLoginLogEntity;
			if (userLoginLogEntityMask.UserLoginLog.Rows.Count == 0)
				userLoginLogEntityMask.AddUserLoginLogRow(0);
			userLoginLogEntityMask.UserLoginLog[0].GroupID = 1;
		}
	}
}
