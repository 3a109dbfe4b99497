using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident status.
	/// </summary>
	public class IncidentStatusEntity : IncidentStatusDataSet, IEntity
	{
		public IncidentStatusDataSet.IncidentStatusRow AddIncidentStatusRow(long IncidentStatusID, string IncidentStatusName, long IncidentStatusCategoryID, string IncidentStatusCategoryName)
		{
			return this.IncidentStatus.AddIncidentStatusRow(IncidentStatusID, IncidentStatusName, IncidentStatusCategoryID, IncidentStatusCategoryName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentStatusDataSet.IncidentStatusRow row in this.IncidentStatus.Rows)
			{
				IDs.Add(row.IncidentStatusID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentStatusEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentStatus;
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
