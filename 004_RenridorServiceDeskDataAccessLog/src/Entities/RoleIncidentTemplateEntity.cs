using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Incident template a role may use (Role_IncidentTemplate).
	/// </summary>
	public class RoleIncidentTemplateEntity : RoleIncidentTemplateDataSet, IEntity
	{
		/// <summary>
		/// Sets only role and incident template; ID 0 and blank role and template names fill the
		/// rest.
		/// </summary>
		public RoleIncidentTemplateDataSet.Role_IncidentTemplateRow AddRole_IncidentTemplateRow(long RoleID, long IncidentTemplateID)
		{
			return this.Role_IncidentTemplate.AddRole_IncidentTemplateRow(0, RoleID, "", IncidentTemplateID, "");
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One RoleIncidentTemplateID per row, in row order; an empty table gives an empty
			// list.
			foreach(RoleIncidentTemplateDataSet.Role_IncidentTemplateRow row in this.Role_IncidentTemplate.Rows)
			{
				IDs.Add(row.RoleIncidentTemplateID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.RoleIncidentTemplateEntity;
		}
		public DataTable GetTable()
		{
			return this.Role_IncidentTemplate;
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
