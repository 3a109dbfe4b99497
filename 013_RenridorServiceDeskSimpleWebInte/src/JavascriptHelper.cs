/*
 * Builds small JavaScript snippets for closing the browser window and opening popups, and writes
 * script blocks straight into the current HTTP response. The methods whose names start with Build
 * and return a string only build text, which callers can attach to control attributes such as
 * onclick. BuildScriptingBlock, CloseBrowserWindow and ShowPopup write to
 * HttpContext.Current.Response, so they need an active request.
 */
using System.Web;
using System.Text;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class JavascriptHelper
	{
		public static string BuildCloseBrowserWindowScript()
		{
			return( "window.close();" );
		}

		public static void BuildScriptingBlock( string javascript )
		{
			HttpContext.Current.Response.Write( "<script language=\"javascript\">\n" );
			HttpContext.Current.Response.Write( javascript );
			HttpContext.Current.Response.Write( "</script>\n" );
		}

		public static void CloseBrowserWindow()
		{
			JavascriptHelper.BuildScriptingBlock( JavascriptHelper.BuildCloseBrowserWindowScript() );
		}

		public static string BuildShowPopupScript( string strPath )
		{
			return( "window.open('" + strPath + "', '', 'toolbar = 0, status = 0, resizable = 1', 1);" );
		}

		public static void ShowPopup( string strDestinationUrl )
		{
			StringBuilder javascript = new StringBuilder();
			javascript.Append( JavascriptHelper.BuildShowPopupScript( strDestinationUrl ) );
			// After the popup opens, the script sends the current window to its own raw URL, which
			// reloads the page that issued the popup.
			javascript.Append( "window.location = '" );
			javascript.Append( HttpContext.Current.Request.RawUrl );
			javascript.Append( "';" );
			JavascriptHelper.BuildScriptingBlock( javascript.ToString() );
		}

		public static string BuildPrimaryKeyUrl( string strPath, long lPrimaryKey, string strParm )
		{
			// The key parameter is added with a leading "?", and strParm is appended after it
			// unchanged.
			return( strPath + PopupBase.BuildPrimaryKeyParameter( "?", lPrimaryKey ) + strParm );
		}

		public static string BuildShowPopupScript( string strPath, long lPrimaryKey, string strParm )
		{
			return( "window.open('" + JavascriptHelper.BuildPrimaryKeyUrl( strPath, lPrimaryKey, strParm ) + "', '', 'toolbar = 0, status = 0, resizable = 1', 1);" );
		}
	}
}
