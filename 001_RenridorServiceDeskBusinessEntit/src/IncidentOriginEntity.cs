using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Incident origin.
	/// </summary>
	public class IncidentOriginEntity : IncidentOriginDataSet, IEntity
	{
		public IncidentOriginDataSet.IncidentOriginRow AddIncidentOriginRow(long IncidentOriginID, string IncidentOriginName, bool Active)
		{
			return this.IncidentOrigin.AddIncidentOriginRow(IncidentOriginID, IncidentOriginName, Active);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(IncidentOriginDataSet.IncidentOriginRow row in this.IncidentOrigin.Rows)
			{
				IDs.Add(row.IncidentOriginID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentOriginEntity;
		}
		public DataTable GetTable()
		{
			return this.IncidentOrigin;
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
		/// Every incident origin needs a name (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(IncidentOriginDataSet.IncidentOriginRow row in this.IncidentOrigin.Rows)
			{
				if(0 == row.IncidentOriginName.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.Common_Validate_Blank_Name));
				}
			}
			return validationInfo;
		}
	}
}
