namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	using System;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using JaltaZo;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;

	/// <summary>
	/// The finder of one entity (a user, group, role, SLA, business unit, template or incident).
	/// The static members open CommonDialogs/FindSingleEntityPopup.aspx as a modal window and read
	/// back what it chose; the control itself is the content of that popup: a name filter, the
	/// list of the entities of the requested kind and the OK, None and Cancel buttons. The choice
	/// goes back through the popup storage under a name made of the display type and the
	/// opener's id, so several finders on one page keep their results apart.
	/// </summary>
	public class GeneralFindSingleEntity : ControlBase
	{
		#region Enums
		/// <summary>
		/// What the finder lists. None only shows a value: it opens no finder.
		/// </summary>
		public enum DisplayTypeEnum
		{
			None,
			FindUser,
			FindUserByBusinessUnit,
			FindGroup,
			FindSLA,
			FindBusinessUnit,
			FindWorkOrderTemplate,
			FindRole,
			FindIncidentTemplate,
			FindIncident
		}

		/// <summary>
		/// Keys of the returned data, and EntityFilterID, the query parameter that narrows the list
		/// (the business unit of FindUserByBusinessUnit, the group of FindUser).
		/// </summary>
		public enum ParametersEnum
		{
			SelectedItemID,
			SelectedItemName,
			EntityFilterID
		}

		private enum PopupParametersEnum
		{
			DisplayType,
			ShowNone
		}

		private enum ViewStateEnum
		{
			Entities
		}
		#endregion

		private const string _PopupName = "PopupFindSingleEntity";
		private const string _IDColumn = "ID";
		private const string _NameColumn = "Name";

		protected System.Web.UI.WebControls.Label TitleLabel;
		protected System.Web.UI.WebControls.Label FindLabel;
		protected System.Web.UI.WebControls.TextBox FindTextBox;
		protected System.Web.UI.WebControls.Button GoButton;
		protected System.Web.UI.WebControls.ListBox EntityListBox;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button NoneButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		#region Static methods
		/// <summary>
		/// Script that opens the finder for displayType. entityFilterID narrows the list where the
		/// type has a filter; showNone offers the None button.
		/// </summary>
		public static string BuildShowPopupScript(
			string strUniqueID,
			bool showNone,
			long entityFilterID,
			DisplayTypeEnum displayType,
			Control parentControl)
		{
			StringBuilder path = new StringBuilder();
			// At the site root ApplicationPath is "/", and prefixing it would give "//".
			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				path.Append(HttpContext.Current.Request.ApplicationPath);
			}
			path.Append("/CommonDialogs/FindSingleEntityPopup.aspx");

			string strQueryParams = "&" + PopupParametersEnum.DisplayType.ToString() + "=" + displayType.ToString()
				+ "&" + PopupParametersEnum.ShowNone.ToString() + "=" + showNone.ToString()
				+ "&" + ParametersEnum.EntityFilterID.ToString() + "=" + entityFilterID.ToString();

			return ModalPopup.BuildOpenPopupScript(path.ToString(), strQueryParams, GetPopupName(strUniqueID, displayType), ((PageBase)parentControl.Page).UniquePageSessionId);
		}

		/// <summary>
		/// The data the finder returned for this opener, or null when it returned nothing (closed
		/// with Cancel, or not opened). Reading it removes it.
		/// </summary>
		public static PopupDataReader GetDataReaderIfAvailable(string strUniqueID, DisplayTypeEnum displayType, Control parentControl)
		{
			PopupDataReader popupDataReader = new PopupDataReader(((PageBase)parentControl.Page).UniquePageSessionId);
			if (popupDataReader.LoadDataFromSession(GetPopupName(strUniqueID, displayType)))
			{
				return popupDataReader;
			}
			return null;
		}

		/// <summary>
		/// The id the finder returned for this opener; 0 when nothing (or None) was chosen.
		/// </summary>
		public static long ReadDataIfAvailable(string strUniqueID, DisplayTypeEnum displayType, Control parentControl)
		{
			PopupDataReader popupDataReader = GetDataReaderIfAvailable(strUniqueID, displayType, parentControl);
			if (null == popupDataReader)
			{
				return 0;
			}
			return (long)popupDataReader.Data[ParametersEnum.SelectedItemID];
		}

		private static string GetPopupName(string strUniqueID, DisplayTypeEnum displayType)
		{
			return _PopupName + "_" + displayType.ToString() + "_" + strUniqueID;
		}
		#endregion

		#region Page events
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindCriteriaLabel);
				FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.NameLabel);
				GoButton.Text = GetLanguageLabel(LanguageLabelEnum.GoButton);
				OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkButton);
				NoneButton.Text = GetLanguageLabel(LanguageLabelEnum.GeneralMenu_Item_Text_None);
				CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelButton);
				NoneButton.Visible = ("true" == ("" + Request.QueryString[PopupParametersEnum.ShowNone.ToString()]).ToLower());

				ViewState[ViewStateEnum.Entities.ToString()] = FindEntities();
				Display();
			}
		}
		#endregion

		#region Display
		private DisplayTypeEnum DisplayType
		{
			get
			{
				string displayType = Request.QueryString[PopupParametersEnum.DisplayType.ToString()];
				if (null == displayType || 0 == displayType.Length)
				{
					return DisplayTypeEnum.None;
				}
				return (DisplayTypeEnum)Enum.Parse(typeof(DisplayTypeEnum), displayType);
			}
		}

		/// <summary>
		/// Lists the entities of the requested kind as a table of ID and Name (kept in ViewState,
		/// so the name filter works on it without another search).
		/// </summary>
		private DataTable FindEntities()
		{
			EntityManagerEnum entityManagerEnum;
			string idColumn;
			string nameColumn;
			switch (DisplayType)
			{
				case DisplayTypeEnum.FindUser:
				case DisplayTypeEnum.FindUserByBusinessUnit:
					entityManagerEnum = EntityManagerEnum.UserEntityManager; idColumn = "UserID"; nameColumn = "Name";
					break;
				case DisplayTypeEnum.FindGroup:
					entityManagerEnum = EntityManagerEnum.GroupEntityManager; idColumn = "GroupID"; nameColumn = "GroupName";
					break;
				case DisplayTypeEnum.FindSLA:
					entityManagerEnum = EntityManagerEnum.SLAEntityManager; idColumn = "SLAID"; nameColumn = "SLAName";
					break;
				case DisplayTypeEnum.FindBusinessUnit:
					entityManagerEnum = EntityManagerEnum.BusinessUnitEntityManager; idColumn = "BusinessUnitID"; nameColumn = "BusinessUnitName";
					break;
				case DisplayTypeEnum.FindWorkOrderTemplate:
					entityManagerEnum = EntityManagerEnum.WorkOrderTemplateEntityManager; idColumn = "WorkOrderTemplateID"; nameColumn = "WorkOrderTemplateName";
					break;
				case DisplayTypeEnum.FindRole:
					entityManagerEnum = EntityManagerEnum.RoleEntityManager; idColumn = "RoleID"; nameColumn = "RoleName";
					break;
				case DisplayTypeEnum.FindIncidentTemplate:
					entityManagerEnum = EntityManagerEnum.IncidentTemplateEntityManager; idColumn = "IncidentTemplateID"; nameColumn = "IncidentTemplateName";
					break;
				case DisplayTypeEnum.FindIncident:
					entityManagerEnum = EntityManagerEnum.IncidentEntityManager; idColumn = "IncidentID"; nameColumn = "Title";
					break;
				default:
					return NewEntitiesTable();
			}

			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(entityManagerEnum);
			// Empty entities as filter and mask find every entity of the kind.
			FindEntityData findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			long entityFilterID = 0;
			string strEntityFilterID = Request.QueryString[ParametersEnum.EntityFilterID.ToString()];
			if (null != strEntityFilterID && strEntityFilterID.Length > 0)
			{
				entityFilterID = long.Parse(strEntityFilterID);
			}
			if (DisplayTypeEnum.FindUserByBusinessUnit == DisplayType && 0 != entityFilterID)
			{
				findEntityData.FindFilter[enumFindEntity.BusinessUnitMembers] = entityFilterID;
			}
			else if (DisplayTypeEnum.FindUser == DisplayType && 0 != entityFilterID)
			{
				findEntityData.FindFilter[enumFindEntity.GroupMembers] = entityFilterID;
			}

			DataTable entities = NewEntitiesTable();
			IEntity foundEntity = entityManager.FindEntity(findEntityData);
			if (null != foundEntity)
			{
				foreach (DataRow row in foundEntity.GetTable().Rows)
				{
					entities.Rows.Add(new object[] {Convert.ToInt64(row[idColumn]), Convert.ToString(row[nameColumn])});
				}
			}
			return entities;
		}

		private static DataTable NewEntitiesTable()
		{
			DataTable entities = new DataTable("Entities");
			entities.Columns.Add(_IDColumn, typeof(long));
			entities.Columns.Add(_NameColumn, typeof(string));
			return entities;
		}

		/// <summary>
		/// Fills the list with the entities whose name contains the filter text, sorted by name.
		/// </summary>
		private void Display()
		{
			DataView dataView = new DataView((DataTable)ViewState[ViewStateEnum.Entities.ToString()]);
			if (FindTextBox.Text.Length > 0)
			{
				dataView.RowFilter = _NameColumn + " LIKE '*" + FindTextBox.Text.Replace("'", "''").Replace("*", "[*]").Replace("%", "[%]") + "*'";
			}
			dataView.Sort = _NameColumn;
			EntityListBox.Items.Clear();
			foreach (DataRowView rowView in dataView)
			{
				EntityListBox.Items.Add(new ListItem((string)rowView[_NameColumn], rowView[_IDColumn].ToString()));
			}
		}
		#endregion

		#region Event handlers
		private void GoButton_Click(object sender, System.EventArgs e)
		{
			Display();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			ListItem selectedItem = EntityListBox.SelectedItem;
			if (null != selectedItem)
			{
				Return(long.Parse(selectedItem.Value), selectedItem.Text);
			}
		}

		private void NoneButton_Click(object sender, System.EventArgs e)
		{
			Return(0, string.Empty);
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			JavascriptHelper.CloseBrowserWindow();
		}

		/// <summary>
		/// Hands the choice to the opener (under the popup name of the query string) and closes.
		/// </summary>
		private void Return(long selectedItemID, string selectedItemName)
		{
			PopupDataWriter popupDataWriter = new PopupDataWriter();
			popupDataWriter.AddData(ParametersEnum.SelectedItemID, selectedItemID);
			popupDataWriter.AddData(ParametersEnum.SelectedItemName, selectedItemName);
			popupDataWriter.Commit();
			JavascriptHelper.CloseBrowserWindow();
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			this.NoneButton.Click += new System.EventHandler(this.NoneButton_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
