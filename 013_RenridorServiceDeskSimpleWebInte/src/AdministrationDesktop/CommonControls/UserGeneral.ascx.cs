/*
 * Edits a user's general details inside a popup page that must be a PopupBase, whose SaveData,
 * SaveCompleted and CopyGroupSettingsFromUser events this control subscribes to in OnInit. Display
 * copies a UserEntity into the form and sets which controls may be changed, based on the mode and
 * on the types of the logged-in user and the shown user. SaveData reads the form back into a new
 * UserEntity, keeps or replaces the stored password, links a business unit, and hands the entity
 * to the page through PopupEntity and SaveingPopupEntity. A generated password is held in
 * ViewState between postbacks and cleared once the page reports the save as complete.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.BusinessEntities;
	using Renridor.ServiceDesk.BusinessProcesses;
	using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
	using JaltaZo;
	
	public partial class UserGeneral : ControlBase
	{

	#region Enums...

		/// <summary>
		/// Selects how Display and SaveData behave: which password rules apply, whether Active is
		/// forced on, and whether a business unit is found or created for the user.
		/// </summary>
		public enum UserEditMode
		{
			Normal,
			RegisteringNewUser,
			EditingByServiceUser
		}

		private enum VievStateEnum
		{
			NewUserGeneratedPassword
		}

	#endregion

		/// <summary>
		/// Public so the hosting page can set it before events run; the default is Normal.
		/// </summary>
		public UserEditMode EditMode = UserEditMode.Normal;
		/// <summary>
		/// SaveData sets this to true only in Normal mode when a generated password passes
		/// validation.
		/// </summary>
		public bool SendPasswordEmail = false;
		/// <summary>
		/// SaveData sets this to false when the popup has a nonzero PrimaryKey and to true
		/// otherwise.
		/// </summary>
		private bool _createdNewUser = true;

		#region Web Form Designer generated code...
		override protected void OnInit(EventArgs e)
		{
			// The handlers are attached before base.OnInit, so they are in place before the page
			// raises its save or copy events.
			PopupBase popupBase = this.Page as PopupBase;
			popupBase.SaveCompleted += new PopupBaseSaveCompletedEventHandler(popupBase_SaveCompleted);
			popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);
			popupBase.CopyGroupSettingsFromUser += new PopupBaseEventHandler(PopupBase_CopyGroupSettingsFromUser);
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// With bFillUserNameTextBox false, as on the copy-settings path, the user name box keeps
		/// its current text, so only the other fields are overwritten.
		/// </summary>
		private void Display(UserEntity userEntity, bool bFillUserNameTextBox)	
		{
			PopupBase popupBase = this.Page as PopupBase;

			// The user name is shown and locked only for an existing record, one with a nonzero
			// PrimaryKey, so a new user can still type a name.
			if (0 != popupBase.PrimaryKey)
			{				
				if (bFillUserNameTextBox)
				{
					this.UserNameTextBox.Text = userEntity.Users[0].UserName;
					this.UserNameTextBox.ReadOnly = true;
					this.UserNameTextBox.BackColor = Color.FromArgb(0XFFFBFB);
				}
			}
			this.FirstNameTextBox.Text = userEntity.Users[0].FirstName;
			this.LastNameTextBox.Text = userEntity.Users[0].LastName;
			this.TitleTextBox.Text = userEntity.Users[0].Title;

			//Communication
			this.EmailTextBox.Text = userEntity.Users[0].Email;
			this.HomePhoneTextBox.Text = userEntity.Users[0].TelephoneHome;
			this.WebPageTextBox.Text = userEntity.Users[0].WebPage;
			this.MainPhoneTextBox.Text = userEntity.Users[0].TelephoneNumber;
			this.TelephoneMobileTextBox.Text = userEntity.Users[0].TelephoneMobile;
			this.TelephonePageTextBox.Text = userEntity.Users[0].TelephonePage;
			this.FaxTextBox.Text = userEntity.Users[0].TelephoneFax;

			//Adress
			this.SreetTextBox.Text = userEntity.Users[0].Street;
			this.CityTextBox.Text = userEntity.Users[0].City;
			this.StateProvinceTextBox.Text = userEntity.Users[0].StateProvince;
			this.ZIPPostalCodeTextBox.Text = userEntity.Users[0].ZIPPostalCode;


			this.UserDescriptionTextBox.Text = userEntity.Users[0].Description;
			this.SendMailsCheckBox.Checked = userEntity.Users[0].ReceiveEmails;
			// A user being registered is shown as active whatever the entity holds.
			if (UserEditMode.RegisteringNewUser == this.EditMode)
			{
				this.ActiveCheckbox.Checked = true;
			}
			else
			{
				this.ActiveCheckbox.Checked = userEntity.Users[0].Active;
			}
			
			// The language is selected only if the dropdown has an item with that value; otherwise
			// the current selection stays.
			if (null != this.DefaultLanguageDropdownList.Items.FindByValue( userEntity.Users[0].LanguageID.ToString()))
			{
				this.DefaultLanguageDropdownList.SelectedValue = userEntity.Users[0].LanguageID.ToString();
			}

			//Permission
			Permissions permissions = new Permissions(userEntity);
			UserEntityEnum userEntityEnumUserFound = permissions.GetUserType();

			permissions = new Permissions(Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
			UserEntityEnum userEntityEnumLogedUser = permissions.GetUserType();
			// An administrator can always change Active. Support staff cannot change it for an
			// administrator account. Every other case leaves Enabled as the markup set it.
			if (UserEntityEnum.Administrator == userEntityEnumLogedUser)
			{
				this.ActiveCheckbox.Enabled = true;
			}
			else if (UserEntityEnum.Support == userEntityEnumLogedUser)
			{
				if (UserEntityEnum.Administrator == userEntityEnumUserFound)
				{
					this.ActiveCheckbox.Enabled = false;
				}
			}
           
			// A country ID of 0 means none was set, so the current selection is left as it is;
			// this matches the 0 that HelperForGetIDFormDropDownList returns for an empty choice.
			if (0 != userEntity.Users[0].CountryRegionID)
			{
				if (null != this.CountryRegionDropdownlist.Items.FindByValue( userEntity.Users[0].CountryRegionID.ToString()))
				{
					this.CountryRegionDropdownlist.SelectedValue = userEntity.Users[0].CountryRegionID.ToString();
				}
			}			
		}

		/// <summary>
		/// Stored in ViewState under the enum's name so it survives postbacks; an absent or
		/// non-string value reads as string.Empty, which SaveData treats as no new password.
		/// </summary>
		private string NewUserGeneratedPassword
		{
			get
			{
				object o = this.ViewState[VievStateEnum.NewUserGeneratedPassword.ToString()];
				if (o is string)
				{
					return o as string;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				this.ViewState[VievStateEnum.NewUserGeneratedPassword.ToString()] = value;
			}
		}

		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			this.SaveData();
		}

		
		/// <summary>
		/// Any result other than too short or too long counts as valid. On failure an error popup
		/// is queued through the page's client script manager, with the minimum or maximum length
		/// filled into the message.
		/// </summary>
		private bool VaildatePassword(string strPassword)
		{
			PopupBase popupBase = this.Page as PopupBase;
			PasswordValidationResult passwordValidationResult = BusinessProcesses.BusinessComponent.Authentication.ValidatePassword(strPassword);
			if (PasswordValidationResult.PasswordTooShort == passwordValidationResult)
			{
				string strJavaScript = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.ErrorHead), 
					string.Format(GetLanguageLabel(LanguageLabelEnum.UserGeneral_PasswordMessageVaildation), BusinessProcesses.BusinessComponent.Authentication.MinPasswordLength.ToString()), 
					Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.PopupTypeEnum.Standard);               
				popupBase.ClientScriptingManager.AddGlobalScriptCode(strJavaScript);
				return false;
			}
			else if (PasswordValidationResult.PasswordTooLong == passwordValidationResult)
			{
				string strJavaScript = Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.ErrorHead), 
					string.Format(GetLanguageLabel(LanguageLabelEnum.UserGeneral_PasswordMessageVaildation1), BusinessProcesses.BusinessComponent.Authentication.MaxPasswordLength.ToString()), 
					Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.MessagePopup.PopupTypeEnum.Standard);               
				popupBase.ClientScriptingManager.AddGlobalScriptCode(strJavaScript);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// A failed password check returns early, before PopupEntity is set, so the page gets
		/// nothing to save.
		/// </summary>
		private void SaveData()
		{
			PopupBase popupBase = this.Page as PopupBase;
			IEntityManager userEntityManager = BusinessFactory.CreateService().CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);

			//Recuperar o password original do utilizador
			string strPassword = string.Empty;
			// For an existing user, the stored password is loaded first so the saved row keeps it
			// unless a new generated password replaces it.
			if (0 != popupBase.PrimaryKey)
			{
				ArrayList primaryKeys = new ArrayList();
				primaryKeys.Add(popupBase.PrimaryKey);
				UserEntity userEntityUserFound = userEntityManager.FindEntity(primaryKeys) as UserEntity;
				strPassword = userEntityUserFound.Users[0].Password;
				this._createdNewUser = false;
			}
			else
			{
				this._createdNewUser = true;
			}

			// In every mode a non-empty generated password must pass VaildatePassword before it
			// replaces the stored one; only Normal mode also sets SendPasswordEmail.
			if (UserEditMode.EditingByServiceUser == this.EditMode )
			{
				//Chamar pelo Service Desk Manager, atravès da gestão das permissões na tab Pemissions
				if (string.Empty != this.NewUserGeneratedPassword)
				{
					if ( ! VaildatePassword(this.NewUserGeneratedPassword))
					{
						return;
					}
					strPassword = this.NewUserGeneratedPassword;
				}
			}
			
			else if (UserEditMode.Normal == this.EditMode)
			{
				//Criação do Utilizador
				if (string.Empty != this.NewUserGeneratedPassword)
				{
					if ( ! VaildatePassword(this.NewUserGeneratedPassword))
					{
						return;
					}
					strPassword = this.NewUserGeneratedPassword;
					this.SendPasswordEmail = true;
				}
			}
			else if (UserEditMode.RegisteringNewUser == this.EditMode)
			{
				//Chamar pelo formulário de registo
				if (string.Empty != this.NewUserGeneratedPassword)
				{
					if ( ! VaildatePassword(this.NewUserGeneratedPassword))
					{
						return;
					}
					strPassword = this.NewUserGeneratedPassword;
				}
			}

			long lLanguageID = HelperForGetIDFormDropDownList(this.DefaultLanguageDropdownList);

			// The row uses the popup's PrimaryKey, 0 for a new user, and trimmed form values.
			// Columns the form does not edit get string.Empty, and the dropdown IDs come from
			// HelperForGetIDFormDropDownList.
			UserEntity userEntity = userEntityManager.CreateEmptyEntity() as UserEntity;
			userEntity.AddUsersRow(popupBase.PrimaryKey,
				this.FirstNameTextBox.Text.Trim(),
				this.LastNameTextBox.Text.Trim(),				
				this.UserDescriptionTextBox.Text.Trim(),						 
				this.MainPhoneTextBox.Text.Trim(),		
				string.Empty,
				this.EmailTextBox.Text.Trim(),		
				this.WebPageTextBox.Text.Trim(),
				this.SreetTextBox.Text.Trim(),
				string.Empty,
				this.CityTextBox.Text.Trim(),
				this.StateProvinceTextBox.Text.Trim(),
				this.ZIPPostalCodeTextBox.Text.Trim(),
				HelperForGetIDFormDropDownList(this.CountryRegionDropdownlist),
				string.Empty,
				this.HomePhoneTextBox.Text.Trim(),	
				this.TelephonePageTextBox.Text.Trim(),	
				this.TelephoneMobileTextBox.Text.Trim(),					
				this.FaxTextBox.Text.Trim(),				
				string.Empty,
				string.Empty,
				this.TitleTextBox.Text.Trim(),				
				string.Empty,
				strPassword,
				this.UserNameTextBox.Text.Trim(),
				string.Empty,
				lLanguageID,
				string.Empty,
				string.Empty,
				this.SendMailsCheckBox.Checked,
				this.ActiveCheckbox.Checked);			

			//Parte que se refere à edição das unidades de negócio do Utilizador
			if (0 != this.BusinessUnitFindSingleEntity.EntityID)
			{
				// GetChildEntity returns the list of member business unit keys; adding to it links
				// the user to the chosen unit.
				ArrayList primaryKeysArray = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
				primaryKeysArray.Add(this.BusinessUnitFindSingleEntity.EntityID);
			}
			else if (UserEditMode.RegisteringNewUser == this.EditMode)
			{
				//Quando se esta a regista um Utilizador o Select associado ao Utilizador está invisível				
				IEntityManager businessUnitEntityManager = BusinessFactory.CreateService().CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.BusinessUnitEntityManager);
				// With no unit picked during registration, the business unit with key 1 is read.
				// Its name is the fallback when BusinessUnitTextBox is empty, so an empty box
				// links the user to a unit with that same name.
				ArrayList primaryKeysArray = new ArrayList();
				primaryKeysArray.Add((long) 1);
				BusinessUnitEntity businessUnitEntityMain = (BusinessUnitEntity) businessUnitEntityManager.FindEntity(primaryKeysArray);
                if (1 == businessUnitEntityMain.BusinessUnit.Rows.Count)
				{					
					//Esta parte do codigo verifica se existe unidades de negócio com o nome da que está a ser criada!
					string strBusinessUnitName = this.BusinessUnitTextBox.Text.Trim();
					if (0 == strBusinessUnitName.Length)
					{
						strBusinessUnitName = businessUnitEntityMain.BusinessUnit[0].BusinessUnitName;
					}
					BusinessUnitEntity businessUnitEntityFind1 = (BusinessUnitEntity) businessUnitEntityManager.CreateEmptyEntity();
					businessUnitEntityFind1.AddBusinessUnitRow(0, strBusinessUnitName,"","","","","","","","","","", 0,"", 0, "","",0,"", DateTime.MinValue, DateTime.MinValue, true);
					BusinessUnitEntity businessUnitEntityFind2 = (BusinessUnitEntity) businessUnitEntityManager.CreateEmptyEntity();
					businessUnitEntityFind2.AddBusinessUnitRow(0, "true","","","","","","","","","","", 0,"", 0, "","",0,"", DateTime.MinValue, DateTime.MinValue, true);
					// The search uses two template rows: the first carries the unit name and the
					// second has "true" in the same column. Exactly one match links the user to
					// that unit; zero or several lead to creating a new unit.
					BusinessUnitEntity businessUnitEntityFound = (BusinessUnitEntity) businessUnitEntityManager.FindEntity(new FindEntityData(businessUnitEntityFind1, businessUnitEntityFind2));
					if (1 == businessUnitEntityFound.BusinessUnit.Rows.Count)
					{
						primaryKeysArray = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
						primaryKeysArray.Add(businessUnitEntityFound.BusinessUnit[0].BusinessUnitID);
					}
					else
					{
						//Crio a unidade de negócio!
						BusinessUnitEntity businessUnitEntityCreate = (BusinessUnitEntity) businessUnitEntityManager.CreateEmptyEntity();
						// The new unit copies the user's web page, phones, email, address, country
						// and language, so it starts with the registering user's contact details.
						businessUnitEntityCreate.AddBusinessUnitRow(0,strBusinessUnitName,"",
							userEntity.Users[0].WebPage,
							userEntity.Users[0].TelephoneNumber,
							userEntity.Users[0].TelephoneMobile,
							userEntity.Users[0].TelephoneFax,
							userEntity.Users[0].Email,
							userEntity.Users[0].Street,
							userEntity.Users[0].City,
							userEntity.Users[0].StateProvince,
							userEntity.Users[0].ZIPPostalCode,
							userEntity.Users[0].CountryRegionID,
							userEntity.Users[0].CountryRegionName,							
							1,
							"", "", 
							userEntity.Users[0].LanguageID, "",
							DateTime.Now, DateTime.Now, true);
						ArrayList newEntityPrimaryKeysArray = businessUnitEntityManager.CreateEntity(businessUnitEntityCreate);							
						// The user is linked only if creation returned exactly one key; otherwise
						// the user is saved with no business unit.
						if (1 == newEntityPrimaryKeysArray.Count)
						{
							primaryKeysArray = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
							primaryKeysArray.Add(newEntityPrimaryKeysArray[0]);
						}
					}
				}
				this.BusinessUnitTextBox.Visible = true;
			}
			
			// Saving is handed off: the page persists PopupEntity once SaveingPopupEntity is set.
			popupBase.PopupEntity = userEntity;
			popupBase.SaveingPopupEntity = true;		
	}

		/// <summary>
		/// Binds dropDownList to the table of entities found. A null findEntityData becomes a pair
		/// of empty entities. An optional blank item with value "0" is put first, which
		/// HelperForGetIDFormDropDownList reads as 0.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList,
			Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum entityManagerEnum,
			FindEntityData findEntityData,
			string strID,
			string strName,
			bool fAddFirstBlankItem)
		{
			IBusinessService businessService = BusinessFactory.CreateService();		
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerEnum);

			if (null == findEntityData)
			{
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}
			

			IEntity entity = entityManager.FindEntity(findEntityData);
			dropDownList.DataSource = entity.GetTable();

			//select name
			dropDownList.DataTextField = strName;

			//select ID
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			if (fAddFirstBlankItem)
			{
				ListItem listItem = new ListItem("", "0");
				dropDownList.Items.Insert(0, listItem);
			}
		}

		/// <summary>
		/// Returns 0 for an empty list, an empty value, -1, or any exception while reading or
		/// converting. For example "42" gives 42, "-1" gives 0, and "abc" throws inside
		/// Convert.ToInt64 and is caught, giving 0.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if (0 == dropDownList.Items.Count)
				{
					return 0;
				}
				
				if ("" == dropDownList.SelectedItem.Value)
				{
					return 0;
				}

				long lDBID = Convert.ToInt64(dropDownList.SelectedItem.Value);
				if (-1 == lDBID)
				{
					return 0;
				}
				return lDBID;
			}
			catch
			{
				return 0;
			}
		}

		private void PopupBase_CopyGroupSettingsFromUser(object sender, EventArgs e)
		{			
			PopupBase popupBase = (PopupBase) this.Page;
			long lUserIdToCopyFrom = 0;
			
			// The source user is fetched only once; after that it is cached on the page as
			// ImportingFromEntity and reused on later calls.
			if (null == popupBase.ImportingFromEntity)
			{
				lUserIdToCopyFrom = GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindUser, this);
				if ( 0 != lUserIdToCopyFrom)
				{
					IBusinessService businessService = BusinessFactory.CreateService();
					IEntityManager userEntityManager = businessService.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.UserEntityManager);
					ArrayList primaryKeys = new ArrayList();
					primaryKeys.Add(lUserIdToCopyFrom);			
					popupBase.ImportingFromEntity = (UserEntity) userEntityManager.FindEntity(primaryKeys);
				}				
			}
			if (null != popupBase.ImportingFromEntity)
			{
				UserEntity userEntity = (UserEntity) popupBase.ImportingFromEntity;
				// Passing false keeps the user name of the record being edited while the other
				// fields are copied from the source user.
				this.Display(userEntity, false);
			}
		}

		private void popupBase_SaveCompleted(long lEntityID)
		{
			// Clearing the generated password after a completed save stops a later save from
			// validating and applying it again.
			this.NewUserGeneratedPassword = "";
		}
	}
}
