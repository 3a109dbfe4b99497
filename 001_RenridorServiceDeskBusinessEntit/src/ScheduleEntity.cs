using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Scheduled command: what the scheduler runs, on which entity, and when.
	/// </summary>
	public class ScheduleEntity : ScheduleDataSet, IEntity
	{
		/// <summary>
		/// Commands the scheduler runs (ScheduleCommand ids).
		/// </summary>
		public enum ScheduleCommandEnum
		{
			/// <summary>
			/// The number must match the ScheduleCommand id it stands for.
			/// </summary>
			RunDaemon = 1
		}

		/// <summary>
		/// Kinds of scheduled entries (ScheduleEntityType ids).
		/// </summary>
		public enum ScheduleEntityTypeEnum
		{
			/// <summary>
			/// Must match the ScheduleEntityType id. ScheduleEntityID then names a row of that
			/// kind.
			/// </summary>
			Change = 1
		}

		/// <summary>
		/// The schedule id is 0 and both names are empty. Only ids and dates come from the caller,
		/// and CreatedOn has no default.
		/// </summary>
		public ScheduleDataSet.ScheduleRow AddScheduleRow(long ScheduleCommandID, long ScheduleEntityTypeID, long ScheduleEntityID, DateTime ScheduledOn, DateTime CreatedOn)
		{
			return this.Schedule.AddScheduleRow(0, ScheduleCommandID, "", ScheduleEntityTypeID, "", ScheduleEntityID, ScheduledOn, CreatedOn);
		}

		public ScheduleDataSet.ScheduleRow AddScheduleRow(long ScheduleID, long ScheduleCommandID, string ScheduleCommandName, long ScheduleEntityTypeID, string ScheduleEntityTypeName, long ScheduleEntityID, DateTime ScheduledOn, DateTime CreatedOn)
		{
			return this.Schedule.AddScheduleRow(ScheduleID, ScheduleCommandID, ScheduleCommandName, ScheduleEntityTypeID, ScheduleEntityTypeName, ScheduleEntityID, ScheduledOn, CreatedOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ScheduleDataSet.ScheduleRow row in this.Schedule.Rows)
			{
				IDs.Add(row.ScheduleID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ScheduleEntity;
		}
		public DataTable GetTable()
		{
			return this.Schedule;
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
