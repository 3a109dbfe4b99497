using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident origin.
	/// </summary>
	public class IncidentOriginEntity : IncidentOriginDataSet, IEntity
	{
		public IncidentOriginDataSet.IncidentOriginRow AddIncidentOriginRow(long IncidentOriginID, string IncidentOriginName, bool Active)
		{
			return this.IncidentOrigin.AddIncidentOriginRow(IncidentOriginID, IncidentOriginName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentOriginDataSet.IncidentOriginRow row in this.IncidentOrigin.Rows)
			{
				IDs.Add(row.IncidentOriginID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentOriginEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentOrigin;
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
