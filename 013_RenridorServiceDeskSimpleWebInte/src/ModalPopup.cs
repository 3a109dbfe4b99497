/*
 * Builds the JavaScript that opens a page as a modal dialog, passing the popup name and session
 * number in the query string under the names that PopupDataWriter reads.
 */
using System.Text;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ModalPopup
	{
		#region Constants
		
		public const string PopupNameHttpGet = "PopupName";
		public const string PopupPageSessionHttpGet = "PopupSession";

		public const string PopupMasterStorageViewState = "PopupMasterStorage";

		#endregion

		#region Enums

		public enum PopupDataEnum
		{
			ExportFormat
		}

		#endregion

		#region Methods

		public static string BuildOpenPopupScript( string path, string parm, string name, uint session )
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "window.showModalDialog('" );
			sb.Append( path );
			sb.Append( "?" );
			sb.Append( PopupNameHttpGet );
			sb.Append( "=" );
			sb.Append( name );
			sb.Append( "&" );
			sb.Append( PopupPageSessionHttpGet );
			sb.Append( "=" );
			sb.Append( session.ToString() );
			// parm is appended straight after the session number, so it must start with "&". Path
			// Edit.aspx, name X, session 7 and parm "&id=3" give
			// Edit.aspx?PopupName=X&PopupSession=7&id=3.
			sb.Append( parm );
			sb.Append( "', '', 'help:0; status:0; resizable:1; center:1;', '');" );
			return sb.ToString();
		}

		#endregion
	}
}
