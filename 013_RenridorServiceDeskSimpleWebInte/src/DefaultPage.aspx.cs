/*
 * Prepares client-side state for the default page. On every load it reads the logged-in user's
 * permissions and the last visited desktop, then publishes them as global JavaScript variables
 * through the page's scripting manager. The title is set only on the first request.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using System.Text;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class DefaultPage : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
	
		private void Page_Load( object sender, System.EventArgs e )
		{
			if(!IsPostBack)
			{
				PageTitle.InnerText = "Renridor Help Desk";
			}

			UserEntity user = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
			Permissions permissions = new Permissions( user );

			StringBuilder sb = new StringBuilder();
			// Builds a JavaScript constructor expression whose instance holds one object per
			// desktop, each with a Read flag; HDD is always readable.
			sb.Append("new function() { this.HDD = new function(){ this.Read = true; }; ");

			sb.Append("this.KBD = new function(){ this.Read = ");
			PermissionsEntry entry = permissions.Get( ItemsEnum.KnowledgeBaseDesktop );
			// bool.ToString gives "True" or "False", and lowering it yields the JavaScript
			// literals true and false.
			sb.Append( entry.Read.ToString().ToLower() );
			sb.Append( "; }; " );

			sb.Append("this.RD = new function(){ this.Read = ");
			entry = permissions.Get( ItemsEnum.ReportsDesktop );
			sb.Append( entry.Read.ToString().ToLower() );
			sb.Append( "; }; " );

			sb.Append("this.AD = new function(){ this.Read = ");
			entry = permissions.Get( ItemsEnum.AdministratorDesktop );
			sb.Append( entry.Read.ToString().ToLower() );
			sb.Append( "; }; }" );

			// Added as a raw value, not a string, so the browser evaluates the expression and
			// gPSDDesktopPermissions.KBD.Read is a boolean.
			ClientScriptingManager.AddGlobalValue( "gPSDDesktopPermissions", sb.ToString() );

			LastPageVisitedUserPreferences logoutPageArguments = UserPreferences.GetLastPageVisited();
			// The desktop identifier is added quoted, so it becomes a JavaScript string.
			ClientScriptingManager.AddGlobalString( "PSDDefaultDesktopID", logoutPageArguments.Desktop.ToString() );
		}

		#region Web Form Designer generated code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
