// Stand-in for the chart engine (vendored library, source not present): no engine is rebuilt, the bound
// data is drawn as a plain column chart with System.Drawing. Written for the calls of 013's report page.
namespace Infragistics.UltraChart.Core.Util
{
	using System;
	using System.Collections;
	using System.Globalization;
	using System.Text;
	using Infragistics.UltraChart.Resources;

	public sealed class LabelFormatter
	{
		private LabelFormatter()
		{
		}

		/// <summary>
		/// Replaces each &lt;KEY&gt; or &lt;KEY:format&gt; of the text by the context's value under KEY,
		/// numbers formatted with the format. An IRenderLabel under the key makes the text itself.
		/// Unknown keys are left as they are.
		/// </summary>
		public static string replaceKeywords(Hashtable context, string text)
		{
			if (text == null || text.IndexOf('<') < 0)
				return text;
			StringBuilder result = new StringBuilder();
			int pos = 0;
			while (pos < text.Length)
			{
				int start = text.IndexOf('<', pos);
				int end = start < 0 ? -1 : text.IndexOf('>', start);
				if (end < 0)
				{
					result.Append(text.Substring(pos));
					break;
				}
				result.Append(text.Substring(pos, start - pos));
				string key = text.Substring(start + 1, end - start - 1);
				string format = null;
				int colon = key.IndexOf(':');
				if (colon >= 0)
				{
					format = key.Substring(colon + 1);
					key = key.Substring(0, colon);
				}
				object value = context[key];
				if (value is IRenderLabel)
					result.Append(((IRenderLabel)value).ToString(context));
				else if (value is IFormattable && format != null)
					result.Append(((IFormattable)value).ToString(format, CultureInfo.CurrentCulture));
				else if (value != null)
					result.Append(value.ToString());
				else
					result.Append(text.Substring(start, end - start + 1));
				pos = end + 1;
			}
			return result.ToString();
		}
	}
}

namespace Infragistics.UltraChart.Base.Orthogonal
{
	using System;

	/// <summary>
	/// The value axis: from 0 up to the first tick at or above the largest value.
	/// </summary>
	public class AxisScale
	{
		public readonly double Interval;
		public readonly double Maximum;

		/// <summary>
		/// An interval of 0 or less is chosen to give about ten ticks (1, 2 or 5 times a power of ten).
		/// </summary>
		public AxisScale(double maxValue, double interval)
		{
			if (interval <= 0)
			{
				double step = Math.Max(maxValue, 1) / 10;
				double power = Math.Pow(10, Math.Floor(Math.Log10(step)));
				interval = step <= power ? power : step <= 2 * power ? 2 * power : step <= 5 * power ? 5 * power : 10 * power;
			}
			Interval = interval;
			Maximum = Math.Max(1, Math.Ceiling(maxValue / interval)) * interval;
		}
	}
}

namespace Infragistics.UltraChart.Core.Layers
{
	using System.Drawing;

	/// <summary>
	/// Draws one bar.
	/// </summary>
	public class ColumnLayer
	{
		static readonly Color[] colors = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.DarkCyan };

		public static Color ColorOf(int index)
		{
			return colors[index % colors.Length];
		}

		public static void DrawColumn(Graphics g, RectangleF bar, int index)
		{
			using (Brush brush = new SolidBrush(ColorOf(index)))
				g.FillRectangle(brush, bar);
			g.DrawRectangle(Pens.DimGray, bar.X, bar.Y, bar.Width, bar.Height);
		}
	}
}

namespace Infragistics.UltraChart.Render
{
	using System;
	using System.Collections;
	using System.Drawing;
	using Infragistics.UltraChart.Base.Orthogonal;
	using Infragistics.UltraChart.Core.Layers;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Resources.Appearance;
	using ChartSeries = Infragistics.UltraChart.Data.Series.Series;

	/// <summary>
	/// Draws the chart image: value axis with ticks and labels on the left, groups of bars with the
	/// bar labels (vertical) and group labels below.
	/// </summary>
	public sealed class ChartImageRender
	{
		private ChartImageRender()
		{
		}

		public static Bitmap Render(ChartData data, AxisAppearance axis, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				g.Clear(Color.White);
				ChartSeries[] series = data == null ? new ChartSeries[0] : data.Series;
				AxisScale scale = new AxisScale(data == null ? 0 : data.MaxValue, axis.Y.TickmarkInterval);
				Hashtable context = new Hashtable();

				// bar labels below the plot, drawn vertically: room for the longest
				float labelHeight = 0;
				int bars = 0;
				foreach (ChartSeries s in series)
				{
					for (int i = 0; i < s.Values.Length; i++)
					{
						string text = label(context, axis.X.Labels.ItemFormatString, s, i);
						if (text.Length > 0)
							labelHeight = Math.Max(labelHeight, g.MeasureString(text, font).Width + 4);
					}
					bars += s.Values.Length;
				}
				labelHeight = Math.Min(labelHeight, height / 3);
				float seriesHeight = axis.X.Labels.SeriesFormatString.Length > 0 ? font.Height + 4 : 0;
				RectangleF plot = new RectangleF(50, 10, width - 60, height - 20 - labelHeight - seriesHeight);
				if (plot.Width <= 0 || plot.Height <= 0)
					return bitmap;

				// value axis
				StringFormat right = new StringFormat();
				right.Alignment = StringAlignment.Far;
				right.LineAlignment = StringAlignment.Center;
				for (double v = 0; v <= scale.Maximum + scale.Interval / 2; v += scale.Interval)
				{
					float y = plot.Bottom - (float)(v / scale.Maximum) * plot.Height;
					g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
					context.Clear();
					context["DATA_VALUE"] = v;
					g.DrawString(LabelFormatter.replaceKeywords(context, axis.Y.Labels.ItemFormatString), font, Brushes.Black, new RectangleF(0, y - font.Height, plot.Left - 4, 2 * font.Height), right);
				}
				g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
				g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

				// bars: one slot per bar, half a slot between groups and at both ends
				float slot = plot.Width / (bars + series.Length * 0.5f + 0.5f);
				float x = plot.Left + slot / 2;
				StringFormat center = new StringFormat();
				center.Alignment = StringAlignment.Center;
				foreach (ChartSeries s in series)
				{
					float groupLeft = x;
					for (int i = 0; i < s.Values.Length; i++)
					{
						float h = (float)(Math.Max(0, s.Values[i]) / scale.Maximum) * plot.Height;
						ColumnLayer.DrawColumn(g, new RectangleF(x + slot * 0.1f, plot.Bottom - h, slot * 0.8f, h), i);
						string text = label(context, axis.X.Labels.ItemFormatString, s, i);
						if (text.Length > 0)
						{
							// turned a quarter to read downwards, centred under the bar
							g.TranslateTransform(x + slot / 2 + font.Height / 2, plot.Bottom + 2);
							g.RotateTransform(90);
							g.DrawString(text, font, Brushes.Black, new RectangleF(0, 0, labelHeight, slot));
							g.ResetTransform();
						}
						x += slot;
					}
					if (seriesHeight > 0)
					{
						context.Clear();
						context["SERIES_LABEL"] = s.Label;
						string text = LabelFormatter.replaceKeywords(context, axis.X.Labels.SeriesFormatString);
						g.DrawString(text, font, Brushes.Black, new RectangleF(groupLeft - slot / 4, plot.Bottom + labelHeight + 2, x - groupLeft + slot / 2, seriesHeight), center);
					}
					x += slot / 2;
				}
			}
			return bitmap;
		}

		static string label(Hashtable context, string format, ChartSeries s, int i)
		{
			if (format == null || format.Length == 0)
				return string.Empty;
			context.Clear();
			context["ITEM_LABEL"] = s.ItemLabels[i];
			context["SERIES_LABEL"] = s.Label;
			context["DATA_VALUE"] = s.Values[i];
			return LabelFormatter.replaceKeywords(context, format);
		}
	}
}
