/*
 * Adds a row hover effect to data grids. The item handler gives every non-header item client-side
 * mouse-over and mouse-out scripts that set and clear a background colour, plus a hand cursor.
 */
using System.Web.UI.WebControls;
using Microsoft.Web.UI.WebControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.Styles
{
	public class DataGridStyle
	{
		public DataGridStyle()
		{
		}

		public static void SetMouseOverStyle(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType != ListItemType.Header)
			{
					((WebControl)e.Item).Attributes["onmouseover"] = "this.style.backgroundColor='#ADC3E7'";
					((WebControl)e.Item).Attributes["onmouseout" ] = "this.style.backgroundColor=''";
					((WebControl)e.Item).Style["cursor"] = "hand";
			}
		}
	}
}
