/*
 * Shows a preview of one incident inside a frame: its title and conversation history, plus a link
 * that opens the full edit popup. The incident is read from the PrimaryKey query string value on
 * every request; a zero key sends the frame to a blank page, and Init blocks users without read
 * permission on incidents. A static helper builds the script for the advanced search popup, and a
 * global refresh asks the parent frame to reload.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;

using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop
{
	/// <summary>
	/// Summary description for IncidentPreviewFrame.
	/// </summary>
	public class IncidentPreviewFrame : PageBase
	{
		/// <summary>
		/// The member name, via ToString, is the query string key, so the parameter is read as
		/// "PrimaryKey".
		/// </summary>
		public enum ParameteresEnum
		{
			PrimaryKey
		}

		protected ConversationHistory CH;

		void Page_Load(object sender, System.EventArgs e)
		{
			TitleLabel.Text = GetLanguageLabel( LanguageLabelEnum.IncidentPreviewFrameTitleLabel );

			long lPrimaryKey = 0;

			string s = Request.QueryString[ParameteresEnum.PrimaryKey.ToString()];

			// A missing or empty value leaves the key at 0 and the frame without data; a
			// non-numeric value makes long.Parse throw.
			if (null != s && string.Empty != s)
			{
				lPrimaryKey = long.Parse(s);

				if(0 == lPrimaryKey)
				{
					Response.Redirect("../blank.htm", true);
				}
				else
				{
					IEntityManager em = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.IncidentEntityManager);

					ArrayList alKeys = new ArrayList();
	
					alKeys.Add( lPrimaryKey );
		
					// Loaded on every request, postbacks included, because the key comes from the
					// query string each time.
					IncidentEntity incidentEntity = (IncidentEntity) em.FindEntity(alKeys);

					TitleTextBox.Text = incidentEntity.Incident[0].Title;

					CH.SetDataSource(incidentEntity);
				}				
			}

			// The link is set up only on the first request with a nonzero key, passing 0 for the
			// template and user IDs.
			if (!IsPostBack && 0 != lPrimaryKey)
			{
				NewWindowLinkButton.Text = GetLanguageLabel(LanguageLabelEnum.IncidentOpenInNewWindow);

				NewWindowLinkButton.Attributes.Add( "onclick", IncidentEdit.BuildShowPopupScript(lPrimaryKey, 0, 0) );

				NewWindowLinkButton.Visible = true;
			}
		}

		protected System.Web.UI.WebControls.LinkButton NewWindowLinkButton;

		protected System.Web.UI.WebControls.Label TitleLabel;

		protected System.Web.UI.WebControls.TextBox TitleTextBox;

		/// <summary>
		/// Opens a fixed 800 by 700 window with scrollbars. The application path is prefixed unless
		/// the site runs at the root: "/desk" gives "/desk/CommonDialogs/...", while "/" is skipped
		/// so the URL does not start with "//".
		/// </summary>
		public static string BuildShowPopupScript()
		{
			int x = 800;
			int y = 700;

			StringBuilder sb = new StringBuilder();

			sb.Append( "window.open('" );

			if ("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append( HttpContext.Current.Request.ApplicationPath );
			}

			sb.Append( "/CommonDialogs/IncidentAdvancedSearchPopup.aspx', '', 'height=" );	
			sb.Append( y );
			sb.Append( ", width=" );
			sb.Append( x );
			sb.Append( ", scrollbars=1, toolbar=0, status=0, resizable=1', 1);\n" );
		
			return sb.ToString();
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			RefreshEventManager.GlobalRefresh += new GlobalRefreshEventHandler( RefreshEventManager_GlobalRefresh );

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
			this.Init += new System.EventHandler(IncidentPreviewFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IncidentPreviewFrame_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permissionEntry = Permissions.Get( ItemsEnum.Incident );

			if (!permissionEntry.Read)
			{
				Response.Redirect( "../CommonDialogs/UnauthorizedRequest.aspx", true );
			}
		}

		/// <summary>
		/// Queues script that calls fRefreshContent on the parent frame.
		/// </summary>
		private void RefreshEventManager_GlobalRefresh(string strParam)
		{
			ClientScriptingManager.AddGlobalScriptCode("parent.fRefreshContent();");
		}
	}
}
