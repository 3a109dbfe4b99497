/*
 * Holds fixed CSS strings for tab strip controls and applies them as the default, hover and
 * selected tab styles. TabStripStyle gives a grey look. TabStripStyleHorizontal gives a bordered
 * gradient look with two selected variants. Each setter parses its strings with
 * CssCollection.FromString on every call and replaces all three style collections of the tab
 * strip.
 */
using Microsoft.Web.UI.WebControls;
using System.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.Styles
{
	public class TabStripStyle
	{
		private static string _defaultStyle = "height: 30px; background-color: '#D1D1C7';vertical-align: middle;border-bottom-width: 1px;border-bottom-style: none;border-bottom-color: #FFCC00;border-top-width: 1px;border-top-style: none;border-top-color: #FFCC00;text-align: left;font-family: Verdana, Arial, Helvetica, sans-serif;font-size: 11px;font-style: normal;color: #336699; clip: rect(auto auto auto auto);text-decoration: none;vertical-align: middle;font-weight: normal;border: none;";
		private static string _hoverStyle   = "background-color: '#DCDCD3';";
		private static string _selectedStyle = "background-color: '#EEEEEE';vertical-align: middle;text-align: left;border-bottom-width: 1px;border-bottom-style: solid;border-bottom-color: #FFFFFF;border-top-width: 1px;border-top-style: solid;border-top-color: #FFFFFF;font-family: Verdana, Arial, Helvetica, sans-serif;font-size: 11px;font-style: normal;color: #000000;clip: 	rect(auto auto auto auto);text-decoration: none;vertical-align: middle;font-weight: normal";
			
		public TabStripStyle()
		{
		}

		/// <summary>
		/// Overwrites all three tab styles, so any tab style set before this call is lost.
		/// ReportsLeftMenu calls it from its Page_Load.
		/// </summary>
		public static void SetTabStripStyle(TabStrip objTabStrip)
		{
			objTabStrip.TabDefaultStyle = Microsoft.Web.UI.WebControls.CssCollection.FromString( _defaultStyle );
			objTabStrip.TabHoverStyle	= Microsoft.Web.UI.WebControls.CssCollection.FromString( _hoverStyle	);
			objTabStrip.TabSelectedStyle= Microsoft.Web.UI.WebControls.CssCollection.FromString( _selectedStyle);
		}
	}

	public class TabStripStyleHorizontal
	{
		private static string _defaultStyle = "height: 17px;border: 1px solid #DBDAC9; padding: 5px; background-color: #ffffff;cursor: hand;filter: progid:DXImageTransform.Microsoft.Gradient" +  "(GradientType=0, StartColorStr='#fffbff', EndColorStr='#e7e4de');";
		
		/// <summary>
		/// The 3px padding plus the 3px top border add up to the same 6px as the default's 5px
		/// padding plus 1px border.
		/// </summary>
		private static string _hoverStyle   = "padding-top:3px; border-top:3px solid #de8e29; ";

		private static string _selectedStyle =	"filter: \"\"; padding-top:3px; border-top:3px solid #de8e29; " +  "background-color: #fffbff;border-bottom: 1px solid #fffbff;padding-bottom: 5px;cursor: default;";

		private static string _selectedStyleExt =	"filter: \"\"; padding-top:3px; border-top:3px solid #de8e29; " +  "background-color: #F1F1F1;border-bottom: 1px solid #F1F1F1;padding-bottom: 5px;cursor: default;";

		public TabStripStyleHorizontal()
		{
		}

		public static void SetTabStripStyle(TabStrip objTabStrip)
		{
			objTabStrip.TabDefaultStyle = CssCollection.FromString( _defaultStyle );
			objTabStrip.TabHoverStyle	= CssCollection.FromString( _hoverStyle	);
			objTabStrip.TabSelectedStyle= CssCollection.FromString( _selectedStyle);
		}

		/// <summary>
		/// Identical to SetTabStripStyle except the selected tab uses #F1F1F1 for its background
		/// and bottom border in place of #fffbff.
		/// </summary>
		public static void SetTabStripStyleExt(TabStrip objTabStrip)
		{
			objTabStrip.TabDefaultStyle = CssCollection.FromString( _defaultStyle );
			objTabStrip.TabHoverStyle	= CssCollection.FromString( _hoverStyle	);
			objTabStrip.TabSelectedStyle= CssCollection.FromString( _selectedStyleExt);
		}

	}
}
