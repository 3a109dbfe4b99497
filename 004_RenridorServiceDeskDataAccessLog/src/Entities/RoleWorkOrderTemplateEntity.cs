using System;
using System.Collections;
using System.Data;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic.Entities
{
	/// <summary>
	/// Work order template a role may use (Role_WorkOrderTemplate).
	/// </summary>
	public class RoleWorkOrderTemplateEntity : RoleWorkOrderTemplateDataSet, IEntity
	{
		public RoleWorkOrderTemplateDataSet.Role_WorkOrderTemplateRow AddRole_WorkOrderTemplateRow(long RoleID, long WorkOrderTemplateID)
		{
			// Only role and work order template are given; the link ID is 0 and both names are
			// blank.
			return this.Role_WorkOrderTemplate.AddRole_WorkOrderTemplateRow(0, RoleID, "", WorkOrderTemplateID, "");
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One RoleWorkOrderTemplateID per row in row order; no rows gives an empty list.
			foreach(RoleWorkOrderTemplateDataSet.Role_WorkOrderTemplateRow row in this.Role_WorkOrderTemplate.Rows)
			{
				IDs.Add(row.RoleWorkOrderTemplateID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.RoleWorkOrderTemplateEntity;
		}
		public DataTable GetTable()
		{
			return this.Role_WorkOrderTemplate;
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
