using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident closure classification.
	/// </summary>
	public class ClosureClassificationEntity : ClosureClassificationDataSet, IEntity
	{
		public ClosureClassificationDataSet.ClosureClassificationRow AddClosureClassificationRow(long ClosureClassificationID, string ClosureClassificationName, bool Active)
		{
			return this.ClosureClassification.AddClosureClassificationRow(ClosureClassificationID, ClosureClassificationName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ClosureClassificationDataSet.ClosureClassificationRow row in this.ClosureClassification.Rows)
			{
				IDs.Add(row.ClosureClassificationID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ClosureClassificationEntity;
		}
		public DataTable GetTable()
		{
			return this.ClosureClassification;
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
		/// Every closure classification needs a name (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(ClosureClassificationDataSet.ClosureClassificationRow row in this.ClosureClassification.Rows)
			{
				if(0 == row.ClosureClassificationName.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.Common_Validate_Blank_Name));
				}
			}
			return validationInfo;
		}
	}
}
