/*
 * Streams a stored attachment to the browser as a file download when the query string carries its
 * id and a matching key. Render is overridden and never calls the base, so no page markup is
 * written. The response is the file, a localized refusal message, or empty when either parameter
 * is missing or blank.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class DownloadAttachment : PageBase
	{
		public DownloadAttachment()
		{
			// Clears PageBase's RequireLogin flag in the constructor, before any page event runs.
			RequireLogin = false;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		protected override void Render(HtmlTextWriter writer)
		{
			string strPrimaryKey = Request.QueryString["id"];
			string strKey = Request.QueryString["key"];

			if( null != strPrimaryKey && string.Empty != strPrimaryKey
				&& null != strKey && string.Empty != strKey
				)
			{
				// long.Parse throws on non-numeric values; there is no fallback.
				long lPrimaryKey = long.Parse( strPrimaryKey );
				long lKey = long.Parse( strKey );

				IBusinessService boBusinessService = BusinessFactory.CreateService();
				IEntityManager itemEntityManager = boBusinessService.CreateEntityManager( EntityManagerEnum.AttachmentEntityManager );
				ArrayList primaryKeys = new ArrayList();
				primaryKeys.Add( lPrimaryKey );
				AttachmentEntity attachmentEntity = ( AttachmentEntity ) itemEntityManager.FindEntity( primaryKeys );
				foreach( char cAux in attachmentEntity.Attachment[0].AttachmentName.ToCharArray() )
				{
					// The key must equal the sum of the character codes in the attachment's name.
					// For the name "ab", 97 + 98 = 195, so only key=195 brings lKey to zero.
					lKey -= cAux;
				}

				if( 0 == lKey )
				{
					Response.Clear();
					Response.Buffer = true;
					Response.Expires = 0;
					Response.AddHeader( "pragma", "no-cache" );
					Response.AddHeader( "cache-control", "private" );
					Response.ContentType = "application/octet-stream; filename=\"foo.bar\"";
					// The stored name goes into content-disposition so the browser saves the file
					// under it. The bytes are written in one BinaryWrite, and Response.End stops
					// further processing.
					Response.AddHeader( "content-disposition", "attachment; filename=" + attachmentEntity.Attachment[0].AttachmentName );
					Response.BinaryWrite( attachmentEntity.Attachment[0].Attachment );
					Response.End();
				}
				else
				{
					Response.Clear();
					Response.Write( GetLanguageLabel( LanguageLabelEnum.AccessToThisFileIsNotAllowed_Csharp ) );
					Response.End();
				}
			}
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
