/*
 * Edits the general fields of a business unit inside a popup page. On the first request it
 * localizes the labels, sets up the parent-unit picker and fills the language and country lists,
 * then copies the popup's entity into the fields. Lists must be bound before that copy runs,
 * because it selects values in them. During init it subscribes to the popup's SaveData and
 * SaveCompleted events. On save it builds a new BusinessUnitEntity from the fields and hands it
 * back to the popup; after the save it can post the new ID back to the window that opened the
 * popup.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Summary description for BusinessUnitGeneral.
	/// </summary>
	public class BusinessUnitGeneral : ControlBase
	{
		//general
		protected System.Web.UI.WebControls.Label BusinessUnitNameLabel;
		protected System.Web.UI.WebControls.TextBox BusinessUnitNameTextBox;
		protected System.Web.UI.WebControls.Label WebSiteUrlLabel;
		protected System.Web.UI.WebControls.TextBox WebSiteUrlTextBox;
		protected System.Web.UI.WebControls.Label ParentBusinessUnitLabel;
		protected System.Web.UI.WebControls.Label EmailLabel;
		protected System.Web.UI.WebControls.TextBox EmailTextBox;
		protected System.Web.UI.WebControls.Label ActiveLabel;
		protected System.Web.UI.WebControls.CheckBox ActiveCheckbox;

		//Address
		protected System.Web.UI.WebControls.Label AddressLabel;
		protected System.Web.UI.WebControls.Label TelephonesLabel;

		protected System.Web.UI.WebControls.Label SreetLabel;
		protected System.Web.UI.WebControls.TextBox SreetTextBox;
		protected System.Web.UI.WebControls.Label MainPhoneLabel;
		protected System.Web.UI.WebControls.TextBox MainPhoneTextBox;

		protected System.Web.UI.WebControls.Label CityLabel;
		protected System.Web.UI.WebControls.TextBox CityTextBox;
		protected System.Web.UI.WebControls.Label OtherPhoneLabel;
		protected System.Web.UI.WebControls.TextBox OtherPhoneTextBox;

		protected System.Web.UI.WebControls.Label StateProvinceLabel;
		protected System.Web.UI.WebControls.TextBox StateProvinceTextBox;
		protected System.Web.UI.WebControls.Label FaxLabel;
		protected System.Web.UI.WebControls.TextBox FaxTextBox;

		protected System.Web.UI.WebControls.Label ZIPPostalCodeLabel;
		protected System.Web.UI.WebControls.TextBox ZIPPostalCodeTextBox;

		protected System.Web.UI.WebControls.Label CountryLabel;
		protected System.Web.UI.WebControls.DropDownList CountryRegionDropdownlist;

		protected System.Web.UI.WebControls.Label NoteLabel;
		protected System.Web.UI.WebControls.TextBox NoteTextBox;
		protected System.Web.UI.WebControls.Label DefaultLanguageLabel;
		protected System.Web.UI.WebControls.DropDownList DefaultLanguageDropdownList;
		/// <summary>
		/// Carries the parent unit's ID and display text: Display writes both into it, and SaveData
		/// reads both back into the saved row.
		/// </summary>
		protected FindSingleEntity ParentBusinessUnitFindSingleEntity;

		#region Event Handlers
		/// <summary>
		/// Init components
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The host page is expected to be a PopupBase; popup is dereferenced further down
			// without a null check.
			PopupBase popup = Page as PopupBase;

			// All setup runs only on the first request; on postbacks the label texts, list items
			// and field values are kept through view state, and reloading here would overwrite the
			// user's edits.
			if (!IsPostBack)
			{

				BusinessUnitNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.BusinessUnitName);
				ParentBusinessUnitLabel.Text = GetLanguageLabel(LanguageLabelEnum.ParentBusinessUnit);
				OtherPhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.OtherPhone);
				TelephonesLabel.Text = GetLanguageLabel(LanguageLabelEnum.Phone);
				AddressLabel.Text = GetLanguageLabel(LanguageLabelEnum.Address);
				StateProvinceLabel.Text = GetLanguageLabel(LanguageLabelEnum.StateProvince);
				ZIPPostalCodeLabel.Text = GetLanguageLabel(LanguageLabelEnum.ZIPPostalCode);
				NoteLabel.Text = GetLanguageLabel(LanguageLabelEnum.Note);
				EmailLabel.Text = GetLanguageLabel(LanguageLabelEnum.Email);
				FaxLabel.Text = GetLanguageLabel(LanguageLabelEnum.Fax);
				CountryLabel.Text = GetLanguageLabel(LanguageLabelEnum.Country);
				SreetLabel.Text = GetLanguageLabel(LanguageLabelEnum.Sreet);
				CityLabel.Text = GetLanguageLabel(LanguageLabelEnum.City);
				WebSiteUrlLabel.Text = GetLanguageLabel(LanguageLabelEnum.WebSiteUrl);
				MainPhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.MainPhone);
				ActiveLabel.Text = GetLanguageLabel(LanguageLabelEnum.Active);
				DefaultLanguageLabel.Text = GetLanguageLabel(LanguageLabelEnum.DefaultLanguage);

				// Makes the picker search business units and use BusinessUnitEdit.aspx as its
				// page.
				ParentBusinessUnitFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindBusinessUnit, "../AdministrationDesktop/BusinessUnitEdit.aspx", true, true);
			
				ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
				// The default language is looked up only to build the text of the first entry in
				// the language list.
				LanguageInfo defaultLanguageInfo = languageManager.GetLanguageInfo(languageManager.DefaultLanguage);

				IEntityManager entityManager = 	BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
				LanguageEntity showEntity = entityManager.CreateEmptyEntity() as LanguageEntity;
				// The search takes a pair of template entities, each with one row of NoLongValue
				// IDs and empty strings.
				showEntity.AddLanguageRow(NoLongValue, "", NoLongValue, "", "", true);

				LanguageEntity hideEntity = entityManager.CreateEmptyEntity() as LanguageEntity;
				hideEntity.AddLanguageRow(NoLongValue, "", NoLongValue, "", "", true);

				FindEntityData data = new FindEntityData(showEntity, hideEntity);

				Hashtable findFilter = new Hashtable();
				// Sorts the found languages by name, ascending.
				findFilter.Add(LanguageDataSet.LanguageDataTable.LanguageNameColumnName, enumOrderBy.Asc);

				data.FindFilter[enumFindEntity.OrderBy] = findFilter;

				LanguageEntity languageEntity = entityManager.FindEntity(data) as LanguageEntity;
				LanguageEntity defaultLanguageEntity = entityManager.CreateEmptyEntity() as LanguageEntity;
				// A synthetic first row with ID NoLongValue stands for "use the default language";
				// for a default named English the text reads "Default Language - English".
				defaultLanguageEntity.AddLanguageRow(NoLongValue, "Default Language - " + defaultLanguageInfo.LanguageName, NoLongValue, "", "", true);
				
				// The found languages are merged in after the synthetic row, so it stays the first
				// item in the list.
				defaultLanguageEntity.Merge(languageEntity.Copy());

				DefaultLanguageDropdownList.DataSource = defaultLanguageEntity.GetTable();
				DefaultLanguageDropdownList.DataTextField = LanguageDataSet.LanguageDataTable.LanguageNameColumnName;
				DefaultLanguageDropdownList.DataValueField = LanguageDataSet.LanguageDataTable.LanguageIDColumnName;
				DefaultLanguageDropdownList.DataBind();

				CountryRegionEntityManager countryRegionMan = (CountryRegionEntityManager)BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.CountryRegionEntityManager);

				CountryRegionEntity showEntityCountryRegion = (CountryRegionEntity)countryRegionMan.CreateEmptyEntity();
				showEntityCountryRegion.AddCountryRegionRow(NoLongValue, "");

				CountryRegionEntity hideEntityCountryRegion = (CountryRegionEntity)countryRegionMan.CreateEmptyEntity();
				hideEntityCountryRegion.AddCountryRegionRow(NoLongValue, "");

				data = new FindEntityData(showEntityCountryRegion, hideEntityCountryRegion);

				// Country list gets a blank first item valued "0" so that no country can be
				// selected.
				DropDownListHelper(CountryRegionDropdownlist, EntityManagerEnum.CountryRegionEntityManager, data, CountryRegionDataSet.CountryRegionDataTable.CountryRegionIDColumnName, 
					CountryRegionDataSet.CountryRegionDataTable.CountryRegionNameColumnName, true);

				// Fields are filled only when the popup already carries an entity; otherwise they
				// stay empty.
				if (null != popup.PopupEntity)
				{
					BusinessUnitEntity channelEntity = (BusinessUnitEntity)popup.PopupEntity;
					Display(channelEntity);
				}
			}
		}

		/// <summary>
		/// Display data
		/// </summary>
		/// <param name="entity"></param>
		private void Display(BusinessUnitEntity entity)
		{
			PopupBase popup = Page as PopupBase;

			// Only row 0 of BusinessUnit is read, so the entity must hold at least one
			// business-unit row.
			BusinessUnitNameTextBox.Text = entity.BusinessUnit[0].BusinessUnitName;
			WebSiteUrlTextBox.Text = entity.BusinessUnit[0].WebSiteUrl;
			EmailTextBox.Text = entity.BusinessUnit[0].Email;
			ActiveCheckbox.Checked = entity.BusinessUnit[0].Active;
			SreetTextBox.Text = entity.BusinessUnit[0].Street;
			MainPhoneTextBox.Text = entity.BusinessUnit[0].MainPhone;
			CityTextBox.Text = entity.BusinessUnit[0].City;
			OtherPhoneTextBox.Text = entity.BusinessUnit[0].OtherPhone;
			StateProvinceTextBox.Text = entity.BusinessUnit[0].StateProvince;
			FaxTextBox.Text = entity.BusinessUnit[0].Fax;
			ZIPPostalCodeTextBox.Text = entity.BusinessUnit[0].ZIPPostalCode;
			ParentBusinessUnitFindSingleEntity.EntityID = entity.BusinessUnit[0].ParentBusinessUnitID;
			ParentBusinessUnitFindSingleEntity.Text = entity.BusinessUnit[0].ParentBusinessUnitName;

			// NoLongValue means no country is stored, and the list keeps its blank first item
			// selected.
			if (NoLongValue != entity.BusinessUnit[0].CountryRegionID)
			{
				CountryRegionDropdownlist.SelectedValue = entity.BusinessUnit[0].CountryRegionID.ToString();
			}

			// The language ID is checked against the list before selecting it; if it is not there,
			// the first item, the default-language entry, stays selected. A stored NoLongValue
			// matches that synthetic entry.
			if (null != DefaultLanguageDropdownList.Items.FindByValue(entity.BusinessUnit[0].LanguageID.ToString()))
			{
				DefaultLanguageDropdownList.SelectedValue = entity.BusinessUnit[0].LanguageID.ToString();
			}
			NoteTextBox.Text = entity.BusinessUnit[0].Note;
		}
		#endregion

		#region Initialisation
		/// <summary>
		/// Init method.
		/// </summary>
		/// <param name="e"></param>
		override protected void OnInit(EventArgs e)
		{
			// Load is wired and the popup events are subscribed before base.OnInit, so the
			// handlers are in place before the page raises its later events.
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}

		/// <summary>
		/// Init components
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(Page_Load);
		}

		/// <summary>
		/// Init events
		/// </summary>
		private void InitializeEvents()
		{
			PopupBase popupBase = Page as PopupBase;

			// The popup raises SaveData to collect this control's values and SaveCompleted after
			// storing them.
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.SaveCompleted += new PopupBaseSaveCompletedEventHandler(popupBase_SaveCompleted);
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Handler for save data event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// Handler for export data event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_ExportData(object sender, System.EventArgs e)
		{
			ContinueExportProcess();            
		}

		/// <summary>
		/// Handler for print data event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_PrintData(object sender, System.EventArgs e)
		{
			Print();
		}

		private void SaveData()
		{
			// A fresh entity is built instead of editing popup.PopupEntity; the row reuses
			// popup.PrimaryKey so it refers to the record being edited.
			IEntityManager chanEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
			BusinessUnitEntity entity = (BusinessUnitEntity)chanEntityManager.CreateEmptyEntity();

			PopupBase popup = Page as PopupBase;

			// With the default-language entry selected, its value NoLongValue comes back as
			// NoLongValue.
			long languageID = HelperForGetIDFormDropDownList(DefaultLanguageDropdownList);

			// The blank country item gives ID 0 ("0" is neither empty nor -1) and name "". Both
			// date arguments get the current time.
			entity.AddBusinessUnitRow(popup.PrimaryKey, BusinessUnitNameTextBox.Text, "",
				WebSiteUrlTextBox.Text, MainPhoneTextBox.Text, OtherPhoneTextBox.Text,
				FaxTextBox.Text, EmailTextBox.Text, SreetTextBox.Text, CityTextBox.Text,
				StateProvinceTextBox.Text, ZIPPostalCodeTextBox.Text, HelperForGetIDFormDropDownList(CountryRegionDropdownlist), 
				CountryRegionDropdownlist.SelectedItem.Text,
				ParentBusinessUnitFindSingleEntity.EntityID, ParentBusinessUnitFindSingleEntity.Text, 
				NoteTextBox.Text, languageID, "",
				System.DateTime.Now, System.DateTime.Now, 
				ActiveCheckbox.Checked);

			

			// Replaces the popup's entity with the new one and sets the flag that tells the popup
			// to save it.
			popup.PopupEntity = entity;
			popup.SaveingPopupEntity = true;
		}

		/// <summary>
		/// Continue proces export
		/// </summary>
		private void ContinueExportProcess()
		{
		}

		/// <summary>
		/// Print
		/// </summary>
		private void Print()
		{
		}
		#endregion

		#region Toolbar Event
		/// <summary>
		/// Print button handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>

		public override void OnGridToolbarPrint(object sender, EventArgs e)
		{
			// Export all data	
			byte[] buffer = Export(ExportFormatTypeEnum.HTML40.ToString());


			ShowPrintPreviewPopup("../CommonDialogs/", buffer);

			base.OnGridToolbarPrint (sender, e);
		}
		#endregion

		#region Export
		/// <summary>
		/// Export account
		/// <returns>Array which contains exported data</returns>
		/// </summary>
		private byte[] Export(string format)
		{
			IBusinessService businessService = BusinessFactory.CreateService();

			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);
			
			return null;
		}
		#endregion

		#region Row with DropDownList and Theirs Populate
		/// <summary>
		/// The help function for DropDownList putting some data
		/// </summary>
		/// <param name="dropDownList"></param>
		/// <param name="entityManagerEnum"></param>
		/// <param name="findEntityData"></param>
		/// <param name="strID"></param>
		/// <param name="strName"></param>
		/// <param name="fAddFirstBlankItem"></param>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem)
		{
			// A new service and entity manager of the requested kind are created on each call.
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityMan = businessService.CreateEntityManager(entityManagerEnum);
			
			// With no search data, two empty entities are used as the template pair.
			if (null == findEntityData)
			{
				findEntityData = new FindEntityData(entityMan.CreateEmptyEntity(), entityMan.CreateEmptyEntity());
			}
			IEntity entity = entityMan.FindEntity(findEntityData);

			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			// The blank item is inserted after DataBind because binding rebuilds the item list and
			// would drop an item added earlier.
			if (fAddFirstBlankItem)
			{
				ListItem listItem = new ListItem("", "0");
				dropDownList.Items.Insert(0, listItem);
			}
		}

		/// <summary>
		/// Returns the ID selected in the drop down list
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			// Maps the selected item to an ID. An empty list, an empty value, -1 or a value that
			// is not a number gives NoLongValue; "42" gives 42. Any exception also yields
			// NoLongValue.
			try
			{
				// Checked first because SelectedItem is null when the list has no items.
				if (0 == dropDownList.Items.Count)
				{
					return NoLongValue;
				}

				if ("" == dropDownList.SelectedItem.Value)
				{
					return NoLongValue;
				}

				long selectedID = Convert.ToInt64(dropDownList.SelectedItem.Value);
				if (-1 == selectedID)
				{
					return NoLongValue;
				}

				return selectedID;
			}
			catch
			{
				return NoLongValue;
			}
		}

		/// <summary>
		/// After a save, posts the new ID back to the opener window, but only if the query string
		/// asks for it.
		/// </summary>
		private void popupBase_SaveCompleted(long lEntityID)
		{
			PopupBase pg = this.Page as PopupBase;
			string sParam = Request.QueryString[BusinessUnitEdit.PopupParameteresEnum.BusinessUnitReturnEntityID.ToString()];
			// bool.Parse accepts only "true" or "false" in any letter case; any other value throws
			// FormatException.
			if (sParam != null && bool.Parse(sParam))
			{
				// For ID 17 the script is
				// window.opener.__doPostBack('BusinessUnitParentAddEntity', '17'); the enum is
				// appended by its name.
				System.Text.StringBuilder script = new System.Text.StringBuilder();
				script.Append("window.opener.__doPostBack('");
				script.Append(BusinessUnitEdit.PopupParameteresEnum.BusinessUnitParentAddEntity);
				script.Append("', '");
				script.Append(lEntityID);
				script.Append("');");
				pg.ClientScriptingManager.AddGlobalScriptCode(script.ToString());
			}
		}

		#endregion
	}
}
