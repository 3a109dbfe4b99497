/*
 * Serves the popup that edits one knowledge base item and lets other pages open it.
 * BuildShowPopupScript emits the window.open call that loads this page with the item's key and an
 * ItemTypeID parameter. In OnInit the page wires the shared GeneralPopUpEdit control, hooks the
 * main menu's delete, loads the ArticleGeneral form into its multipage, and attaches the
 * permission check and Page_Load. Page_Load then loads the entity on the first request, and
 * OnPreRender runs the requested operation with the entity's title. Deleting collects the item's
 * ID plus every ID that repeated lookups return, and removes them all in one call.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	using System;
	using System.Collections;
    using System.Text; 
    using System.Web;
    using System.Web.UI;
    using Microsoft.Web.UI.WebControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using skmMenu;
	using BusinessEntities;
	using BusinessProcesses;
    using BusinessProcesses.BusinessComponent;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.Printing;
    using JaltaZo;

	/// <summary>
	///		Summary description for ArticleEdit.
	/// </summary>
	public class ArticleEdit : PopupBase
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PageTitle;
        protected GeneralPopUpEdit GPE;

        /// <summary>
        /// Returns client script, not a URL. The window size comes from Options, and left and top
        /// are computed in the browser so the window is centred on the user's screen. With width
        /// 800 and height 600 the features read 'height=600, width=800, left=' +
        /// (top.screen.width-800)/2 + ', top=' + (top.screen.height-600)/2 + ', toolbar=0, ...'.
        /// </summary>
        public static string BuildShowPopupScript(KnowledgeBaseItemTypeEnum KnowledgeBaseItemType, long lArticleID)
        {
            Options options = new Options();
            int width = options.XSizePopUpWebForm;
            int height = options.YSizePopUpWebForm;

            // The enum is passed as its integer value, which ArticleGeneral parses with long.Parse
            // and compares with 1.
            long KnowledgeBaseItemTypeAsID = (int)KnowledgeBaseItemType;

            StringBuilder result = new StringBuilder();
            result.Append("window.open('");
            result.Append("../KnowledgeBaseDesktop/ArticleEdit.aspx");
            result.Append(PopupBase.BuildPrimaryKeyParameter("?", lArticleID));
            result.Append("&ItemTypeID=" + KnowledgeBaseItemTypeAsID.ToString() + "");
            result.Append("', '', 'height=");
			result.Append(height);
			result.Append(", width=");
            result.Append(width);
            result.Append(", left=' + (top.screen.width-");
			result.Append(width);
			result.Append(")/2 + ', top=' + (top.screen.height-");
			result.Append(height);
			result.Append(")/2 + ', toolbar=0, status=0, resizable=1', 1);\n");
            return result.ToString();
        }

        #region Code

        private void Page_Load(object sender, System.EventArgs e)
		{
			if (false == IsPostBack)
			{		
                // Set the size of the window
                PageBase pageBase = Page as PageBase;
                SetPageSize(pageBase.Options.XSizePopUpWebForm, pageBase.Options.YSizePopUpWebForm);

                LoadDataIfNotPostBack(EntityManagerEnum.KnowledgeBaseItemEntityManager);
			}
        }

		// Initialize the menu control. 
		override protected void OnInit(EventArgs e)
		{
            InitializeEditPopupPageBase(GPE, EntityManagerEnum.KnowledgeBaseItemEntityManager);

            GeneralMenu mainMenu = GeneralControlsContainer.Get(GeneralControlsEnum.MainMenu.ToString()) as GeneralMenu;
            mainMenu.OnDelete += new EventHandler(Menu_OnDelete);

            InitializeGeneralEdit();

			// InitializeComponent must run before base.OnInit, because base.OnInit raises the Init
			// event. Registering later would mean ArticleEdit_Init, the permission check, never
			// runs for this request.
			InitializeComponent();
			base.OnInit(e);
    	}

		private void InitializeComponent()
		{
            Init += new EventHandler(ArticleEdit_Init);
			Load += new System.EventHandler(Page_Load);
		}

        public void InitializeGeneralEdit()
        {
            // The tab is added only on the first request. The page view and ArticleGeneral control
            // below are recreated on every request, as dynamically loaded controls must be for
            // their postback data and events to reach them. Every step is skipped when GPE is
            // null.
            if (false == IsPostBack && null != GPE)
            {
                // Add a properties tab for the article
                Microsoft.Web.UI.WebControls.Tab tabContactGeneral = new Microsoft.Web.UI.WebControls.Tab();
                tabContactGeneral.Text = GetLanguageLabel(LanguageLabelEnum.Properties);
                GPE.TabStripTabItemCollection.Add(tabContactGeneral);
            }

            if (null != GPE)
            {
                // Set the control properites
                GPE.MenuType = GeneralMenuType.ArticleEditPopup;
                GPE.TopMenuRightContentTextEntity = LanguageLabelEnum.Article_EntityMenu;
                GPE.StatusBarContentTextNew = LanguageLabelEnum.New;
                GPE.StatusBarContentTextExisting = LanguageLabelEnum.Existing;
                GPE.ToolbarType = GeneralToolbarType.ArticleEditPopup;
                GPE.ExportPopupNameType = ExportPopupNamesEnum.AdministrationDesktop_GroupEdit;
                GPE.PageTitle = PageTitle; 

                PageView GeneralPageView = new PageView();
                // ArticleGeneral subscribes to this page's SaveData event in its own OnInit; that
                // is how the form's values reach PopupEntity on save.
                Control controlArticleGeneral = LoadControl("../KnowledgeBaseDesktop/CommonControls/ArticleGeneral.ascx");
                GeneralPageView.Controls.Add(controlArticleGeneral);

                GPE.MultiPageControlCollection.Add(GeneralPageView);
            }
        }

        override protected void OnPreRender(System.EventArgs e)
        {
            // With no loaded entity, such as a new item, the title passed on is empty. Otherwise
            // the first row's Title is used, so a loaded entity must hold at least one row.
            if (null == PopupEntity)
            {
                PerformRequestedOperation(EntityManagerEnum.KnowledgeBaseItemEntityManager, GPE, "");
            }
            else
            {
                string sTitle = (PopupEntity as KnowledgeBaseItemEntity).KnowledgeBaseItem[0].Title;
                PerformRequestedOperation(EntityManagerEnum.KnowledgeBaseItemEntityManager, GPE, sTitle);     
            }
            base.OnPreRender(e);
        }
		
		private void ArticleEdit_Init(object sender, System.EventArgs e)
		{
			PermissionsEntry permission = Permissions.Get(ItemsEnum.KnowledgeBaseDesktop_Editing);
			// Access is gated on the Read flag of the KnowledgeBaseDesktop_Editing entry.
			// Response.Redirect ends the request, so no later stage runs for a user without that
			// flag.
			if(false == permission.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}

        private void Menu_OnDelete(object sender, System.EventArgs e)
        {
            bool delete = ConfirmationPopup.Confirmed(((skmMenu.Menu)sender).ID, this);
            // Acts only when the confirmation popup reports consent for the clicked menu and the
            // page has a key, so an unsaved item (PrimaryKey 0) is never deleted.
            if (true == delete && 0 != PrimaryKey) 
            {
                // Delete
                IEntityManager knowledgebaseItemManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
                ArrayList entitiesForDeleting = new ArrayList();
                entitiesForDeleting.Add(PrimaryKey);
                ArrayList listForScan = new ArrayList();
                listForScan.Add(PrimaryKey);
                // The list grows as it is read, so each returned ID is looked up in turn. From key
                // 5, if the lookup returns 8 and 9, those are scanned next, and DeleteEntity
                // receives 5, 8, 9 and whatever they return.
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
                page.ClientScriptingManager.AddGlobalScriptCode("parent.fRefreshMenu();");
            }
        }

        #endregion
    }
}
