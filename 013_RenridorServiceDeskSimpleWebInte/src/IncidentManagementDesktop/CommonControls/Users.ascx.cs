/*
 * Lists users in a configurable desktop data grid with find, filter, preview, print and export,
 * through the shared DGDG grid control. OnInit builds the grid and wires the handlers. Three
 * preset filters and a free-text find are expressed as entity/mask pairs from the user entity
 * manager. Print and export both go through Export, which queries users with an empty
 * FindEntityData and asks the entity manager to render the result in a given format. The export
 * format comes from popup data kept in session under this page's session id.
 */
using System;

using System.Web;

using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls
{
	public class Users : ControlBase
	{

		/// <summary>
		/// DesktopGeneralDataGrid
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid DGDG;

		#region Page_Load
		/// <summary>
		/// Setup page attributes
		/// </summary>
		private void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
			}
		}
		#endregion // Page_Load (OK)

		#region OnInit(EventArgs e)
		/// <summary>
		/// OnInit
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Initialize the DesktopGeneralDataGrid
			this.InitDesktopGeneralDataGrid();

			InitializeComponent();

			base.OnInit(e);
		}
		#endregion // OnInit(EventArgs e)

		#region InitializeComponent
		/// <summary>
		/// InitializeComponent
		/// </summary>
		private void InitializeComponent()
		{
			this.DGDG.FireFindTextBoxEvent += new GeneralDataGridEventHandler(this.DesktopGeneralDataGrid1_FireFindTextBoxEvent);
			this.DGDG.DesktopDataGridBase.ItemDataBound += new DataGridItemEventHandler(this.DesktopDataGridBase_ItemDataBound);
			this.Load += new EventHandler (this.Page_Load);
		}
		#endregion // InitializeComponent

		#region InitDesktopGeneralDataGrid
		/// <summary>
		/// InitDesktopGeneralDataGrid
		/// </summary>
		public void InitDesktopGeneralDataGrid()
		{
			DGDG.NewPopupUrl = "../AdministrationDesktop/UserEdit.aspx";
			DGDG.PathSetupStandardDataGrid = "../AdministrationDesktop/UserEdit.aspx";
			DGDG.FilterVisible = true;
			DGDG.FindVisible = true;
			DGDG.FindLabelText = GetLanguageLabel(LanguageLabelEnum.Username_200037) + " " + GetLanguageLabel(LanguageLabelEnum.Name_40001) + ":";

			DGDG.DesktopEntityManagerEnum = EntityManagerEnum.UserEntityManager;
			DGDG.DesktopGeneralGridToolbarEnum = GeneralGridToolbarEnum.UserDesktop;

			DGDG.FilterFindEntityData = null;

			// SelectedFilter is 0 in this list, so the first entry, All Users, is the default
			// filter.
			DGDG.GridFilterDataArrayList = CreateFilterDataArrayList();

			// ******************************************
			// Preview Frame
			// ******************************************
			DGDG.DesktopDataGridBase.EnablePreviewFrameMode = true;
			// Preview frame mode is on, so the grid is paired with UsersPreviewFrame.aspx; this is
			// a page path relative to this control's folder.
			DGDG.DesktopDataGridBase.PreviewFrameURL = "UsersPreviewFrame.aspx";
			
			// ******************************************
			// Columns
			// ******************************************
			BoundColumn FakeColumn = new BoundColumn();
			// This column has no DataField and is added first so it takes index 0. ItemDataBound
			// then puts the user icon in it.
			DGDG.DesktopDataGridBase.Columns.Add(FakeColumn);

			BoundColumn bcFirstname = new BoundColumn();
			bcFirstname.HeaderText = GetLanguageLabel(LanguageLabelEnum.FirstName_356);
			bcFirstname.DataField = "firstname";
			bcFirstname.SortExpression = "firstname";
			DGDG.DesktopDataGridBase.Columns.Add(bcFirstname);

			BoundColumn bcLastname = new BoundColumn();
			bcLastname.HeaderText = GetLanguageLabel(LanguageLabelEnum.LastName_355);
			bcLastname.DataField = "lastname";
			bcLastname.SortExpression = "lastname";
			DGDG.DesktopDataGridBase.Columns.Add(bcLastname);

			BoundColumn bcEmail = new BoundColumn();
			bcEmail.HeaderText= GetLanguageLabel(LanguageLabelEnum.Email_354);
			bcEmail.DataField = "email";
			bcEmail.SortExpression = "email";
			DGDG.DesktopDataGridBase.Columns.Add(bcEmail);

			// ******************************************
			// DataGrid
			// ******************************************
			DGDG.DesktopDataGridBase.DataKeyField = "UserID";
			// The default sort is on the username field, which is not one of the three visible
			// columns.
			DGDG.DesktopDataGridBase.Sort = "username ASC";
			
			// Must call ColumnsHelper after adding the columns
			DGDG.DesktopDataGridBase.ColumnsHelper(1,14,false);

			// Print and export are not handled by the grid itself; these two handlers turn its
			// toolbar clicks into Export calls.
			DGDG.GridToolbarPrint += new DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarPrint);
			DGDG.GridToolbarExport += new DesktopGeneralDataGridEventHandler(this.OnDataGridToolbarExport);
		}
		#endregion

		#region CreateFilterDataArrayList
		/// <summary>
		/// CreateFilterDataArrayList
		/// </summary>
		/// <returns></returns>
		private FilterDataArrayList CreateFilterDataArrayList()
		{
			// Each filter is a FindEntityData with two one-row UserEntity tables. Entity holds the
			// values to match and EntityMask holds, position by position, how each value is used.
			FilterDataArrayList FilterDataArrayListInstance = new FilterDataArrayList ();

			FilterDataArrayListInstance.SelectedFilter = 0;

			IBusinessService BusinessServiceInstance = BusinessFactory.CreateService();
			IEntityManager EntityManagerInstance = BusinessServiceInstance.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			FindEntityData FilterFindEntityData = new FindEntityData();
			// Every field of the value row is empty or zero. Only the last boolean differs between
			// the three filters.
			FilterFindEntityData.Entity = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityData.Entity).AddUsersRow ((long)0, "", "", "", 0, "", "", false);
			// The string positions of the mask are the text of false. In this filter the mask's
			// last boolean is also false. That is the only difference from the other two masks.
			FilterFindEntityData.EntityMask = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityData.EntityMask).AddUsersRow ((long)0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), false);
			FilterData FilterDataInstance = new FilterData();
			FilterDataInstance.FilterFindEntityData = FilterFindEntityData;
			FilterDataInstance.FilterName = GetLanguageLabel(LanguageLabelEnum.AllUsers_359);
			FilterDataArrayListInstance.Add(FilterDataInstance);  // All Users

			FindEntityData FilterFindEntityDataAdmin = new FindEntityData();
			FilterFindEntityDataAdmin.Entity = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityDataAdmin.Entity).AddUsersRow ((long)0, "", "", "", 0, "", "", true);
			// The value row's last boolean is true, and this mask's last boolean is also true.
			FilterFindEntityDataAdmin.EntityMask = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityDataAdmin.EntityMask).AddUsersRow ((long)0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), true);
			FilterData FilterDataAdminInstance = new FilterData();
			FilterDataAdminInstance.FilterFindEntityData = FilterFindEntityDataAdmin;
			FilterDataAdminInstance.FilterName = GetLanguageLabel(LanguageLabelEnum.AllAdministrators_360);
			FilterDataArrayListInstance.Add(FilterDataAdminInstance);  // All Administrators


			FindEntityData FilterFindEntityDataSysUser = new FindEntityData();
			FilterFindEntityDataSysUser.Entity = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityDataSysUser.Entity).AddUsersRow ((long)0, "", "", "", 0, "", "", false);
			// This mask is the same as the administrators mask. The value row differs from the
			// administrators one only in its last boolean, which is false instead of true.
			FilterFindEntityDataSysUser.EntityMask = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityDataSysUser.EntityMask).AddUsersRow ((long)0, false.ToString(), false.ToString(), false.ToString(), 0, false.ToString(), false.ToString(), true);
			FilterData FilterDataSysUserInstance = new FilterData();
			FilterDataSysUserInstance.FilterFindEntityData = FilterFindEntityDataSysUser;
			FilterDataSysUserInstance.FilterName = GetLanguageLabel(LanguageLabelEnum.AllSystemUsers_361);
			FilterDataArrayListInstance.Add(FilterDataSysUserInstance);  // All System Users


			return FilterDataArrayListInstance;
		}
		#endregion // CreateFilterDataArrayList

		#region DesktopGeneralDataGrid1_FireFindTextBoxEvent
		/// <summary>
		/// DesktopGeneralDataGrid1_FireFindTextBoxEvent
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DesktopGeneralDataGrid1_FireFindTextBoxEvent(object sender, FindTextBoxEventArgs e)
		{
			IBusinessService BusinessServiceInstance = BusinessFactory.CreateService();
			IEntityManager EntityManagerInstance = BusinessServiceInstance.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			// Built again each time the find box is used, so a new search replaces the previous
			// one and does not add to it.
			FindEntityData FilterFindEntityData = new FindEntityData();
			FilterFindEntityData.Entity = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityData.Entity).AddUsersRow ((long)0, e.ContentOfTextBox, e.ContentOfTextBox, e.ContentOfTextBox, 0, "", e.ContentOfTextBox, false);
            // The typed text goes into the second, third, fourth and seventh positions, and the
            // mask marks each of these Substring. For example, typing "ann" looks for "ann"
            // anywhere in each of those four fields. The sixth position is empty, with mask false.
            FilterFindEntityData.EntityMask = EntityManagerInstance.CreateEmptyEntity();
			((UserEntity)FilterFindEntityData.EntityMask).AddUsersRow ((long)0, StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), StringSearchTypeEnum.Substring.ToString(), 0, false.ToString(), StringSearchTypeEnum.Substring.ToString(), false);
			// The text may stand in any of the four fields.
			FilterFindEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
			FilterData FilterDataInstance = new FilterData();
			FilterDataInstance.FilterFindEntityData = FilterFindEntityData;
			FilterDataInstance.FilterName = GetLanguageLabel(LanguageLabelEnum.NameContains_362);
			// Stored as FindTextBoxFilterData, next to the preset filters in
			// GridFilterDataArrayList rather than added as another selectable entry.
			DGDG.GridFilterDataArrayList.FindTextBoxFilterData = FilterDataInstance;
		}
		#endregion // DesktopGeneralDataGrid1_FireFindTextBoxEvent

		#region CreateDataGridFindEntity
		/// <summary>
		/// Create FindEntityData
		/// </summary>
		/// <returns></returns>
		private FindEntityData CreateDataGridFindEntity()
		{
			// Get current filter
			IBusinessService BusinessServiceInstance = BusinessFactory.CreateService();
			// Both entity and mask are left without any row, so neither the selected filter nor
			// the find text is carried into the query.
			IEntityManager EntityManagerInstance = BusinessServiceInstance.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			UserEntity UserEntityFilter = (UserEntity)EntityManagerInstance.CreateEmptyEntity();
			UserEntity UserEntityFilterMask = (UserEntity)EntityManagerInstance.CreateEmptyEntity();
			FindEntityData FindEntityDataInstance = new FindEntityData ();
			FindEntityDataInstance.Entity = UserEntityFilter;
			FindEntityDataInstance.EntityMask = UserEntityFilterMask;

			return FindEntityDataInstance;
		}
		#endregion // CreateDataGridFindEntity

		#region Export
		/// <summary>
		/// Turns the user list into a byte buffer in the requested format. The format string is
		/// passed through unchanged to ExportEntity.
		/// </summary>
		private byte[] Export(string format)
		{
			FindEntityData FindEntityDataInstance = CreateDataGridFindEntity();

			// Get the data entity from the datagrid and export to client
			IBusinessService BusinessServiceInstance = BusinessFactory.CreateService();
			IEntityManager EntityManagerInstance = BusinessServiceInstance.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			// The query result is an entity, and ExportEntity identifies it by its entity ID
			// together with the AdministrationDesktop_Users report.
			IEntity EntityInstance = EntityManagerInstance.FindEntity(FindEntityDataInstance);

			byte [] Buffer = EntityManagerInstance.ExportEntity (EntityInstance.GetEntityID (), ExportReportEnum.AdministrationDesktop_Users, format);

			return Buffer;
		}
		#endregion


		#region ContinueExportProcess
		/// <summary>
		/// ContinueExportProcess
		/// </summary>
		private void ContinueExportProcess ()
		{
			// Popup data is read from session under this page's UniquePageSessionId. The page must
			// therefore derive from PageBase, or the cast throws.
			PopupDataReader PopupDataReaderInstance = new PopupDataReader (((PageBase)this.Page).UniquePageSessionId);
			// If no export popup data is stored for this page, the method does nothing and no file
			// is offered.
			if (PopupDataReaderInstance.LoadDataFromSession (ExportPopupNamesEnum.AdministrationDesktop_Users.ToString ()))
			{
				// we do not want to filter the data to be exported because all the data must be loaded at once in the datagridbase class
				
				string format = (string) PopupDataReaderInstance.Data [ModalPopup.PopupDataEnum.ExportFormat.ToString ()];
				byte [] Buffer = Export (format);

				// export into a file and download the file
				string FileName = string.Format ("export.{0}", ExportHelper.GetExportFormatExtension(format));

				// The buffer is handed to a download frame served from the common dialogs folder.
				AttachBufferToDownloadFrame (FileName, Buffer, "../CommonDialogs/");
			}
		}
		#endregion

		#region Data Grid Event Handlers

		#region OnDataGridToolbarPrint
		/// <summary>
		/// OnDataGridToolbarPrint
		/// </summary>
		public void OnDataGridToolbarPrint(object sender, EventArgs e)
		{
			// Printing always renders as HTML40 and shows the bytes in a print preview popup, with
			// no format choice.
			byte [] Buffer = Export (ExportFormatTypeEnum.HTML40.ToString ());

			ShowPrintPreviewPopup ("../CommonDialogs/", Buffer);
		}
		#endregion // OnDataGridToolbarPrint

		#region OnDataGridToolbarExport
		/// <summary>
		/// OnDataGridToolbarExport
		/// </summary>
		public void OnDataGridToolbarExport(object sender, EventArgs e)
		{
			// Any export whose format is already stored in session is sent before the base class
			// handles the toolbar event.
			ContinueExportProcess();

			base.OnGridToolbarExport (sender, e);
			
		}
		#endregion // OnDataGridToolbarExport

		#endregion // Data Grid Event Handlers


		#region DesktopDataGridBase_ItemDataBound
		/// <summary>
		/// DesktopDataGridBase_ItemDataBound
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DesktopDataGridBase_ItemDataBound (object sender, DataGridItemEventArgs e)
		{
			// Header, footer and other row types are skipped, so only data rows get the icon.
			if (ListItemType.Item == e.Item.ItemType || ListItemType.AlternatingItem == e.Item.ItemType)
			{
				// The icon is added only when the grid has data keys, which are taken from the
				// UserID field.
				if (0 < DGDG.DesktopDataGridBase.DataKeys.Count)
				{
					// Add image to first column
					Image ImageUser = new Image ();
					// The image path is relative to this control's folder, like the page paths
					// above.
					ImageUser.ImageUrl = "../Images/userg.gif";

					// Cells[0] is the placeholder column, so the bound first-name text in
					// Cells[1] stays visible.
					e.Item.Cells[0].Controls.Add (ImageUser);
				}
			}
		}
		#endregion //DesktopDataGridBase_ItemDataBound
	}
}
