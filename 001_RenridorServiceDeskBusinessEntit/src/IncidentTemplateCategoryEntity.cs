using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident template category.
	/// </summary>
	public class IncidentTemplateCategoryEntity : IncidentTemplateCategoryDataSet, IEntity
	{
		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentTemplateCategoryDataSet.IncidentTemplateCategoryRow row in this.IncidentTemplateCategory.Rows)
			{
				IDs.Add(row.IncidentTemplateCategoryID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentTemplateCategoryEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentTemplateCategory;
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
