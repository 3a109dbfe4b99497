/*
 * Wraps a smaller user data set that holds only ID, names, email and password, and exposes the
 * same row listing as the full user entity. It reports the UserID of every row, its entity kind
 * and its Users table, but it does not validate: AssertValid does nothing and Validate returns
 * null.
 */
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Declares a user info entity.
	/// </summary>
	public class UserInfoEntity : UserInfoDataSet, IInfoEntity
	{
		public UserInfoDataSet.UsersRow AddUsersRow(long UserID, string FirstName, string LastName, string Name, string Email, string Password)
		{
			// The cast turns the table's returned row into the typed row class that callers use.
			return ((UserInfoDataSet.UsersRow)this.Users.AddUsersRow(UserID, FirstName, LastName, Name, Email, Password));
		}


		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// Add this entity's ID
			foreach(UserInfoDataSet.UsersRow Row in this.Users)
			{
				IDs.Add(Row.UserID);
			}

			return (IDs);
		}
		public enumEntity GetEntityType()
		{
			return (enumEntity.UserInfoEntity);
		}
		public System.Data.DataTable GetTable()
		{
			return (this.Users);
		}
		public long GetPrimaryKeyColumn()
		{
			return (0);
		}

		// IInfoEntity

		public void AssertValid()
		{
		}
		public ValidationInfo Validate()
		{
			// Returns null rather than an empty ValidationInfo, so callers must check for null
			// before reading ErrorMessages.
			return (null);
		}
	}
}
