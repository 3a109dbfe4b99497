/*
 * Plain holder of edit toolbar settings with no logic: name, parameters and URL for an add popup,
 * name and URL for an export popup, an article ID and a read-only flag.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using skmMenu;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
	public class StandardEditToolbarParam
	{
        public string AddPopupName;
        public string AddPopupParameters;
        public string AddPopupUrl;
        public string ExportPopupName;
        public string ExportPopupUrl;
        public long ArticleID;
        /// <summary>
        /// Stays false unless a caller sets it.
        /// </summary>
        public bool ToolbarIsReadOnly = false;
	}
}
