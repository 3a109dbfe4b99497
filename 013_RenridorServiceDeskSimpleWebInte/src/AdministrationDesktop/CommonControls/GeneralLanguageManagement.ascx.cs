/*
 * Runs the language administration tab, which holds a default-language list, a filter list and a
 * paged, sortable grid of languages with export, delete, refresh, enable and disable toolbar
 * actions. Update queries the languages, fills the default list with enabled ones, picks the grid
 * set according to the filter and stores only its IDs in ViewState. Display reloads those IDs and
 * binds the grid, so every change calls Update first and then Display. On postback it reads the
 * import popup's result from session, refreshes the list and shows a message. SaveData writes the
 * chosen default language through the language manager.
 */
namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Microsoft.Web.UI.WebControls;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.BusinessProcesses;
    using JaltaZo;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
    using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;

    public class GeneralLanguageManagement : ControlBase
    {
        #region ViewState

        /// <summary>
        /// The LanguageList key holds the ID list that Update writes and Display reads back on
        /// later requests.
        /// </summary>
        private enum ViewStateEnum
        {
            LanguageList
        }
        #endregion

        protected System.Web.UI.WebControls.Label SectionLabel;
        protected System.Web.UI.WebControls.Label DefaultLanguageLabel;
        protected System.Web.UI.WebControls.DropDownList DefaultLanguageDropdownList;
        protected System.Web.UI.WebControls.Label LanguageFilterLabel;
        protected System.Web.UI.WebControls.DropDownList LanguageFilterDropdownList;
        protected GeneralGridToolbar GGT;
        protected DataGridBase LanguagesDataGridBase;

        #region EventHandler

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The as-cast gives null on a non-PopupBase page; the popup is used only in the
            // postback branch below.
            PopupBase popup = this.Page as PopupBase;

            DefaultLanguageLabel.Text = GetLanguageLabel(LanguageLabelEnum.LanguagePopup_DefaultLanguageSection);
            SectionLabel.Text = GetLanguageLabel(LanguageLabelEnum.LanguagePopup_LManageLanguage);
            LanguageFilterLabel.Text = GetLanguageLabel(LanguageLabelEnum.LanguagePopup_FilterLanguage);

            //set up for Dropdown 
            StandardEditToolbarParam importLanguagePopupParam = new StandardEditToolbarParam();
            // "ImportLanguage" is also the session key read on postback, which ties the import
            // popup's result to this control.
            importLanguagePopupParam.AddPopupName = "ImportLanguage";
            // The toolbar is generated on every request, postbacks included, not only on first
            // load.
            GGT.Generate(GeneralGridToolbarEnum.LanguageManagementPopUp, importLanguagePopupParam);

            if (!this.IsPostBack)
            {
                // Relies on the grid markup defining at least two columns.
                LanguagesDataGridBase.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.LanguagePopup_GridColumn1);

                // The item values drive Update: 2 shows all, 1 shows enabled, 0 shows disabled.
                // The list order differs from the value order, so match by value, not index.
                LanguageFilterDropdownList.Items.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.LanguagePopup_ShowAllLanguage), "2"));
                LanguageFilterDropdownList.Items.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.LanguagePopup_ShowEnabledLanguage), "1"));
                LanguageFilterDropdownList.Items.Add(new ListItem(GetLanguageLabel(LanguageLabelEnum.LanguagePopup_ShowDisabledLanguage), "0"));
                // With AutoPostBack, changing the filter posts back at once and raises the
                // SelectedIndexChanged handler.
                LanguageFilterDropdownList.AutoPostBack = true;
                // Called only for its effect on the grid and its return value is dropped; Display
                // later reads GetGridLastSortMode when no sort arguments are given.
                LanguagesDataGridBase.GetNewSortExpression("LanguageName");

                // Update must run before Display, because Display reads the ID list that Update
                // stores in ViewState.
                Update();
                Display(null, null);
            }
            else
            {
                // Data left by the import popup is looked up in session under the page's unique
                // persistence ID.
                PopupDataReader popUpReader = new PopupDataReader(popup.PagePersistenceProvider.UniquePageID);

                if (popUpReader.LoadDataFromSession("ImportLanguage"))
                {
                    // The unboxing casts expect both entries to be present as bool values.
                    bool bShouldrefreshLanguagesList = (bool)popUpReader.Data[ImportLanguagePopup.PopupParametersEnum.RefreshLanguagesList];
                    if (bShouldrefreshLanguagesList)
                    {
                        Update();
                        Display(null, null);

                        string scriptComplete;
                        // Both branches refresh the list and differ only in the message body:
                        // Label6 alone, or Label6 and Label10 joined by a space.
                        if ((bool)popUpReader.Data[ImportLanguagePopup.PopupParametersEnum.ReportMissingLabels])
                        {
                            scriptComplete = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.ImportLanguagePopup_Label3), GetLanguageLabel(LanguageLabelEnum.ImportLanguagePopup_Label6), MessagePopup.PopupTypeEnum.Standard);
                            popup.ClientScriptingManager.AddScriptCode(scriptComplete);
                        }
                        else
                        {
                            scriptComplete = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.ImportLanguagePopup_Label3), string.Format("{0} {1}", GetLanguageLabel(LanguageLabelEnum.ImportLanguagePopup_Label6), GetLanguageLabel(LanguageLabelEnum.ImportLanguagePopup_Label10)), MessagePopup.PopupTypeEnum.Standard);
                            popup.ClientScriptingManager.AddScriptCode(scriptComplete);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handlers are attached before InitializeComponent and base.OnInit; with a non-PopupBase
        /// page the null popup makes the first subscription throw.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            PopupBase popup = this.Page as PopupBase;

            popup.SaveData += new PopupBaseEventHandler(PopupBase_SaveData);

            GGT.ExportSelectedLanguages += new GridToolbarEventHandler(GGT_ExportSelectedLanguages);
            GGT.DeleteSelectedItems += new GridToolbarEventHandler(GGT_DeleteSelectedItems);
            GGT.RefreshGrid += new GridToolbarEventHandler(GGT_RefreshGrid);
            GGT.EnableSelectedLanguages += new GridToolbarEventHandler(GGT_EnableSelectedLanguages);
            GGT.DisableSelectedLanguages += new GridToolbarEventHandler(GGT_DisableSelectedLanguages);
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
            LanguageFilterDropdownList.SelectedIndexChanged += new System.EventHandler(this.LanguageFilterDropdownList_SelectedIndexChanged);
            LanguagesDataGridBase.SortCommand += new DataGridSortCommandEventHandler(this.LanguagesDataGridBase_SortCommand);
            LanguagesDataGridBase.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LanguagesDataGridBase_PageIndexChanged);
            LanguagesDataGridBase.ItemDataBound += new DataGridItemEventHandler(LanguagesDataGridBase_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }




        #endregion

        #region Populate windows control

        /// <summary>
        /// A private function called to update data
        /// </summary>
        private void Update()
        {
            IBusinessService bService = BusinessFactory.CreateService();
            IEntityManager EntityManager = bService.CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            LanguageEntity languageEntity = EntityManager.CreateEmptyEntity() as LanguageEntity;
            // The first query fetches the enabled languages sorted by name to fill the default
            // language list. The filter queries below run separately afterwards.
            languageEntity.AddLanguageRow(0, "", 0, "", "", true);
            LanguageEntity languageEntityMask = EntityManager.CreateEmptyEntity() as LanguageEntity;
            languageEntityMask.AddLanguageRow(0, "", 0, "", "", true);
            FindEntityData findData = new FindEntityData(languageEntity, languageEntityMask);

            // Every query in Update orders by LanguageName ascending.
            Hashtable orderBy = new Hashtable();
            orderBy.Add("LanguageName", enumOrderBy.Asc);
            findData.FindFilter[enumFindEntity.OrderBy] = orderBy;

            languageEntity = EntityManager.FindEntity(findData) as LanguageEntity;

            // The default list always holds the enabled languages, whatever the filter shows.
            DefaultLanguageDropdownList.DataSource = languageEntity.GetTable();
            DefaultLanguageDropdownList.DataTextField = "LanguageName";
            DefaultLanguageDropdownList.DataValueField = "LanguageID";
            DefaultLanguageDropdownList.DataBind();

            // The stored default is preselected only if it appears among the enabled languages;
            // otherwise the list keeps its own default selection.
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
            string defaultLanguageValue = languageManager.DefaultLanguage.ToString();
            if (DefaultLanguageDropdownList.Items.FindByValue(defaultLanguageValue) != null)
            {
                DefaultLanguageDropdownList.SelectedValue = defaultLanguageValue;
            }


            // Value 1 keeps the enabled languages of the first query; 0, also given for an empty
            // or unreadable selection and for the -1 sentinel, runs the query for disabled ones.
            long languageFilterValue = this.HelperForGetIDFormDropDownList(LanguageFilterDropdownList);

            //0 -- all inactive language, 1-- all active language, 2-- all languages
            if (0 == languageFilterValue)
            {
                // Same shape as the first query, but the signature row carries false in its last
                // column while the mask row keeps true.
                languageEntity = EntityManager.CreateEmptyEntity() as LanguageEntity;
                languageEntity.AddLanguageRow(0, "", 0, "", "", false);
                languageEntityMask = EntityManager.CreateEmptyEntity() as LanguageEntity;
                languageEntityMask.AddLanguageRow(0, "", 0, "", "", true);
                findData = new FindEntityData(languageEntity, languageEntityMask);
                orderBy = new Hashtable();
                orderBy.Add("LanguageName", enumOrderBy.Asc);
                findData.FindFilter[enumFindEntity.OrderBy] = orderBy;
                languageEntity = EntityManager.FindEntity(findData) as LanguageEntity;
            }
            else if (2 == languageFilterValue)
            {
                // Two empty entities with no rows give an unfiltered find, so all languages are
                // returned.
                findData = new FindEntityData(EntityManager.CreateEmptyEntity(), EntityManager.CreateEmptyEntity());
                orderBy = new Hashtable();
                orderBy.Add("LanguageName", enumOrderBy.Asc);
                findData.FindFilter[enumFindEntity.OrderBy] = orderBy;
                languageEntity = EntityManager.FindEntity(findData) as LanguageEntity;
            }

            // Only IDs are kept in ViewState, not rows; for filter value 1 the enabled-language
            // result of the first query is reused here.
            this.ViewState[ViewStateEnum.LanguageList.ToString()] = languageEntity.GetEntityID();
        }

        /// <summary>
        /// A private function called to update view at Web server, then call update
        /// </summary>
        private void Display(DataGridPageChangedEventArgs pageArgs, DataGridSortCommandEventArgs sortArgs)
        {
            // Page size comes from the page options, which needs the host page to be a PageBase.
            IBusinessService bService = BusinessFactory.CreateService();


            IEntityManager oEntityManager = bService.CreateEntityManager(EntityManagerEnum.LanguageEntityManager);

            PageBase page = this.Page as PageBase;
            LanguagesDataGridBase.PageSize = page.Options.NumberOfRowInWebForm;

            ArrayList languageIDs = this.ViewState[ViewStateEnum.LanguageList.ToString()] as ArrayList;
            // An empty ID list binds an empty DataTable, so the grid shows no rows instead of data
            // from an earlier request.
            if (languageIDs.Count != 0)
            {
                LanguageEntity languageEntity = oEntityManager.FindEntity(languageIDs) as LanguageEntity;


                // Only a paging event keeps a page index; sort, refresh, filter change and first
                // load all return to page 0.
                if (pageArgs != null)
                {
                    LanguagesDataGridBase.CurrentPageIndex = pageArgs.NewPageIndex;
                }
                else
                {
                    LanguagesDataGridBase.CurrentPageIndex = 0;
                }


                DataView languageDataFromEntity = new DataView(languageEntity.GetTable());

                // A clicked column produces a new sort expression, and otherwise the grid's last
                // sort mode is reapplied to the reloaded rows.
                if (sortArgs != null)
                {
                    languageDataFromEntity.Sort = LanguagesDataGridBase.GetNewSortExpression(sortArgs.SortExpression);
                }
                else
                {
                    languageDataFromEntity.Sort = LanguagesDataGridBase.GetGridLastSortMode();
                }

                LanguagesDataGridBase.DataSource = languageDataFromEntity;
                LanguagesDataGridBase.DataBind();
            }
            else
            {
                //opps! there is not row inside, just create the empty one and pass to the  PopupGridComponent

                DataTable elem = new DataTable();
                DataView languageDataFromEntity = new DataView(elem);
                LanguagesDataGridBase.DataSource = languageDataFromEntity;
                LanguagesDataGridBase.DataBind();
            }
        }

        private void LanguagesDataGridBase_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            Display(e, null);
        }

        private void LanguagesDataGridBase_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            Display(null, e);
        }
        #endregion

        #region Populate Popup event

        private void PopupBase_SaveData(object sender, EventArgs e)
        {
            SaveData();
        }
        #endregion

        #region Main Function

        private void SaveData()
        {
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
            languageManager.DefaultLanguage = this.HelperForGetIDFormDropDownList(DefaultLanguageDropdownList);
        }
        #endregion

        #region GridToobar event

        /// <summary>
        /// UpdateSelectedItems gathers the checked rows first; with none selected an error popup is
        /// shown, otherwise a script opens the export popup with the selected items.
        /// </summary>
        private void GGT_ExportSelectedLanguages(Microsoft.Web.UI.WebControls.Toolbar toolbar)
        {
            PopupBase popup = this.Page as PopupBase;
            LanguagesDataGridBase.UpdateSelectedItems();
            if (LanguagesDataGridBase.SelectedItems.Count == 0)
            {
                string scriptComplete = MessagePopup.BuildShowPopup(GetLanguageLabel(LanguageLabelEnum.GenericPage_Error), GetLanguageLabel(LanguageLabelEnum.LocalListForm_Message2), MessagePopup.PopupTypeEnum.Standard);
                popup.ClientScriptingManager.AddGlobalScriptCode(scriptComplete);
            }
            else
            {
                popup.ClientScriptingManager.AddGlobalScriptCode(ExportLanguagePopup.BuildShowPopupScript(LanguagesDataGridBase.SelectedItems));
            }
        }

        /// <summary>
        /// Acts only when the confirmation popup reports this toolbar button as confirmed, and
        /// reloads the list only when the grid reports the delete succeeded.
        /// </summary>
        private void GGT_DeleteSelectedItems(Microsoft.Web.UI.WebControls.Toolbar toolbar)
        {
            bool confirmed = ConfirmationPopup.Confirmed(toolbar.ID, this);

            if (confirmed)
            {
                bool deleted = LanguagesDataGridBase.DeleteSelectedItems(EntityManagerEnum.LanguageEntityManager, GGT);

                if (deleted)
                {
                    Update();
                    Display(null, null);
                }
            }
        }

        /// <summary>
        /// Reloads and rebinds from page 0 using the current filter.
        /// </summary>
        private void GGT_RefreshGrid(Microsoft.Web.UI.WebControls.Toolbar toolbar)
        {
            LanguagesDataGridBase.UpdateSelectedItems();
            Update();
            Display(null, null);
        }

        /// <summary>
        /// Returns the selected value as a number, but 0 for an empty list, an empty value, the -1
        /// sentinel or any conversion error. For example "2" gives 2 and "abc" gives 0. SaveData
        /// uses it too, so an empty default list saves 0 as the default language.
        /// </summary>
        private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
        {
            try
            {
                if (dropDownList.Items.Count == 0)
                {
                    return 0;
                }
                if (dropDownList.SelectedItem.Value == "")
                {
                    return 0;
                }
                long dropDownIndex = System.Convert.ToInt64(dropDownList.SelectedItem.Value);
                if (dropDownIndex == -1)//-1 means do nothing
                {
                    return 0;
                }
                else
                {
                    return dropDownIndex;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Loads the selected languages by ID, sets each one active and saves only when rows were
        /// found, then reloads the list.
        /// </summary>
        private void GGT_EnableSelectedLanguages(Microsoft.Web.UI.WebControls.Toolbar toolbar)
        {
            LanguagesDataGridBase.UpdateSelectedItems();
            IEntityManager oEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            LanguageEntity languageEntity = oEntityManager.FindEntity(LanguagesDataGridBase.SelectedItems) as LanguageEntity;

            if (languageEntity.Language.Rows.Count != 0)
            {
                foreach (LanguageDataSet.LanguageRow languageRow in languageEntity.Language.Rows)
                {
                    languageRow.Active = true;
                }
                oEntityManager.UpdateEntity(languageEntity);
            }

            Update();
            Display(null, null);
            // The selection is cleared after rebinding, so later toolbar actions start with
            // nothing selected.
            LanguagesDataGridBase.SelectedItems.Clear();
        }

        /// <summary>
        /// Mirrors the enable handler but sets each selected language inactive.
        /// </summary>
        private void GGT_DisableSelectedLanguages(Microsoft.Web.UI.WebControls.Toolbar toolbar)
        {
            LanguagesDataGridBase.UpdateSelectedItems();
            IEntityManager oEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.LanguageEntityManager);
            LanguageEntity languageEntity = oEntityManager.FindEntity(LanguagesDataGridBase.SelectedItems) as LanguageEntity;

            if (languageEntity.Language.Rows.Count != 0)
            {
                foreach (LanguageDataSet.LanguageRow languageRow in languageEntity.Language.Rows)
                {
                    languageRow.Active = false;
                }
                oEntityManager.UpdateEntity(languageEntity);
            }
            Update();
            Display(null, null);
            LanguagesDataGridBase.SelectedItems.Clear();
        }

        #endregion

        #region Other control event

        /// <summary>
        /// A filter change recomputes the ID list, rebinds from page 0 and drops any selection.
        /// </summary>
        private void LanguageFilterDropdownList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Update();
            Display(null, null);
            LanguagesDataGridBase.SelectedItems.Clear();
        }
        #endregion

        #region Grid event

        /// <summary>
        /// Runs once for each bound grid item and hands item setup, including the edit popup page
        /// name, to the grid.
        /// </summary>
        private void LanguagesDataGridBase_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            LanguagesDataGridBase.SetupStandardDataGrid("EditLanguagePopup.aspx", string.Empty, GGT, e);
        }
        #endregion
    }
}
