using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Notification rule (the event that sends a notification).
	/// </summary>
	public class NotificationRuleEntity : NotificationRuleDataSet, IEntity
	{
		/// <summary>
		/// Rows are added through the NotificationRule table directly. This returns their ids as
		/// boxed longs in row order, and an empty list for an empty table.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(NotificationRuleDataSet.NotificationRuleRow row in this.NotificationRule.Rows)
			{
				IDs.Add(row.NotificationRuleID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.NotificationRuleEntity;
		}
		public DataTable GetTable()
		{
			return this.NotificationRule;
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
