/*
 * Wraps a typed work-order DataSet so it can be handled through the IEntity interface. Callers add
 * rows through either AddWorkOrderRow overload, then read row IDs, the table itself, child history
 * entities and validation results. The shorter overload leaves every display-name column empty, so
 * only the ID columns carry values. Validate walks every row and collects localized messages
 * instead of throwing. Child lookups match a single ChildEntityEnum value and return null for any
 * other.
 */
using System;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessEntities
{
	public class WorkOrderEntity : WorkOrderDataSet, IEntity 
	{
		//GENERATED CODE	

		private ArrayList _workOrderHistoryEntityArrayList = new ArrayList();
		/// <summary>
		/// Both child holders are created with the entity, so the history lookups below never
		/// return null for the matching enum value.
		/// </summary>
		private WorkOrderHistoryEntity _workOrderHistoryEntity = new WorkOrderHistoryEntity();

		//END OF GENERATED CODE

		public WorkOrderEntity()
		{
			
		}


		public WorkOrderDataSet.WorkOrderRow AddWorkOrderRow(long WorkOrderID, long CreatedByUserID, string CreatedByUser, string WorkOrderTitle, long WorkOrderStatusID, string WorkOrderStatusName, long PriorityID, string PriorityName, DateTime Deadline, long AssigeeGroupID, string GroupName, long AssigneeID, string AssigneeName, long IncidentID, string IncidentTitle, string Description, string Note, DateTime CreatedOn, DateTime ModifiedOn)
		{
			return this.WorkOrder.AddWorkOrderRow(WorkOrderID, CreatedByUserID, CreatedByUser, WorkOrderTitle, WorkOrderStatusID, WorkOrderStatusName, PriorityID, PriorityName, Deadline, AssigeeGroupID, GroupName, AssigneeID, AssigneeName, IncidentID, IncidentTitle, Description, Note, CreatedOn, ModifiedOn);
		
		}

		public WorkOrderDataSet.WorkOrderRow AddWorkOrderRow(long WorkOrderID, long CreatedByUserID,  string WorkOrderTitle, long WorkOrderStatusID, long PriorityID, DateTime Deadline, long AssigeeGroupID, long AssigneeID, long IncidentID, string Description, string Note, DateTime CreatedOn, DateTime ModifiedOn)
		{
			// Creator, status, priority, group, assignee and incident names are set to empty
			// strings; only their IDs are stored.
			return this.WorkOrder.AddWorkOrderRow(WorkOrderID, CreatedByUserID, "", WorkOrderTitle, WorkOrderStatusID, "", PriorityID, "", Deadline, AssigeeGroupID, "", AssigneeID, "", IncidentID, "", Description, Note, CreatedOn, ModifiedOn);

		}

		#region IEntity members

		public  ArrayList GetEntityID()
		{
			ArrayList returnArray = new ArrayList();
			// IDs are added boxed as long in row order; an empty table yields an empty list, not
			// null.
			foreach (WorkOrderDataSet.WorkOrderRow dr in this.WorkOrder.Rows)
			{
				returnArray.Add(dr.WorkOrderID);
			}
			return returnArray;
		}


		public enumEntity GetEntityType()
		{
			
			return enumEntity.WorkOrderEntity;
			
		}

		
		public System.Data.DataTable GetTable()
		{
			return this.WorkOrder;
		}

		public long GetPrimaryKeyColumn()
		{
			return (long)(0);
			
		}


		public ArrayList  GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			if (childEntityEnum == ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory)
				return _workOrderHistoryEntityArrayList;
			else
				return null;
		}

		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			if (childEntityEnum == ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory)
				return _workOrderHistoryEntity;
			else
				return null;
		}


		

		public ValidationInfo Validate()
		{
			ValidationInfo VI = new ValidationInfo();
			string strTemp;
			
			
			// Iterate over all the rows of the table
			foreach (WorkOrderDataSet.WorkOrderRow dr in this.WorkOrder.Rows)
			{
				
				//COLUMN: WorkOrderTitle
				// - Check for NOT NULL constraint for column - WorkOrderTitle
				if (dr.WorkOrderTitle.Trim().Length == 0)
				{
					// Each failing row adds its own message, so two blank titles give two
					// identical entries.
					strTemp = LanguageResourceManager.GetStringByID(LanguageLabelEnum.ERR_ALL_VAR_MUST_BE_FILLED);
					VI.ErrorMessages.Add(strTemp);
				}
				//COLUMN: WorkOrderTitle
				// - Check for LENGTH constraint for column - WorkOrderTitle
				if (dr.WorkOrderTitle.Length > 255)
				{
					strTemp = LanguageResourceManager.GetStringByID(LanguageLabelEnum.ERR_FIELD_MUST_BE_SHORTER);
					// The limit fills the message's format placeholder; a 300-character title
					// fails only this check, while a whitespace-only title fails only the
					// emptiness check.
					strTemp = string.Format(strTemp, 255);
					VI.ErrorMessages.Add(strTemp);
				}
				
			}


			// Only WorkOrderTitle is checked; an empty ErrorMessages list means every row passed
			// both checks.
			return VI;
		}




		#endregion //IEntity members




	}
}
