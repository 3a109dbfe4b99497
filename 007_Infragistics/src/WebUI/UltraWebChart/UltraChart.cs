/*
 * Declares two internal delegate types: a parameterless accessor that returns a ChartType, and an
 * event-handler signature taking a sender and EventArgs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Drawing.Design;

using Infragistics.UltraChart.Base.Style;
using Infragistics.UltraChart.Base.Style3D;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Base.Orthogonal;
using Infragistics.UltraChart.Base.Service;
using Infragistics.UltraChart.Service;
using Infragistics.UltraChart.Render.ActiveImage.Layout;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Render.ActiveImage;
using Infragistics.WebUI.Design;



namespace Infragistics.WebUI.UltraWebChart
{
	/// <summary>
	/// Any parameterless method returning ChartType fits, so a holder can read the chart type on
	/// each call.
	/// </summary>
	internal delegate ChartType ChartTypeAccessor();

	/// <summary>
	/// Same shape as EventHandler but a distinct type, so an EventHandler instance cannot be
	/// assigned to it directly.
	/// </summary>
	internal delegate void ChartTypeChangedEventHandler(Object sender, EventArgs e);

	
}
