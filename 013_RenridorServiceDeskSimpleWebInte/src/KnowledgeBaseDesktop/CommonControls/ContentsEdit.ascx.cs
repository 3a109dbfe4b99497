/*
 * Shows an article's toolbar and body frame for editing, and handles deletion from that toolbar.
 * Page_Load reads the PrimaryKey query parameter, builds the KBContentEdit toolbar with that ID,
 * and points the iframe at ViewArticleBodyFrame's URL. GT_Delete, hooked in OnInit, asks for
 * confirmation, then deletes the article together with every ID its repeated lookups return, and
 * asks the parent window to refresh its menu.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.CommonControls
{
	using System;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;

    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.Printing;
    using BusinessEntities;
    using BusinessProcesses;

	/// <summary>
	///		Summary description for ContentsEdit.
	/// </summary>
	public class ContentsEdit : ControlBase
	{
        public GeneralToolbar GT;
        protected System.Web.UI.HtmlControls.HtmlGenericControl ArticleBodyIFRAME;

		private void Page_Load(object sender, System.EventArgs e)
		{
            long articleID = 0;
            string paramID = Request.QueryString["PrimaryKey"];
            // A missing or empty PrimaryKey leaves the ID at 0; a non-numeric one makes long.Parse
            // throw.
            if (null != paramID && string.Empty != paramID)
            {
                articleID = long.Parse(paramID);
            }

            StandardEditToolbarParam param = new StandardEditToolbarParam();
            param.ArticleID = articleID;
            GT.Generate(GeneralToolbarType.KBContentEdit, param);

            // The swap from 0 to -1 happens after the toolbar is generated, so the toolbar still
            // receives 0 while the frame URL is built with -1.
            if (0 == articleID)
            {
                articleID = -1;
            }

            ArticleBodyIFRAME.Attributes["src"] = ViewArticleBodyFrame.BuildLoadFrameURL(articleID);
        }

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            // Subscribed on every request, before base.OnInit, so the toolbar's Delete reaches
            // GT_Delete.
            GT.Delete += new ToolbarEventHandler(GT_Delete);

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

        private void GT_Delete(Toolbar toolbar)
        {
            bool delete = ConfirmationPopup.Confirmed(toolbar.ID, this);
            if (true == delete)
            {
                long articleID = 0;
                // The key is read again from the query string, and nothing is deleted when it is
                // 0.
                string paramID = Request.QueryString["PrimaryKey"];
                if (null != paramID && string.Empty != paramID)
                {
                    articleID = long.Parse(paramID);
                }
                if (0 != articleID)
                {
                    IEntityManager knowledgebaseItemManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
                    ArrayList entitiesForDeleting = new ArrayList();
                    entitiesForDeleting.Add(articleID);
                    ArrayList listForScan = new ArrayList();
                    listForScan.Add(articleID);
                    // The list grows as it is walked, so every ID a lookup returns is looked up in
                    // turn. From key 5, results 8 and 9 are scanned next, and DeleteEntity gets
                    // the whole list.
                    for (int i = 0; i < listForScan.Count; i++)
                    {
                        KnowledgeBaseItemEntity knowledgeBaseItemEntity = knowledgebaseItemManager.CreateEmptyEntity() as KnowledgeBaseItemEntity;
                        KnowledgeBaseItemEntity knowledgeBaseItemContentTypeEntity = knowledgebaseItemManager.CreateEmptyEntity() as KnowledgeBaseItemEntity;
                        knowledgeBaseItemEntity.AddKnowledgeBaseItemRow((long)listForScan[i], 0, 0);
                        knowledgeBaseItemContentTypeEntity.AddKnowledgeBaseItemRow((long)KnowledgeBaseItemTypeEnum.Article, 0, 0);
                        KnowledgeBaseItemEntity filteredEntity = knowledgebaseItemManager.FindEntity(new FindEntityData(knowledgeBaseItemEntity, knowledgeBaseItemContentTypeEntity)) as KnowledgeBaseItemEntity;
                        foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow knowledgeBaseItemRow in filteredEntity.KnowledgeBaseItem.Rows)
                        {
                            listForScan.Add(knowledgeBaseItemRow.KnowledgeBaseItemID);
                        }
                    }
                    knowledgebaseItemManager.DeleteEntity(listForScan);
                    PageBase page = this.Page as PageBase;
                    // The parent window is then told to refresh its menu.
                    page.ClientScriptingManager.AddGlobalScriptCode("parent.fRefreshMenu();");
                }
            }
        }
	}
}
