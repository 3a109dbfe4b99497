using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Kind of user that a notification goes to.
	/// </summary>
	public class UserToNotifyEntity : UserToNotifyDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UserToNotifyID per row in row order; an empty table gives an empty list.
			foreach(UserToNotifyDataSet.UserToNotifyRow row in this.UserToNotify.Rows)
			{
				IDs.Add(row.UserToNotifyID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UserToNotifyEntity;
		}
		public DataTable GetTable()
		{
			return this.UserToNotify;
		}
		public long GetPrimaryKeyColumn()
		{
			// Always 0; the key is taken as the table's first column.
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
