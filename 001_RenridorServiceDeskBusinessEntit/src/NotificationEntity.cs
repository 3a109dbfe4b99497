using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// E-mail notification text.
	/// </summary>
	public class NotificationEntity : NotificationDataSet, IEntity
	{
		/// <summary>
		/// There is no Add wrapper here; rows go straight into the Notification table. Their ids
		/// come back boxed, in row order.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(NotificationDataSet.NotificationRow row in this.Notification.Rows)
			{
				IDs.Add(row.NotificationID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.NotificationEntity;
		}
		public DataTable GetTable()
		{
			return this.Notification;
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
