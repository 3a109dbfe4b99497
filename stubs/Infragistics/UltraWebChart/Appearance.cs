// Stand-in for the chart's axis and data settings (vendored library, source not present): the members 013's
// report page sets on UltraChart.Axis and UltraChart.Data, written from those calls.
namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Shared.Styles;

	/// <summary>
	/// The format strings of an axis's labels. Keywords in angle brackets are replaced: ITEM_LABEL (a
	/// bar's label), SERIES_LABEL (a group's label) and DATA_VALUE (a value, optionally with a .NET
	/// number format after a colon, as in &lt;DATA_VALUE:#&gt;).
	/// </summary>
	public class AxisLabelAppearance : ChartAppearance
	{
		AxisItemLabelFormat itemFormat = AxisItemLabelFormat.General;
		string itemFormatString;
		string seriesFormatString;

		public AxisLabelAppearance(string itemFormatString, string seriesFormatString)
		{
			this.itemFormatString = itemFormatString;
			this.seriesFormatString = seriesFormatString;
		}

		public AxisItemLabelFormat ItemFormat
		{
			get { return itemFormat; }
			set { itemFormat = value; }
		}

		public string ItemFormatString
		{
			get { return itemFormatString; }
			set { itemFormatString = value == null ? string.Empty : value; }
		}

		public string SeriesFormatString
		{
			get { return seriesFormatString; }
			set { seriesFormatString = value == null ? string.Empty : value; }
		}
	}

	/// <summary>
	/// One axis. The ticks of the value axis fall every TickmarkInterval data units (0 lets the chart
	/// choose); TickmarkStyle is kept as set.
	/// </summary>
	public class AxisItem : ChartAppearance
	{
		AxisLabelAppearance labels;
		AxisTickStyle tickmarkStyle = AxisTickStyle.Percentage;
		double tickmarkInterval;

		public AxisItem(AxisLabelAppearance labels)
		{
			this.labels = labels;
		}

		public AxisLabelAppearance Labels
		{
			get { return labels; }
		}

		public AxisTickStyle TickmarkStyle
		{
			get { return tickmarkStyle; }
			set { tickmarkStyle = value; }
		}

		public double TickmarkInterval
		{
			get { return tickmarkInterval; }
			set { tickmarkInterval = value; }
		}
	}

	/// <summary>
	/// The category axis X (bars and groups) and the value axis Y.
	/// </summary>
	public class AxisAppearance : ChartAppearance
	{
		AxisItem x = new AxisItem(new AxisLabelAppearance("", "<SERIES_LABEL>"));
		AxisItem y = new AxisItem(new AxisLabelAppearance("<DATA_VALUE>", ""));

		public AxisItem X
		{
			get { return x; }
		}

		public AxisItem Y
		{
			get { return y; }
		}
	}

	/// <summary>
	/// The data source of the chart and which of its columns are drawn. DataBind reads the source.
	/// </summary>
	public class DataAppearance : ChartAppearance
	{
		object dataSource;
		Hashtable excludedColumns = new Hashtable();
		bool swapRowsAndColumns;
		ChartData data;

		public object DataSource
		{
			get { return dataSource; }
			set { dataSource = value; }
		}

		public bool SwapRowsAndColumns
		{
			get { return swapRowsAndColumns; }
			set { swapRowsAndColumns = value; }
		}

		[Browsable(false)]
		public ChartData BoundData
		{
			get { return data; }
		}

		public void IncludeColumn(int column, bool include)
		{
			if (include)
				excludedColumns.Remove(column);
			else
				excludedColumns[column] = true;
		}

		public bool IsColumnIncluded(int column)
		{
			return !excludedColumns.ContainsKey(column);
		}

		public void DataBind()
		{
			data = ChartData.FromSource(dataSource, this, swapRowsAndColumns);
		}
	}
}
