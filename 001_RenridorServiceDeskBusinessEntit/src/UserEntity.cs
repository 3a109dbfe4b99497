/*
 * Adds user records to a typed user data set and checks them before they are used elsewhere. Three
 * AddUsersRow overloads write rows into the Users table, filling any column the caller does not
 * supply with an empty string, zero or false. The entity interface methods report the UserID of
 * every row, the entity kind and the backing table. They also hand out one of three child lists
 * chosen by relationship kind. Validate walks every row and collects localized error messages in a
 * single ValidationInfo, so a caller sees every problem at once rather than only the first.
 */
using System.Data;
using System.Collections;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	public class UserEntity : UserDataSet, IEntity
	{
		/// <summary>
		/// Passes 0 for UserID, CountryRegionID and LanguageID, false for ReceiveEmails and an
		/// empty string for every other text column. Because Email is empty, a row added this way
		/// fails the email check in Validate until Email is set.
		/// </summary>
		public UserDataSet.UsersRow AddUsersRow(string UserName, string Password, bool Active)
		{
			return (this.Users.AddUsersRow(0, "", "", "", "", "", "", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "", Password, UserName, "", 0, "", "", false, Active));
		}
		/// <summary>
		/// Keeps name, email, region and credentials; every other column gets the same defaults as
		/// the shorter overload.
		/// </summary>
		public UserDataSet.UsersRow AddUsersRow(long UserID, string FirstName, string LastName, string Email, int CountryRegionID, string Password, string UserName, bool Active)
		{
			return (this.Users.AddUsersRow(UserID, FirstName, LastName, "", "", "", Email, "", "", "", "", "", "", CountryRegionID, "", "", "", "", "", "", "", "", "", Password, UserName, "", 0, "", "", false, Active));
		}
		/// <summary>
		/// Arguments go straight to the table's AddUsersRow in the same order, so this order must
		/// match the Users column order.
		/// </summary>
		public UserDataSet.UsersRow AddUsersRow(long UserID, string FirstName, string LastName, string Description, string TelephoneNumber, string Office, string Email, string WebPage, string Street, string POBox, string City, string StateProvince, string ZIPPostalCode, long CountryRegionID, string CountryRegionName, string TelephoneHome, string TelephonePage, string TelephoneMobile, string TelephoneFax, string Notes, string TelephoneIPPhone, string Title, string Department, string Password, string UserName, string GUID, long LanguageID, string LanguageName, string Name, bool ReceiveEmails, bool Active)
		{
			return (this.Users.AddUsersRow(UserID, FirstName, LastName, Description, TelephoneNumber, Office, Email, WebPage, Street, POBox, City, StateProvince, ZIPPostalCode, CountryRegionID, CountryRegionName, TelephoneHome, TelephonePage, TelephoneMobile, TelephoneFax, Notes, TelephoneIPPhone, Title, Department, Password, UserName, GUID, LanguageID, LanguageName, Name, ReceiveEmails, Active));
		}
        
		/// <summary>
		/// These three lists back GetChildEntity, one per relationship kind, and each entity
		/// instance has its own lists.
		/// </summary>
		ArrayList _roles = new ArrayList();
		ArrayList _groups = new ArrayList();
		ArrayList _businessUnits = new ArrayList();


		// IEntity

		public ArrayList GetEntityID()
		{
			// An empty Users table yields an empty list, not null; otherwise there is one entry
			// per row in row order.
			ArrayList IDs = new ArrayList();

			// Add this entity's ID
			foreach(UserDataSet.UsersRow Row in this.Users.Rows)
			{
				IDs.Add(Row.UserID);
			}

			return (IDs);
		}
		public enumEntity GetEntityType()
		{
			return (enumEntity.UserEntity);
		}
		public System.Data.DataTable GetTable()
		{
			return (this.Users);
		}
		public long GetPrimaryKeyColumn()
		{
			return (0);
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			// Returns the field's own list, not a copy, so changes a caller makes to it show up in
			// this entity; any other enum value falls through to null.
			switch(childEntityEnum)
			{
				case ChildEntityEnum.UserEntity_GroupEntity_Member:
					return (this._groups);
				case ChildEntityEnum.UserEntity_BusinessUnitEntity_Member:
					return (this._businessUnits);
				case ChildEntityEnum.UserEntity_RoleEntity_Member:
					return (this._roles);
			}

			return (null);
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			// Always null for every relationship kind.
			return (null);
		}
		public ValidationInfo Validate()
		{
			// Messages only accumulate here: nothing stops early, and a row that passes every
			// check adds nothing.
			ValidationInfo vi = new ValidationInfo();

			// Check
			foreach (UserDataSet.UsersRow objUsersRow in this.Users.Rows)
			{
				if (objUsersRow.FirstName.Length > 100)
				{
					// The localized text is used as a format string and gets the limit as its
					// first argument, so the message can state the maximum of 100.
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.FirstNameLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.LastName.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.LastNameLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				// These two cases exclude each other: an empty user name gets only the too-short
				// message, never the length message.
				if (objUsersRow.UserName.Length == 0)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.UserNameTooShortLabel);
					vi.ErrorMessages.Add(message);
				}
				else if (objUsersRow.UserName.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.UserNameLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				// A password exactly equal to this fixed string is rejected, and the length check
				// below is then skipped for that row.
				if (objUsersRow.Password == "DAA86147D90102B46804A49E717020B11B4C204C")
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.PasswordNotAllowedLabel);
					vi.ErrorMessages.Add(message);
				}
				else if (objUsersRow.Password.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.BAHIsPasswordLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.Description.Length > 1000)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.DescriptionLengthLabel);
					message = string.Format(message, 1000);
					vi.ErrorMessages.Add(message);
				}
				// One message covers all six telephone fields, so three bad numbers still add only
				// a single message.
				if (!(ValidationHelper.IsTelephoneString(objUsersRow.TelephoneNumber)) ||
					!(ValidationHelper.IsTelephoneString(objUsersRow.TelephoneFax)) ||
					!(ValidationHelper.IsTelephoneString(objUsersRow.TelephoneHome)) ||
					!(ValidationHelper.IsTelephoneString(objUsersRow.TelephoneIPPhone)) ||
					!(ValidationHelper.IsTelephoneString(objUsersRow.TelephoneMobile)) ||
					!(ValidationHelper.IsTelephoneString(objUsersRow.TelephonePage)))
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.InvalidTelephoneCharactersLabel);
					vi.ErrorMessages.Add(message);
				}
				// As above, the message is added once however many of the six fields exceed 100
				// characters.
				if ((objUsersRow.TelephoneNumber.Length > 100) ||
					(objUsersRow.TelephoneFax.Length > 100) ||
					(objUsersRow.TelephoneHome.Length > 100) ||
					(objUsersRow.TelephoneIPPhone.Length > 100) ||
					(objUsersRow.TelephoneMobile.Length > 100) ||
					(objUsersRow.TelephonePage.Length > 100))
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.TelephoneLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.Office.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.OfficeLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				// When Email or WebPage exceeds 200 characters, only the length message is added
				// and the email format check is skipped. Otherwise an empty Email is reported as
				// invalid, just like a malformed one.
				if ((objUsersRow.Email.Length > 200) ||
					(objUsersRow.WebPage.Length > 200))
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.EmailLengthLabel);
					message = string.Format(message, 200);
					vi.ErrorMessages.Add(message);
				}
				else if(objUsersRow.Email.Length == 0 || !ValidationHelper.IsValidEmail(objUsersRow.Email))
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.InvalidEmailAddressLabel);
					vi.ErrorMessages.Add(message);
				}
				// Street and Notes allow 500 characters, while most other text fields stop at 100.
				if (objUsersRow.Street.Length > 500)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.AddressLengthLabel);
					message = string.Format(message, 500);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.POBox.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.POBoxLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.StateProvince.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.StateProvinceLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.ZIPPostalCode.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.ZIPZipCodeLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.City.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.CityLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.Notes.Length > 500)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.NotesLengthLabel);
					message = string.Format(message, 500);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.Title.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.TitleLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
				if (objUsersRow.Department.Length > 100)
				{
					string message = LanguageResourceManager.GetStringByID(LanguageLabelEnum.DepartmentLengthLabel);
					message = string.Format(message, 100);
					vi.ErrorMessages.Add(message);
				}
			}

			// The result is returned even with no messages, so callers should judge success by
			// ErrorMessages, not by whether the result is null.
			return (vi);
		}
	}
}
