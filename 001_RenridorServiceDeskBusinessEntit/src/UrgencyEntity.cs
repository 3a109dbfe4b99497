using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident urgency.
	/// </summary>
	public class UrgencyEntity : UrgencyDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One UrgencyID per row, in row order; an empty table gives an empty list.
			foreach(UrgencyDataSet.UrgencyRow row in this.Urgency.Rows)
			{
				IDs.Add(row.UrgencyID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.UrgencyEntity;
		}
		public DataTable GetTable()
		{
			return this.Urgency;
		}
		public long GetPrimaryKeyColumn()
		{
			// The key is always reported as column 0, and urgency rows are never checked.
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
