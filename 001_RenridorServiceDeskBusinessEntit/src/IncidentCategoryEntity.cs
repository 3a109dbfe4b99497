using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident category.
	/// </summary>
	public class IncidentCategoryEntity : IncidentCategoryDataSet, IEntity
	{
		public IncidentCategoryDataSet.IncidentCategoryRow AddIncidentCategoryRow(long IncidentCategoryID, string IncidentCategoryName, bool Active)
		{
			return this.IncidentCategory.AddIncidentCategoryRow(IncidentCategoryID, IncidentCategoryName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentCategoryDataSet.IncidentCategoryRow row in this.IncidentCategory.Rows)
			{
				IDs.Add(row.IncidentCategoryID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentCategoryEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentCategory;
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
