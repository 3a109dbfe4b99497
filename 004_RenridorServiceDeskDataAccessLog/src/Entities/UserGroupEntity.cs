using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Membership of a user in a group (User_Group).
	/// </summary>
	public class UserGroupEntity : UserGroupDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UserGroupID per row in row order, not the user or group IDs.
			foreach(UserGroupDataSet.User_GroupRow row in this.User_Group.Rows)
			{
				IDs.Add(row.UserGroupID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserGroupEntity;
		}
		public DataTable GetTable()
		{
			return this.User_Group;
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
