using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Type of service.
	/// </summary>
	public class ServiceTypeEntity : ServiceTypeDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One ID per row in row order; no rows gives an empty list, not null.
			foreach(ServiceTypeDataSet.ServiceTypeRow row in this.ServiceType.Rows)
			{
				IDs.Add(row.ServiceTypeID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceTypeEntity;
		}
		public DataTable GetTable()
		{
			return this.ServiceType;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			// No child entities of any kind; callers get null for every enum value.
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
