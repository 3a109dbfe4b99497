/*
 * Renders a toolbar button whose click runs a script built from PopupUrl to show a popup.
 */
using System.Web.UI;
namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public class ToolbarPopupButton : Microsoft.Web.UI.WebControls.ToolbarButton
	{
		public string PopupUrl;

		protected override void WriteAttributes(System.Web.UI.HtmlTextWriter writer)
		{
			// The onclick attribute is written before the base class writes its own attributes.
			writer.WriteAttribute("onclick", JavascriptHelper.BuildShowPopupScript(PopupUrl,0,""));
			base.WriteAttributes(writer);
		}
	}	
}
