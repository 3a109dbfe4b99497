using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// User to notify for a notification rule of a service level.
	/// </summary>
	public class ServiceLevelNotificationRuleUserEntity : ServiceLevelNotificationRuleUserDataSet, IEntity
	{
		/// <summary>
		/// The table is named ServiceLevel_NotificationRule_UserToNotify, not after this class. Ids
		/// and names go in pairs, and all of them come from the caller.
		/// </summary>
		public ServiceLevelNotificationRuleUserDataSet.ServiceLevel_NotificationRule_UserToNotifyRow AddServiceLevel_NotificationRule_UserToNotifyRow(long ServiceLevelNotificationUserID, long NotificationRuleID, string NotificationRuleName, long ServiceLevelID, string ServiceLevelName, long UserToNotifyID, string UserToNotifyName)
		{
			return this.ServiceLevel_NotificationRule_UserToNotify.AddServiceLevel_NotificationRule_UserToNotifyRow(ServiceLevelNotificationUserID, NotificationRuleID, NotificationRuleName, ServiceLevelID, ServiceLevelName, UserToNotifyID, UserToNotifyName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// Ids come from ServiceLevelNotificationUserID, one per row, in row order.
			foreach(ServiceLevelNotificationRuleUserDataSet.ServiceLevel_NotificationRule_UserToNotifyRow row in this.ServiceLevel_NotificationRule_UserToNotify.Rows)
			{
				IDs.Add(row.ServiceLevelNotificationUserID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceLevelNotificationRuleUserEntity;
		}
		public DataTable GetTable()
		{
			return this.ServiceLevel_NotificationRule_UserToNotify;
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
		/// <summary>
		/// The rule, level and user are not checked. It always returns without messages.
		/// </summary>
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
