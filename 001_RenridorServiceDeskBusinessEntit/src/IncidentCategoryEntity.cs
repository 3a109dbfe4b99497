using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident category.
	/// </summary>
	public class IncidentCategoryEntity : IncidentCategoryDataSet, IEntity
	{
		public IncidentCategoryDataSet.IncidentCategoryRow AddIncidentCategoryRow(long IncidentCategoryID, string IncidentCategoryName, bool Active)
		{
			return this.IncidentCategory.AddIncidentCategoryRow(IncidentCategoryID, IncidentCategoryName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentCategoryDataSet.IncidentCategoryRow row in this.IncidentCategory.Rows)
			{
				IDs.Add(row.IncidentCategoryID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentCategoryEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentCategory;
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
		/// <summary>
		/// Every incident category needs a name (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(IncidentCategoryDataSet.IncidentCategoryRow row in this.IncidentCategory.Rows)
			{
				if(0 == row.IncidentCategoryName.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.Common_Validate_Blank_Name));
				}
			}
			return validationInfo;
		}
	}
}
