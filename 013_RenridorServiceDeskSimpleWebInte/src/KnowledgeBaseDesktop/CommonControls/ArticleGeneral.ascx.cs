/*
 * Provides the edit form for a knowledge base item, hosted in the ArticleEdit popup and sharing
 * state with it through PopupBase. On the first request Page_Load labels the fields, fills the
 * status and type lists and wires the folder picker. It then either shows the popup's loaded
 * entity through Display or shapes the form from the ItemTypeID query parameter.
 * DisplayFormElements decides which fields are visible and, for non-article items, forces the
 * status and type selections. When the page raises SaveData, SaveData turns the form into a new
 * entity and hands it back through PopupEntity and SaveingPopupEntity.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.CommonControls
{
	using System;
	using System.Data;
    using System.Collections; 
    using System.Web;
    using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using skmMenu;
	using BusinessEntities;
	using BusinessProcesses;
    using BusinessProcesses.BusinessComponent;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
    using Renridor.ServiceDesk.SimpleWebInterface.Printing;
    using JaltaZo;

	/// <summary>
	///		Summary description for ArticleGeneral.
	/// </summary>
	public class ArticleGeneral : ControlBase
    {
        public enum ParameteresEnum
        {
            ArticleTemplateID,
        }

        protected System.Web.UI.WebControls.Label TitleLabel;
        protected System.Web.UI.WebControls.TextBox TitleTextBox;
        protected System.Web.UI.WebControls.Label KeyWordsLabel;
        protected System.Web.UI.WebControls.TextBox KeyWordsTextBox;
        protected System.Web.UI.WebControls.DropDownList StatusDropDownList;
        protected System.Web.UI.WebControls.Label FolderLabel;
        protected System.Web.UI.WebControls.Label StatusLabel;
        protected System.Web.UI.WebControls.Label BodyLabel;
        protected System.Web.UI.WebControls.DropDownList TypeDropDownList;
        protected System.Web.UI.WebControls.Label TypeLabel;
        protected System.Web.UI.WebControls.TextBox FolderTextBox;
        protected System.Web.UI.HtmlControls.HtmlImage SelectFolderIMG;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FolderIDINPUT;
        protected AttachementStrip KnowledgeBaseItemAttachementStrip;
        /// <summary>
        /// Holds the body text. It is read from the posted field of the same name on every load,
        /// and is null when that field is absent. Display replaces it on the first request, and
        /// SaveData writes it into the saved row.
        /// </summary>
        protected string ArticleBodyTEXTAREA;
		private void Page_Load(object sender, System.EventArgs e)
		{
            PopupBase popupBase = Page as PopupBase;

            ArticleBodyTEXTAREA = Request.Form["ArticleBodyTEXTAREA"];
            TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.Title_LabelEntity);
            TypeLabel.Text = GetLanguageLabel(LanguageLabelEnum.Type_LabelEntity);
            FolderLabel.Text = GetLanguageLabel(LanguageLabelEnum.Folder_LabelEntity);
            StatusLabel.Text = GetLanguageLabel(LanguageLabelEnum.Status_LabelEntity);
            KeyWordsLabel.Text = GetLanguageLabel(LanguageLabelEnum.Keywords_LabelEntity);
            BodyLabel.Text = GetLanguageLabel(LanguageLabelEnum.Body_LabelEntity);

            if (false == IsPostBack)
            {
                popupBase.ClientScriptingManager.SetFocus(TitleTextBox.ClientID);

                Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);

                KnowledgeBaseItemStatusEntityManager knowledgeBaseItemStatusEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemStatusEntityManager) as KnowledgeBaseItemStatusEntityManager;
                KnowledgeBaseItemStatusEntity knowledgeBaseItemStatusEntity = knowledgeBaseItemStatusEntityManager.CreateEmptyEntity() as KnowledgeBaseItemStatusEntity;
                knowledgeBaseItemStatusEntity.AddKnowledgeBaseItemStatusRow(0, "", true);
                KnowledgeBaseItemStatusEntity knowledgeBaseItemStatusEmptyEntity = knowledgeBaseItemStatusEntityManager.CreateEmptyEntity() as KnowledgeBaseItemStatusEntity;
                knowledgeBaseItemStatusEmptyEntity.AddKnowledgeBaseItemStatusRow(0, "", true);
                FindEntityData findEntityDataForKnowledgeBaseItemStatus = new FindEntityData(knowledgeBaseItemStatusEntity, knowledgeBaseItemStatusEmptyEntity);
                // The six-argument overload binds without a blank first item and orders by the
                // name column.
                DropDownListHelper(StatusDropDownList,
                    EntityManagerEnum.KnowledgeBaseItemStatusEntityManager,
                    findEntityDataForKnowledgeBaseItemStatus,
                    "KnowledgeBaseItemStatusID",
                    "KnowledgeBaseItemStatusName",
                    false);

                KnowledgeBaseItemTypeEntityManager knowledgeBaseItemTypeEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemTypeEntityManager) as KnowledgeBaseItemTypeEntityManager;
                KnowledgeBaseItemTypeEntity knowledgeBaseItemTypeEntity = knowledgeBaseItemTypeEntityManager.CreateEmptyEntity() as KnowledgeBaseItemTypeEntity;
                knowledgeBaseItemTypeEntity.AddKnowledgeBaseItemTypeRow(0, "", true);
                KnowledgeBaseItemTypeEntity knowledgeBaseItemTypeEmptyEntity = knowledgeBaseItemTypeEntityManager.CreateEmptyEntity() as KnowledgeBaseItemTypeEntity;
                knowledgeBaseItemTypeEmptyEntity.AddKnowledgeBaseItemTypeRow(0, "", true);
                FindEntityData findEntityDataForKnowledgeBaseItemType = new FindEntityData(knowledgeBaseItemTypeEntity, knowledgeBaseItemTypeEmptyEntity);
                DropDownListHelper(TypeDropDownList,
                    EntityManagerEnum.KnowledgeBaseItemTypeEntityManager,
                    findEntityDataForKnowledgeBaseItemType,
                    "KnowledgeBaseItemTypeID",
                    "KnowledgeBaseItemTypeName",
                    false);
                // The type list is hidden, but its selection still matters: Display and
                // DisplayFormElements set it, and SaveData saves it as the item type.
                TypeLabel.Visible = false;
                TypeDropDownList.Visible = false;

                // The folder picker runs on the client side. SaveData later parses FolderIDINPUT
                // with long.Parse, so the field must hold a whole number, "0" for the root.
                SelectFolderIMG.Attributes["onclick"] = "fSetParentFolder(" + SelectKnowledgeBaseFolderPopup.BuildShowPopupScript() + ");";

                if (null != (popupBase.PopupEntity))
                {
                    KnowledgeBaseItemEntity knowledgeBaseItemEntity = popupBase.PopupEntity as KnowledgeBaseItemEntity;
                    Display(knowledgeBaseItemEntity);
                    return;
                }
                else
                {
                    // Without a loaded entity, the type comes from the ItemTypeID query parameter
                    // and defaults to 1 when that parameter is missing or empty. A non-numeric
                    // value makes long.Parse throw. For example, ItemTypeID=3 reaches
                    // DisplayFormElements(3), which hides the article fields.
                    long KnowledgeBaseItemType = 1;
                    // Article or Forum
                    string paramKnowledgeBaseItemType = Request.QueryString["ItemTypeID"];
                    if (null != paramKnowledgeBaseItemType && string.Empty != paramKnowledgeBaseItemType)
                    {
                        KnowledgeBaseItemType = long.Parse(paramKnowledgeBaseItemType);
                    }
                    else
                    {
                        KnowledgeBaseItemType = 1; 
                    }
                    DisplayFormElements(KnowledgeBaseItemType);
                }
            } // if (false == IsPostBack)
		}

        /// <summary>
        /// Copies the first row of the loaded entity into the controls. The entity must therefore
        /// hold at least one row, and its status and type IDs must exist in the bound lists,
        /// because setting SelectedValue to an absent value throws.
        /// </summary>
        private void Display(KnowledgeBaseItemEntity entity)
        {
            PopupBase popupBase = Page as PopupBase; 
            Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
            UserEntityEnum loggedUserType = permissions.GetUserType();

			TitleTextBox.Text = entity.KnowledgeBaseItem[0].Title;
            ArticleBodyTEXTAREA = entity.KnowledgeBaseItem[0].Body;

            StatusDropDownList.SelectedValue = entity.KnowledgeBaseItem[0].KnowledgeBaseItemStatusID.ToString();
            TypeDropDownList.SelectedValue = entity.KnowledgeBaseItem[0].KnowledgeBaseItemTypeID.ToString();

            KeyWordsTextBox.Text = entity.KnowledgeBaseItem[0].KeyWords;

            // A page with no key and a row whose parent ID is 0 both show the folder as "(root)"
            // with ID "0". Only a stored parent shows its own ID and title.
            if (0 == popupBase.PrimaryKey)
            {
                FolderIDINPUT.Value = "0";
                FolderTextBox.Text = "(root)";
            }
            else
            {
                if (0 == entity.KnowledgeBaseItem[0].ParentKnowledgeBaseItemID)
                {
                    FolderIDINPUT.Value = "0";
                    FolderTextBox.Text = "(root)";
                }
                else
                {
                    FolderIDINPUT.Value = entity.KnowledgeBaseItem[0].ParentKnowledgeBaseItemID.ToString();
                    FolderTextBox.Text = entity.KnowledgeBaseItem[0].ParentKnowledgeBaseItemTitle;
                }
            }

            // Attachment IDs from the entity are appended to the strip's list, which SaveData
            // reads back.
            ArrayList attachmentsArrayList = entity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
            foreach (long attachmentID in (attachmentsArrayList))
            {
                KnowledgeBaseItemAttachementStrip.AttachmentsArrayList.Add(attachmentID);
            }
            DisplayFormElements(entity.KnowledgeBaseItem[0].KnowledgeBaseItemTypeID);
        }

		/// <summary>
		/// Shorthand that always sorts by the display column.
		/// </summary>
		private void DropDownListHelper(
			DropDownList dropDownList, 
			EntityManagerEnum entityManagerEnum, 
			FindEntityData findEntityData, 
			string strID, 
			string strName, 
			bool fAddFirstBlankItem)
		{
			DropDownListHelper(dropDownList, entityManagerEnum, findEntityData, strID, strName, fAddFirstBlankItem, true);
		}

		/// <summary>
		/// Queries the given entity manager and data-binds the list to the result's table, using
		/// strID for values and strName for text. A null findEntityData becomes a pair of empty
		/// entities. With orderByName, the filter gets an OrderBy entry that maps strName to
		/// ascending order.
		/// </summary>
		private void DropDownListHelper(
			DropDownList dropDownList, 
			EntityManagerEnum entityManagerEnum, 
			FindEntityData findEntityData, 
			string strID, 
			string strName, 
			bool fAddFirstBlankItem, 
			bool orderByName)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(entityManagerEnum);

			if(null == findEntityData)
			{
				findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
			}

			if(true == orderByName)
			{
				Hashtable orderByNameHashtable = new Hashtable();
				orderByNameHashtable.Add(strName, enumOrderBy.Asc);
				findEntityData.FindFilter.Add(enumFindEntity.OrderBy, orderByNameHashtable);
			}
			IEntity entity = entityManager.FindEntity(findEntityData);
			
			dropDownList.DataSource = entity.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();

			// The blank item, with empty text and value "0", is inserted after DataBind because
			// binding rebuilds the items and would drop it.
			if(true == fAddFirstBlankItem)
			{
				ListItem firstBlankItem = new ListItem("", "0");
				dropDownList.Items.Insert(0, firstBlankItem);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
            PopupBase popupBase = Page as PopupBase;
            // Subscribes to the page's SaveData on every request, since event handlers are not
            // kept between requests.
            popupBase.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            TypeDropDownList.SelectedIndexChanged += new System.EventHandler(this.TypeDropDownList_SelectedIndexChanged);
			Load += new System.EventHandler(Page_Load);
		}

        #endregion

        private void PopupBase_SaveData(object sender, System.EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// Turns the selected value into an ID, with 0 meaning no usable choice. An empty list, an
        /// empty value, -1, and any exception (no selected item, or text Convert.ToInt64 cannot
        /// read) all give 0. A selection of "7" returns 7; "-1" or "abc" return 0.
        /// </summary>
        private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
        {
            try
            {
                if (0 == dropDownList.Items.Count)
                {
                    return 0;
                }
                if ("" == dropDownList.SelectedItem.Value)
                {
                    return 0;
                }
                long ID = Convert.ToInt64(dropDownList.SelectedItem.Value);
                if (-1 == ID)
                {
                    return 0;
                }
                return ID; 
            }
            catch (Exception)
            {
                return 0; 
            }
        }

        /// <summary>
        /// Builds a fresh entity rather than editing PopupEntity. Its one row carries the page's
        /// PrimaryKey (0 for a new item), title, body, the two list IDs, keywords, the logged
        /// user's ID and the folder ID. Nothing is written to storage here; the entity and the
        /// SaveingPopupEntity flag are left on the page.
        /// </summary>
        private void SaveData()
        {
	        IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager knowledgebaseItemEntityManager = businessService.CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager); 	

            KnowledgeBaseItemEntity knowledgeBaseItemEntity = knowledgebaseItemEntityManager.CreateEmptyEntity() as KnowledgeBaseItemEntity;

            PopupBase popupBase = (PopupBase) Page;
	        long loggedUserID = BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID;
            Permissions permissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
            UserEntityEnum loggedUserType = permissions.GetUserType();

            long KnowledgeBaseItemStatus = HelperForGetIDFormDropDownList(StatusDropDownList);
            long KnowledgeBaseItemType = HelperForGetIDFormDropDownList(TypeDropDownList);

            // Attachment IDs from the strip are added to the list that GetChildEntity returns for
            // the new entity.
            ArrayList attachmentsArrayList = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
            foreach (long attachmentID in (KnowledgeBaseItemAttachementStrip.AttachmentsArrayList))
            {
				attachmentsArrayList.Add(attachmentID);
            } // Attachments as Entity to Bind

            knowledgeBaseItemEntity.AddKnowledgeBaseItemRow(
                popupBase.PrimaryKey,
                TitleTextBox.Text,
                ArticleBodyTEXTAREA,
                KnowledgeBaseItemStatus,
                KnowledgeBaseItemType,
                KeyWordsTextBox.Text,
                loggedUserID, 
                long.Parse(FolderIDINPUT.Value));

            popupBase.PopupEntity = knowledgeBaseItemEntity;
            popupBase.SaveingPopupEntity = true;
        }

        /// <summary>
        /// Type 1 shows keywords, attachments and status, and selects Article in the type list. Any
        /// other value hides those fields and forces Draft status and Folder type, so ItemTypeID=2
        /// is saved as a Draft Folder whatever the list showed.
        /// </summary>
        private void DisplayFormElements(long KnowledgeBaseTypeID)
        {
            if (1 == KnowledgeBaseTypeID)
            {
                KeyWordsLabel.Visible = true;
                KeyWordsTextBox.Visible = true;
                KnowledgeBaseItemAttachementStrip.Visible = true;
                StatusLabel.Visible = true;
                StatusDropDownList.Visible = true;
                TypeDropDownList.SelectedValue = ((long)KnowledgeBaseItemTypeEnum.Article).ToString();
            }
            else
            {
                KeyWordsLabel.Visible = false;
                KeyWordsTextBox.Visible = false;
                KnowledgeBaseItemAttachementStrip.Visible = false;
                StatusLabel.Visible = false;
                StatusDropDownList.Visible = false;
                StatusDropDownList.SelectedValue = ((long)KnowledgeBaseItemStatusEnum.Draft).ToString();
                TypeDropDownList.SelectedValue = ((long)KnowledgeBaseItemTypeEnum.Folder).ToString();
            }
        }

		private void TypeDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // A 0 from the helper means no usable selection, and the form is left unchanged.
            long KnowledgeBaseItemType = HelperForGetIDFormDropDownList(TypeDropDownList);
            if (0 != KnowledgeBaseItemType)
            {
                DisplayFormElements(KnowledgeBaseItemType);
            }
        }
	}
}
