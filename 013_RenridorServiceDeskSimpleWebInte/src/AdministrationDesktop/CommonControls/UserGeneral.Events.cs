namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	using System;
	using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
	using Renridor.ServiceDesk.BusinessEntities;
	using JaltaZo;

	public partial class UserGeneral
	{
		/// <summary>
		/// First request: captions, the language and country lists, the business unit finder and
		/// the edited user. Every request: a password typed for a new user, or one set through
		/// the change-password field, becomes the password SaveData stores.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			PopupBase popupBase = this.Page as PopupBase;
			if (!IsPostBack)
			{
				FirstNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_FirstNameLabel_Text);
				LastNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_LastNameLabel_Text);
				UserDescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_UserDescriptionLabel_Text);
				TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_TitleLabel_Text);
				EmailLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_EmailLabel_Text);
				MainPhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_MainPhoneLabel_Text);
				HomePhoneLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_HomePhoneLabel_Text);
				WebPageLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_WebPageLabel_Text);
				UserNameLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_UserNameLabel_Text);
				PasswordLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_PasswordLabel_Text);
				SreetLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_StreetLabel_Text);
				CityLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_CityLabel_Text);
				TelephoneMobileLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_MobilePhoneLabel_Text);
				StateProvinceLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_StateLabel_Text);
				TelephonePageLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_PagerLabel_Text);
				ZIPPostalCodeLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_ZIPLabel_Text);
				FaxLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_FaxLabel_Text);
				CountryLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_CountryLabel_Text);
				BusinessUnitLabel.Text = GetLanguageLabel(LanguageLabelEnum.BusinessUnitLabel);
				TelephonesLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_TelephonesLabel_Text);
				AddressLabel.Text = GetLanguageLabel(LanguageLabelEnum.UserGeneral_AddressLabel_Text);
				SendMailsLabel.Text = GetLanguageLabel(LanguageLabelEnum.UsersAndRoles_SendMails_Label);
				ActiveLabel.Text = GetLanguageLabel(LanguageLabelEnum.ActiveLabel);
				ServiceDeskAccountStatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.UsersAndRoles_ServiceDeskAccountStatus_Label);
				DefaultLanguageLabel.Text = GetLanguageLabel(LanguageLabelEnum.DefaultLanguage);

				// The lists are filled only on the first request; later requests use what the
				// controls kept.
				DropDownListHelper(DefaultLanguageDropdownList, EntityManagerEnum.LanguageEntityManager, null, "LanguageID", "LanguageName", true);
				DropDownListHelper(CountryRegionDropdownlist, EntityManagerEnum.CountryRegionEntityManager, null, "CountryRegionID", "CountryRegionName", true);

				// A registering user names his business unit in the text box; everyone else
				// picks one.
				bool bRegistering = (UserEditMode.RegisteringNewUser == EditMode);
				BusinessUnitTextBox.Visible = bRegistering;
				BusinessUnitFindSingleEntity.Visible = !bRegistering;
				BusinessUnitFindSingleEntity.SetEntityType(GeneralFindSingleEntity.DisplayTypeEnum.FindBusinessUnit, "../AdministrationDesktop/BusinessUnitEdit.aspx", !bRegistering, true);

				UserEntity userEntity = popupBase.PopupEntity as UserEntity;
				// A missing entity, or one without user rows, counts as a new user, so Active and
				// send-mails start checked.
				if (null != userEntity && 0 != userEntity.Users.Rows.Count)
				{
					Display(userEntity, true);
					Renridor.ServiceDesk.BusinessProcesses.IBusinessService businessService = Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService();
					System.Collections.ArrayList businessUnits = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
					// Only the first business unit in the list is shown, even if the user belongs
					// to more.
					if (0 != businessUnits.Count)
					{
						IEntityManager businessUnitManager = businessService.CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);
						System.Collections.ArrayList keys = new System.Collections.ArrayList();
						keys.Add(businessUnits[0]);
						BusinessUnitEntity businessUnit = (BusinessUnitEntity)businessUnitManager.FindEntity(keys);
						// If that unit is not found, the finder stays empty.
						if (0 != businessUnit.BusinessUnit.Rows.Count)
						{
							BusinessUnitFindSingleEntity.Text = businessUnit.BusinessUnit[0].BusinessUnitName;
							BusinessUnitFindSingleEntity.EntityID = businessUnit.BusinessUnit[0].BusinessUnitID;
						}
					}
				}
				else
				{
					ActiveCheckbox.Checked = true;
					SendMailsCheckBox.Checked = true;
				}
			}

			// This runs on every request. A value in the change-password field wins over the
			// password box, and the field is emptied once read, so the next postback does not take
			// the same value again.
			if (null != ChangePasswordINPUT && ChangePasswordINPUT.Value.Length > 0)
			{
				NewUserGeneratedPassword = ChangePasswordINPUT.Value;
				ChangePasswordINPUT.Value = string.Empty;
			}
			else if (0 == popupBase.PrimaryKey && PasswordTextBox.Text.Length > 0)
			{
				NewUserGeneratedPassword = PasswordTextBox.Text;
			}
		}
	}
}
