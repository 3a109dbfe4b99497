using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Report of the reports desktop.
	/// </summary>
	public class ReportEntity : ReportDataSet, IEntity
	{
		/// <summary>
		/// ReportOrder is narrowed to short. In an unchecked build 40000 becomes -25536, so orders
		/// above 32767 wrap instead of failing.
		/// </summary>
		public ReportDataSet.ReportRow AddReportRow(long ReportID, string ReportName, long ReportGroupID, string ReportGroupName, string ReportFile, int ReportOrder)
		{
			return this.Report.AddReportRow(ReportID, ReportName, ReportGroupID, ReportGroupName, ReportFile, (short)ReportOrder);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ReportDataSet.ReportRow row in this.Report.Rows)
			{
				IDs.Add(row.ReportID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ReportEntity;
		}
		public DataTable GetTable()
		{
			return this.Report;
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
		/// Every report needs a name (one of spaces counts as empty).
		/// </summary>
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			foreach(ReportDataSet.ReportRow row in this.Report.Rows)
			{
				// Each blank name adds another copy of the same shared message.
				if(0 == row.ReportName.Trim().Length)
				{
					validationInfo.ErrorMessages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.Common_Validate_Blank_Name));
				}
			}
			return validationInfo;
		}
	}
}
