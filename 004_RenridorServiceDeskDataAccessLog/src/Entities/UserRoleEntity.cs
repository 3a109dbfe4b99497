using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Membership of a user in a role (User_Role).
	/// </summary>
	public class UserRoleEntity : UserRoleDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// Returns the link IDs, one per row, not the user or role IDs.
			foreach(UserRoleDataSet.User_RoleRow row in this.User_Role.Rows)
			{
				IDs.Add(row.UserRoleID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserRoleEntity;
		}
		public DataTable GetTable()
		{
			return this.User_Role;
		}
		public long GetPrimaryKeyColumn()
		{
			// Always 0, the first column as key.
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
