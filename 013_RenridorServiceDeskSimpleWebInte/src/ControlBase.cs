/*
 * Serves as the base for user controls that sit on a PageBase. On init it enforces login when the
 * hosting page requires it. It reads language labels from the page and HTML-decodes them. It wires
 * a grid toolbar's events to virtual handlers that do nothing until a subclass overrides them. It
 * also offers download and print-preview helpers. Two of these store bytes in Session under a new
 * GUID and point a popup or a hidden iframe at a page that takes that key from its query string.
 */
using System;
using System.IO;
using System.Web;

using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ControlBase : System.Web.UI.UserControl
	{
		/// <summary>
		/// An id that names no record (a new entity, no country, the default language).
		/// </summary>
		public const long NoLongValue = 0;

		#region Initialization
		#region Protected methods
		/// <summary>
		/// The login check runs before base.OnInit. The cast assumes the hosting page is a
		/// PageBase.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			PageBase pageBase = this.Page as PageBase;
			if( pageBase.RequireLogin )
			{
				pageBase.RequireUserLogin();
			}
			base.OnInit(e);
		}
		#endregion
		#endregion

		#region Public methods
		public string GetLanguageLabel( LanguageLabelEnum LanguageLabel )
		{
			PageBase pageBase = this.Page as PageBase;
			// The page's label text is HTML-decoded, so callers get plain text for control
			// properties.
			return HttpUtility.HtmlDecode( pageBase.GetLanguageLabel( LanguageLabel ) );
		}

		/// <summary>
		/// A null toolbar is skipped, so no handlers are wired.
		/// </summary>
		public void InitializeGeneralControl( GeneralGridToolbar generalGridToolbar )
		{
			if( null != generalGridToolbar )
			{
				generalGridToolbar.OnDelete		+= new EventHandler( OnGridToolbarDelete );
				generalGridToolbar.OnPrint		+= new EventHandler( OnGridToolbarPrint );
				generalGridToolbar.OnExport		+= new EventHandler( OnGridToolbarExport );
				generalGridToolbar.OnRemove		+= new EventHandler( OnGridToolbarRemove );
				generalGridToolbar.OnRefresh	+= new EventHandler( OnGridToolbarRefresh );
			}
		}

		/// <summary>
		/// The default does nothing; subclasses override the toolbar actions they support.
		/// </summary>
		public virtual void OnGridToolbarDelete(object sender, System.EventArgs e)
		{
		}

		public virtual void OnGridToolbarPrint(object sender, System.EventArgs e)
		{
		}

		public virtual void OnGridToolbarExport(object sender, System.EventArgs e)
		{
		}

		public virtual void OnGridToolbarRemove(object sender, System.EventArgs e)
		{
		}

		public virtual void OnGridToolbarRefresh(object sender, System.EventArgs e)
		{
		}

		public void ShowPrintPreviewPopup( string relativePathToPrintPreviewPage, byte[] htmlToRender )
		{
			// A fresh GUID for each call keeps separate previews from overwriting each other's
			// Session entries.
			string contextID	= Guid.NewGuid().ToString();
			this.Session.Add( contextID, htmlToRender );

			string url			= string.Format( "{0}PrintPreview.aspx?ContextID={1}", relativePathToPrintPreviewPage, contextID );
			JavascriptHelper.BuildScriptingBlock( JavascriptHelper.BuildShowPopupScript( url ) );
		}

		public void AttachFileForDownload( string strFile )
		{
			this.Response.ContentType = "application/octet-stream";
			this.Response.AddHeader( "content-disposition", "attachment; filename=" + strFile );
			this.Response.AddHeader( "content-transfer-encoding", "binary" );

			// Reads the whole file into memory and writes it to the response. Unlike
			// AttachBufferForDownload, it does not end the response afterwards.
			using( FileStream fileStream = new FileStream( strFile, FileMode.Open, FileAccess.Read ) )
			{
				fileStream.Seek( 0, SeekOrigin.End );
				byte[] buffer = new byte[ fileStream.Length ];
				fileStream.Seek( 0, SeekOrigin.Begin );
				fileStream.Read( buffer, 0, buffer.Length );
				this.Response.BinaryWrite( buffer );
			}
		}

		public void AttachBufferForDownload( string strFile, byte[] buffer )
		{
			this.Response.ContentType = "application/octet-stream";
			this.Response.AddHeader( "content-disposition", "attachment; filename=" + strFile );
			this.Response.AddHeader( "content-transfer-encoding", "binary" );
			this.Response.BinaryWrite( buffer );
			// the rest of the page is not written into the file
			this.Response.End();
		}

		public void AttachBufferToDownloadFrame( string fileName, byte[] buffer, string relativePathToDownloadPage )
		{
			string bufferID	= Guid.NewGuid().ToString();
			this.Session.Add( bufferID, buffer );

			// The file name is URL-encoded because it travels as a query-string value.
			string url		= string.Format( "{0}DownloadFramePage.aspx?BufferID={1}&FileName={2}", relativePathToDownloadPage, bufferID, HttpUtility.UrlEncode( fileName ) );
			// The hidden iframe makes the browser fetch the download without leaving the current
			// page.
			string frame	= string.Format( "<iframe id=\"DownloadFrame\" src=\"{0}\" style=\"display:none;\"></iframe>", url );
			this.Response.Write( frame );
		}

		public void SetupTabStrip( Microsoft.Web.UI.WebControls.TabStrip tabStrip )
		{
			// Every tab strip on these controls gets the same shared horizontal style.
			TabStripStyleHorizontal.SetTabStripStyle( tabStrip );
		}
		#endregion
	}
}
