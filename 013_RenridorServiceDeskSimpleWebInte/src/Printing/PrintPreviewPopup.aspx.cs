/*
 * Builds the browser script that opens a print preview popup and, when that popup loads, points
 * its inner frame at the view page for the requested kind of item. The two static builders put
 * either a single primary key or a key array into the query string, followed by a numeric
 * PrintType. On the popup's first load, Page_Load reads PrintType back, picks the matching frame
 * URL builder and sets a localized page title.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
    public class PrintPreviewPopup : PopupBase
    {
		protected HtmlGenericControl PageTitle;
		protected HtmlGenericControl PrintFRAME;
	
		#region class functionality

		/// <summary>
		/// The members have the implicit values 0 to 4 (KnowledgeBaseArticle = 0, IncidentList =
		/// 4), and these numbers travel in the URL, so reordering the members changes what existing
		/// links mean.
		/// </summary>
		public enum PrintType {KnowledgeBaseArticle, Incident, WorkOrder, User, IncidentList};
		/// <summary>
		/// Returns a window.open call for one item, for example PrintType.Incident ends the URL
		/// with "&amp;PrintType=1" and opens an 800x600 resizable window without a toolbar.
		/// </summary>
		public static string BuildShowPopupScript(long lPrimaryKey, PrintType printType)
		{
			int nPopupWindowX = 800;
			int nPopupWindowY = 600;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("window.open('");

			// A site at the root has ApplicationPath "/", and prefixing it would produce
			// "//Printing/...", so the path is only added for a virtual directory.
			if("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}

			sb.Append("/Printing/PrintPreviewPopup.aspx");
			// The key parameter is built with "?" as its lead character, which is why the print
			// type that follows is joined with "&".
			sb.Append(BuildPrimaryKeyParameter("?", lPrimaryKey));
			//Append print type
			sb.Append("&PrintType=");
			sb.Append((long)printType);

			sb.Append("', '', 'height=");
			sb.Append(nPopupWindowY);
			sb.Append(", width=");
			sb.Append(nPopupWindowX);
			sb.Append(", toolbar=0, resizable=1', 1)");

			return sb.ToString();

		}
	
	
		/// <summary>
		/// Same script as the single-key overload, but the keys travel as a "PrimaryKeyArray"
		/// parameter, which Page_Load reads back for IncidentList.
		/// </summary>
		public static string BuildShowPopupScript(ArrayList primaryKeyArrayList, PrintType printType)
		{
			int nPopupWindowX = 800;
			int nPopupWindowY = 600;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("window.open('");

			if("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}

			sb.Append("/Printing/PrintPreviewPopup.aspx");
			sb.Append(BuildArrayParameter("?", "PrimaryKeyArray", primaryKeyArrayList));
			//Append print type
			sb.Append("&PrintType=");
			sb.Append((long)printType);

			sb.Append("', '', 'height=");
			sb.Append(nPopupWindowY);
			sb.Append(", width=");
			sb.Append(nPopupWindowX);
			sb.Append(", toolbar=0, resizable=1', 1)");

			return sb.ToString();

		}
	


		#endregion

        #region event handlers

        private void Page_Load(object sender, System.EventArgs e)
        {
			// The frame source and title are set only on the first request.
			if(IsPostBack == false)
			{
				string strPrintType = Request.QueryString["PrintType"];

				// A missing or empty PrintType leaves the frame without a source and the title
				// unset.
				if((null != strPrintType) && (string.Empty != strPrintType))
				{
					// A non-numeric PrintType makes long.Parse throw.
					long lPrintType = long.Parse(strPrintType);
					// A value outside the enum's cases matches nothing and leaves the frame
					// without a source.
					switch(lPrintType)
					{
						case (long)PrintType.KnowledgeBaseArticle:
						PrintFRAME.Attributes["src"] = ViewArticleBodyFrame.BuildLoadFrameURL(PrimaryKey);
						PageTitle.InnerHtml =  GetLanguageLabel(LanguageLabelEnum.KnowledgeBaseArticle);												
							break;
						case (long)PrintType.Incident:
						PrintFRAME.Attributes["src"] = ViewIncidentFrame.BuildLoadFrameURL(PrimaryKey);
						PageTitle.InnerHtml =  GetLanguageLabel(LanguageLabelEnum.Incident);												
							break;
						case (long)PrintType.WorkOrder:
						PrintFRAME.Attributes["src"] = ViewWorkOrderFrame.BuildLoadFrameURL(PrimaryKey);
						PageTitle.InnerHtml =  GetLanguageLabel(LanguageLabelEnum.WorkOrder);												
							break;
						case (long)PrintType.User:
						PrintFRAME.Attributes["src"] = ViewUserFrame.BuildLoadFrameURL(PrimaryKey);
						PageTitle.InnerHtml =  GetLanguageLabel(LanguageLabelEnum.User);												
							break;
						case (long)PrintType.IncidentList:
							// The key array is parsed back as Int64 values, matching the long keys
							// written by the array overload of BuildShowPopupScript.
							PrintFRAME.Attributes["src"] = ViewIncidentListFrame.BuildLoadFrameURL(ParseArrayParameter("PrimaryKeyArray", System.Type.GetType("System.Int64")));
						PageTitle.InnerHtml =  GetLanguageLabel(LanguageLabelEnum.Incident_list);												
							break;
					}
				}
			}
        }
        #endregion

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit because base.OnInit raises the Init and
            // Load wiring's first event, so handlers must already be attached.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

	}
}
