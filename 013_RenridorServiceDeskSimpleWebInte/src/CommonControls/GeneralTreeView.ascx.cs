/*
 * Fills a client-side tree view with one of several fixed layouts, chosen by the
 * GeneralTreeViewEnum value passed to Generate. For most layouts, Generate gets an entity manager
 * from the business service and builds a find request filtered by the logged-in user or by that
 * user's groups. It relabels some returned rows by their EntityID, then hands the rows to
 * AddNodes, which adds one child per row under a single styled root. AddNodes records each child's
 * dotted position against its EntityID in a hashtable, and Generate stores that table and the
 * chosen layout name in ViewState. GetTreeNodeIDs and GetGeneralTreeViewEnum read those ViewState
 * entries back, so they return null until Generate has stored them.
 */
using System;
using System.Collections;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls;
using JaltaZo;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    /// <summary>
    ///		Summary description for GeneralTreeView.
    /// </summary>
    public class GeneralTreeView : ControlBase
    {
        /// <summary>
        /// Tree control that Generate empties and refills on every call. Its SelectedNodeIndex is
        /// read before clearing and written back afterwards, so a selection is kept by position,
        /// not by entity.
        /// </summary>
        public TreeViewBase GeneralTreeViewBaseControl; 

        /// <summary>
        /// ViewState key holding the name of the last layout built, for example
        /// "IncidentByPriority". GetGeneralTreeViewEnum reads it.
        /// </summary>
        private const string _generalTreeViewEnumViewState = "GeneralTreeViewEnumViewState";
        /// <summary>
        /// ViewState key under which Generate stores the position-to-EntityID table at the end of
        /// every call, including calls whose layout adds no ID entries.
        /// </summary>
        private const string _treeNodesIDHashtableEnumViewState = "TreeNodesIDHashtable";
        /// <summary>
        /// Maps a child node's position string ("0.0", "0.1", ...) to that row's EntityID. Generate
        /// clears it at the start, and only AddNodes fills it, so a layout built without AddNodes
        /// leaves it empty. GetTreeNodeIDs returns the ViewState copy, not this field.
        /// </summary>
        private Hashtable treeNodesIDHashtable = new Hashtable(); 
        /// <summary>
        /// Inline CSS text parsed with CssCollection.FromString for each node's normal look. The
        /// roots built in Generate and the children built in AddNode both use it.
        /// </summary>
        private static string _defaultStyle = "background-color:#FFFFFF;font-family:verdana;font-size:11px;color:black;cursor:hand;";
        /// <summary>
        /// Hover look; it adds 2px padding that the default style lacks.
        /// </summary>
        private static string _hoverStyle = "background-color:#8C9EC6;font-family:verdana;font-size:11px;color:black;cursor:hand;padding:2px";
        /// <summary>
        /// Selected look with a solid 1px border and padding, applied together with the other two
        /// on every node that gets styles.
        /// </summary>
        private static string _selectedStyle = "background-color:#CED3E7;font-family:verdana;font-size:11px;color:black;border:1px;border-style:solid;border-color:#00347B;padding:2px;cursor:hand";

        /// <summary>
        /// InitializeComponent attaches this to Load. It does nothing, so all tree content comes
        /// from explicit Generate calls.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Wires the Load handler through InitializeComponent before passing Init on to the base
        /// control.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //CODEGEN: This call is required by the ASP.NET Web Form Designer.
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

        /// <summary>
        /// Appends one leaf under the given parent with the folder icon and all three styles. It
        /// records no ID, so any link between this node and data must come from its position, which
        /// is how AddNodes keys its hashtable.
        /// </summary>
        private void AddNode(TreeNode rootTreeNode, string strText)
        {
            TreeNode objTreeNode = new TreeNode();
            objTreeNode.Text = strText;
            // Relative image path, resolved against the URL of the page that hosts this control.
            objTreeNode.ImageUrl = "../Images/folder.gif";
            // A fresh CssCollection is parsed for each node rather than shared between nodes.
            objTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
            objTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
            objTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
            // Appending keeps insertion order, so the n-th call for a parent creates that parent's
            // n-th child.
            rootTreeNode.Nodes.Add(objTreeNode);
        } 

        /// <summary>
        /// Rebuilds the whole tree for the requested layout, and the order of steps matters. The
        /// current selection is captured before Nodes.Clear, and the ID table is cleared before any
        /// branch adds to it. Exactly one branch of the if/else chain runs, and only then is the
        /// selection restored and the table saved to ViewState. If the value matches no branch, the
        /// tree ends up empty, the saved table is empty, and the layout name in ViewState is not
        /// written.
        /// </summary>
        public void Generate(GeneralTreeViewEnum typeGeneralTreeView)
        {
            // Service used to create each layout's entity manager. The branches fetch the
            // logged-in user through separate CreateService calls.
            IBusinessService objRenridorService = BusinessFactory.CreateService();
            
            // Check which node is selected
            string strSelectedNodeIndex = GeneralTreeViewBaseControl.SelectedNodeIndex; 
                        
            // Clear the tree view
            GeneralTreeViewBaseControl.Nodes.Clear(); 
            
            // Clear the tree node ids hashtable
            treeNodesIDHashtable.Clear(); 

            
            // The only layout filtered by the user's own ID rather than by group membership. All
            // the other data-driven layouts below pass the user's groups.
            if (GeneralTreeViewEnum.ServiceDeskIncidents == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.ServiceDeskIncidents.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Label of the tree's single top node. Because this root is the only top node,
                // AddNodes can key its children as "0.i".
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.AllIncidentsInReportsLabel); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                // Expanded so the children added by AddNodes are visible without a click.
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeServiceDeskIncidentEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                // Empty entity passed as the sort part of the request; this code sets no fields on
                // it.
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                // Pairs the empty filter and sort entities. The actual restriction comes from the
                // FindFilter entry added next.
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                // Restricts the tree to the logged-in user's incidents by passing LoggedUserID
                // under the MyIncidents key.
                FindEntityInfo.FindFilter.Add(enumFindEntity.MyIncidents, BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID);

                // The cast requires the manager to return a TreeEntity. Its Tree table supplies
                // the rows for both the relabel loop and AddNodes.
                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo); 

                // Modify the name of the nodes
                foreach (TreeDataSet.TreeRow objTreeRow in objFoundTreeEntity.Tree.Rows)
                {
                    // Only IDs 1 to 6 get a translated label; any other ID keeps the EntityName
                    // the manager returned. Example: a row with EntityID 7 is shown with its
                    // stored name.
                    if (objTreeRow.EntityID <= 6 && objTreeRow.EntityID >= 1)
                    {
                        // Relabeling edits the returned rows in place. It must happen before
                        // AddNodes, because AddNodes builds node text from EntityName.
                        switch (objTreeRow.EntityID)
                        {
                            // Each case picks a language label by ID. The order of cases does not
                            // affect the result, since each ID has exactly one case.
                            case 6: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.OpenIncident); break;
                            case 5: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ClosedIncidents); break;
                            case 2: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.PendingIncidents); break;
                            case 1: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.SolvedIncidents); break;
                            case 4: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ReopenedIncidents); break;
                            case 3: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ActiveIncidents); break;
                        }
                    }
                }

                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.Home == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.Home.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Same root label as the incidents layout, but the data below comes from the home
                // tree manager and the group filter.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.AllIncidentsInReportsLabel); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeHomeEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                // LoggedUser is read through a new service instance, and its group memberships
                // become the filter value.
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                // ArrayList of the user's group entities taken through the member child relation,
                // passed unchanged as the filter value.
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                // Filters by the user's groups under the IncidentsOfMyGroups key instead of by
                // user ID.
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo); 

                // Modify the name of the nodes
                foreach (TreeDataSet.TreeRow objTreeRow in objFoundTreeEntity.Tree.Rows)
                {
                    // Only IDs 1 and 2 are relabeled here. For example, a row with EntityID 3
                    // keeps its stored name.
                    if (objTreeRow.EntityID <= 2 && objTreeRow.EntityID >= 1)
                    {
                        switch (objTreeRow.EntityID)
                        {
                            // Maps ID 2 and ID 1 to the two home labels. The rows change in place
                            // before AddNodes reads them.
                            case 2: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.IncidentsHome); break;
                            case 1: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ServiceRequestHome); break;
                        }
                    }
                }

                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }

            else if (GeneralTreeViewEnum.IncidentByStatus == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByStatus.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Uses the same six-label relabeling as the incidents layout, but with the status
                // tree manager and the group filter.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.AllIncidentsInReportsLabel); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByStatusEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);

                // Modify the name of the nodes
                foreach (TreeDataSet.TreeRow objTreeRow in objFoundTreeEntity.Tree.Rows)
                {
                    // Same 1 to 6 range and label choice as the incidents layout. Keep the two
                    // switches in step if either mapping changes.
                    if (objTreeRow.EntityID <= 6 && objTreeRow.EntityID >= 1)
                    {
                        switch (objTreeRow.EntityID)
                        {
                            case 6: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.OpenIncident); break;
                            case 5: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ClosedIncidents); break;
                            case 2: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.PendingIncidents); break;
                            case 1: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.SolvedIncidents); break;
                            case 4: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ReopenedIncidents); break;
                            case 3: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.ActiveIncidents); break;
                        }
                    }
                }
                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.IncidentByPriority == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByPriority.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // The root uses the priority-choice label instead of the all-incidents label.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.ChoosingIncidentPriority); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByPriorityEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                // Each branch fetches the logged user itself, so no user state is shared between
                // branches or between calls.
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);

                // Modify the name of the nodes
                foreach (TreeDataSet.TreeRow objTreeRow in objFoundTreeEntity.Tree.Rows)
                {
                    // Five IDs get priority labels. For example, EntityID 4 becomes the High
                    // label, and EntityID 6 keeps its stored name.
                    if (objTreeRow.EntityID <= 5 && objTreeRow.EntityID >= 1)
                    {
                        switch (objTreeRow.EntityID)
                        {
                            // Cases are listed out of numeric order, but each ID still maps to
                            // exactly one label.
                            case 5: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.Critical); break;
                            case 4: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.High); break;
                            case 2: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.Low); break;
                            case 3: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.Medium); break;
                            case 1: objTreeRow.EntityName = GetLanguageLabel(LanguageLabelEnum.Planning); break;
                        }
                    }
                }
                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.IncidentByService == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByService.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // From here on, the data-driven layouts skip relabeling, so node text is the
                // manager's EntityName plus any count.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.ChoosingServicePriority); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByServiceLevelEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                // Rows go straight to AddNodes without relabeling.
                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.IncidentByGroup == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByGroup.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Group layout: the root label and manager differ, but the query and node building
                // follow the same group-filtered path.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.ChoosingGroupLabel); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByGroupEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                // As in the service layout, row names are used exactly as returned.
                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.IncidentByCategory == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByCategory.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Category layout; only the root label and the entity manager differ from the
                // group layout.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.ChoosingCategoryLabel); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByCategoryEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }

            else if (GeneralTreeViewEnum.IncidentByClosureClassification == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByClosureClassification.ToString()); 

                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Closure-classification layout with its own root label and manager, and no
                // relabeling.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.ClosureClassificationPerGroup); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByClosureClassificationEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.IncidentByOrigin == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.IncidentByOrigin.ToString()); 


                // Create the root node
                TreeNode rootTreeNode = new TreeNode();
                // Origin layout, using the same group-filtered query shape as the previous
                // layouts.
                rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.OriginPerGroup); 
                rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
                rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
                rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
                rootTreeNode.ImageUrl = "../Images/folder.gif";
                rootTreeNode.Expanded = true;

                // Create an instance for the general treeview
                IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByOriginEntityManager); 

                // Define a FTE tree entity
                TreeEntity objFoundTreeEntity = null; 

                // Find the general tree view by ServiceDesk
                IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
                IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
                FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
                UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
                ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

                objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
                // Add the tree view entities
                AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

                // Add the node to the tree view
                GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }
            else if (GeneralTreeViewEnum.ServiceDeskUsers == typeGeneralTreeView)
            {
                // Add the view state
                this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.ServiceDeskUsers.ToString());

                // Static menu: its nodes come from language labels rather than a query, and no IDs
                // are recorded. GetTreeNodeIDs therefore returns an empty table for this layout.
                TreeNode nodeMenu = new TreeNode();
                nodeMenu.Text = GetLanguageLabel(LanguageLabelEnum.ServiceDeskUsers);
                // Unlike the other roots, this root gets no explicit style strings; only its
                // children receive styles, through AddNode.
                nodeMenu.ImageUrl = "../Images/folder.gif";
                // Expanded so the six entries show at once.
                nodeMenu.Expanded = true;

                // Entries are added in a fixed order. Since no ID is stored, their positions
                // (first child, second child, ...) are the only way to tell them apart afterwards.
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.QueueStatus));
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.WorkloadChart));
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.SLAMissedReport));
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.ChangesReport));
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.AuditTrailReport));
                AddNode(nodeMenu, GetLanguageLabel(LanguageLabelEnum.ServiceLevelDB));

                // Added as the only top node, matching the single-root shape of the other layouts.
                GeneralTreeViewBaseControl.Nodes.Add(nodeMenu);
            }
            else if (GeneralTreeViewEnum.Reports == typeGeneralTreeView)
            {

            // Add the view state
            this.ViewState.Add(_generalTreeViewEnumViewState, GeneralTreeViewEnum.Reports.ToString()); 

            // Create the root node
            TreeNode rootTreeNode = new TreeNode();
            // Reports layout: the root label differs, but the entity manager is the priority tree
            // manager used above.
            rootTreeNode.Text = GetLanguageLabel(LanguageLabelEnum.AdministratorReports); 
            rootTreeNode.DefaultStyle = CssCollection.FromString(_defaultStyle);
            rootTreeNode.HoverStyle = CssCollection.FromString(_hoverStyle);
            rootTreeNode.SelectedStyle = CssCollection.FromString(_selectedStyle);
            rootTreeNode.ImageUrl = "../Images/folder.gif";
            rootTreeNode.Expanded = true;

            // Create an instance for the general treeview
            IEntityManager objIEntityManager = objRenridorService.CreateEntityManager(EntityManagerEnum.TreeIncidentByPriorityEntityManager); 

            // Define a FTE tree entity
            TreeEntity objFoundTreeEntity = null; 

            // Find the general tree view by ServiceDesk
            IEntity objEntityFilter = objIEntityManager.CreateEmptyEntity();
            IEntity objSortFilter = objIEntityManager.CreateEmptyEntity();
                
            FindEntityData FindEntityInfo = new FindEntityData(objEntityFilter, objSortFilter);
            UserEntity objUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
            ArrayList objGroups = objUser.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
            FindEntityInfo.FindFilter.Add(enumFindEntity.IncidentsOfMyGroups, objGroups);

            // No relabel loop runs here, so unlike the priority layout, rows keep their stored
            // names even for IDs 1 to 5.
            objFoundTreeEntity = (TreeEntity)objIEntityManager.FindEntity(FindEntityInfo);
				                
            // Add the tree view entities
            AddNodes(rootTreeNode, treeNodesIDHashtable, objFoundTreeEntity); 

            // Add the node to the tree view
            GeneralTreeViewBaseControl.Nodes.Add(rootTreeNode);
            }

            // Restore the previously selected node
            GeneralTreeViewBaseControl.SelectedNodeIndex = strSelectedNodeIndex;

            // Save the treeview Ids on the viewstate
            this.ViewState.Add(_treeNodesIDHashtableEnumViewState, treeNodesIDHashtable); 
        }

        /// <summary>
        /// Returns the table Generate saved last. Keys are position strings such as "0.2", and
        /// values are the EntityID values from the rows. Returns null if Generate has not stored
        /// one yet in this view state, since casting null to Hashtable does not throw.
        /// </summary>
        public Hashtable GetTreeNodeIDs()
        {
            // Return the tree node ids hashtable from the viewstate
            return (Hashtable) this.ViewState[_treeNodesIDHashtableEnumViewState];
        }

        /// <summary>
        /// Returns the layout name written by the last branch that ran, for example "Home", or null
        /// before any Generate call stored it. Callers that need the enum value must parse the
        /// string.
        /// </summary>
        public string GetGeneralTreeViewEnum()
        {
            // Return the general tree view enum
            return (string) this.ViewState[_generalTreeViewEnumViewState];
        }

        /// <summary>
        /// Adds one child under RootTreeNode per row of FoundTreeEntity.Tree, in row order, and
        /// records each child's position against the row's EntityID in TreeNodesIDHashtable. The
        /// keys assume RootTreeNode will be the first top-level node, which holds because Generate
        /// clears Nodes and adds only one root.
        /// </summary>
        private void AddNodes(TreeNode RootTreeNode, Hashtable TreeNodesIDHashtable, TreeEntity FoundTreeEntity)
        {
            // Reassigned on every iteration, so its initial value is never shown.
            string strEntityName = ""; 

            // Index i doubles as the child's position under the root, because AddNode appends in
            // call order.
            for (int i = 0; i<FoundTreeEntity.Tree.Rows.Count; i++) 
            {
                // Counts above zero are shown after the name; zero or negative counts are left
                // off.
                if (FoundTreeEntity.Tree[i].ItemCount > 0)
                {
                    // Example: EntityName "Pending" with ItemCount 3 gives "Pending (3)".
                    strEntityName = FoundTreeEntity.Tree[i].EntityName + " (" + FoundTreeEntity.Tree[i].ItemCount + ")";
                }
                else 
                {
                    // With ItemCount 0, the same row shows just "Pending".
                    strEntityName = FoundTreeEntity.Tree[i].EntityName; 
                }
                // Only the node text is built here; AddNode sets the icon and styles.
                AddNode(RootTreeNode, strEntityName);
                // Hashtable.Add throws on a duplicate key, so the table must be cleared before
                // each rebuild, as Generate does; within one call each i is distinct. Example: the
                // third row gives key "0.2".
                TreeNodesIDHashtable.Add("0." + i.ToString(), FoundTreeEntity.Tree[i].EntityID);  
			} 
		}
    }
}
