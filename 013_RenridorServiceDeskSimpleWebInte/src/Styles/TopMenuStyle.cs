/*
 * Points an skmMenu menu at an XML data file, sets a vertical layout, size, CSS classes and
 * stacking order, then binds it.
 */
using System.Web.UI.WebControls;
using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.Styles
{
	/// <summary>
	/// Summary description for TopMenuStyle.
	/// </summary>
	public class TopMenuStyle
	{
		

		public static void SetMenuStyle(skmMenu.Menu objMenu, string xmlDataSourceFile)
		{
            objMenu.DataSource = xmlDataSourceFile;
			((WebControl)objMenu).Height = System.Web.UI.WebControls.Unit.Percentage(100);
			objMenu.DefaultMouseOverCssClass = "psMO";
			objMenu.SubMenuCssClass = "psTopMenuSubMenuList";
			objMenu.Layout = MenuLayout.Vertical;
			((WebControl)objMenu).Width = 88;
			objMenu.zIndex = 100;
            objMenu.HighlightTopMenu = true;
            // Binding comes last, so the data source and settings above are in place when the menu
            // items are built.
            objMenu.DataBind();
		}
	}
}
