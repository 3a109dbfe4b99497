using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Escalation time of a priority within a service level.
	/// </summary>
	public class ServiceLevelPriorityEscalationTimeEntity : ServiceLevelPriorityEscalationTimeDataSet, IEntity
	{
		/// <summary>
		/// Adds a row with every value given, including the ID and the display names of service
		/// level, priority and user to notify.
		/// </summary>
		public ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow AddServiceLevel_PriorityEscalationTimeRow(long ServiceLevelPriorityEscalationTimeID, long ServiceLevelID, string ServiceLevelName, long PriorityID, string PriorityName, long UserToNotifyID, string UserToNotifyName, short HourValue, short MinuteValue)
		{
			return this.ServiceLevel_PriorityEscalationTime.AddServiceLevel_PriorityEscalationTimeRow(ServiceLevelPriorityEscalationTimeID, ServiceLevelID, ServiceLevelName, PriorityID, PriorityName, UserToNotifyID, UserToNotifyName, HourValue, MinuteValue);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One ID per row, in row order; an empty table gives an empty list.
			foreach(ServiceLevelPriorityEscalationTimeDataSet.ServiceLevel_PriorityEscalationTimeRow row in this.ServiceLevel_PriorityEscalationTime.Rows)
			{
				IDs.Add(row.ServiceLevelPriorityEscalationTimeID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceLevelPriorityEscalationTimeEntity;
		}
		public DataTable GetTable()
		{
			return this.ServiceLevel_PriorityEscalationTime;
		}
		public long GetPrimaryKeyColumn()
		{
			// Always 0: the key is taken as the first column, the ID passed first when a row is
			// added.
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
