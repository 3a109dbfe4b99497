using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Country or region.
	/// </summary>
	public class CountryRegionEntity : CountryRegionDataSet, IEntity
	{
		public CountryRegionDataSet.CountryRegionRow AddCountryRegionRow(long CountryRegionID, string CountryRegionName)
		{
			return this.CountryRegion.AddCountryRegionRow(CountryRegionID, CountryRegionName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(CountryRegionDataSet.CountryRegionRow row in this.CountryRegion.Rows)
			{
				IDs.Add(row.CountryRegionID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.CountryRegionEntity;
		}
		public DataTable GetTable()
		{
			return this.CountryRegion;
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
