using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Membership of a user in a business unit (User_BusinessUnit).
	/// </summary>
	public class UserBusinessUnitEntity : UserBusinessUnitDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UserBusinessUnitID per row, in row order; an empty table gives an empty list.
			foreach(UserBusinessUnitDataSet.User_BusinessUnitRow row in this.User_BusinessUnit.Rows)
			{
				IDs.Add(row.UserBusinessUnitID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserBusinessUnitEntity;
		}
		public DataTable GetTable()
		{
			return this.User_BusinessUnit;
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
			// Memberships are never checked; the result is always empty.
			return new ValidationInfo();
		}
	}
}
