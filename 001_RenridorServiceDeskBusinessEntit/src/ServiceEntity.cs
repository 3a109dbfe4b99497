using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Service. GetChildEntity hands out the live list of its SLAs.
	/// </summary>
	public class ServiceEntity : ServiceDataSet, IEntity
	{
		/// <summary>
		/// Live list: GetChildEntity returns it as is, so a caller's additions become the service's
		/// SLAs.
		/// </summary>
		private ArrayList _slas = new ArrayList();

		public ServiceDataSet.ServiceRow AddServiceRow(long ServiceID, string ServiceName, long ServiceTypeID, string ServiceTypeName, long ServiceManagerID, string ServiceManagerName, string Description, bool Active)
		{
			return this.Service.AddServiceRow(ServiceID, ServiceName, ServiceTypeID, ServiceTypeName, ServiceManagerID, ServiceManagerName, Description, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ServiceDataSet.ServiceRow row in this.Service.Rows)
			{
				IDs.Add(row.ServiceID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ServiceEntity;
		}
		public DataTable GetTable()
		{
			return this.Service;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.ServiceEntity_SLAEntity_SLA:
					return this._slas;
			}
			// Only the SLA kind has a list. Every other kind gives null.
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
