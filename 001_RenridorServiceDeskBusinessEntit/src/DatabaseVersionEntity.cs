using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Installed database version.
	/// </summary>
	public class DatabaseVersionEntity : DatabaseVersionDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(DatabaseVersionDataSet.DatabaseVersionRow row in this.DatabaseVersion.Rows)
			{
				IDs.Add(row.DatabaseVersionID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.DatabaseVersionEntity;
		}
		public DataTable GetTable()
		{
			return this.DatabaseVersion;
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
