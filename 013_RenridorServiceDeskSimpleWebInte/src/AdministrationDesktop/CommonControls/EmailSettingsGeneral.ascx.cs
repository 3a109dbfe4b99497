using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using JaltaZo;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	/// <summary>
	/// Settings panel for email automation and defaults for new users. It loads its values from the
	/// options entity and, on save, hands a fresh OptionsEntity to the hosting PopupBase page.
	/// </summary>
	public class EmailSettingsGeneral : ControlBase
	{
		protected System.Web.UI.WebControls.RadioButtonList EmailAutomationModeRadioButtonList;
		protected System.Web.UI.WebControls.Label EmailAutomationLabel;
		protected System.Web.UI.WebControls.CheckBox SaveAllEmailsCheckbox;
		protected System.Web.UI.WebControls.Label DefaultRoleLabel;
		protected System.Web.UI.WebControls.Label DefaultGroupLabel;
		protected System.Web.UI.WebControls.DropDownList DefaultRoleDropdownList;
		protected System.Web.UI.WebControls.DropDownList DefaultGroupDropdownList;

		#region Page Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				//Assign necessary Language Labels to controls 
				EmailAutomationLabel.Text = GetLanguageLabel(LanguageLabelEnum.EmailAutomationLabelLanguageLabel);
				SaveAllEmailsCheckbox.Text = GetLanguageLabel(LanguageLabelEnum.SaveAllEmailsCheckboxLanguageLabel);
				DefaultRoleLabel.Text = GetLanguageLabel(LanguageLabelEnum.DefaultRoleLabelLanguageLabel);
				DefaultGroupLabel.Text = GetLanguageLabel(LanguageLabelEnum.DefaultGroupLabelLanguageLabel);

				// The radio items are relabelled by position, so the markup must keep exactly
				// these four items in this order. The selected index is also what gets stored as
				// the automation mode.
				EmailAutomationModeRadioButtonList.Items[0].Text = GetLanguageLabel(LanguageLabelEnum.EmailAutomationMode_MonitorLanguageLabel);
				EmailAutomationModeRadioButtonList.Items[1].Text = GetLanguageLabel(LanguageLabelEnum.EmailAutomationMode_AutoSendLanguageLabel);
				EmailAutomationModeRadioButtonList.Items[2].Text = GetLanguageLabel(LanguageLabelEnum.EmailAutomationMode_AutoCreateLanguageLabel);
				EmailAutomationModeRadioButtonList.Items[3].Text = GetLanguageLabel(LanguageLabelEnum.EmailAutomationMode_DisabledLanguageLabel);

				//Bind the data to the Groups and Roles DropDownLists
				DropDownListHelper(DefaultGroupDropdownList, EntityManagerEnum.GroupEntityManager,
					null, "GroupID",
					"GroupName", false);
				
				//Remove "All (including Callers...) and Customers" Groups from the group list
				ArrayList groupToBeRemovedList = new ArrayList();
				foreach (ListItem groupListItem in DefaultGroupDropdownList.Items)
				{
					// Groups with ID 1 and 2 are excluded from the default group choices. Every
					// value must parse as a long or this throws.
					if (1L == long.Parse(groupListItem.Value) || 2L == long.Parse(groupListItem.Value))
						groupToBeRemovedList.Add(groupListItem);
				}
				// Removal happens in a second pass because changing Items while it is being
				// enumerated would throw.
				foreach (ListItem item in groupToBeRemovedList)
					DefaultGroupDropdownList.Items.Remove(item);

				DropDownListHelper(DefaultRoleDropdownList, EntityManagerEnum.RoleEntityManager,
				 null, "RoleID",
				 "RoleName", false);
				//until here

				//Find the options and fill in the value of the controls
				IBusinessService service = BusinessFactory.CreateService();
				// A row with option ID 0 appears in both the select fields and the where
				// clause, so the search returns the option rows for this application.
				IEntityManager entityManager = service.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
				OptionsEntity optionSearchWhereClause = (OptionsEntity)entityManager.CreateEmptyEntity();
				optionSearchWhereClause.AddOptionsRow(0, "", "");
				OptionsEntity optionSelectFields = (OptionsEntity)entityManager.CreateEmptyEntity();
				optionSelectFields.AddOptionsRow(0, "", "");
				FindEntityData findOptionEntityData = new FindEntityData(optionSelectFields, optionSearchWhereClause);
				OptionsEntity optionEntity = (OptionsEntity)entityManager.FindEntity(findOptionEntityData);

				foreach (OptionDataSet.OptionsRow row in optionEntity.Options.Rows)
				{
					switch (row.OptionID)
					{
						case (long)OptionsEntityEnum.EmailAutomationMode:
							// The stored mode is an index into the radio list. A value outside 0
							// to 3, or a non-number, throws here.
							EmailAutomationModeRadioButtonList.SelectedIndex = int.Parse(row.OptionValue);
							break;
						case (long)OptionsEntityEnum.SaveAllEmails:
							SaveAllEmailsCheckbox.Checked = bool.Parse(row.OptionValue);
							break;
						case (long)OptionsEntityEnum.EmailDefaultRole:
							// If the stored ID is not among the bound items, for example group 1
							// or 2, which were removed above, setting SelectedValue throws.
							DefaultRoleDropdownList.SelectedValue = row.OptionValue;
							break;
						case (long)OptionsEntityEnum.EmailDefaultGroup:
							DefaultGroupDropdownList.SelectedValue = row.OptionValue;
							break;
						default:
							break;
					}
				}
				//until here
			}
		}

		#endregion

		#region WEB Form Designer generated code

		/// <summary>
		/// Raising the Init event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// The control only works inside a PopupBase page, and subscribing here makes the
			// page's save call SaveData.
			PopupBase pageBase = Page as PopupBase;
			pageBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Base initialisation runs after InitializeComponent, so the Load handler is already
			// attached when Init completes.
			base.OnInit(e);
		}
				
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// When the save button is hit on the main page, this event is fired for the popups.
		/// The main page tells the popup to save if the popup is SaveableUserControl 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PopupBase_SaveData(object sender, System.EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// Save things based on UI
		/// </summary>
		private void SaveData()
		{

			// This creates the options entity that the IMAP control, running later on the same
			// page, reads back from PopupEntity and appends to.
			PopupBase popupBase = this.Page as PopupBase;			
			
			IEntityManager entityManager =  BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity options = entityManager.CreateEmptyEntity() as OptionsEntity;
		
			//add option
			options.AddOptionsRow((long)OptionsEntityEnum.EmailAutomationMode, "", EmailAutomationModeRadioButtonList.SelectedIndex.ToString());
			options.AddOptionsRow((long)OptionsEntityEnum.EmailDefaultGroup,"", DefaultGroupDropdownList.SelectedValue.ToString());
			options.AddOptionsRow((long)OptionsEntityEnum.EmailDefaultRole,"", DefaultRoleDropdownList.SelectedValue.ToString());
			options.AddOptionsRow((long)OptionsEntityEnum.SaveAllEmails, "", SaveAllEmailsCheckbox.Checked.ToString());
			// A primary key of -1 together with SaveingPopupEntity tells the page that this save
			// is the options batch rather than a single keyed record.
			popupBase.PrimaryKey = -1;
			popupBase.PopupEntity = options;
			popupBase.SaveingPopupEntity = true;
		}

		/// <summary>
		/// Bind the data to the dropdownList using the parameters
		/// </summary>
		/// <param name="dropDownList"></param>
		/// <param name="entityManagerEnum"></param>
		/// <param name="findEntityData"></param>
		/// <param name="strID"></param>
		/// <param name="strName"></param>
		/// <param name="fAddFirstBlankItem"></param>
		private void DropDownListHelper(DropDownList dropDownList,
					EntityManagerEnum entityManagerEnum,
					FindEntityData findEntityData,
					string strID,
					string strName,
					bool fAddFirstBlankItem
			)
		{
			// This overload always orders the list by the display field.
			DropDownListHelper(dropDownList, entityManagerEnum, findEntityData,
				strID, strName, fAddFirstBlankItem, true);
		}

		/// <summary>
		/// Bind the data to the dropdownList using the parameters
		/// </summary>
		/// <param name="dropDownList"></param>
		/// <param name="entityManagerEnum"></param>
		/// <param name="findEntityData"></param>
		/// <param name="strID"></param>
		/// <param name="strName"></param>
		/// <param name="fAddFirstBlankItem"></param>
		/// <param name="orderByName"></param>
		private void DropDownListHelper(DropDownList dropDownList, 
										EntityManagerEnum entityManagerEnum,
										FindEntityData findEntityData, 
										string strID, 
										string strName,
										bool fAddFirstBlankItem,
										bool orderByName
			)
		{
			// 1. Load and populate the DropDownList
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerEnum);
			if (findEntityData == null)
			{
				// Two empty entities mean no select or where restriction, so every row is bound.
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}

			//we want to order by the name field
			if (orderByName)
			{
				Hashtable orderByListNameAscending = new Hashtable();

				orderByListNameAscending.Add(strName, enumOrderBy.Asc);
				// Sorting is given as a field-to-direction map under the OrderByField filter key.
				findEntityData.FindFilter.Add(enumFindEntity.OrderBy, orderByListNameAscending);
			}

			IEntity entity = entityManager.FindEntity(findEntityData);
			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;

			dropDownList.DataBind();

			if (fAddFirstBlankItem)
			{
				// The optional blank item carries the value "0" so that "no choice" can still be
				// parsed as an ID.
				ListItem defaultItem = new ListItem("", "0");
				dropDownList.Items.Insert(0, defaultItem);
			}
		}

	}
}
