/*
 * Renders a knowledge base article's title, body and attachment list for display inside the print
 * preview frame. BuildLoadFrameURL produces the address that the popup assigns to its frame. The
 * Init handler first turns away users without read access to the knowledge base. Page_Load then
 * looks up the article by the PrimaryKey query value and either fills the controls or replaces the
 * whole response with a short message.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.Printing
{
    
	public class ViewArticleBodyFrame : PageBase
    {
        protected System.Web.UI.WebControls.Label TitleLabel;
   		protected HtmlGenericControl ArticleBodySPAN;
        protected AttachementStrip ArticleAttachementStrip;

		#region class functionality

		/// <summary>
		/// Returns the application-relative path of this page with the key as a query parameter,
		/// and omits the application path when the site runs at the root.
		/// </summary>
		public static string BuildLoadFrameURL(long lPrimarykey)
		{
			StringBuilder sb = new StringBuilder();

			if("/" != HttpContext.Current.Request.ApplicationPath)
			{
				sb.Append(HttpContext.Current.Request.ApplicationPath);
			}
			sb.Append("/Printing/ViewArticleBodyFrame.aspx");
			sb.Append(PopupBase.BuildPrimaryKeyParameter("?", lPrimarykey));

			return sb.ToString();
		}

		#endregion
	
		#region event handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
            // The controls are filled only on the first request.
            if (false == IsPostBack)
            {
				// The strip is used for display only, so uploading is switched off.
				ArticleAttachementStrip.EnableAttachmentUpload = false;
				IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
				string strPrimaryKey = Request.QueryString["PrimaryKey"];
				if((null != strPrimaryKey) && (string.Empty != strPrimaryKey))
				{
					// A non-numeric PrimaryKey makes long.Parse throw. A missing or empty key
					// leaves the page with empty controls.
					long lPrimaryKey = long.Parse(strPrimaryKey);
					// A key of 0 is treated as an article that has not been saved yet, and this
					// produces a different message from a key that finds no row.
					if(0 != lPrimaryKey)
					{
						ArrayList primaryKeyArray = new ArrayList();
						primaryKeyArray.Add(lPrimaryKey);
						KnowledgeBaseItemEntity entity = (KnowledgeBaseItemEntity)entityManager.FindEntity(primaryKeyArray);

						// Only the first row is used.
						if(0 != entity.KnowledgeBaseItem.Rows.Count)
						{
							TitleLabel.Text = entity.KnowledgeBaseItem[0].Title;
							ArticleBodySPAN.InnerHtml = entity.KnowledgeBaseItem[0].Body;

							ArrayList attachmentsArrayList = entity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
							foreach(long lAttachmentKey in attachmentsArrayList)
							{
								ArticleAttachementStrip.AttachmentsArrayList.Add(lAttachmentKey);
							}

							// If the article has no attachments, the strip is hidden.
							if(0 == ArticleAttachementStrip.AttachmentsArrayList.Count)
							{
								ArticleAttachementStrip.Visible = false;
							}
						}
						else
						{
							PrintRequestedArticleNotAvailable();
						}
					}
					else
					{
						PrintRequestedArticleNotCreated();
					}												
				}
			}
		}

		private void PrintRequestedArticleNotCreated()
		{
			Response.Clear();
			Response.Write("<html><body><div align='center'>Requested article is not available. Article needs to be saved first.</div></body></html>");
			// Response.End stops page processing, so the message replaces everything the page
			// would otherwise have rendered.
			Response.End();
		}

		private void PrintRequestedArticleNotAvailable()
		{
			Response.Clear();
			Response.Write("<html><body><div align='center'>Requested article is not available.</div></body></html>");
			Response.End();
		}

		#endregion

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.ViewArticleBodyFrame_Init);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// Because this runs during Init, Load never runs for a user without read access:
        /// Response.Redirect ends the response.
        /// </summary>
        private void ViewArticleBodyFrame_Init(object sender, System.EventArgs e)
        {
			PermissionsEntry entry = Permissions.Get(ItemsEnum.KnowledgeBaseDesktop);
			if(false == entry.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
				return;
			}
		}

	}
}
