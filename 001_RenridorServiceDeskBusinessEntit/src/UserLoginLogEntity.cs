using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Log-in record of a user.
	/// </summary>
	public class UserLoginLogEntity : UserLoginLogDataSet, IEntity
	{
		/// <summary>
		/// Only the user is set; ID 0, blank user, first, last and group names, group 0 and
		/// DateTime.MinValue as login date fill the other columns.
		/// </summary>
		public UserLoginLogDataSet.UserLoginLogRow AddUserLoginLogRow(long UserID)
		{
			return this.UserLoginLog.AddUserLoginLogRow(0, UserID, "", "", "", 0, "", DateTime.MinValue);
		}

		public UserLoginLogDataSet.UserLoginLogRow AddUserLoginLogRow(long UserLoginLogID, long UserID, string UserName, string FirstName, string LastName, long GroupID, string GroupName, DateTime LoginDate)
		{
			return this.UserLoginLog.AddUserLoginLogRow(UserLoginLogID, UserID, UserName, FirstName, LastName, GroupID, GroupName, LoginDate);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UserLoginLogID per row, in row order.
			foreach(UserLoginLogDataSet.UserLoginLogRow row in this.UserLoginLog.Rows)
			{
				IDs.Add(row.UserLoginLogID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserLoginLogEntity;
		}
		public DataTable GetTable()
		{
			return this.UserLoginLog;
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
			// Nothing is checked; the result is always empty.
			return new ValidationInfo();
		}
	}
}
