// Example: draws a chart of a DataTable to a PNG file with the UltraChart stand-in, set up as 013's
// report page sets it up (label column 1 and quantity column 2, value labels "<DATA_VALUE:#>").
// Build and run: see stubs/Infragistics/Example/run.
using System;
using System.Data;
using System.Drawing.Imaging;
using Infragistics.WebUI.UltraWebChart;
using Infragistics.UltraChart.Shared.Styles;

class ChartExample
{
	static void Main(string[] args)
	{
		DataTable table = new DataTable("ReportContainer");
		table.Columns.Add("ID", typeof(long));
		table.Columns.Add("Label", typeof(string));
		table.Columns.Add("Quantity", typeof(long));
		table.Columns.Add("Percentage", typeof(int));
		string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" };
		long[] counts = { 4, 7, 2, 9, 5 };
		for (int i = 0; i < days.Length; i++)
			table.Rows.Add(new object[] { (long)i, days[i], counts[i], 0 });

		UltraChart chart = new UltraChart();
		chart.Axis.Y.Labels.ItemFormat = AxisItemLabelFormat.General;
		chart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:#0>";
		chart.Axis.Y.TickmarkInterval = 1;
		chart.Data.DataSource = table;
		chart.Data.IncludeColumn(0, false);
		chart.Data.IncludeColumn(3, false);
		chart.Data.SwapRowsAndColumns = args.Length > 1;
		chart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
		chart.Data.DataBind();

		string file = args.Length > 0 ? args[0] : "chart.png";
		chart.RenderChart().Save(file, ImageFormat.Png);
		Console.WriteLine("wrote " + file);
	}
}
