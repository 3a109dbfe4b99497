/*
 * Walks a user-deletion popup through the records that depend on the users being deleted, then
 * deletes the users themselves. The user IDs arrive in the popup's query string, where
 * ShowModalPopup puts them. NextButton_Click moves through the stages Announcements, WorkOrder,
 * Incident and IncidentTemplate in order. It stops at the first stage whose grid has rows, and the
 * current stage is kept in view state across postbacks. Display looks up each stage's rows through
 * entity managers and binds them to that stage's grid. DeleteButton_Click removes the selected
 * rows and moves on to the next stage, and the step after the template stage deletes named users
 * and users and closes the window.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    /// <summary>
    /// The hosting page has to derive from both PopupBase and PageBase, because NextButton_Click
    /// and Display cast this.Page to each of them.
    /// </summary>
    public class GeneralDependencyViewer : ControlBase
    {
        private const String _PopupNamePrefix = "GeneralDependencyViewer";

        /// <summary>
        /// The members are declared in stage order, and NextButton_Click advances through them in
        /// that order. None means no stage has been shown yet.
        /// </summary>
        private enum CurrentDisplayEnum
        {
            None,
            Announcements,
            WorkOrder,
            Incident,
            IncidentTemplate
        };

        /// <summary>
        /// User is the only member and its integer value is 0. ShowModalPopup sends that integer in
        /// the query string, and InitDataGrid compares the parsed value against 0.
        /// </summary>
        public enum EntityTypeEnum
        {
            User
        };

        /// <summary>
        /// Starts as User. InitDataGrid sets it only to User, so every branch in this class that
        /// tests it runs the user path.
        /// </summary>
        EntityTypeEnum _entityType = EntityTypeEnum.User;

        /// <summary>
        /// The member names are used as query string keys through ToString().
        /// </summary>
        private enum ParametersEnum
        {
            EntityType,
            EntityID,
            CompletionScript
        };

        private enum ViewStateEnum
        {
            CurrentDisplayType
        };

        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase AnnouncementDataGrid;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase IncidentDataGrid;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase WorkOrderDataGrid;
        protected System.Web.UI.WebControls.Label TitleLabel;
        protected System.Web.UI.WebControls.Label DescriptionLabel;
        protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase IncidentTemplateDataGrid;
        protected System.Web.UI.WebControls.Button DeleteButton;
        protected System.Web.UI.WebControls.Button CloseButton;

        /// <summary>
        /// Keeping the stage in view state lets a later postback (delete, page or sort) act on the
        /// stage the user is looking at.
        /// </summary>
        private CurrentDisplayEnum CurrentDisplayType
        {
            get
            {
                // On the first request nothing is stored yet, so the type check fails and the
                // stage reads as None instead of the cast throwing.
                if (this.ViewState[ViewStateEnum.CurrentDisplayType.ToString()] is CurrentDisplayEnum)
                    return (CurrentDisplayEnum) this.ViewState[ViewStateEnum.CurrentDisplayType.ToString()];
                else
                    return CurrentDisplayEnum.None;
            }
            set { this.ViewState[ViewStateEnum.CurrentDisplayType.ToString()] = value; }
        }

        #region Static Methods

        /// <summary>
        /// Registers a startup script that opens DependencyViewerPopup.aspx in a new window. The
        /// user IDs and the completion script go in the query string, so Display and
        /// NextButton_Click can read them back with PopupBase.ParseArrayParameter and
        /// GetCompletionScript.
        /// </summary>
        public static void ShowModalPopup(String strPopupName,
                                          ArrayList entityArrayList,
                                          EntityTypeEnum entityType,
                                          String strCompletionScript,
                                          System.Web.UI.Control control)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<script language=\"javascript\">\n");

            stringBuilder.Append("window.open(\"../CommonDialogs/DependencyViewerPopup.aspx?");

            // The enum is sent as its integer value (User becomes EntityType=0), which matches the
            // int.Parse done in InitDataGrid.
            stringBuilder.Append(ParametersEnum.EntityType.ToString() + "=" + (int) entityType);
            // Each helper adds its own leading "&" separator after the first parameter.
            stringBuilder.Append(PopupBase.BuildArrayParameter("&", "PrimaryKeyArray", entityArrayList));
            stringBuilder.Append(PopupBase.BuildCompletionScriptParameter("&", strCompletionScript));
            // Closes the window.open call: an empty window name, no toolbar or status bar, and a
            // resizable window.
            stringBuilder.Append("\", '', 'toolbar = 0, status = 0, resizable = 1', 1);\n");

            stringBuilder.Append("</script>\n");

            // The script key is the popup name plus the ScriptingBlock suffix. Calling this twice
            // with the same name in one request registers the script once, because
            // RegisterStartupScript keeps only the first script for a key.
            control.Page.RegisterStartupScript(strPopupName + PopupBase._StartupScriptType.ScriptingBlock.ToString(), stringBuilder.ToString());
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Only the first request sets up the labels and runs the stage walk. Postbacks rely on
        /// view state and on the grid and button event handlers.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Calling this makes the page emit its client postback script, so the grids' paging
            // and sorting links can post back.
            Page.GetPostBackEventReference(this);
            // Put user code to initialize the page here
            if( !IsPostBack )
            {
                // Button captions come from the language label table, not from markup.
                CloseButton.Text = base.GetLanguageLabel(LanguageLabelEnum.CloseButtonLabel);
                DeleteButton.Text = base.GetLanguageLabel(LanguageLabelEnum.DeleteButtonLabel);

                if (_entityType == EntityTypeEnum.User)
                {
                    TitleLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.ViewUserDetailLabel);
                }

                // All four grids start hidden, and each stage in NextButton_Click makes its own
                // grid visible.
                AnnouncementDataGrid.Visible = false;
                WorkOrderDataGrid.Visible = false;
                IncidentDataGrid.Visible = false;
                IncidentTemplateDataGrid.Visible = false;

                // Starts the stage walk with no sender, as if Next had been pressed from the None
                // stage.
                NextButton_Click(null, null);
            }
        }

        /// <summary>
        /// InitDataGrid runs in OnInit on every request, including postbacks. That way the grids
        /// have their columns and event handlers before view state is loaded and postback events
        /// are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitDataGrid();

            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        /// <summary>
        /// Fills the current stage's grid with the records that refer to the users in the query
        /// string. page and sort are null unless a grid paging or sorting event caused the call.
        /// </summary>
        public void Display(DataGridPageChangedEventArgs page, DataGridSortCommandEventArgs sort)
        {
            IBusinessService businessService = BusinessFactory.CreateService();
            IEntityManager entityManager = null;
            FindEntityData findEntityData = null;
            DataGridBase dataGridBase = null;
            IEntity dependencyEntity = null;
            // Reads the IDs of the users being deleted, as Int64 values, from the PrimaryKeyArray
            // parameter that ShowModalPopup wrote.
            ArrayList primaryKeyArrayList = PopupBase.ParseArrayParameter("PrimaryKeyArray", typeof(System.Int64));

            // The None stage reaches the default branch and returns without binding anything.
            switch (CurrentDisplayType)
            {
                case CurrentDisplayEnum.Announcements:
                    {
                        // Runs a find on the announcement manager with two freshly created empty
                        // entities.
                        entityManager = businessService.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.AnnouncementEntityManager);
                        findEntityData = new FindEntityData(entityManager.CreateEmptyEntity(), entityManager.CreateEmptyEntity());
                        dependencyEntity = entityManager.FindEntity(findEntityData);

                        dataGridBase = AnnouncementDataGrid;
                        return;
                    }

                case CurrentDisplayEnum.WorkOrder:
                    {
                        // Collects the work orders for every user across all loop passes, using
                        // Merge.
                        WorkOrderEntity workOrderDependencyEntity = null;

                        entityManager = businessService.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentEntityManager);

                        // Each user ID gets two searches: work orders tied to incidents that refer
                        // to the user, and work orders that refer to the user directly.
                        foreach (long l in primaryKeyArrayList)
                        {
                            // Create ENTITY of that IMPACT
                            IncidentEntity emptyImpactEntity = (IncidentEntity)entityManager.CreateEmptyEntity();
                            // The first entity holds the value to match and the second holds 1 in
                            // exactly the same argument positions. For user 42 the value row is
                            // (0, 42, "", 42, 0, 0, 0, 42, …) and the flag row is (0, 1, "", 1, 0,
                            // 0, 0, 1, …).
                            emptyImpactEntity.AddIncidentRow(0, l, "", l, 0, 0, 0, l, 0, 0, 0, 0, 0, "", "", "");

                            IncidentEntity emptyPriorityEntity = (IncidentEntity)entityManager.CreateEmptyEntity();
                            emptyPriorityEntity.AddIncidentRow(0, 1, "", 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, "", "", "");

                            findEntityData = new FindEntityData(emptyImpactEntity, emptyPriorityEntity);
                            // The inner-entity operator is set to Or, so the three marked columns
                            // are combined with Or rather than all having to match.
                            findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
                            IncidentEntity incidentEntity = (IncidentEntity)entityManager.FindEntity(findEntityData);

                            // A second manager is used because the work orders are looked up in
                            // their own entity type.
                            IEntityManager workOrderManager = businessService.CreateEntityManager(EntityManagerEnum.WorkOrderEntityManager);
                            WorkOrderEntity emptyImpactWorkOrderEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();
                            WorkOrderEntity emptyPriorityWorkOrderEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();

                            // Builds one value row per incident found, each holding the incident
                            // ID in the ninth argument, along with a matching flag row that has 1
                            // in that position. Incidents 10 and 11 give two row pairs.
                            foreach (long incidentID in incidentEntity.GetEntityID())
                            {
                                emptyImpactWorkOrderEntity.AddWorkOrderRow(0, 0, "", 0, 0, DateTime.MinValue, 0, 0, incidentID, "", "", DateTime.MinValue, DateTime.MinValue);
                                emptyPriorityWorkOrderEntity.AddWorkOrderRow(0, 0, "", 0, 0, DateTime.MinValue, 0, 0, 1, "", "", DateTime.MinValue, DateTime.MinValue);
                            }

                            WorkOrderEntity workOrderEntity = null;

                            // If no incidents were found, no rows were added, so the
                            // incident-based work order search is skipped.
                            if (emptyImpactWorkOrderEntity.WorkOrder.Count != 0)
                            {
                                findEntityData = new FindEntityData(emptyImpactWorkOrderEntity, emptyPriorityWorkOrderEntity);
                                // The between-entities operator is set to Or, so one search
                                // returns work orders belonging to any of the listed incidents.
                                findEntityData.FindFilter.Add(enumFindEntity.BetweenEntitiesOperator, enumLogicalOperator.Or);
                                workOrderEntity = (WorkOrderEntity)workOrderManager.FindEntity(findEntityData);

                                // Both branches merge. The first pass only has to create the
                                // accumulating entity first.
                                if (workOrderDependencyEntity == null)
                                {
                                    workOrderDependencyEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();

                                    workOrderDependencyEntity.Merge(workOrderEntity);
                                }
                                else
                                    workOrderDependencyEntity.Merge(workOrderEntity);
                            }

                            // New empty entities are created so the incident rows added above do
                            // not carry into the direct work order search.
                            emptyImpactWorkOrderEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();
                            emptyPriorityWorkOrderEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();

                            // Here the user ID goes in the second argument, with its flag in the
                            // same position. No operator is added to this find.
                            emptyImpactWorkOrderEntity.AddWorkOrderRow(0, l, "", 0, 0, DateTime.MinValue, 0, 0, 0, "", "", DateTime.MinValue, DateTime.MinValue);
                            emptyPriorityWorkOrderEntity.AddWorkOrderRow(0, 1, "", 0, 0, DateTime.MinValue, 0, 0, 0, "", "", DateTime.MinValue, DateTime.MinValue);

                            findEntityData = new FindEntityData(emptyImpactWorkOrderEntity, emptyPriorityWorkOrderEntity);
                            workOrderEntity = (WorkOrderEntity)workOrderManager.FindEntity(findEntityData);

                            if (workOrderDependencyEntity == null)
                            {
                                workOrderDependencyEntity = (WorkOrderEntity)workOrderManager.CreateEmptyEntity();

                                workOrderDependencyEntity.Merge(workOrderEntity);
                            }
                            else
                                workOrderDependencyEntity.Merge(workOrderEntity);
                        }

                        // The merged work orders from all users become the rows to bind.
                        dependencyEntity = workOrderDependencyEntity;
                        dataGridBase = WorkOrderDataGrid;
                        break;
                    }

                case CurrentDisplayEnum.Incident:
                    {
                        // Accumulates incidents for every user across loop passes, using the same
                        // value and flag search as the work order stage.
                        IncidentEntity incidentDependencyEntity = null;

                        entityManager = businessService.CreateEntityManager(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentEntityManager);

                        foreach (long l in primaryKeyArrayList)
                        {
                            // Create ENTITY of that IMPACT
                            IncidentEntity emptyImpactEntity = (IncidentEntity)entityManager.CreateEmptyEntity();
                            emptyImpactEntity.AddIncidentRow(0, l, "", l, 0, 0, 0, l, 0, 0, 0, 0, 0, "", "", "");

                            IncidentEntity emptyPriorityEntity = (IncidentEntity)entityManager.CreateEmptyEntity();
                            emptyPriorityEntity.AddIncidentRow(0, 1, "", 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, "", "", "");

                            findEntityData = new FindEntityData(emptyImpactEntity, emptyPriorityEntity);
                            findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
                            IncidentEntity incidentEntity = (IncidentEntity)entityManager.FindEntity(findEntityData);

                            if (incidentDependencyEntity == null)
                            {
                                incidentDependencyEntity = (IncidentEntity)entityManager.CreateEmptyEntity();
                                incidentDependencyEntity.Merge(incidentEntity);
                            }
                            else
                                incidentDependencyEntity.Merge(incidentEntity);

                            // Also looks for incident history rows that refer to the user, using
                            // the same value-and-flag pattern. Here the user ID goes in the third,
                            // fifth and ninth arguments.
                            IEntityManager historyManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);
                            IncidentHistoryEntity emptyImpactHistory = (IncidentHistoryEntity)historyManager.CreateEmptyEntity();
                            emptyImpactHistory.AddIncidentHistoryRow(0, 0, l, "", l, 0, 0, 0, l, 0, 0, 0, 0, 0, 0, 0, "", "");

                            IncidentHistoryEntity emptyPriorityHistory = (IncidentHistoryEntity)historyManager.CreateEmptyEntity();
                            emptyPriorityHistory.AddIncidentHistoryRow(0, 0, 1, "", 1, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, "", "");

                            findEntityData = new FindEntityData(emptyImpactHistory, emptyPriorityHistory);
                            findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
                            IncidentHistoryEntity incidentHistoryEntity = (IncidentHistoryEntity)historyManager.FindEntity(findEntityData);

                            if (incidentHistoryEntity.IncidentHistory.Count != 0)
                            {

                                // remove child incidentHistory rows
                                ArrayList history = new ArrayList();
                                // Collects each distinct IncidentID named by the matching history
                                // rows. The Contains check keeps repeats out.
                                foreach (IncidentHistoryDataSet.IncidentHistoryRow row in incidentHistoryEntity.IncidentHistory)
                                {
                                    if (history.Contains(row.IncidentID) == false)
                                        history.Add(row.IncidentID);
                                }

                                if (history.Count != 0)
                                {
                                    // Loads the current incident rows for those IDs.
                                    IncidentEntity incidentHisEntity = (IncidentEntity)entityManager.FindEntity(history);

                                    ArrayList removeArray = new ArrayList();

                                    // Finds rows already in the result whose ID is also among the
                                    // incidents loaded from history. These rows are gathered first
                                    // and deleted after the loop, so the table being enumerated is
                                    // not changed during enumeration.
                                    foreach (IncidentDataSet.IncidentRow depRow in incidentDependencyEntity.Incident)
                                    {
                                        foreach (IncidentDataSet.IncidentRow irow in incidentHisEntity.Incident)
                                        {
                                            if (depRow.IncidentID == irow.IncidentID)
                                            {
                                                removeArray.Add(depRow);
                                            }
                                        }
                                    }

                                    foreach (IncidentDataSet.IncidentRow r in removeArray)
                                    {
                                        r.Delete();
                                    }
                                    // Calling AcceptChanges after Delete takes the deleted rows
                                    // out of the table. The following Merge then adds the
                                    // incidents loaded from history, so an incident found both
                                    // ways appears once.
                                    incidentDependencyEntity.AcceptChanges();
                                    incidentDependencyEntity.Merge(incidentHisEntity);
                                }
                            }

                        }
                        // The merged incidents from all users become the rows to bind.
                        dependencyEntity = incidentDependencyEntity;
                        dataGridBase = IncidentDataGrid;
                        break;
                    }

                case CurrentDisplayEnum.IncidentTemplate:
                    {
                        // Accumulates incident templates for every user across loop passes.
                        IncidentTemplateEntity incidentTemplateDependencyEntity = null;

                        entityManager = businessService.CreateEntityManager(EntityManagerEnum.IncidentTemplateEntityManager);

                        foreach (long l in primaryKeyArrayList)
                        {
                            // Create ENTITY of that ProblemImpactType
                            IncidentTemplateEntity emptyIncidentTemplateImpactEntity = (IncidentTemplateEntity)entityManager.CreateEmptyEntity();
                            // The user ID goes in the sixth and ninth arguments, and the flag row
                            // marks those two positions with 1. The Or operator then matches
                            // templates that refer to the user in either column.
                            emptyIncidentTemplateImpactEntity.AddIncidentTemplateRow(0, "", "", "", 0, l, "", 0, l, 0, 0, 0, 0, 0, 0, 0);

                            IncidentTemplateEntity emptyIncidentTemplatePriorityEntity = (IncidentTemplateEntity)entityManager.CreateEmptyEntity();
                            emptyIncidentTemplatePriorityEntity.AddIncidentTemplateRow(0, "", "", "", 0, 1, "", 0, 1, 0, 0, 0, 0, 0, 0, 0);

                            findEntityData = new FindEntityData(emptyIncidentTemplateImpactEntity, emptyIncidentTemplatePriorityEntity);
                            findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);
                            IncidentTemplateEntity incidentTemplateEntity = (IncidentTemplateEntity)entityManager.FindEntity(findEntityData);

                            if (incidentTemplateDependencyEntity == null)
                            {
                                incidentTemplateDependencyEntity = (IncidentTemplateEntity)entityManager.CreateEmptyEntity();
                                incidentTemplateDependencyEntity.Merge(incidentTemplateEntity);
                            }
                            else
                                incidentTemplateDependencyEntity.Merge(incidentTemplateEntity);
                        }
                        dependencyEntity = incidentTemplateDependencyEntity;
                        dataGridBase = IncidentTemplateDataGrid;
                        break;
                    }

                // Any other stage, None included, binds nothing.
                default:
                    return;
            }

            // Paging, sorting and preselection are only set up when the result has rows. Otherwise
            // an empty table is bound so the grid shows nothing.
            if (dependencyEntity.GetTable().Rows.Count != 0)
            {
                PageBase pageBase = this.Page as PageBase;
                // Page size comes from the hosting page's options.
                dataGridBase.PageSize = pageBase.Options.NumberOfRowInDesktop;

                // Any call that is not a page change (first display or a sort) goes back to the
                // first page.
                if (page != null)
                    dataGridBase.CurrentPageIndex = page.NewPageIndex;
                else
                    dataGridBase.CurrentPageIndex = 0;

                DataView dataView = new DataView(dependencyEntity.GetTable());

                // A sort event produces a new sort expression through the grid. Otherwise the
                // grid's last sort mode is reused, so paging keeps the current order.
                if (sort != null)
                    dataView.Sort = dataGridBase.GetNewSortExpression(sort.SortExpression);
                else
                    dataView.Sort = dataGridBase.GetGridLastSortMode();

                dataGridBase.DataSource = dataView;

                // Every listed ID is marked as selected, and the Contains check stops duplicates.
                // DeleteButton_Click acts on the grid's selected items.
                dataGridBase.SelectedItems.Clear();

                foreach (long id in dependencyEntity.GetEntityID())
                {
                    if (dataGridBase.SelectedItems.Contains(id) == false)
                        dataGridBase.SelectedItems.Add(id);
                }
            }
            else
            {
                DataTable tbl = new DataTable();
                DataView dv = new DataView(tbl);
                dataGridBase.DataSource = dv;
            }

            // Binding here raises ItemDataBound for each row, which is where
            // GeneralDataGrid_ItemDataBound formats it.
            dataGridBase.DataBind();
        }

        #region DataGrid methods

        /// <summary>
        /// Reads the entity type from the query string and builds each grid's single bound column,
        /// key field and handlers. The popup must be opened with an EntityType parameter, because
        /// the value is parsed with int.Parse.
        /// </summary>
        private void InitDataGrid()
        {
            // get pass in prop
            int entityType = int.Parse(Request.QueryString[ParametersEnum.EntityType.ToString()]);

            // A value of 0 is EntityTypeEnum.User. Any other value leaves the field at its
            // default.
            if (0 == entityType)
            {
                _entityType = EntityTypeEnum.User;
            }

            // The announcement column header is fixed text, while the other grids use language
            // labels.
            System.Web.UI.WebControls.BoundColumn column = new System.Web.UI.WebControls.BoundColumn();
            column.HeaderText = "Announcement";
            column.DataField = "Title";
            column.SortExpression = "Title";
            AnnouncementDataGrid.Columns.Add(column);
            // DataKeyField names the ID column of each grid's table.
            AnnouncementDataGrid.DataKeyField = "AnnouncementID";
            // All four grids share the same paging, item and sort handlers, and each of those
            // handlers works from the current stage.
            AnnouncementDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(GeneralDataGrid_PageIndexChanged);
            AnnouncementDataGrid.ItemDataBound += new DataGridItemEventHandler(GeneralDataGrid_ItemDataBound);
            AnnouncementDataGrid.SortCommand += new DataGridSortCommandEventHandler(GeneralDataGrid_SortCommand);

            column = new System.Web.UI.WebControls.BoundColumn();
            column.HeaderText = base.GetLanguageLabel(LanguageLabelEnum.WorkOrderLabel);
            column.DataField = "WorkOrderTitle";
            column.SortExpression = "WorkOrderTitle";
            WorkOrderDataGrid.Columns.Add(column);
            WorkOrderDataGrid.DataKeyField = "WorkOrderID";
            WorkOrderDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(GeneralDataGrid_PageIndexChanged);
            WorkOrderDataGrid.ItemDataBound += new DataGridItemEventHandler(GeneralDataGrid_ItemDataBound);
            WorkOrderDataGrid.SortCommand += new DataGridSortCommandEventHandler(GeneralDataGrid_SortCommand);

            column = new System.Web.UI.WebControls.BoundColumn();
            column.HeaderText = base.GetLanguageLabel(LanguageLabelEnum.TitleLabelText);
            column.DataField = "Title";
            column.SortExpression = "Title";
            IncidentDataGrid.Columns.Add(column);
            IncidentDataGrid.DataKeyField = "IncidentID";
            IncidentDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(GeneralDataGrid_PageIndexChanged);
            IncidentDataGrid.ItemDataBound += new DataGridItemEventHandler(GeneralDataGrid_ItemDataBound);
            IncidentDataGrid.SortCommand += new DataGridSortCommandEventHandler(GeneralDataGrid_SortCommand);

            column = new System.Web.UI.WebControls.BoundColumn();
            column.HeaderText = base.GetLanguageLabel(LanguageLabelEnum.IncidentTypeLabel);
            column.DataField = "IncidentTemplateName";
            column.SortExpression = "IncidentTemplateName";
            IncidentTemplateDataGrid.Columns.Add(column);
            IncidentTemplateDataGrid.DataKeyField = "IncidentTemplateID";
            IncidentTemplateDataGrid.PageIndexChanged += new DataGridPageChangedEventHandler(GeneralDataGrid_PageIndexChanged);
            IncidentTemplateDataGrid.ItemDataBound += new DataGridItemEventHandler(GeneralDataGrid_ItemDataBound);
            IncidentTemplateDataGrid.SortCommand += new DataGridSortCommandEventHandler(GeneralDataGrid_SortCommand);
        }
        #endregion

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            JavascriptHelper.CloseBrowserWindow();
        }

        /// <summary>
        /// Rebinds the current stage at the requested page.
        /// </summary>
        private void GeneralDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            Display(e, null);
        }

        /// <summary>
        /// Sets up each bound row according to the current stage. Each stage except announcements
        /// passes the path of its edit page.
        /// </summary>
        private void GeneralDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (CurrentDisplayEnum.Announcements == CurrentDisplayType)
            {
                AnnouncementDataGrid.SetupStandardDataGrid( "",
                                                            "",
                                                            null,
                                                            e);
            }
            else if (CurrentDisplayEnum.WorkOrder == CurrentDisplayType)
            {
                WorkOrderDataGrid.SetupStandardDataGrid( "../IncidentManagementDesktop/WorkOrderEdit.aspx",
                                                        "",
                                                        null,
                                                        e);
            }
            else if (CurrentDisplayEnum.Incident == CurrentDisplayType)
            {
                IncidentDataGrid.SetupStandardDataGrid( "../IncidentManagementDesktop/IncidentEdit.aspx",
                                                        "",
                                                        null,
                                                        e);
            }
            else if (CurrentDisplayEnum.IncidentTemplate == CurrentDisplayType)
            {
                IncidentTemplateDataGrid.SetupStandardDataGrid( "../AdministrationDesktop/IncidentTemplateEdit.aspx",
                                                                "",
                                                                null,
                                                                e); 
            }
        }

        /// <summary>
        /// Rebinds the current stage with the new sort, starting again from page 0.
        /// </summary>
        private void GeneralDataGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            Display(null, e);
        }

        /// <summary>
        /// Moves to the next stage and displays it. A stage with rows stops the walk so the user
        /// can act on it. An empty stage falls straight through to the next one within the same
        /// call, because each if compares against the stage that was just set.
        /// </summary>
        private void NextButton_Click(object sender, System.EventArgs e)
        {
            // The hosting page has to be a PopupBase, because the completion script and the error
            // popup go through it.
            PopupBase popupBase = (PopupBase)this.Page;

            if (_entityType == EntityTypeEnum.User)
            {
                if (CurrentDisplayEnum.None == CurrentDisplayType)
                {
                    CurrentDisplayType = CurrentDisplayEnum.Announcements;
                    DescriptionLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.ReassignNamedUserAnnouncementHint);
                    AnnouncementDataGrid.Visible = true;

                    this.Display(null, null);

                    // When announcement rows are bound, the walk stops here and waits for Delete.
                    if (AnnouncementDataGrid.Items.Count != 0)
                        return;
                }

                // This stage is reached either directly on a later call or by falling through from
                // an empty announcement stage.
                if (CurrentDisplayEnum.Announcements == CurrentDisplayType)
                {
                    CurrentDisplayType = CurrentDisplayEnum.WorkOrder;
                    AnnouncementDataGrid.Visible = false;
                    DescriptionLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.ReassignNamedUserHint);
                    WorkOrderDataGrid.Visible = true;

                    this.Display(null, null);

                    if (WorkOrderDataGrid.Items.Count != 0)
                        return;
                }

                if (CurrentDisplayEnum.WorkOrder == CurrentDisplayType)
                {
                    CurrentDisplayType = CurrentDisplayEnum.Incident;
                    WorkOrderDataGrid.Visible = false;
                    DescriptionLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.ReassignNamedUserHint);
                    IncidentDataGrid.Visible = true;
                    this.Display(null, null);
                    if (IncidentDataGrid.Items.Count != 0)
                        return;
                }

                if (CurrentDisplayEnum.Incident == CurrentDisplayType)
                {
                    CurrentDisplayType = CurrentDisplayEnum.IncidentTemplate;
                    IncidentDataGrid.Visible = false;
                    DescriptionLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.ReassignDefaultNamedUserHint);
                    IncidentTemplateDataGrid.Visible = true;

                    this.Display(null, null);

                    if (IncidentTemplateDataGrid.Items.Count != 0)
                        return;
                }

                // Runs once no dependency stage is left showing rows. It also runs when Delete is
                // pressed while the template stage is shown, because in that case none of the
                // earlier ifs match.
                if (CurrentDisplayEnum.IncidentTemplate == CurrentDisplayType)
                {
                    IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
                    IEntityManager namedUserManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.NamedUserEntityManager);

                    // Reads the same user IDs that Display used.
                    ArrayList primaryKeyArrayList = PopupBase.ParseArrayParameter("PrimaryKeyArray", typeof(System.Int64));
                    ArrayList deleteNamedUserArrayList = new ArrayList();

                    //Check to see if any NamedUsers are Defaults

                    foreach (long l in primaryKeyArrayList)
                    {
                        // Uses a value and flag pair again: the first row holds the user ID and
                        // the second holds 1 for that field.
                        NamedUserEntity namedUserDefaultEntity = (NamedUserEntity)namedUserManager.CreateEmptyEntity();
                        NamedUserEntity namedUserAssignedEntity = (NamedUserEntity)namedUserManager.CreateEmptyEntity();

                        namedUserDefaultEntity.AddNamedUserRow((Int64)l);
                        namedUserAssignedEntity.AddNamedUserRow((Int64)1);

                        NamedUserEntity destinationNamedUserEntity = (NamedUserEntity)namedUserManager.FindEntity(new FindEntityData(namedUserDefaultEntity, namedUserAssignedEntity));

                        if (destinationNamedUserEntity.NamedUser.Count != 0)
                        {
                            // Only the first matching named user's ID is queued for deletion for
                            // each user.
                            deleteNamedUserArrayList.Add(((NamedUserDataSet)destinationNamedUserEntity).NamedUser[0].NamedUserID);
                        }
                    }

                    // Named users are deleted before the users themselves, and only when there is
                    // something to delete.
                    if (deleteNamedUserArrayList.Count != 0)
                        namedUserManager.DeleteEntity(deleteNamedUserArrayList);

                    // The users are deleted even when no named users matched.
                    entityManager.DeleteEntity(primaryKeyArrayList);

                    EntityErrorMessage errorMessage = entityManager.GetLastError();

                    // Only errors reported by the user manager after its delete are shown, in a
                    // standard message popup added to the page's global script.
                    if (errorMessage.Messages.Count != 0)
                    {
                        string strMessage = MessagePopup.BuildShowPopup(base.GetLanguageLabel(LanguageLabelEnum.ErrorDetailLabel),
                                                                        MessagePopup.GenerateMessage(errorMessage),
                                                                        MessagePopup.PopupTypeEnum.Standard);
                        popupBase.ClientScriptingManager.AddGlobalScriptCode(strMessage);
                    }

                    StringBuilder buffer = new StringBuilder();
                    // The caller's completion script, when present, is placed before the window
                    // close script, so it runs before the popup closes.
                    string strCompletionScript = popupBase.GetCompletionScript();
                    if (strCompletionScript != null)
                        buffer.Append(strCompletionScript);

                    buffer.Append(JavascriptHelper.BuildCloseBrowserWindowScript());

                    JavascriptHelper.BuildScriptingBlock(buffer.ToString());

                }
            }
        }

        /// <summary>
        /// Deletes the selected rows of the grid for the current stage with that stage's entity
        /// manager, then advances the walk. The deleted stage is not shown again.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            if (CurrentDisplayEnum.Announcements == CurrentDisplayType)
            {
                AnnouncementDataGrid.DeleteSelectedItems(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.AnnouncementEntityManager, null);

                // Advancing after a delete goes to the next stage and does not redisplay this one.
                this.NextButton_Click(null, null);
            }
            else if (CurrentDisplayEnum.WorkOrder == CurrentDisplayType)
            {  
                WorkOrderDataGrid.DeleteSelectedItems(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.WorkOrderEntityManager, null);

                this.NextButton_Click(null, null);
            }
            else if (CurrentDisplayEnum.Incident == CurrentDisplayType)
            {
                IncidentDataGrid.DeleteSelectedItems(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentEntityManager, null);

                this.NextButton_Click(null, null);
            }
            else if (CurrentDisplayEnum.IncidentTemplate == CurrentDisplayType)
            {
                IncidentTemplateDataGrid.DeleteSelectedItems(Renridor.ServiceDesk.BusinessEntities.EntityManagerEnum.IncidentTemplateEntityManager, null);

                this.NextButton_Click(null, null);
            }
        }

        /// <summary>
        /// Closes the popup without running the completion script or deleting anything else.
        /// </summary>
        private void CloseButton_Click(object sender, System.EventArgs e)
        {
            JavascriptHelper.CloseBrowserWindow();
        }
    }
}
