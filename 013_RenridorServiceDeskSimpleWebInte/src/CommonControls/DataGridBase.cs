/*
 * Adds to the standard DataGrid a checkbox selection that survives paging and sorting, ascending
 * and descending sort toggling, HTML encoding of cell text, click-to-open row behaviour, bulk
 * delete and filler rows. Selected keys are kept in an ArrayList in view state.
 * UpdateSelectedItems reads the page's checkboxes into that list before page or sort changes and
 * before a delete. Render writes the list back onto the checkboxes. OnPreRender adds empty rows so
 * a short page still shows PageSize rows. SetupStandardDataGrid is meant to be called once per
 * item, with that item's event arguments.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Drawing.Design;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    public class DataGridBase : DataGrid
    {
        /// <summary>
        /// Kept in a plain field rather than view state, so it must be set again on every request.
        /// </summary>
        private bool _mergePaddingColumns = false;
        private TableItemStyle _paddingItemStyle = new TableItemStyle();
        /// <summary>
        /// The names of these members, turned into strings, are the view state keys.
        /// </summary>
        private enum ViewStateEnum
        {
            GridSortMode, GridLastSortMode,
            GridSelection, DefaultSort
        }
        private bool _isAutomaticColumnsArrangable = true;
        /// <summary>
        /// Used only by SetupStandardDataGrid. When true, a click loads PreviewFrameURL plus the
        /// row's key into the parent frame's preview, and a double click opens the popup.
        /// </summary>
        public bool EnablePreviewFrameMode = false;
        public string PreviewFrameURL = string.Empty;

        #region Constructor
        /// <summary>
        /// Sets defaults that page markup can override later: a header, no footer, and paging on.
        /// </summary>
        public DataGridBase()
            : base()
        {
            ShowFooter = false;
            ShowHeader = true;
            AllowPaging = true;
        }
        #endregion

        //- Property
        #region Sort
        public string Sort
        {
            // Holds the last expression built by GetNewSortExpression, such as "Name ASC". It is
            // null until the first sort.
            get
            {
                return (string)ViewState[ViewStateEnum.GridLastSortMode.ToString()];
            }
            set
            {
                ViewState[ViewStateEnum.GridLastSortMode.ToString()] = value;
            }
        }
        #endregion

        #region MergePaddingColumns
        public bool MergePaddingColumns
        {
            get
            {
                return _mergePaddingColumns;
            }
            set
            {
                _mergePaddingColumns = value;
            }
        }
        #endregion

        #region PaddingItemStyle
        public TableItemStyle PaddingItemStyle
        {
            get
            {
                return _paddingItemStyle;
            }
            set
            {
                _paddingItemStyle = value;
            }
        }
        #endregion

        #region IsAutomaticColumnsArrangable
        public bool IsAutomaticColumnsArrangable
        {
            get
            {
                return (_isAutomaticColumnsArrangable);
            }
            set
            {
                _isAutomaticColumnsArrangable = value;
            }
        }
        #endregion

        #region SelectedItems
        /// <summary>
        /// Created on first read and stored in view state, so later Add and Remove calls on the
        /// returned list are saved with the page. The list holds row keys as boxed long values.
        /// </summary>
        public System.Collections.ArrayList SelectedItems
        {
            get
            {
                Object o = ViewState[ViewStateEnum.GridSelection.ToString()];
                if (o is System.Collections.ArrayList)
                {
                    return o as System.Collections.ArrayList;
                }
                System.Collections.ArrayList items = new System.Collections.ArrayList();
                ViewState[ViewStateEnum.GridSelection.ToString()] = items;
                return items;
            }
        }
        #endregion

        #region InitializeComponent
		/// <summary>
		/// Load is hooked before base.OnInit, so the handler is in place before the page raises
		/// Load.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{
            this.Load += new EventHandler(DataGridBase_Load);
        }

        private void DataGridBase_Load(object sender, EventArgs e)
        {
            // Column 0 is sized only on the first request. Later requests keep the style through
            // view state.
            if (!this.Page.IsPostBack)
            {
                 ColumnsHelper(0, 10, false);
            }

          }

        #endregion

        public string GetGridLastSortMode()
        {
            return Sort;
        }

        /// <summary>
        /// Merges the checkbox states of the rendered page into SelectedItems. Checked rows add
        /// their key once, and unchecked rows remove it. Keys of rows on other pages stay as they
        /// are.
        /// </summary>
        public System.Collections.ArrayList UpdateSelectedItems()
        {
            System.Collections.ArrayList selectedItems = SelectedItems;
            //save current checked checkboxes to grid's view state
            foreach (DataGridItem item in this.Items)
            {
                // The checkbox is expected as the second control of the first cell. Rows without
                // one are left out of the selection.
                if (item.Cells.Count > 0 && item.Cells[0].Controls.Count > 1 && item.Cells[0].Controls[1] is CheckBox)
                {
                    CheckBox cb = (CheckBox)item.Cells[0].Controls[1];
                    // The data key must be a boxed long for this cast.
                    long keyVal = (long)this.DataKeys[item.ItemIndex];
                    if (cb.Checked == true)
                    {
                        if (!selectedItems.Contains(keyVal))
                        {
                            selectedItems.Add(keyVal);
                        }
                    }

                    else if (selectedItems.Contains(keyVal))
                    {
                        selectedItems.Remove(keyVal);
                    }
                }
            }
            return selectedItems;
        }

        /// <summary>
        /// The checkboxes are read before the base raises the event, because the handler usually
        /// rebinds and replaces Items.
        /// </summary>
        protected override void OnPageIndexChanged(DataGridPageChangedEventArgs e)
        {
            //save current checked checkboxes to grid's view state
            UpdateSelectedItems();
            base.OnPageIndexChanged(e);
        }

        protected override void OnSortCommand(DataGridSortCommandEventArgs e)
        {
            //save current checked checkboxes to grid's view state
            UpdateSelectedItems();
            base.OnSortCommand(e);
        }

        /// <summary>
        /// Sets each checkbox from the stored keys, so rows chosen on an earlier page or before a
        /// sort show as checked again. When no keys are stored, posted checkbox states are left
        /// alone.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            //check the stored ids's checkbox
            System.Collections.ArrayList selectedItems = SelectedItems;
            if (selectedItems.Count != 0)
            {
                foreach (DataGridItem item in this.Items)
                {
                    if (item.Cells[0].Controls[1] is CheckBox)
                    {
                        CheckBox cb = (CheckBox)item.Cells[0].Controls[1];
                        long keyVal = (long)this.DataKeys[item.ItemIndex];
                        if (selectedItems.Contains(keyVal))
                        {
                            cb.Checked = true;
                        }
                        else
                        {
                            cb.Checked = false;
                        }
                    }
                }
            }
            base.Render(writer);
        }

        /// <summary>
        /// Each non-header cell with visible text is HTML-encoded before handlers of ItemDataBound
        /// run. For example, "a&lt;b" becomes "a&amp;lt;b". Decoding is used only for the blank
        /// test, so a cell holding "&amp;nbsp;" decodes to whitespace, trims to "" and is left
        /// unencoded.
        /// </summary>
        protected override void OnItemDataBound(DataGridItemEventArgs e)
        {
            foreach (TableCell cell in e.Item.Cells)
            {
                string strText = HttpUtility.HtmlDecode(cell.Text).Trim();

                if (e.Item.ItemType != ListItemType.Header && strText != "")
                {
                    cell.Text = HttpUtility.HtmlEncode(cell.Text);
                }
            }
            base.OnItemDataBound(e);
        }

        /// <summary>
        /// Each expression keeps its own direction flag in view state. For "Name", the first call
        /// gives "Name ASC" and stores true. The next call gives "Name DESC" and stores false. The
        /// call after that gives "Name ASC" again. The result is also saved as Sort.
        /// </summary>
        public string GetNewSortExpression(string strSortExpression)
        {
            Hashtable hashSort = (Hashtable)ViewState[ViewStateEnum.GridSortMode.ToString()];

            if (hashSort == null)
            {
                hashSort = new Hashtable();
                ViewState[ViewStateEnum.GridSortMode.ToString()] = hashSort;
            }

            string resultSortExpression;

            if (hashSort[strSortExpression] != null && ((bool)hashSort[strSortExpression]))
            {
                hashSort[strSortExpression] = false;
                resultSortExpression = strSortExpression + " DESC";

            }
            else
            {
                hashSort[strSortExpression] = true;
                resultSortExpression = strSortExpression + " ASC";
            }

            Sort = resultSortExpression;
            return resultSortExpression;
        }

        /// <summary>
        /// Click wiring is turned off on modal popup pages. Otherwise only data rows (Item and
        /// AlternatingItem) whose key is not zero are wired. The mouse-over style is applied to
        /// every item either way.
        /// </summary>
        public void SetupStandardDataGrid(string strPopupPath, string strPopupParameter, GeneralGridToolbar generalGridToolbar, DataGridItemEventArgs e)
        {
            DataGridStyle.SetMouseOverStyle(this, e);

            bool fEnableDataGridClick = true;
            if (this.Page is PopupBase)
            {
                PopupBase popupBase = this.Page as PopupBase;
                if (PageTypeEnum.ModalPopup == popupBase.PageType)
                {
                    fEnableDataGridClick = false;
                }
            }

            if (fEnableDataGridClick)
            {
                if (ListItemType.Item == e.Item.ItemType || ListItemType.AlternatingItem == e.Item.ItemType)
                {
                    if (this.DataKeys.Count > 0)
                    {
                        Int64 pk = Convert.ToInt64(this.DataKeys[e.Item.ItemIndex]);
                        if (0 != pk)
                        {
                            // When preview mode is on, the first row on the page queues a script
                            // that loads its preview, so a preview shows before any click.
                            if (e.Item.ItemIndex == 0 && EnablePreviewFrameMode)
                            {
                                PageBase pager = this.Page as PageBase;
                                pager.ClientScriptingManager.AddGlobalScriptCode("parent.gDesktopContentsLoader.LoadPreview('" + PreviewFrameURL + PopupBase.BuildPrimaryKeyParameter("?", pk) + "')");
                            }

                            foreach (TableCell cell in e.Item.Cells)
                            {
                                // Cells that hold child controls, such as the checkbox cell, get
                                // no click handler, so clicking them does not open the popup.
                                if (cell.Controls.Count == 0)
                                {
                                    string parameter = strPopupParameter;
                                    //Build Refresh Information Parameters
                                    if (generalGridToolbar != null)
                                    {
                                        // The parent-refresh parameters built from the toolbar are
                                        // appended to the caller's popup parameter string.
                                        parameter += PopupBase.BuildRefreshParentParameters(generalGridToolbar);
                                    }

                                    if (strPopupPath != null)
                                    {
                                        if (EnablePreviewFrameMode)
                                        {
                                            cell.Attributes.Add("onclick", "parent.gDesktopContentsLoader.LoadPreview('" + PreviewFrameURL + PopupBase.BuildPrimaryKeyParameter("?", pk) + "')");
                                            cell.Attributes.Add("ondblclick", JavascriptHelper.BuildShowPopupScript(strPopupPath, pk, parameter));
                                        }
                                        else
                                        {
                                            cell.Attributes.Add("onclick", JavascriptHelper.BuildShowPopupScript(strPopupPath, pk, parameter));
                                        }
                                    }

                                }

                                //Disable Double Click Event
                                if ((cell.Text != null) && ((string.Empty) != cell.Text))
                                {
                                    cell.Text = "<div unselectable=\"on\"><span unselectable=\"on\">" + cell.Text + "</span></div>";
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns true when at least one key was selected, even if the delete reported errors.
        /// User entities are not deleted here. Instead they go to a dependency viewer popup and the
        /// selection is kept. Other entity types are deleted through their entity manager, any
        /// error messages are queued as a popup script, and the selection is cleared.
        /// </summary>
        public bool DeleteSelectedItems(EntityManagerEnum entityManagerEnum, GeneralGridToolbar generalGridToolbar)
        {
            PageBase pageBase = (PageBase)this.Page;
            // The current page's checkboxes are read first, so rows checked just before the post
            // are included.
            System.Collections.ArrayList selectedItems = UpdateSelectedItems();

            if (selectedItems.Count != 0)
            {
                if (entityManagerEnum == EntityManagerEnum.UserEntityManager)
                {
                    GeneralDependencyViewer.ShowModalPopup("", selectedItems, GeneralDependencyViewer.EntityTypeEnum.User, PopupBase.BuildRefreshParentScript(generalGridToolbar),this);
                }
                else
                {
                    IBusinessService service = BusinessFactory.CreateService();
                    IEntityManager entityManager = service.CreateEntityManager(entityManagerEnum);
                    entityManager.DeleteEntity(selectedItems);

                    EntityErrorMessage error = entityManager.GetLastError();
                    if (error.Messages.Count != 0)
                    {
                        string strScript = MessagePopup.BuildShowPopup(pageBase.GetLanguageLabel(LanguageLabelEnum.DeleteDialogTitle), MessagePopup.GenerateMessage(error), MessagePopup.PopupTypeEnum.Standard);
                        pageBase.ClientScriptingManager.AddGlobalScriptCode(strScript);
                    }
                    selectedItems.Clear();
                }
                return true;
            }
            return false;
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Filler rows are added only after the base pre-render, once Items holds its final
            // rows for this request.
            base.OnPreRender(e);
            AddPaddingItems();
        }

        #region AddPaddingItems
        /// <summary>
        /// preControlCount counts the rows placed before the data rows: one, plus one more when
        /// paging is on. For example, with PageSize 10, paging on and 4 items, displayRows is 11
        /// and rows are added at indexes 6 to 11. That is six filler rows, which with the 4 items
        /// gives 10.
        /// </summary>
        private void AddPaddingItems()
        {            
            //Get Primitive Info
            int rowIndex, displayRows = this.PageSize;
            int preControlCount = 1;
            if (this.AllowPaging)
            {
                preControlCount++;
                displayRows++;
            }

            int gridTableCount = this.Controls.Count;
            // Without a child table, as when the grid has not been bound, there is nothing to pad.
            if (0 >= gridTableCount)
            {
                return;
            }
            Table gridTable = (Table)this.Controls[0];

            //Add Rows
            for (rowIndex = preControlCount + this.Items.Count; rowIndex <= displayRows; rowIndex++)
            {
                gridTable.Controls.AddAt(rowIndex, PaddingItem());
            }
        }

        /// <summary>
        /// The cell count is taken from the row at index 1 of the child table. With merging on, one
        /// cell spans that many columns. With merging off, one empty cell is added per column.
        /// </summary>
        private DataGridItem PaddingItem()
        {
            DataGridItem paddingItem = new DataGridItem(0, 0, ListItemType.Item);
            Table parentTable = (Table)this.Controls[0];
            int columns = parentTable.Rows[1].Cells.Count;
            //Merge Columns to One if MergePaddingColumns is True
            if (MergePaddingColumns)
            {
                TableCell tableCell = new TableCell();
                tableCell.ColumnSpan = columns;
                paddingItem.Cells.Add(tableCell);
            }
            else
            {
                for (int i = 1; i <= columns; i++)
                {
                    TableCell tableCell = new TableCell();
                    paddingItem.Cells.Add(tableCell);
                }
            }

            if (PaddingItemStyle.CssClass != null)
            {
                paddingItem.ApplyStyle(PaddingItemStyle);
            }
            return paddingItem;
        }
        #endregion

        /// <summary>
        /// Sets width on the header, item and footer styles, and wrapping on the item style, for
        /// the column at index columns. It does nothing when IsAutomaticColumnsArrangable is false.
        /// </summary>
        public void ColumnsHelper(Int32 columns, Int32 width,Boolean wrap)
        {
            if (IsAutomaticColumnsArrangable)
            {
                this.Columns[columns].HeaderStyle.Width = width;
                this.Columns[columns].ItemStyle.Width = width;
                this.Columns[columns].ItemStyle.Wrap = wrap;
                this.Columns[columns].FooterStyle.Width = width;
            }
        }
    }
}
