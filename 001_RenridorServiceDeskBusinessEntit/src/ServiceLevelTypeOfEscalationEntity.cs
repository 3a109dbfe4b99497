using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Type of escalation of a service level.
	/// </summary>
	public class ServiceLevelTypeOfEscalationEntity : ServiceLevelTypeOfEscalationDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// IDs follow row order, one per row; duplicates are kept and an empty table gives an
			// empty list.
			foreach(ServiceLevelTypeOfEscalationDataSet.ServiceLevelTypeOfEscalationRow row in this.ServiceLevelTypeOfEscalation.Rows)
			{
				IDs.Add(row.ServiceLevelTypeOfEscalationID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceLevelTypeOfEscalationEntity;
		}
		public DataTable GetTable()
		{
			return this.ServiceLevelTypeOfEscalation;
		}
		public long GetPrimaryKeyColumn()
		{
			// Always 0: the key is taken to be the first column of the table.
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
