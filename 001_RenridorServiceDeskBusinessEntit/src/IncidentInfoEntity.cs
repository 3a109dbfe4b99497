using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident info entity: the columns an incident list shows.
	/// </summary>
	public class IncidentInfoEntity : IncidentInfoDataSet, IInfoEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentInfoDataSet.IncidentInfoRow row in this.IncidentInfo.Rows)
			{
				IDs.Add(row.IncidentID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentInfoEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentInfo;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
