/*
 * Runs a popup picker for SLA records, with a grid of available SLAs, a grid of selected SLAs, a
 * text search and OK and Cancel buttons. The selected SLA ids live as an ArrayList of longs in
 * view state, so they survive each postback. Add, Remove, sorting and paging all change state
 * first and then call Display, which queries both grids again and rebinds them. OK hands the id
 * list to the opener through PopupDataWriter and closes the window, while Cancel closes it without
 * writing anything.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class BusinessUnitFindSLAs : ControlBase
	{
		#region PopupParametersEnum

        /// <summary>
        /// Key under which OkButton_Click writes the list of selected SLA ids for the window that
        /// opened this popup.
        /// </summary>
        public enum PopupParametersEnum
        {
            SelectedSLAs = 0,
        }

        #endregion

        #region ViewStateEnum

        /// <summary>
        /// Only the member names matter here: each one becomes a view state key through ToString,
        /// so "SelectedSLAs" and "AvailableSLAs" name the two id lists.
        /// </summary>
        private enum ViewStateEnum
        {
            SelectedSLAs = 0,
            AvailableSLAs = 1,
        }

        #endregion

        #region Controls

        protected System.Web.UI.WebControls.Label TitleLabel;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected System.Web.UI.WebControls.Label FindTitleLabel;
        protected System.Web.UI.WebControls.Label FindLabel;
        protected System.Web.UI.WebControls.TextBox FindTextBox;
        protected System.Web.UI.WebControls.Button GoButton;
        protected System.Web.UI.WebControls.Label AvailableLabel;
        protected System.Web.UI.WebControls.Label SelectedLabel;
        protected System.Web.UI.WebControls.Button AddButton;
        protected System.Web.UI.WebControls.Button RemoveButton;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase SelectedDataGrid;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AvailableDataGrid;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;

        #endregion

        #region Initialization

        /// <summary>
        /// Labels and the two empty id lists are set up only on the first request. Postbacks keep
        /// them through view state.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
		{
            if(!IsPostBack)
            {
                AvailableDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.SLAFormatLabel);
                SelectedDataGrid.Columns[1].HeaderText = GetLanguageLabel(LanguageLabelEnum.SLAFormatLabel);
                TitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.AssignOrTieString) + " " +
                    GetLanguageLabel(LanguageLabelEnum.SLAFormatName);
                DescriptionLabel.Text = GetLanguageLabel(LanguageLabelEnum.AssignMultipleOrdinaryObjectsString);
                FindTitleLabel.Text = GetLanguageLabel(LanguageLabelEnum.SpecifyFilterForSearchingString);
                FindLabel.Text = GetLanguageLabel(LanguageLabelEnum.FindString);
                GoButton.Text = GetLanguageLabel(LanguageLabelEnum.GoString);
                AvailableLabel.Text = GetLanguageLabel(LanguageLabelEnum.AvailableString) + " " +
                    GetLanguageLabel(LanguageLabelEnum.SLAFormatName);
                SelectedLabel.Text = GetLanguageLabel(LanguageLabelEnum.SelectedString) + " " +
                    GetLanguageLabel(LanguageLabelEnum.SLAFormatName);
                CancelButton.Text = GetLanguageLabel(LanguageLabelEnum.CancelString);
                OkButton.Text = GetLanguageLabel(LanguageLabelEnum.OkString);
                // Both lists must exist before Display runs, because Display casts them and reads
                // Count. A missing list would throw here on the first load, since the search box
                // is still empty then.
                ViewState[ViewStateEnum.SelectedSLAs.ToString()] = new ArrayList();
                ViewState[ViewStateEnum.AvailableSLAs.ToString()] = new ArrayList();
                Display(null, null, null, null);
            }
		}
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The handlers, including the Load handler, are wired before the base init runs, so
            // Page_Load is attached before the Load event fires.
            base.OnInit(e);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
            this.AvailableDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.AvailableDataGrid_SortCommand);
            this.AvailableDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.AvailableDataGrid_PageIndexChanged);
            this.AvailableDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.AvailableDataGrid_ItemDataBound);
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            this.SelectedDataGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.SelectedDataGrid_SortCommand);
            this.SelectedDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.SelectedDataGrid_PageIndexChanged);
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each argument is non-null only when its matching grid event triggered the call. Passing
        /// all nulls resets both grids to page 0 and keeps each grid's last sort.
        /// </summary>
        private void Display(DataGridPageChangedEventArgs availableDataGridPageChangedEventArgs, DataGridSortCommandEventArgs availableDataGridSortCommandEventArgs,
            DataGridPageChangedEventArgs selectedDataGridPageChangedEventArgs, DataGridSortCommandEventArgs selectedDataGridSortCommandEventArgs)
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.SLAEntityManager);
            // The hosting page must derive from PageBase; otherwise pageBase is null and the next
            // line throws.
            PageBase pageBase = this.Page as PageBase;
            AvailableDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
            SelectedDataGrid.PageSize = pageBase.Options.NumberOfRowInFindWebForm;
            SLAEntity slaEntity = null;
            ArrayList availableSLAs = (ArrayList)ViewState[ViewStateEnum.AvailableSLAs.ToString()];
            // The source of the available rows is chosen in this order: a non-empty search box
            // reruns Find, so the filter persists across sorting, paging, Add and Remove; an empty
            // stored available list fetches every SLA through empty filter entities; otherwise
            // only the stored ids are fetched.
            if(FindTextBox.Text != "")
            {
                slaEntity = (SLAEntity)Find();
            }
            else if(availableSLAs.Count == 0)
            {
                SLAEntity slaFilterEntity = (SLAEntity)entityManager.CreateEmptyEntity();
                SLAEntity slaParamsEntity = (SLAEntity)entityManager.CreateEmptyEntity();
                FindEntityData findParameters = new FindEntityData(slaFilterEntity, slaParamsEntity);
                slaEntity = (SLAEntity)entityManager.FindEntity(findParameters);
            }
            else
            {
                slaEntity = (SLAEntity)entityManager.FindEntity(availableSLAs);
            }
            ArrayList selectedSLAs = (ArrayList)ViewState[ViewStateEnum.SelectedSLAs.ToString()];
            if(slaEntity != null)
            {
                // Rows whose SLAID is already selected are dropped from the available results, so
                // an id appears in one grid only. For example, with selected ids {3, 7}, rows 3
                // and 7 vanish from the available grid.
                foreach(long id in selectedSLAs)
                {
                    // Matches are collected first and removed afterwards, because removing rows
                    // from a DataRowCollection while a foreach runs over it throws an
                    // InvalidOperationException.
                    ArrayList dellist = new ArrayList();
                    foreach(SLADataSet.SLARow sLARow in slaEntity.SLA.Rows)
                    {
                        if(sLARow.SLAID == id)
                        {
                            dellist.Add(sLARow);
                        }
                    }
                    foreach(SLADataSet.SLARow sLARow in dellist)
                    {
                        slaEntity.SLA.Rows.Remove(sLARow);
                    }
                }
            }
            if(slaEntity != null)
            {
                if(availableDataGridPageChangedEventArgs != null)
                {
                    AvailableDataGrid.CurrentPageIndex = availableDataGridPageChangedEventArgs.NewPageIndex;
                }
                else
                {
                    AvailableDataGrid.CurrentPageIndex = 0;
                }
                DataView ataView = new DataView(slaEntity.GetTable());
                if(availableDataGridSortCommandEventArgs != null)
                {
                    // A header click produces a new sort expression through the grid. Otherwise
                    // the grid's last sort mode is reused, so paging keeps the current order.
                    ataView.Sort = AvailableDataGrid.GetNewSortExpression(availableDataGridSortCommandEventArgs.SortExpression);
                }
                else
                {
                    ataView.Sort = AvailableDataGrid.GetGridLastSortMode();
                }
                AvailableDataGrid.DataSource = ataView;
            }
            else
            {
                // A null result binds an empty view, so the grid renders with no rows instead of
                // keeping stale data.
                DataTable table = new DataTable();
                DataView dataView = new DataView(table);
                AvailableDataGrid.DataSource = dataView;
                AvailableDataGrid.DataBind();
            }
            AvailableDataGrid.DataBind();
            if(selectedSLAs.Count != 0)
            {
            // The selected grid is rebuilt from the stored ids on every call, using the same
            // paging and sorting rules as the available grid.
            SLAEntity slaEntitySelected = (SLAEntity)entityManager.FindEntity(selectedSLAs);
                if(selectedDataGridPageChangedEventArgs != null)
                {
                    SelectedDataGrid.CurrentPageIndex = selectedDataGridPageChangedEventArgs.NewPageIndex;
                }
                else
                {
                    SelectedDataGrid.CurrentPageIndex = 0;
                }
                DataView dataView = new DataView(slaEntitySelected.GetTable());
                if(selectedDataGridSortCommandEventArgs != null)
                {
                    dataView.Sort = SelectedDataGrid.GetNewSortExpression(selectedDataGridSortCommandEventArgs.SortExpression);
                }
                else
                {
                    dataView.Sort = SelectedDataGrid.GetGridLastSortMode();
                }
                SelectedDataGrid.DataSource = dataView;
            }
            else
            {
                DataTable table = new DataTable();
                DataView dataView = new DataView(table);
                SelectedDataGrid.DataSource = dataView;
                SelectedDataGrid.DataBind();
            }
            SelectedDataGrid.DataBind();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The ArrayList itself from view state is written as the popup result, so the opener
        /// receives exactly the ids stored at that point.
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            PopupDataWriter popupDataWriter = new PopupDataWriter();
            popupDataWriter.AddData(PopupParametersEnum.SelectedSLAs, ViewState[ViewStateEnum.SelectedSLAs.ToString()]);
            popupDataWriter.Commit();
            JavascriptHelper.CloseBrowserWindow();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            JavascriptHelper.CloseBrowserWindow();
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            ArrayList selectedSLAs = (ArrayList)ViewState[ViewStateEnum.SelectedSLAs.ToString()];
            // The ticked identifiers are appended only when not already in the selected list, so
            // an id still shown in the available grid, such as after Go, is stored once.
            ArrayList updateSelectedItems = AvailableDataGrid.UpdateSelectedItems();
            // UpdateSelectedItems returns the ids ticked in the available grid. Clearing
            // SelectedItems afterwards stops the same ticks from carrying into the next render.
            foreach(long id in updateSelectedItems)
            {
                if(!selectedSLAs.Contains(id))
                {
                    selectedSLAs.Add(id);
                }
            }
            AvailableDataGrid.SelectedItems.Clear();
            Display(null, null, null, null);
        }

        private void RemoveButton_Click(object sender, System.EventArgs e)
        {
            ArrayList selectedSLAs = (ArrayList)ViewState[ViewStateEnum.SelectedSLAs.ToString()];
            ArrayList updateSelectedItems = SelectedDataGrid.UpdateSelectedItems();
            foreach(long id in updateSelectedItems)
            {
                // ArrayList.Remove does nothing for an absent id, and Add never stores an id
                // twice, so a single removal empties that id from the list.
                selectedSLAs.Remove(id);
            }
            SelectedDataGrid.SelectedItems.Clear();
            Display(null, null, null, null);
        }

        private void AvailableDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            Display(null, e, null, null);
        }

        private void AvailableDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            Display(e, null, null, null);
        }
        
        private void SelectedDataGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            Display(null, null, e, null);
        }

        private void SelectedDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            Display(null, null, null, e);
        }

        /// <summary>
        /// Builds a one-row filter entity with the search text in its second column. A parameters
        /// entity mirrors that row's layout, with "parse" in the same column and zeros or empty
        /// strings elsewhere. The Or operator is set as the inner entity operator in the find
        /// filter.
        /// </summary>
        private IEntity Find()
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.SLAEntityManager);
            SLAEntity slaFilterEntity = (SLAEntity)entityManager.CreateEmptyEntity();
            slaFilterEntity.SLA.AddSLARow(0, FindTextBox.Text, 0, "", 0, "", 0, "", "");
            SLAEntity slaParamsEntity = (SLAEntity)entityManager.CreateEmptyEntity();
            slaParamsEntity.SLA.AddSLARow(0, "parse", 0, "", 0, "", 0, "", "");
            FindEntityData findParameters = new FindEntityData(slaFilterEntity, slaParamsEntity);
            findParameters.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
            SLAEntity returnEntity = (SLAEntity)entityManager.FindEntity(findParameters);
            return returnEntity;
        }
        
        /// <summary>
        /// Binds the Find result directly instead of going through Display, so this render skips
        /// the sort and the removal of already-selected ids. The page index is reset so the new
        /// results start on page 0.
        /// </summary>
        private void GoButton_Click(object sender, System.EventArgs e)
        {
            AvailableDataGrid.CurrentPageIndex = 0;
            AvailableDataGrid.DataSource = this.Find();
            AvailableDataGrid.DataBind();
        }

        /// <summary>
        /// Runs for each item bound in the available grid, passing SLAEdit.aspx to the grid's
        /// standard setup. The selected grid has no such handler.
        /// </summary>
        private void AvailableDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            AvailableDataGrid.SetupStandardDataGrid("SLAEdit.aspx", "", null, e);
        }
        #endregion
	}
}
