// Stand-in for the chart control Infragistics.WebUI.UltraWebChart.UltraChart (vendored library, the class
// is missing from 007): a web control with the Axis and Data members 013's report page uses. It draws its
// bound data as a plain column chart (see ChartImageRender) and serves the picture through the present
// SecureImagePipe: the bitmap and a one-time key go into the session, and the control writes an <img>
// whose address is the page hosting the pipe (ImagePipePageName) with ChartID and KxRx in the query.
namespace Infragistics.WebUI.UltraWebChart
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.UltraChart.Render;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;

	[ToolboxData("<{0}:UltraChart runat=server></{0}:UltraChart>")]
	public class UltraChart : WebControl, IChartComponent
	{
		AxisAppearance axis = new AxisAppearance();
		DataAppearance data = new DataAppearance();
		string imagePipePageName = "~/ImagePipe.aspx";

		public UltraChart() : base(HtmlTextWriterTag.Img)
		{
			axis.ChartComponent = this;
			data.ChartComponent = this;
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AxisAppearance Axis
		{
			get { return axis; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataAppearance Data
		{
			get { return data; }
		}

		/// <summary>
		/// The page that hosts a SecureImagePipe.
		/// </summary>
		[DefaultValue("~/ImagePipe.aspx")]
		public string ImagePipePageName
		{
			get { return imagePipePageName; }
			set { imagePipePageName = value; }
		}

		/// <summary>
		/// Draws the chart at the control's size (400 x 300 pixels where none is set).
		/// </summary>
		public Bitmap RenderChart()
		{
			int w = Width.Type == UnitType.Pixel && Width.Value > 0 ? (int)Width.Value : 400;
			int h = Height.Type == UnitType.Pixel && Height.Value > 0 ? (int)Height.Value : 300;
			return ChartImageRender.Render(data.BoundData, axis, w, h);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			string chartID = ClientID + "_Image";
			string key = Guid.NewGuid().ToString("N");
			Bitmap bitmap = RenderChart();
			Page.Session[chartID] = bitmap;
			Page.Session[chartID + "_SECU_KEY"] = key;
			writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveUrl(imagePipePageName) + "?ChartID=" + chartID + "&KxRx=" + key);
			writer.AddAttribute(HtmlTextWriterAttribute.Width, bitmap.Width.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Height, bitmap.Height.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
			base.AddAttributesToRender(writer);
		}
	}
}
