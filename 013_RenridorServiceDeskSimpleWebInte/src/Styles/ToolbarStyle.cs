/*
 * Applies one fixed look to a Toolbar. Size, border width and back colour are set through its
 * WebControl base, then the default, hover and selected CSS are parsed from strings.
 */
using System.Web.UI.WebControls;
using Microsoft.Web.UI.WebControls;
using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.Styles
{
	/// <summary>
	/// Summary description for ToolBarStyle.
	/// </summary>
	public class ToolBarStyle
	{
		private static int _height = 11;
		private static int _borderWidth = 0;
		private static System.Drawing.Color _backColor = System.Drawing.Color.Transparent;

		private static string _defaultStyle  = "background-color:#738AAD;font-family:verdana;font-size:11px;color:white;border:1px;border-style:solid;border-color:#738AAD;cursor:hand;";
		private static string _hoverStyle    = "background-color:#63799C;color:white;font-family:verdana;font-size:11px;border:1px;border-style:solid;border-color:#00347B;cursor:hand";
		private static string _selectedStyle = "background-color:#3D557B;color:white;font-family:verdana;font-size:11px;border:1px;border-style:solid;border-color:#00347B;cursor:hand";

		public ToolBarStyle()
		{
		}

		/// <summary>
		/// The WebControl casts reach Height, BorderWidth and BackColor. The int values convert
		/// implicitly to pixel Units, so the height becomes 11px and the border 0px.
		/// </summary>
		public static void SetStyles(Toolbar objToolbar)
		{
			((WebControl)objToolbar).Height = _height;
			((WebControl)objToolbar).BorderWidth = _borderWidth;
			((WebControl)objToolbar).BackColor = _backColor;

			// Each call parses the strings again and replaces the toolbar's style collections.
			objToolbar.DefaultStyle  = CssCollection.FromString( _defaultStyle  );
			objToolbar.HoverStyle    = CssCollection.FromString( _hoverStyle	);
			objToolbar.SelectedStyle = CssCollection.FromString( _selectedStyle );
		}
	}
}
