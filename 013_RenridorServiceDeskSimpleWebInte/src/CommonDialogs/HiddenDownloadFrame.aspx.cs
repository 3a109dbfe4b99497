/*
 * Lets a page download an attachment or a language export through a hidden iframe without leaving
 * the page. AttachFrame must have written the iframe into the page first. The scripts from
 * BuildDownloadFileScript and BuildDownloadLanguageScript point that iframe's src at this page
 * with a FileID or LanguageID. Render then replaces the page output with the file sent as an
 * attachment, so the browser offers a download from the invisible frame.
 */
using System;
using System.Text;
using System.Collections;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class HiddenDownloadFrame : PageBase
	{
		#region Static class functions

		public enum PageParametersEnum {FileID, LanguageID};

		public static void AttachFrame()
		{
			// Writes straight to the current response, so the iframe appears wherever in the
			// output this is called. Its id must match the one the scripts look up.
			System.Web.HttpContext.Current.Response.Write("<iframe id='HiddenDownloadIFRAME' src='../CommonDialogs/HiddenDownloadFrame.aspx' style='display:none;'></iframe>");
		}

		/// <summary>
		/// For a file ID of 7, the script sets the iframe's src to
		/// '../CommonDialogs/HiddenDownloadFrame.aspx?FileID=7'.
		/// </summary>
		public static string BuildDownloadFileScript(long lFileID)
		{
			StringBuilder strURL = new StringBuilder();

			strURL.Append("document.getElementById('HiddenDownloadIFRAME').src = '../CommonDialogs/HiddenDownloadFrame.aspx?");
			strURL.Append(PageParametersEnum.FileID);
			strURL.Append("=");
			strURL.Append(lFileID);
			strURL.Append("'");

			return strURL.ToString();
		}

		public static string BuildDownloadLanguageScript(long lLanguageID)
		{
			StringBuilder strURL = new StringBuilder();

			strURL.Append("document.getElementById('HiddenDownloadIFRAME').src = '../CommonDialogs/HiddenDownloadFrame.aspx?");
			strURL.Append(PageParametersEnum.LanguageID);
			strURL.Append("=");
			strURL.Append(lLanguageID);
			strURL.Append("'");

			return strURL.ToString();
		}
		#endregion Static class functions

		private void Page_Load(object sender, System.EventArgs e)
		{
		}		

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			base.Render (writer);

			string strRequest = Request.QueryString[PageParametersEnum.FileID.ToString()];
			string strRequest2 = Request.QueryString[PageParametersEnum.LanguageID.ToString()];

			// FileID takes precedence: LanguageID is read only when FileID is absent or empty. A
			// non-numeric value makes long.Parse throw.
			if (strRequest != null && string.Empty != strRequest)
			{
				long lFileID = long.Parse(strRequest);

				IBusinessService boService = BusinessFactory.CreateService();
				IEntityManager boEntMgr = boService.CreateEntityManager(EntityManagerEnum.AttachmentEntityManager);
				ArrayList arrFilters = new ArrayList();
				arrFilters.Add(lFileID);
				AttachmentEntity attach = (AttachmentEntity) boEntMgr.FindEntity(arrFilters);

				// Clears all the headers and content and sets the correct content type for 
				// our binary data type
				Response.Clear();
				Response.Buffer = true;
				Response.Expires = 0;
				Response.AddHeader( "pragma", "no-cache" );
				Response.AddHeader( "cache-control", "private" );
				Response.ContentType = "application/octet-stream; filename=\"foo.bar\"";
				// The attachment disposition with the stored file name makes the browser save the
				// bytes rather than display them. Only the first Attachment entry is sent.
				Response.AddHeader( "content-disposition", "attachment; filename=" + attach.Attachment[0].AttachmentName);
				Response.BinaryWrite(attach.Attachment[0].Attachment );
				Response.End();
			}
			else
			{
				if (strRequest2 != null && string.Empty != strRequest2)
				{
					long lLanguageID = long.Parse(strRequest2);

					ILanguageManager boLang = BusinessFactory.CreateService().GetLanguageManager();
					LanguageInfo currentLanguage = boLang.GetLanguageInfo(lLanguageID);

					// An unknown language ID leaves the normal page output in place and downloads
					// nothing.
					if (currentLanguage != null)
					{
						// Clears all the headers and content and sets the correct content type for 
						// our binary data type
						Response.Clear();
						Response.Buffer = true;
						Response.Expires = 0;
						Response.AddHeader( "cache-control", "private" );
						Response.ContentType = "application/octet-stream; filename=\"foo.bar\"";
						Response.AddHeader( "content-disposition", "attachment; filename=" + currentLanguage.LanguageName + ".xml");

						// Export streams the language straight into the response, named after the
						// language with an .xml extension.
						boLang.Export(currentLanguage.LanguageID, null, Response.OutputStream);

						Response.End();
					}
				}
			}
		}

		#region Web Form Designer generated code
		protected override void OnInit( EventArgs e )
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		///	<summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
