using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Service level. GetChildEntity hands out the live id lists of its blocked dates, working hours, notification users and escalation times; GetFullChildEntity the entities that hold their rows.
	/// </summary>
	public class ServiceLevelEntity : ServiceLevelDataSet, IEntity
	{
		/// <summary>
		/// Each child kind has two holders: a list that GetChildEntity returns and an entity that
		/// GetFullChildEntity returns. Nothing in this class copies between them, so whoever fills
		/// one must keep the other in step.
		/// </summary>
		private ArrayList _blockedDates = new ArrayList();
		private BlockedDateEntity _blockedDatesEntity = new BlockedDateEntity();
		private ArrayList _workingHours = new ArrayList();
		private WorkingHourEntity _workingHoursEntity = new WorkingHourEntity();
		private ArrayList _notificationRuleUsers = new ArrayList();
		private ServiceLevelNotificationRuleUserEntity _notificationRuleUsersEntity = new ServiceLevelNotificationRuleUserEntity();
		private ArrayList _priorityEscalationTimes = new ArrayList();
		private ServiceLevelPriorityEscalationTimeEntity _priorityEscalationTimesEntity = new ServiceLevelPriorityEscalationTimeEntity();

		public ServiceLevelDataSet.ServiceLevelRow AddServiceLevelRow(long ServiceLevelID, string ServiceLevelName, bool ServiceLevelDefault, long ServiceLevelTypeOfEscalationID, string ServiceLevelTypeOfEscalationName, string Description)
		{
			return this.ServiceLevel.AddServiceLevelRow(ServiceLevelID, ServiceLevelName, ServiceLevelDefault, ServiceLevelTypeOfEscalationID, ServiceLevelTypeOfEscalationName, Description);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ServiceLevelDataSet.ServiceLevelRow row in this.ServiceLevel.Rows)
			{
				IDs.Add(row.ServiceLevelID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceLevelEntity;
		}
		public DataTable GetTable()
		{
			return this.ServiceLevel;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		/// <summary>
		/// The same list objects come back on every call, and callers change the service level's
		/// children through them.
		/// </summary>
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate:
					return this._blockedDates;
				case ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour:
					return this._workingHours;
				case ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser:
					return this._notificationRuleUsers;
				case ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime:
					return this._priorityEscalationTimes;
			}
			return null;
		}
		/// <summary>
		/// Covers the same four kinds as GetChildEntity. Any other kind gives null.
		/// </summary>
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate:
					return this._blockedDatesEntity;
				case ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour:
					return this._workingHoursEntity;
				case ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser:
					return this._notificationRuleUsersEntity;
				case ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime:
					return this._priorityEscalationTimesEntity;
			}
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
