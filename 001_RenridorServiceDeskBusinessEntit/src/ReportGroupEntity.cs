using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Group of reports.
	/// </summary>
	public class ReportGroupEntity : ReportGroupDataSet, IEntity
	{
		/// <summary>
		/// Report groups have no Add wrapper. This gives the ids of whatever rows the table holds,
		/// in row order.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ReportGroupDataSet.ReportGroupRow row in this.ReportGroup.Rows)
			{
				IDs.Add(row.ReportGroupID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ReportGroupEntity;
		}
		public DataTable GetTable()
		{
			return this.ReportGroup;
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
