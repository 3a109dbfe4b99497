/*
 * Drives the knowledge base left menu, which has three tabs: a browse tree, a search grid and an
 * edit tree filtered by item status. Both trees are rebuilt from the root on every request in
 * OnInit. Folder nodes that have children load their next level only when expanded, through the
 * DemandLoad handlers. FindKnowledgeBaseEntity builds the value-and-mask query entities for every
 * tree level, and AddNodesToTree turns the returned rows into nodes. Grid cells and the default
 * article open ContentsFrame.aspx for an item ID through the parent frame's
 * gDesktopContentsLoader.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop
{
	/// <summary>
	/// Summary description for DesktopLeftMenu.
	/// </summary>
	public class DesktopLeftMenu : PageBase
	{
		protected Infragistics.WebUI.UltraWebNavigator.UltraWebTree BrowseUltraWebTree;
		protected Infragistics.WebUI.UltraWebNavigator.UltraWebTree EditUltraWebTree;
		protected Microsoft.Web.UI.WebControls.MultiPage MultiPage;
		protected Microsoft.Web.UI.WebControls.TabStrip TS;
		protected System.Web.UI.WebControls.Label SearchForLabel;
		protected System.Web.UI.WebControls.TextBox SearchTextBox;
		protected System.Web.UI.WebControls.CheckBox OptionCheckBox;
		protected System.Web.UI.WebControls.Button SearchButton;
		protected System.Web.UI.WebControls.Label SearchResultsLabel;
		protected System.Web.UI.WebControls.DropDownList ViewDropDownList;
		/// <summary>
		/// Search results grid; its DataKeys are read as item IDs by EntityDataGrid_ItemDataBound.
		/// </summary>
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase EntityDataGrid;
		protected System.Web.UI.WebControls.ImageButton RefreshTreeImageButton;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentArticleINPUT;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.TopMenuRight TMR;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Labels, tabs, the empty grid, the status list and the default article are set only
			// on the first request, so a postback does not reset them or reload the default
			// article.
			if(!IsPostBack)
			{
				////////////
				//Top Right
				TMR.ContentText=base.GetLanguageLabel(JaltaZo.LanguageLabelEnum.LoginAs)+Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUserName;
				/////////////

				SearchForLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.SearchFor);
				SearchButton.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.Search);
		
				Renridor.ServiceDesk.SimpleWebInterface.Styles.TabStripStyleHorizontal.SetTabStripStyleExt(TS);
				// The tabs are Browse, Search and Edit at positions 0, 1 and 2, which is why
				// removing index 2 below drops the Edit tab.
				TS.Items[0].Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.Browse);
				TS.Items[1].Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.Search);
				TS.Items[2].Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.Edit);

				// Editing rights come from a Permissions object built for the logged user.
				Renridor.ServiceDesk.BusinessProcesses.Permissions lcPermissions = new Renridor.ServiceDesk.BusinessProcesses.Permissions(Renridor.ServiceDesk.BusinessProcesses.BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
				Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry lPE=lcPermissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop_Editing);
				if(!lPE.Read) 
				{
					TS.Items.RemoveAt(2);
				}

				OptionCheckBox.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.BooleanSearch);
				OptionCheckBox.Checked = true;

				SearchResultsLabel.Text = GetLanguageLabel(JaltaZo.LanguageLabelEnum.SearchResults);
				EntityDataGrid.Columns[0].HeaderText = GetLanguageLabel(JaltaZo.LanguageLabelEnum.Title);

				IBusinessService lbs = BusinessFactory.CreateService();
				IEntityManager lem = lbs.CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
				KnowledgeBaseItemEntity lkbie = (KnowledgeBaseItemEntity) lem.CreateEmptyEntity();

				// Binding a view over an empty entity's table shows the grid with its columns and
				// no rows until a search runs.
				System.Data.DataView lkbieDataView = new System.Data.DataView(lkbie.GetTable());

				EntityDataGrid.DataSource = lkbieDataView;
				EntityDataGrid.DataBind();

				FindEntityData fed = new FindEntityData(new KnowledgeBaseItemStatusEntity(), new KnowledgeBaseItemStatusEntity());
				// The status list gets an All entry with value 0 at the top, which
				// HelperForGetIDFormDropDownList turns into no status filter.
				DropDownListHelper(ViewDropDownList, EntityManagerEnum.KnowledgeBaseItemStatusEntityManager, fed, "KnowledgeBaseItemStatusID", "KnowledgeBaseItemStatusName", true, false);

				// The default article is the first root-level row (parent 0) over all statuses
				// with all folders included, in the query's order of type ID descending then
				// title. If there are no rows, no script is emitted.
				KnowledgeBaseItemEntity lkbieDefaultArticleToLoad = (KnowledgeBaseItemEntity) FindKnowledgeBaseEntity(0,0,0,true);
				if(lkbieDefaultArticleToLoad.KnowledgeBaseItem.Rows.Count!=0)
				{
					// The item ID is written into page script as a global variable and then used
					// to open ContentsFrame.aspx in the parent frame's contents loader.
					this.ClientScriptingManager.AddGlobalScriptCode("var lDefaultArticleToLoad = "+lkbieDefaultArticleToLoad.KnowledgeBaseItem[0].KnowledgeBaseItemID+";");
					this.ClientScriptingManager.AddGlobalScriptCode("parent.gDesktopContentsLoader.LoadMaster('ContentsFrame.aspx?PrimaryKey="+lkbieDefaultArticleToLoad.KnowledgeBaseItem[0].KnowledgeBaseItemID+"');");
				}
			}
		}

		protected override void OnInit(EventArgs e)
		{
			this.EntityDataGrid.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.EntityDataGrid_ItemDataBound);
			this.ViewDropDownList.SelectedIndexChanged+=new System.EventHandler(this.ViewDropDownList_SelectedIndexChanged);
			BrowseUltraWebTree.DemandLoad+=new Infragistics.WebUI.UltraWebNavigator.DemandLoadEventHandler(this.BrowseUltraWebTree_DemandLoad);
			this.EditUltraWebTree.DemandLoad+=new Infragistics.WebUI.UltraWebNavigator.DemandLoadEventHandler(this.EditUltraWebTree_DemandLoad);
			this.SearchButton.Click+=new EventHandler(this.SearchButton_Click);
			this.RefreshTreeImageButton.Click+=new System.Web.UI.ImageClickEventHandler(this.RefreshTreeImageButton_Click);
			this.RefreshEventManager.GlobalRefresh+=new GlobalRefreshEventHandler(RefreshEventManager_GlobalRefresh);
			// The trees are built here, before base.OnInit raises Init, so they exist before
			// DesktopLeftMenu_Init runs.
			InitializeTrees();
			InitializeComponent();
			// base.OnInit raises Init, so the handlers attached in InitializeComponent must
			// already be in place.
			base.OnInit(e);
		}
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.Init+=new EventHandler(DesktopLeftMenu_Init);

		}
		#endregion

		/// <summary>
		/// Fills an expanded browse node with its direct children. It uses the node's DataKey, the
		/// item ID stored by AddNodesToTree, as the parent, and the same status 2 filter as the
		/// browse root, without all-folders mode or status labels.
		/// </summary>
		private void BrowseUltraWebTree_DemandLoad(object sender, Infragistics.WebUI.UltraWebNavigator.WebTreeNodeEventArgs e)
		{
			Infragistics.WebUI.UltraWebNavigator.UltraWebTree lt = (Infragistics.WebUI.UltraWebNavigator.UltraWebTree)sender;
			KnowledgeBaseItemEntity lkbie = (KnowledgeBaseItemEntity) FindKnowledgeBaseEntity((long)e.Node.DataKey,2,0, false);
			AddNodesToTree(e.Node.Nodes, lkbie, false);
		}

		/// <summary>
		/// Edit tree expansion reads the current View selection, so children follow the same status
		/// filter as the root, with all folders included and status labels shown.
		/// </summary>
		private void EditUltraWebTree_DemandLoad(object sender, Infragistics.WebUI.UltraWebNavigator.WebTreeNodeEventArgs e)
		{
			Infragistics.WebUI.UltraWebNavigator.UltraWebTree lt = (Infragistics.WebUI.UltraWebNavigator.UltraWebTree)sender;
			long lKnowledgeBaseItemStatusID = HelperForGetIDFormDropDownList(ViewDropDownList);
			KnowledgeBaseItemEntity lkbie = (KnowledgeBaseItemEntity) FindKnowledgeBaseEntity((long)e.Node.DataKey,lKnowledgeBaseItemStatusID,0, true);
			AddNodesToTree(e.Node.Nodes, lkbie, true);
		}

		private void InitializeTrees()
		{			
			// Browse tree: status 2, any type, no status labels, and folders filtered like other
			// items. Edit tree: any status, all folders, status shown.
			InitializeTree(BrowseUltraWebTree, 2, 0, false, false);		
			InitializeTree(EditUltraWebTree, 0, 0, true, true);
		}

		private void InitializeTree(Infragistics.WebUI.UltraWebNavigator.UltraWebTree  treeControl, long  KnowledgeBaseItemStatusID, long  KnowledgeBaseItemTypeID, bool  DisplayItemStatus, bool  DisplayAllFolders)
		{
			// ClearAll empties the tree first, so repeated calls from refresh or the View list
			// replace the nodes instead of appending to them.
			treeControl.ClearAll();
			treeControl.WebTreeTarget = Infragistics.WebUI.UltraWebNavigator.WebTreeTarget.ClientSide;;
			KnowledgeBaseItemEntity lkbie = (KnowledgeBaseItemEntity) FindKnowledgeBaseEntity(0, KnowledgeBaseItemStatusID,KnowledgeBaseItemTypeID, DisplayAllFolders);
			AddNodesToTree(treeControl.Nodes, lkbie, DisplayItemStatus);
		}
		
		#region FindKnowledgeBaseEntity
		/// <summary>
		/// Builds a query by example. One entity carries the values and the other carries masks in
		/// the same column positions, given to AddKnowledgeBaseItemRow in the order parent, status,
		/// type. The status and type masks are 0 whenever their value is 0 and 1 otherwise. Results
		/// are sorted by type ID descending, then title ascending.
		/// </summary>
		private IEntity  FindKnowledgeBaseEntity(long ParentKnowledgeBaseItemID, long KnowledgeBaseItemStatusID, long KnowledgeBaseItemTypeID, bool DisplayAllFolders)
		{
			IBusinessService lbs = BusinessFactory.CreateService();
			IEntityManager lem = lbs.CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
			KnowledgeBaseItemEntity lRestrictiveKnowledgeBaseItemEntity = (KnowledgeBaseItemEntity) lem.CreateEmptyEntity();
			KnowledgeBaseItemEntity lExpandedKnowledgeBaseItemEntity = (KnowledgeBaseItemEntity) lem.CreateEmptyEntity();

			long lStatusMask = 1;
			// Example: status 2 gives mask 1, and status 0 gives mask 0.
			if(0==KnowledgeBaseItemStatusID) lStatusMask = 0;
			
			long lTypeMask = 1;
			if(0==KnowledgeBaseItemTypeID) lTypeMask = 0;

			long lDFTL_CatMask = 1;
			// Root requests (parent 0) use mask 7 instead of 1 for the parent column.
			if(ParentKnowledgeBaseItemID==0) lDFTL_CatMask = 7; // = 111

			FindEntityData fed = new FindEntityData();
			
			if(DisplayAllFolders)
			{
				// All-folders mode queries two rows. The first asks for type 2 items, which
				// AddNodesToTree draws as folders, under the parent with the status mask at 0. The
				// second asks for type 1 items under the same parent with the requested status and
				// its mask.
				lRestrictiveKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(ParentKnowledgeBaseItemID, 0, 2);					
				lExpandedKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(lDFTL_CatMask, 0, 1);					
					
				lRestrictiveKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(ParentKnowledgeBaseItemID, KnowledgeBaseItemStatusID, 1);					
				lExpandedKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(lDFTL_CatMask, lStatusMask, 1);					

				// These two filter entries set how the rows and entities are combined; the
				// single-row branch below leaves them unset.
				fed.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.Or);	
				fed.FindFilter.Add(enumFindEntity.BetweenEntitiesOperator, enumLogicalOperator.And);	
			}
			else 
			{
				// Otherwise a single row applies parent, status and type, each with the mask
				// computed above.
				lRestrictiveKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(ParentKnowledgeBaseItemID, KnowledgeBaseItemStatusID, KnowledgeBaseItemTypeID);					
				lExpandedKnowledgeBaseItemEntity.AddKnowledgeBaseItemRow(lDFTL_CatMask, lStatusMask, lTypeMask);											
			}
			fed.Entity = lRestrictiveKnowledgeBaseItemEntity;
			fed.EntityMask = lExpandedKnowledgeBaseItemEntity;

			System.Collections.SortedList lSortedList = new System.Collections.SortedList();
			// Type ID descending puts type 2 folders before type 1 items, and titles sort
			// alphabetically within each type.
			lSortedList.Add("KnowledgeBaseItemTypeID", enumOrderBy.Desc);
			lSortedList.Add("Title", enumOrderBy.Asc);
			fed.FindFilter.Add(enumFindEntity.OrderBy, lSortedList);
			lRestrictiveKnowledgeBaseItemEntity = (KnowledgeBaseItemEntity)lem.FindEntity(fed);

			return lRestrictiveKnowledgeBaseItemEntity;
		}

		/// <summary>
		/// Adds one node per row under ParentNodes. The visible text is the title cut to 30
		/// characters, plus the status name in brackets for non-folders when DisplayStatus is set.
		/// Title keeps the full text, DataKey holds the item ID that the DemandLoad handlers read
		/// back, and Tag holds the type ID as a string.
		/// </summary>
		private void AddNodesToTree(Infragistics.WebUI.UltraWebNavigator.Nodes  ParentNodes, KnowledgeBaseItemEntity knowledgeBaseItemEntity, bool DisplayStatus)
		{
			Infragistics.WebUI.UltraWebNavigator.Node node = new Infragistics.WebUI.UltraWebNavigator.Node();
			String lTitlePrint = "";
			foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow lRow in knowledgeBaseItemEntity.KnowledgeBaseItem.Rows)
			{
				if(lRow.Title.Length>30)
				{
					// Example: a 42-character title shows as its first 30 characters followed by
					// "...", 33 characters in all; a 30-character title shows unchanged.
					lTitlePrint = lRow.Title.Substring(0,30)+"...";	
				}
				else
				{
					lTitlePrint = lRow.Title;	
				}
				if(DisplayStatus && 2!=lRow.KnowledgeBaseItemTypeID)
				{
					node = ParentNodes.Add(lTitlePrint + " ["+lRow.KnowledgeBaseItemStatusName+"]");
				}							
				else 
				{
					node = ParentNodes.Add(lTitlePrint);
				}
				if(2==lRow.KnowledgeBaseItemTypeID)
				{
					node.ImageUrl="../Images/folder.gif";
				}
				else 
				{
					node.ImageUrl="../Images/16_generic.gif";
				}
				node.Title=lRow.Title;
				node.DataKey = lRow.KnowledgeBaseItemID;
				node.Tag = lRow.KnowledgeBaseItemTypeID.ToString();

				// verificar se hs childs e se tem childs escolher DTL_CAT para expandir
				if(2==lRow.KnowledgeBaseItemTypeID)
				{
					// Each folder costs one extra query. The first entity puts this folder's ID in
					// the first column and the second puts a 1 there, the same value-then-mask
					// order FindEntityData uses elsewhere. The expand sign is shown only when a
					// row comes back, so expanding then triggers DemandLoad, while empty folders
					// show no expander.
					IEntityManager lem = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
					KnowledgeBaseItemEntity lkbieRestrictive = lem.CreateEmptyEntity() as KnowledgeBaseItemEntity;
					KnowledgeBaseItemEntity lkbieExpanded = lem.CreateEmptyEntity() as KnowledgeBaseItemEntity;
					lkbieRestrictive.AddKnowledgeBaseItemRow(1, 0, 0);					
					lkbieExpanded.AddKnowledgeBaseItemRow(lRow.KnowledgeBaseItemID, 0, 0);
					FindEntityData fed = new FindEntityData(lkbieExpanded, lkbieRestrictive);

					KnowledgeBaseItemEntity lkeb = lem.FindEntity(fed) as KnowledgeBaseItemEntity;
					if(lkeb.KnowledgeBaseItem.Rows.Count!=0)
					{
						node.ShowExpand = true;
					}
				}
			}
		}
		#endregion

		#region Search
		/// <summary>
		/// Runs the Search tab query. An empty box binds an empty table, which clears the grid;
		/// otherwise the trimmed text drives the search.
		/// </summary>
		private void SearchButton_Click(object sender, EventArgs e)
		{	
			if(SearchTextBox.Text!="")
			{
				IBusinessService lbs = BusinessFactory.CreateService();
				IEntityManager lem = lbs.CreateEntityManager(EntityManagerEnum.KnowledgeBaseItemEntityManager);
				KnowledgeBaseItemEntity lkbieRestrictive = (KnowledgeBaseItemEntity) lem.CreateEmptyEntity();
				KnowledgeBaseItemEntity lkbieExpanded = (KnowledgeBaseItemEntity) lem.CreateEmptyEntity();
		
				Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum lcSearchType = Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum.Substring;
				if(OptionCheckBox.Checked) 
				{
					lcSearchType = Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum.Substring;
				}
				else
				{
					lcSearchType = StringSearchTypeEnum.Substring;
				}

				// The first pair puts the trimmed text into three string columns with Substring as
				// their mask. The next two pairs each restrict one numeric column: the fifth to 1
				// and the fourth to 2.
				lkbieRestrictive.AddKnowledgeBaseItemRow(0, SearchTextBox.Text.Trim(), SearchTextBox.Text.Trim(), 0, 0, SearchTextBox.Text.Trim(), 0);					
				lkbieExpanded.AddKnowledgeBaseItemRow(0, Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum.Substring.ToString(), lcSearchType.ToString(), 0, 0, Renridor.ServiceDesk.BusinessEntities.StringSearchTypeEnum.Substring.ToString(), 0);					

				lkbieRestrictive.AddKnowledgeBaseItemRow(0, "", "", 0, 1, "", 0);					
				lkbieExpanded.AddKnowledgeBaseItemRow(0, "", "", 0, 1, "", 0);					

				lkbieRestrictive.AddKnowledgeBaseItemRow(0, "", "", 2, 0, "", 0);					
				lkbieExpanded.AddKnowledgeBaseItemRow(0, "", "", 1, 0, "", 0);					

				FindEntityData fed = new FindEntityData(lkbieRestrictive, lkbieExpanded);
				// Unlike the tree queries, this search sets the inner operator to And and the
				// between operator to Or.
				fed.FindFilter.Add(enumFindEntity.InnerEntityOperator, enumLogicalOperator.And);	
				fed.FindFilter.Add(enumFindEntity.BetweenEntitiesOperator, enumLogicalOperator.Or);	
				IEntity lkbie = lem.FindEntity(fed);
			
				System.Data.DataView lkbieDataView = new System.Data.DataView(lkbie.GetTable());

				EntityDataGrid.DataSource = lkbieDataView;
				EntityDataGrid.DataBind();
			}
			else
			{
				System.Data.DataTable dt = new System.Data.DataTable();
				System.Data.DataView lkbieDataView = new System.Data.DataView(dt);

				EntityDataGrid.DataSource = lkbieDataView;
				EntityDataGrid.DataBind();
			}
		}
		#endregion

		#region DropDownworkAround
		/// <summary>
		/// Binds a drop-down to the table the given manager returns for findEntityData, or for an
		/// empty query when it is null, optionally sorted by the name column.
		/// </summary>
		private void DropDownListHelper(DropDownList dropDownList, EntityManagerEnum entityManagerEnum, FindEntityData findEntityData, string strID, string strName, bool fAddFirstBlankItem, bool orderByName)
		{
			IBusinessService lbs = BusinessFactory.CreateService();
			IEntityManager lem = lbs.CreateEntityManager(entityManagerEnum);

			if(null==findEntityData)
			{
				findEntityData = new FindEntityData(lem.CreateEmptyEntity(), lem.CreateEmptyEntity());
			}

			if(orderByName == true)
			{
				System.Collections.Hashtable loOrderByHashTable = new System.Collections.Hashtable();
				loOrderByHashTable.Add(strName, Renridor.ServiceDesk.BusinessEntities.enumOrderBy.Asc);
				findEntityData.FindFilter.Add(Renridor.ServiceDesk.BusinessEntities.enumFindEntity.OrderBy, loOrderByHashTable);
			}

			Renridor.ServiceDesk.BusinessEntities.IEntity lRestrictiveEntityData = lem.FindEntity(findEntityData);
			
			dropDownList.DataSource = lRestrictiveEntityData.GetTable();
			dropDownList.DataTextField = strName;
			dropDownList.DataValueField = strID;
			dropDownList.DataBind();
			// The All item is inserted after DataBind, because binding replaces the list items.
			// Its value 0 reads back as no filter in HelperForGetIDFormDropDownList.
			if(fAddFirstBlankItem)
			{
				ListItem lVlli = new ListItem(GetLanguageLabel(JaltaZo.LanguageLabelEnum.All), "0");
				dropDownList.Items.Insert(0, lVlli);
			}

		}
		#endregion

		#region DataGridInfo
		/// <summary>
		/// Makes bound rows clickable. Each non-blank cell of a row whose data key is nonzero gets
		/// full width, HTML-encoded text, and an onclick that opens ContentsFrame.aspx for that key
		/// in the parent frame's loader.
		/// </summary>
		private void EntityDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{	
			Renridor.ServiceDesk.SimpleWebInterface.Styles.DataGridStyle.SetMouseOverStyle(this, e);
			// Header and footer items have ItemIndex -1 and are skipped, as is every row when the
			// grid has no data keys.
			if((EntityDataGrid.DataKeys.Count>0)&(e.Item.ItemIndex!=-1))
			{
				long lID = Convert.ToInt64(EntityDataGrid.DataKeys[e.Item.ItemIndex]);
				if(0!=lID)
				{
					foreach(TableCell tc in e.Item.Cells)
					{
						// Cells are decoded before testing so an encoded blank such as &nbsp;
						// counts as empty and gets no click handler.
						string strTemp = HttpUtility.HtmlDecode(tc.Text).Trim();
						if(!(e.Item.ItemType==ListItemType.Header) && !(strTemp==""))
						{
							tc.Width = Unit.Percentage(100);
							tc.Text = HttpUtility.HtmlEncode(tc.Text);
							tc.Attributes.Add("onclick", "parent.gDesktopContentsLoader.LoadMaster(\"ContentsFrame.aspx?PrimaryKey="+lID.ToString()+"\");");
						}
					}
				}
			}
		}
		#endregion

		#region HelperForGetIDFormDropDownList
		/// <summary>
		/// Reads the selected value as an ID. An empty list, an empty value, -1, or any exception,
		/// such as a non-numeric value, all give 0. Example: "7" gives 7, "-1" gives 0, and "abc"
		/// gives 0 through the catch.
		/// </summary>
		private long HelperForGetIDFormDropDownList(DropDownList dropDownList)
		{
			try
			{
				if(dropDownList.Items.Count==0)
				{
					return 0;
				}
				else if(dropDownList.SelectedItem.Value=="")
				{
					return 0;
				}
				else 
				{
					long lReturn = Convert.ToInt64(dropDownList.SelectedItem.Value);
					if(-1==lReturn)
					{
						return 0;
					}	
					else 
					{
						return lReturn;	
					}
				}
			}
			catch
			{
				return 0;
			}
		}
		#endregion

		/// <summary>
		/// Rebuilds the edit tree from the root for the selected status, where 0 means all
		/// statuses. The refresh handlers call it with null arguments, which it does not use.
		/// </summary>
		private void ViewDropDownList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			long lKnowledgeBaseItemStatusID = HelperForGetIDFormDropDownList(ViewDropDownList);
			EditUltraWebTree.ClearAll();
			if(0!=lKnowledgeBaseItemStatusID)
			{
				InitializeTree(EditUltraWebTree, lKnowledgeBaseItemStatusID,0, true, true);
			}
			else 
			{
				InitializeTree(EditUltraWebTree, 0,0, true, true);
			}
		}



		/// <summary>
		/// A global refresh rebuilds both trees but leaves the search grid as it is.
		/// </summary>
		private void RefreshEventManager_GlobalRefresh(String strParam)
		{
			ViewDropDownList_SelectedIndexChanged(null, null);
			InitializeTree(BrowseUltraWebTree, 2, 0, false, false);
		}
		/// <summary>
		/// The refresh button also reruns the search with the current text, so an empty box clears
		/// the grid.
		/// </summary>
		private void RefreshTreeImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			ViewDropDownList_SelectedIndexChanged(null, null);
			SearchButton_Click(null, null);
			InitializeTree(BrowseUltraWebTree, 2, 0, false, false);
		}

		/// <summary>
		/// Runs when base.OnInit raises Init. Response.Redirect with one argument ends the response
		/// for users without read rights on the desktop.
		/// </summary>
		private void DesktopLeftMenu_Init(Object sender, System.EventArgs e)
		{
			Renridor.ServiceDesk.BusinessProcesses.PermissionsEntry lPE=Permissions.Get(Renridor.ServiceDesk.BusinessProcesses.ItemsEnum.KnowledgeBaseDesktop);
			if(!lPE.Read)
			{
				Response.Redirect("../CommonDialogs/UnauthorizedRequest.aspx");
			}
		}
	}
}
