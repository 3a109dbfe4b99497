using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Business unit covered by an SLA (SLA_BusinessUnit).
	/// </summary>
	public class SLABusinessUnitEntity : SLABusinessUnitDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One SLABusinessUnitID per row, in row order; duplicates are kept.
			foreach(SLABusinessUnitDataSet.SLA_BusinessUnitRow row in this.SLA_BusinessUnit.Rows)
			{
				IDs.Add(row.SLABusinessUnitID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.SLABusinessUnitEntity;
		}
		public DataTable GetTable()
		{
			return this.SLA_BusinessUnit;
		}
		public long GetPrimaryKeyColumn()
		{
			// Always 0: the key is reported as the first column.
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
