using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Work order status.
	/// </summary>
	public class WorkOrderStatusEntity : WorkOrderStatusDataSet, IEntity
	{
		/// <summary>
		/// Adds a status with its own ID and name plus the ID and name of its status category, all
		/// as given.
		/// </summary>
		public WorkOrderStatusDataSet.WorkOrderStatusRow AddWorkOrderStatusRow(long WorkOrderStatusID, string WorkOrderStatusName, long StatusCategoryID, string IncidentStatusCategoryName)
		{
			return this.WorkOrderStatus.AddWorkOrderStatusRow(WorkOrderStatusID, WorkOrderStatusName, StatusCategoryID, IncidentStatusCategoryName);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			// One WorkOrderStatusID per row, in row order; no rows gives an empty list.
			foreach(WorkOrderStatusDataSet.WorkOrderStatusRow row in this.WorkOrderStatus.Rows)
			{
				IDs.Add(row.WorkOrderStatusID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.WorkOrderStatusEntity;
		}
		public DataTable GetTable()
		{
			return this.WorkOrderStatus;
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
