using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Work order history entry.
	/// </summary>
	public class WorkOrderHistoryEntity : WorkOrderHistoryDataSet, IEntity
	{
		/// <summary>
		/// Only the work order is set; every other ID is 0, every text is blank and deadline,
		/// created and modified dates are DateTime.MinValue.
		/// </summary>
		public WorkOrderHistoryDataSet.WorkOrderHistoryRow AddWorkOrderHistoryRow(long WorkOrderID)
		{
			return this.WorkOrderHistory.AddWorkOrderHistoryRow(0, WorkOrderID, 0, "", "", 0, "", 0, "", DateTime.MinValue, 0, "", 0, "", 0, "", DateTime.MinValue, DateTime.MinValue, "", "");
		}

		/// <summary>
		/// Every column is taken as given in the table's column order, so a swap of two long or two
		/// string arguments still compiles.
		/// </summary>
		public WorkOrderHistoryDataSet.WorkOrderHistoryRow AddWorkOrderHistoryRow(long WorkOrderHistoryID, long WorkOrderID, long CreatedByUserID, string CreatedByName, string WorkOrderTitle, long WorkOrderStatusID, string WorkOrderStatusName, long PriorityID, string PriorityName, DateTime Deadline, long AssigeeGroupID, string GroupName, long AssigneeID, string AssigneeName, long IncidentID, string IncidentTitle, DateTime CreatedOn, DateTime ModifiedOn, string Description, string Note)
		{
			return this.WorkOrderHistory.AddWorkOrderHistoryRow(WorkOrderHistoryID, WorkOrderID, CreatedByUserID, CreatedByName, WorkOrderTitle, WorkOrderStatusID, WorkOrderStatusName, PriorityID, PriorityName, Deadline, AssigeeGroupID, GroupName, AssigneeID, AssigneeName, IncidentID, IncidentTitle, CreatedOn, ModifiedOn, Description, Note);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One history ID per row, in row order.
			foreach(WorkOrderHistoryDataSet.WorkOrderHistoryRow row in this.WorkOrderHistory.Rows)
			{
				IDs.Add(row.WorkOrderHistoryID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.WorkOrderHistoryEntity;
		}
		public DataTable GetTable()
		{
			return this.WorkOrderHistory;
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
