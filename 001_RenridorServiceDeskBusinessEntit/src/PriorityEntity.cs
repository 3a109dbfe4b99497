using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident priority.
	/// </summary>
	public class PriorityEntity : PriorityDataSet, IEntity
	{
		/// <summary>
		/// Priority rows have no wrapper here. Their ids come back boxed, in row order.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(PriorityDataSet.PriorityRow row in this.Priority.Rows)
			{
				IDs.Add(row.PriorityID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.PriorityEntity;
		}
		public DataTable GetTable()
		{
			return this.Priority;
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
