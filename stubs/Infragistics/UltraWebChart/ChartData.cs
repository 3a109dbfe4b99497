// Stand-in for the chart's data reading (vendored library, source not present): turns a DataTable (or a
// DataView or a DataSet's first table) into groups of bars. Written for the report page of 013.
namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// A group of bars: its label, and each bar's label and value.
	/// </summary>
	public class Series
	{
		public string Label;
		public string[] ItemLabels;
		public double[] Values;

		public Series(string label, int count)
		{
			Label = label;
			ItemLabels = new string[count];
			Values = new double[count];
		}
	}
}

namespace Infragistics.UltraChart.Data
{
	using System;
	using System.Collections;
	using System.Data;
	using Infragistics.UltraChart.Resources.Appearance;
	using ChartSeries = Infragistics.UltraChart.Data.Series.Series;

	/// <summary>
	/// The bound data. Of the included columns, the first that is not a number labels the rows and the
	/// numbers are the values. Each row is a group with one bar per number column; with rows and
	/// columns swapped, each number column is a group with one bar per row.
	/// </summary>
	public class ChartData
	{
		ArrayList series = new ArrayList();

		public ChartSeries[] Series
		{
			get { return (ChartSeries[])series.ToArray(typeof(ChartSeries)); }
		}

		public double MaxValue
		{
			get
			{
				double max = 0;
				foreach (ChartSeries s in series)
					foreach (double v in s.Values)
						max = Math.Max(max, v);
				return max;
			}
		}

		static bool isNumber(Type t)
		{
			return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
				|| t == typeof(decimal) || t == typeof(double) || t == typeof(float);
		}

		public static ChartData FromSource(object source, DataAppearance columns, bool swap)
		{
			ChartData data = new ChartData();
			if (source is DataSet && ((DataSet)source).Tables.Count > 0)
				source = ((DataSet)source).Tables[0];
			DataView view = source is DataTable ? ((DataTable)source).DefaultView : source as DataView;
			if (view == null)
				return data;
			DataColumnCollection cols = view.Table.Columns;
			int labelColumn = -1;
			ArrayList valueColumns = new ArrayList();
			for (int i = 0; i < cols.Count; i++)
			{
				if (!columns.IsColumnIncluded(i))
					continue;
				if (isNumber(cols[i].DataType))
					valueColumns.Add(i);
				else if (labelColumn < 0)
					labelColumn = i;
			}
			string[] rowLabels = new string[view.Count];
			for (int r = 0; r < view.Count; r++)
				rowLabels[r] = labelColumn < 0 ? (r + 1).ToString() : Convert.ToString(view[r][labelColumn]);
			if (!swap)
			{
				for (int r = 0; r < view.Count; r++)
				{
					ChartSeries s = new ChartSeries(rowLabels[r], valueColumns.Count);
					for (int c = 0; c < valueColumns.Count; c++)
					{
						s.ItemLabels[c] = cols[(int)valueColumns[c]].ColumnName;
						s.Values[c] = value(view[r][(int)valueColumns[c]]);
					}
					data.series.Add(s);
				}
			}
			else
			{
				foreach (int c in valueColumns)
				{
					ChartSeries s = new ChartSeries(cols[c].ColumnName, view.Count);
					for (int r = 0; r < view.Count; r++)
					{
						s.ItemLabels[r] = rowLabels[r];
						s.Values[r] = value(view[r][c]);
					}
					data.series.Add(s);
				}
			}
			return data;
		}

		static double value(object o)
		{
			return o == null || o is DBNull ? 0 : Convert.ToDouble(o);
		}
	}
}
