using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident status category.
	/// </summary>
	public class IncidentStatusCategoryEntity : IncidentStatusCategoryDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentStatusCategoryDataSet.IncidentStatusCategoryRow row in this.IncidentStatusCategory.Rows)
			{
				IDs.Add(row.IncidentStatusCategoryID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentStatusClassEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentStatusCategory;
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
