using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Stored preference of a user.
	/// </summary>
	public class UserPreferenceEntity : UserPreferenceDataSet, IEntity
	{
		/// <summary>
		/// Sets only user, preference type and value; ID 0, blank user and type names and
		/// DateTime.MinValue for both created and updated dates fill the rest.
		/// </summary>
		public UserPreferenceDataSet.UserPreferenceRow AddUserPreferenceRow(long UserID, long UserPreferenceTypeID, string UserPreferenceValue)
		{
			return this.UserPreference.AddUserPreferenceRow(0, UserID, "", UserPreferenceTypeID, "", UserPreferenceValue, DateTime.MinValue, DateTime.MinValue);
		}

		/// <summary>
		/// Takes every column as given, so callers choose the ID and both dates.
		/// </summary>
		public UserPreferenceDataSet.UserPreferenceRow AddUserPreferenceRow(long UserPreferenceID, long UserID, string Name, long UserPreferenceTypeID, string UserPreferenceTypeName, string UserPreferenceValue, DateTime CreatedOn, DateTime UpdatedOn)
		{
			return this.UserPreference.AddUserPreferenceRow(UserPreferenceID, UserID, Name, UserPreferenceTypeID, UserPreferenceTypeName, UserPreferenceValue, CreatedOn, UpdatedOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UserPreferenceID per row, in row order.
			foreach(UserPreferenceDataSet.UserPreferenceRow row in this.UserPreference.Rows)
			{
				IDs.Add(row.UserPreferenceID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserPreferenceEntity;
		}
		public DataTable GetTable()
		{
			return this.UserPreference;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
