using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Automation file entity: a file automation drop read into an incident.
	/// </summary>
	public class AutomationFileEntity : AutomationFileDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(AutomationFileDataSet.AutomationFileRow row in this.AutomationFile.Rows)
			{
				IDs.Add(row.AutomationFileID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.AutomationFileEntity;
		}
		public DataTable GetTable()
		{
			return this.AutomationFile;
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
