using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Working hours of a service level on one week day.
	/// </summary>
	public class WorkingHourEntity : WorkingHourDataSet, IEntity
	{
		/// <summary>
		/// Week day, start and end times and Active are stored as given; nothing checks the day's
		/// range or that start precedes end.
		/// </summary>
		public WorkingHourDataSet.WorkingHourRow AddWorkingHourRow(long WorkingHourID, long ServiceLevelID, byte WeekDay, DateTime StartTime, DateTime EndTime, bool Active)
		{
			return this.WorkingHour.AddWorkingHourRow(WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One WorkingHourID per row, in row order.
			foreach(WorkingHourDataSet.WorkingHourRow row in this.WorkingHour.Rows)
			{
				IDs.Add(row.WorkingHourID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.WorkingHourEntity;
		}
		public DataTable GetTable()
		{
			return this.WorkingHour;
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
			// Working hour rows are never checked.
			return new ValidationInfo();
		}
	}
}
