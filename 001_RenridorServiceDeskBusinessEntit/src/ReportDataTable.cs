namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Layout of the Report table of ReportDataSet: column ordinals, column names and table name.
	/// </summary>
	public class ReportDataTable
	{
		public enum enumColumns
		{
			ReportID = 0,
			ReportName = 1,
			ReportGroupID = 2,
			ReportFile = 4,
			ReportOrder = 5
		}

		public static string[] ArrayColumnNames = new string[] {"ReportID", "ReportName", "ReportGroupID", "ReportGroupName", "ReportFile", "ReportOrder"};
		public static string DataTableName = "Report";
	}

	/// <summary>
	/// Layout of the ReportGroup table of ReportGroupDataSet.
	/// </summary>
	public class ReportGroupDataTable
	{
		public enum enumColumns
		{
			ReportGroupID = 0,
			ReportGroupName = 1,
			ReportGroupOrder = 2
		}

		public static string[] ArrayColumnNames = new string[] {"ReportGroupID", "ReportGroupName", "ReportGroupOrder"};
		public static string DataTableName = "ReportGroup";
	}
}
