/*
 * Serves a stored image as the raw HTTP response. BuildDownloadImageURL produces the link that
 * other pages use. Render looks up the image by the ImageID in the query string and writes its
 * bytes with the stored content type. Without that parameter the page renders normally.
 */
using System;
using System.Text;
using System.Collections;
using Microsoft.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs
{
	public class HTTPRequestImage : PageBase
	{
		#region Static class functions

		public enum PageParametersEnum {ImageID};
		
		/// <summary>
		/// Append on the enum writes its name, so an ID of 42 yields
		/// ../CommonDialogs/HTTPRequestImage.aspx?ImageID=42, which is the key Render reads back.
		/// </summary>
		public static string BuildDownloadImageURL(long lImageID)
		{
			StringBuilder strURL = new StringBuilder();

			strURL.Append("../CommonDialogs/HTTPRequestImage.aspx?");
			strURL.Append(PageParametersEnum.ImageID);
			strURL.Append("=");
			strURL.Append(lImageID);

			return strURL.ToString();
		}

		#endregion Static class functions

		private void Page_Load(object sender, System.EventArgs e)
		{
		}		

		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			base.Render (writer);

			string strRequest = Request.QueryString[PageParametersEnum.ImageID.ToString()];

			// A non-numeric ImageID makes long.Parse throw.
			if (strRequest != null && string.Empty != strRequest)
			{
				long lImageID = long.Parse(strRequest);

				IBusinessService boService = BusinessFactory.CreateService();
				IEntityManager boEntMgr = boService.CreateEntityManager(EntityManagerEnum.ImageEntityManager);
				ArrayList arrFilters = new ArrayList();
				arrFilters.Add(lImageID);
				ImageEntity image = (ImageEntity) boEntMgr.FindEntity(arrFilters);

				// Clear discards the markup that base.Render already buffered, and End stops the
				// request after the bytes so nothing more is appended.
				Response.Clear();
				Response.Buffer = true;
				Response.Expires = 0;
				Response.AddHeader( "pragma", "no-cache" );
				// Only the first entry of the entity's Image collection is sent.
				Response.ContentType = image.Image[0].ImageType;

				Response.BinaryWrite(image.Image[0].Image);

				Response.End();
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
