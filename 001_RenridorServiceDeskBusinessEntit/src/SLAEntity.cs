using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Service level agreement. GetChildEntity hands out the live list of its business units.
	/// </summary>
	public class SLAEntity : SLADataSet, IEntity
	{
		/// <summary>
		/// GetChildEntity returns this exact list, so business units a caller adds belong to the
		/// entity from then on.
		/// </summary>
		private ArrayList _businessUnits = new ArrayList();

		/// <summary>
		/// All nine columns are passed through unchanged. Names sit beside their ids, so the caller
		/// supplies both.
		/// </summary>
		public SLADataSet.SLARow AddSLARow(long SLAID, string SLAName, long ServiceLevelID, string ServiceLevelName, long ServiceID, string ServiceName, long GroupID, string GroupName, string Description)
		{
			return this.SLA.AddSLARow(SLAID, SLAName, ServiceLevelID, ServiceLevelName, ServiceID, ServiceName, GroupID, GroupName, Description);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(SLADataSet.SLARow row in this.SLA.Rows)
			{
				IDs.Add(row.SLAID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.SLAEntity;
		}
		public DataTable GetTable()
		{
			return this.SLA;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit:
					return this._businessUnits;
			}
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
