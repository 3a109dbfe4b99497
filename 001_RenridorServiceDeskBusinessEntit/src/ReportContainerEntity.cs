using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Result of a report: one row per label with its quantity and share.
	/// </summary>
	public class ReportContainerEntity : ReportContainerDataSet, IEntity
	{
		/// <summary>
		/// The data layer computes the quantity as a float; the column keeps whole numbers.
		/// </summary>
		public ReportContainerDataSet.ReportContainerRow AddReportContainerRow(long ReportContainerID, string ReportContainerName, float Quantity, float Percentage)
		{
			return this.ReportContainer.AddReportContainerRow(ReportContainerID, ReportContainerName, (long)Quantity, Percentage);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ReportContainerDataSet.ReportContainerRow row in this.ReportContainer.Rows)
			{
				IDs.Add(row.ReportContainerID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ReportContainerEntity;
		}
		public DataTable GetTable()
		{
			return this.ReportContainer;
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
