/*
 * Plain holder of a popup URL and a script string, with no logic; both stay null until a caller
 * sets them.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public class StandardToolbarParam
	{
		public string NewPopupUrl;
		public string ReplaceNewPopupUrlScript;
	}
}
