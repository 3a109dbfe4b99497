using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Business unit info entity: id and name only.
	/// </summary>
	public class BusinessUnitInfoEntity : BusinessUnitInfoDataSet, IInfoEntity
	{
		public BusinessUnitInfoDataSet.BusinessUnitRow AddBusinessUnitRow(long BusinessUnitID, string BusinessUnitName)
		{
			return this.BusinessUnit.AddBusinessUnitRow(BusinessUnitID, BusinessUnitName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(BusinessUnitInfoDataSet.BusinessUnitRow row in this.BusinessUnit.Rows)
			{
				IDs.Add(row.BusinessUnitID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.BusinessUnitInfoEntity;
		}
		public DataTable GetTable()
		{
			return this.BusinessUnit;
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
