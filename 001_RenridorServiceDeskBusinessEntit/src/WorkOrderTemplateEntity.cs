using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Work order template.
	/// </summary>
	public class WorkOrderTemplateEntity : WorkOrderTemplateDataSet, IEntity
	{
		/// <summary>
		/// Only the name is set; ID 0, blank title, names and description, zero status, priority,
		/// group and assignee, and DateTime.MinValue as created date.
		/// </summary>
		public WorkOrderTemplateDataSet.WorkOrderTemplateRow AddWorkOrderTemplateRow(string WorkOrderTemplateName)
		{
			return this.WorkOrderTemplate.AddWorkOrderTemplateRow(0, WorkOrderTemplateName, "", 0, "", 0, "", 0, "", 0, "", "", DateTime.MinValue);
		}

		/// <summary>
		/// Sets the IDs but not their display names, which stay blank; created date is
		/// DateTime.MinValue.
		/// </summary>
		public WorkOrderTemplateDataSet.WorkOrderTemplateRow AddWorkOrderTemplateRow(long WorkOrderTemplateID, string WorkOrderTemplateName, string WorkOrderTitle, long WorkOrderStatusID, long PriorityID, long AssigeeGroupID, long AssigneeID, string Description)
		{
			return this.WorkOrderTemplate.AddWorkOrderTemplateRow(WorkOrderTemplateID, WorkOrderTemplateName, WorkOrderTitle, WorkOrderStatusID, "", PriorityID, "", AssigeeGroupID, "", AssigneeID, "", Description, DateTime.MinValue);
		}

		/// <summary>
		/// Every column as given, in table order.
		/// </summary>
		public WorkOrderTemplateDataSet.WorkOrderTemplateRow AddWorkOrderTemplateRow(long WorkOrderTemplateID, string WorkOrderTemplateName, string WorkOrderTitle, long WorkOrderStatusID, string WorkOrderStatusName, long PriorityID, string PriorityName, long AssigeeGroupID, string GroupName, long AssigneeID, string AssigneeName, string Description, DateTime CreatedOn)
		{
			return this.WorkOrderTemplate.AddWorkOrderTemplateRow(WorkOrderTemplateID, WorkOrderTemplateName, WorkOrderTitle, WorkOrderStatusID, WorkOrderStatusName, PriorityID, PriorityName, AssigeeGroupID, GroupName, AssigneeID, AssigneeName, Description, CreatedOn);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One WorkOrderTemplateID per row, in row order.
			foreach(WorkOrderTemplateDataSet.WorkOrderTemplateRow row in this.WorkOrderTemplate.Rows)
			{
				IDs.Add(row.WorkOrderTemplateID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.WorkOrderTemplateEntity;
		}
		public DataTable GetTable()
		{
			return this.WorkOrderTemplate;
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
		/// Every work order template needs a name (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(WorkOrderTemplateDataSet.WorkOrderTemplateRow row in this.WorkOrderTemplate.Rows)
			{
				// One message per blank row, so two blank names add the same message twice; an
				// empty table adds none.
				if(0 == row.WorkOrderTemplateName.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.Common_Validate_Blank_Name));
				}
			}
			return validationInfo;
		}
	}
}
