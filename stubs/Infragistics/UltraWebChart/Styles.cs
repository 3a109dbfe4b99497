// Stand-in for the chart library's enums, defaults and base interfaces (vendored library, source not
// present), written from the calls of the present 007 files and of 013's report page.
namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// The chart drawn here is a plain column (vertical bar) chart.
	/// </summary>
	public enum ChartType
	{
		ColumnChart
	}

	public enum SupportedImageType
	{
		Jpeg,
		Bmp,
		Png,
		Tiff
	}

	public enum ImageDeploymentScenario
	{
		All
	}

	public enum AxisItemLabelFormat
	{
		General,
		ItemLabel
	}

	public enum AxisTickStyle
	{
		Percentage
	}
}

namespace Infragistics.UltraChart.Resources
{
	using Infragistics.UltraChart.Shared.Styles;

	public sealed class DefaultConstants
	{
		public const SupportedImageType D_PipedImageType = SupportedImageType.Png;
		public const bool D_PipedImageNoCache = true;
		public const SupportedImageType DefImageType = SupportedImageType.Png;
		public const string DefAltFormatString = "";
		public const string DefTitleFormatString = "";
		public const string DefLongDescUrl = "";
		public const string DefDescriptionLinkUrl = "";

		private DefaultConstants()
		{
		}
	}
}

namespace Infragistics.UltraChart.Resources
{
	using System.Collections;

	/// <summary>
	/// A chart that appearance objects belong to.
	/// </summary>
	public interface IChartComponent
	{
	}

	/// <summary>
	/// Makes the text of an axis label from its context (ITEM_LABEL, SERIES_LABEL, DATA_VALUE).
	/// </summary>
	public interface IRenderLabel
	{
		string ToString(Hashtable context);
	}
}

namespace Infragistics.UltraChart.Resources.Appearance
{
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources;

	/// <summary>
	/// Base of the chart's appearance objects: knows the chart it belongs to.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartAppearance
	{
		IChartComponent chartComponent;

		public ChartAppearance()
		{
		}

		public ChartAppearance(IChartComponent component)
		{
			chartComponent = component;
		}

		[Browsable(false)]
		public IChartComponent ChartComponent
		{
			get { return chartComponent; }
			set { chartComponent = value; }
		}
	}
}
