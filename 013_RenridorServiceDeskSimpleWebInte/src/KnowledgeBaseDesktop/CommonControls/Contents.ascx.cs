namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.CommonControls
{
	using System;
    using System.Web;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.Printing;

	/// <summary>
	///		Summary description for Contents.
	/// </summary>
	public class Contents : ControlBase
	{
        public GeneralToolbar GT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ArticleBodyIFRAME;

		private void Page_Load(object sender, System.EventArgs e)
		{
            long articleID = 0;
            // A missing or empty PrimaryKey gives article 0. A non-numeric value makes long.Parse
            // throw.
            string paramID = Request.QueryString["PrimaryKey"];
            if (null != paramID && string.Empty != paramID)
            {
                articleID = long.Parse(paramID);
            }

            StandardEditToolbarParam param = new StandardEditToolbarParam();
            param.ArticleID = articleID;
            GT.Generate(GeneralToolbarType.KBContent, param);

            // The body is shown in an iframe pointed at the view frame for the same ID the toolbar
            // received.
            ArticleBodyIFRAME.Attributes["src"] = ViewArticleBodyFrame.BuildLoadFrameURL(articleID);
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
