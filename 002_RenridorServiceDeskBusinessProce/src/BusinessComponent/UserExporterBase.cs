/*
 * Base class for user import: it fills UserDataSet rows one column at a time and adds imported
 * users to a group and a role. Its protected members let a derived class start a row with
 * CreateNewRow, copy each source value in with AddColumnData, and record rejected rows with
 * AddErrorMessage. Those messages are read back through GetLastError, and AssociateUsers adds the
 * collected user IDs as members. The column-name constants are the UsersRow column names that
 * AddColumnData matches against.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for UserExporter.
	/// </summary>
	public class UserExporterBase
	{
		protected const string _strUserNameColumn			= "UserName";
		protected const string _strPasswordColumn			= "Password";
		protected const string _strEmailColumn				= "Email";
		protected const string _strCompanyNameColumn		= "CompanyName";
		protected const string _strTitleColumn				= "Title";
		protected const string _strFirstNameColumn			= "FirstName";
		protected const string _strLastNameColumn			= "LastName";
		protected const string _strNotesColumn				= "Notes";
		protected const string _strTelephoneNumberColumn	= "TelephoneNumber";
		protected const string _strWebPageColumn			= "WebPage";
		protected const string _strStreetColumn				= "Street";
		protected const string _strCityColumn				= "City";
		protected const string _strStateProvinceColumn		= "StateProvince";
		protected const string _strPOBoxColumn				= "POBox";
		protected const string _strZIPPostalCodeColumn		= "ZIPPostalCode";
		protected const string _strCountryRegionNameColumn	= "CountryRegionName";
		protected const string _strCompanyIDColumn			= "CompanyID";
		protected const string _strCountryRegionIDColumn	= "CountryRegionID";

		protected DatabaseTranslationTable _databaseTranslationTable	= null;
		/// <summary>
		/// Messages pile up in this one instance for the life of the object, and GetLastError hands
		/// back this same instance.
		/// </summary>
		protected EntityErrorMessage _entityErrorMessage			= new EntityErrorMessage();


		public EntityErrorMessage GetLastError()
		{
			return _entityErrorMessage;
		}



		public UserExporterBase()
		{
		}

		protected void AddColumnData(UserDataSet.UsersRow usersRow, string strValue, string strToColumn)
		{
			// Column names are matched case-insensitively, so "password" also matches. Only the
			// hash of the value is stored, never the plain text.
			if(String.Compare(_strPasswordColumn, strToColumn, true) == 0)
			{
				string passwordHash = Authentication.CreatePasswordHash(strValue);
				usersRow[strToColumn] = passwordHash;
				return;
			}
			if (String.Compare(_strUserNameColumn, strToColumn, true) == 0)
			{
				usersRow[strToColumn] = strValue;
				string emailValue = usersRow[_strEmailColumn] as string;
				if (emailValue.Length == 0)
				{
					usersRow[_strEmailColumn] = strValue + "@noemail.noemail";
				}

				string firstNameValue = usersRow[_strFirstNameColumn] as string;
				if (firstNameValue.Length == 0)
				{
					usersRow[_strFirstNameColumn] = strValue;
				}

				string lastNameValue = usersRow[_strLastNameColumn] as string;
				if (lastNameValue.Length == 0)
				{
					usersRow[_strLastNameColumn] = strValue;
				}

				return;
			}
			else
			{
				// Any other name is written as given, so it must match a column on UsersRow.
				usersRow[strToColumn] = strValue;
			}
		}


		/// <summary>
		/// Loads the group by ID, adds each user ID that is not already a member, and saves it,
		/// then does the same for the role. The duplicate check means running it again adds no
		/// repeats. The loops cast each item to long, so the list must hold long values.
		/// </summary>
		protected void AssociateUsers(ArrayList usersArrayList, long lGroupId, long lRoleId)
		{
			// GroupEntity
			IEntityManager groupEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.GroupEntityManager);
			ArrayList groupID = new ArrayList();
			groupID.Add(lGroupId);

			// GET THE GROUP BY ID
			GroupEntity groupAssociated = (GroupEntity)groupEntityManager.FindEntity(groupID);

			// UPDATE THE ASSOCIATION
			ArrayList associatedUsers = groupAssociated.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);
			foreach(long intID in usersArrayList)
			{
				if(!associatedUsers.Contains(intID))
				{
					associatedUsers.Add(intID);
				}
			}
			groupEntityManager.UpdateEntity(groupAssociated);


			// RoleEntity
			{
				IEntityManager roleEntityManager = BusinessService.Get().CreateEntityManager(EntityManagerEnum.RoleEntityManager);
				ArrayList roleID = new ArrayList();
				roleID.Add(lRoleId);

				// GET THE ROLE BY ID
				RoleEntity roleAssociated = (RoleEntity)roleEntityManager.FindEntity(roleID);

				// UPDATE THE ASSOCIATION
				associatedUsers = roleAssociated.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
				foreach(long intID in usersArrayList)
				{
					if(!associatedUsers.Contains(intID))
					{
						associatedUsers.Add(intID);
					}
				}
				roleEntityManager.UpdateEntity(roleAssociated);
			}
		}

		protected UserDataSet.UsersRow CreateNewRow(UserEntity userEntity)
		{
			// NewUsersRow gives a row that is not yet in the table; the caller must add it.
			UserDataSet.UsersRow res = userEntity.Users.NewUsersRow();
			// New rows start active with the hash of a random password and a default email, to be
			// overwritten by imported columns.
			res.Password = Authentication.CreatePasswordHash(Guid.NewGuid().ToString("N"));
			res.Email = "email@server.com";
			res.Active = true;

			return res;
		}

		protected void AddErrorMessage(UserDataSet.UsersRow userRow)
		{
			// Builds a line such as "UserName: jdoe - John Doe".
			_entityErrorMessage.Messages.Add("UserName: " + userRow.UserName + " - " + userRow.FirstName + " " + userRow.LastName);
		}
	}
}
