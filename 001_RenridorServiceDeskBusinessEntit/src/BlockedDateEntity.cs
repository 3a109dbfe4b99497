using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Blocked date of a service level (a day outside working time).
	/// </summary>
	public class BlockedDateEntity : BlockedDateDataSet, IEntity
	{
		public BlockedDateDataSet.BlockedDateRow AddBlockedDateRow(long BlockedDateID, long ServiceLevelID, DateTime BlockedDate)
		{
			return this.BlockedDate.AddBlockedDateRow(BlockedDateID, ServiceLevelID, BlockedDate);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(BlockedDateDataSet.BlockedDateRow row in this.BlockedDate.Rows)
			{
				IDs.Add(row.BlockedDateID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.BlockedDateEntity;
		}
		public DataTable GetTable()
		{
			return this.BlockedDate;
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
