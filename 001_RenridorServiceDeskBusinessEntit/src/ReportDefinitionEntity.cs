using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Report definition to publish: the report's name and its definition file. It has no table.
	/// </summary>
	public class ReportDefinitionEntity : IEntity
	{
		public string ReportName;
		public byte[] ReprotDefinition;

		public ArrayList GetEntityID()
		{
			return new ArrayList();
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ReportDefinitionEntity;
		}
		public DataTable GetTable()
		{
			return null;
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
