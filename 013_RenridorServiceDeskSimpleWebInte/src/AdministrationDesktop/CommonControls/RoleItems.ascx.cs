/*
 * Lets an administrator view and edit a role's create, read, update and delete permissions for
 * each item, as a control inside a PopupBase page. On the first load the role's permission IDs go
 * into view state. Display then reads all items, orders them as a tree, and writes one
 * comma-separated string into RoleItemArrayData. Each item gets its ID, its name, four flags, and
 * fifty slots for the IDs of the items below it. The string comes back in the "RoleItemData" form
 * field, and when the popup raises SaveData it is parsed into permission rows.
 * CopySettingsFromRole swaps in another role's permission IDs and calls Display again.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;

namespace Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls
{
	public class RoleItems : ControlBase
	{
        protected Microsoft.Web.UI.WebControls.MultiPage MultiPage1;
		protected System.Web.UI.WebControls.Label ItemNameLabel;
		protected System.Web.UI.WebControls.Label CreateLabel;
		protected System.Web.UI.WebControls.Label ReadLabel;
		protected System.Web.UI.WebControls.Label UpdateLabel;
		protected System.Web.UI.WebControls.Label DeleteLabel;
        /// <summary>
        /// Set to "1" when the popup's primary key is 1 or 2, and to "0" otherwise; it is
        /// recomputed on every load.
        /// </summary>
        public string RoleItemReadOnly;
        /// <summary>
        /// Each item takes 56 fields in this string: ID, name, the create/read/update/delete flags,
        /// then 50 slots holding the IDs of the deeper rows that follow it, padded with 0.
        /// </summary>
        public string RoleItemArrayData;

		/// <summary>
		/// The member name is used as the view-state key; the RoleItems entry holds the list of
		/// permission IDs that Display builds the grid from.
		/// </summary>
		private enum ViewStateEnum
		{
			RoleItems
		};

		private void Page_Load(object sender, System.EventArgs e)
		{
            PopupBase	popupBase = (PopupBase)this.Page;

            // Read on every request so that on a postback SaveData sees the string the browser
            // sent back; on the first load Display overwrites it.
            RoleItemArrayData = Request.Form["RoleItemData"];

            if ((long)2 == popupBase.PrimaryKey || (long)1 == popupBase.PrimaryKey) {
                RoleItemReadOnly = "1";
            } else {
                RoleItemReadOnly = "0";
            }

			if(!IsPostBack)
			{
				// A primary key of 0 means the role is not stored yet, so it starts with an empty
				// ID list, and Display then uses a blank permission entity.
				if ((long)0 != popupBase.PrimaryKey)
				{
					ViewState[ViewStateEnum.RoleItems.ToString()] = popupBase.PopupEntity.GetChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
				}
				else
				{
					ViewState[ViewStateEnum.RoleItems.ToString()] = new System.Collections.ArrayList();				
				}
			
				// Display must come after the view-state assignment above, because it casts that
				// entry to an ArrayList and reads its Count.
				Display();

				ItemNameLabel.Text	= GetLanguageLabel(LanguageLabelEnum.role_items_name_column_header);
				CreateLabel.Text	= GetLanguageLabel(LanguageLabelEnum.role_items_create_column_header);
				ReadLabel.Text		= GetLanguageLabel(LanguageLabelEnum.role_items_read_column_header);
				UpdateLabel.Text	= GetLanguageLabel(LanguageLabelEnum.role_items_update_column_header);
				DeleteLabel.Text	= GetLanguageLabel(LanguageLabelEnum.role_items_delete_column_header);
			}
		}

        /// <summary>
        /// Field separator of RoleItemArrayData. Display turns it into ';' inside item names, so a
        /// name never splits into two fields.
        /// </summary>
        const char ItemSeparator = ',';

		/// <summary>
		/// Handlers are wired before base.OnInit. InitializeEvents casts Page to PopupBase, so on
		/// any other page type the cast throws InvalidCastException.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			InitializeComponent();
			InitializeEvents();
			base.OnInit(e);
		}		
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}	
		
		private void InitializeEvents()
		{
			PopupBase popupBase = (PopupBase)Page;			
			popupBase.SaveData += new PopupBaseEventHandler(this.PopupBase_SaveData);
            popupBase.CopySettingsFromRole += new PopupBaseEventHandler(popupBase_CopySettingsFromRole);
		}

		private void PopupBase_SaveData(object sender, EventArgs e)
		{
			SaveData();
		}

		/// <summary>
		/// Turns the posted string into new rows on the popup entity's permission child. For a
		/// record starting at i, field i is the item ID and i+1 the name, which is ignored. Fields
		/// i+2 to i+5 are the create/read/update/delete flags, and only the integer 1 means
		/// granted. A null or empty string splits into one empty field, so nothing is added. A flag
		/// field that is not an integer makes int.Parse throw.
		/// </summary>
		private void SaveData()
		{
			PopupBase		popupBase	= (PopupBase)this.Page;
            // item id, item name, create, read, update, delete
			string			s			= (null != RoleItemArrayData) ? RoleItemArrayData : string.Empty;
			string[]		items		= s.Split(ItemSeparator);
            PermissionEntity permissions = (PermissionEntity)popupBase.PopupEntity.GetFullChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);

            // The stride of 56 matches Display's record layout. The condition i + 5 < Length makes
            // sure all six fields read below exist, and a trailing partial record is skipped.
            // Example: 112 fields give records at 0 and 56.
            for (int i = 0; i + 5 < items.Length; i += 56)
            {
                // This row only gathers the parsed values and is never added itself.
                // AddPermissionRow below creates the stored row from its ID and flags, with zeros,
                // empty text and false in the other columns.
                PermissionDataSet.PermissionRow itemRow = permissions.Permission.NewPermissionRow();

                itemRow.ItemID = long.Parse(items[i + 0]);
                int c = int.Parse(items[i + 2]);
                if (1 == c)
                {
                    itemRow.PermissionCreate = true;
                }
                else
                {
                    itemRow.PermissionCreate = false;
                }

                c = int.Parse(items[i + 3]);
                if (1 == c)
                {
                    itemRow.PermissionRead = true;
                }
                else
                {
                    itemRow.PermissionRead = false;
                }

                c = int.Parse(items[i + 4]);
                if (1 == c)
                {
                    itemRow.PermissionUpdate = true;
                }
                else
                {
                    itemRow.PermissionUpdate = false;
                }

                c = int.Parse(items[i + 5]);
                if (1 == c)
                {
                    itemRow.PermissionDelete = true;
                }
                else
                {
                    itemRow.PermissionDelete = false;
                }

                permissions.Permission.AddPermissionRow(0, 0, itemRow.ItemID, "", false, false, false, false, itemRow.PermissionCreate,
                                                        itemRow.PermissionRead, itemRow.PermissionUpdate, itemRow.PermissionDelete, 0);
            }
		}

        /// <summary>
        /// Copies itemRow into orderedItems depth-first, with one " - " per level put in front of
        /// its name. Then every row of oldItems whose ParentItemID equals its ItemID is added the
        /// same way, one level deeper. Example: root A, child B, grandchild C give A, " - B", " -
        /// - C". The prefixed name is also written back into the oldItems row.
        /// </summary>
        private void RecursiveAddItems(ItemDataSet._ItemRow itemRow, ItemEntity oldItems, ItemEntity orderedItems, int iDepth)
        {         
            string depthString = "";

            for (int c2 = 0; c2 < iDepth; c2++)
            {
                depthString += " - ";
            }

            itemRow.ItemName = depthString + itemRow.ItemName;

            ItemDataSet._ItemRow newRow = orderedItems._Item.New_ItemRow();
            newRow.ItemArray = itemRow.ItemArray;
            orderedItems._Item.Add_ItemRow(newRow);

            iDepth++;

            foreach (ItemDataSet._ItemRow iter in oldItems._Item.Rows)
            {
                if (itemRow.ItemID == iter.ParentItemID)
                {
                    RecursiveAddItems(iter, oldItems, orderedItems, iDepth);
                }
            }
        }

		/// <summary>
		/// Builds RoleItemArrayData for the items the item query returns, listed in tree order. The
		/// flags come from the permissions whose IDs are held in view state.
		/// </summary>
		private void Display()
		{		
			IBusinessService bs = BusinessFactory.CreateService();
            //add the items to our dataset
            IEntityManager itemManager = bs.CreateEntityManager(EntityManagerEnum.ItemEntityManager);
            ItemEntity items = (ItemEntity)itemManager.CreateEmptyEntity();
            // The entity and the mask each get one blank row, and FindEntity works from this pair.
            items._Item.Add_ItemRow(0, "", false, false, false, false, 0);

            ItemEntity itemsMask = (ItemEntity)itemManager.CreateEmptyEntity();

            itemsMask._Item.Add_ItemRow(0, "", false, false, false, false, 0);


            FindEntityData findData = new FindEntityData(itemsMask, items);
            ItemEntity itemsResult = (ItemEntity)itemManager.FindEntity(findData);

            // Only rows that can be reached from a root (ParentItemID 0) through parent links end
            // up in orderedItems; the rest are left out of the grid.
            if (itemsResult._Item.Rows.Count != 0)
            {
                ItemEntity orderedItems = (ItemEntity)itemManager.CreateEmptyEntity();
                int depth = 0;
                foreach (ItemDataSet._ItemRow itemRow in itemsResult._Item.Rows)
                {
                    if (0 == itemRow.ParentItemID)
                    {
                        RecursiveAddItems(itemRow, itemsResult, orderedItems, depth);
                    }
                }

                itemsResult = orderedItems;
            }

            IEntityManager roleManager = bs.CreateEntityManager(EntityManagerEnum.PermissionEntityManager);
            System.Collections.ArrayList itemIDChildEntityDependency = (System.Collections.ArrayList)ViewState[ViewStateEnum.RoleItems.ToString()];

            PermissionEntity roleItems = null;
            
			// No stored IDs means nothing is granted yet, so an empty permission entity is used
			// instead of a lookup.
			if (itemIDChildEntityDependency.Count == 0)
			{                                    
                roleItems = (PermissionEntity)roleManager.CreateEmptyEntity();                
			}
			else
			{
				roleItems = (PermissionEntity)roleManager.FindEntity(itemIDChildEntityDependency);
			}
			
			PopupBase		popupBase	= (PopupBase)Page;            
			                        
            bool bFirst = true;
            StringBuilder rbaData = new StringBuilder();            

            for (int i = 0; i < itemsResult._Item.Rows.Count; i++)
            {
                ItemDataSet._ItemRow item = (ItemDataSet._ItemRow)itemsResult._Item.Rows[i];

                if (!bFirst)
                {
                    rbaData.Append(",");                    
                }
                else
                {
                    bFirst = false;
                }

                //add the item id
                rbaData.Append(item.ItemID.ToString());
                //add the name
                rbaData.Append(",");
                // Commas in names become ';' so that the split in SaveData keeps every field in
                // its position.
                rbaData.Append(item.ItemName.Replace(ItemSeparator, ';'));               

                //check if the role grants permissions for the item
                PermissionDataSet.PermissionRow rolePermission = null;
                // The first permission row with the same ItemID is the one used.
                foreach (PermissionDataSet.PermissionRow permissions in roleItems.Permission.Rows)
                {
                    if (permissions.ItemID == item.ItemID)
                    {
                        rolePermission = permissions;
                        break;
                    }
                }

                // With a permission row, each flag is the stored value when the item allows that
                // operation, and "grey" when it does not. Without one, allowed operations show
                // "false".
                if (rolePermission != null)
                {
                    //add the create flag
                    rbaData.Append(",");
                    if (item.AllowCreate)
                    {
                        rbaData.Append(rolePermission.PermissionCreate);
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the read flag
                    rbaData.Append(",");
                    if (item.AllowRead)
                    {
                        rbaData.Append(rolePermission.PermissionRead);
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the update flag
                    rbaData.Append(",");
                    if (item.AllowUpdate)
                    {
                        rbaData.Append(rolePermission.PermissionUpdate);
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the delete flag
                    rbaData.Append(",");
                    if (item.AllowDelete)
                    {
                        rbaData.Append(rolePermission.PermissionDelete);
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }
                }
                else
                {
                    //add the create flag
                    rbaData.Append(",");
                    if (item.AllowCreate)
                    {
                        rbaData.Append("false");
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the read flag
                    rbaData.Append(",");
                    if (item.AllowRead)
                    {
                        rbaData.Append("false");
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the update flag
                    rbaData.Append(",");
                    if (item.AllowUpdate)
                    {
                        rbaData.Append("false");
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }

                    //add the delete flag
                    rbaData.Append(",");
                    if (item.AllowDelete)
                    {
                        rbaData.Append("false");
                    }
                    else
                    {
                        rbaData.Append("grey");
                    }
                }                              
                
                // Gets the depth back from the " - " prefix that RecursiveAddItems added, by
                // counting 3-character chunks. Example: " -  - X" stops at 6, which gives depth 2.
                // The limit of 50 caps the result at 17 levels.
                int myDepth = 0;
                for (; myDepth < 50; myDepth = myDepth + 3)
                {
                    if (item.ItemName.Length < myDepth + 3 || item.ItemName.Substring(myDepth, 3) != " - ")
                    {
                        break;
                    }
                }

                if (0 != myDepth)
                {
                    myDepth = myDepth / 3;
                }

                // Fills exactly 50 slots. First come the IDs of the rows right after this one that
                // are deeper, which is its whole subtree. Once a row at the same or a lower depth,
                // or the end, is reached, the rest are ",0". Example: A(0), B(1), C(2), D(0) give
                // A the slots B, C and then 48 zeros. A subtree of more than 50 rows is cut at 50.
                int nextIndex = i + 1;
                int j = 0;
                for (; j < 50; j++)
                {
                    int nextDepth = 0;
                    if (nextIndex < itemsResult._Item.Rows.Count)
                    {
                        ItemDataSet._ItemRow nextItem = (ItemDataSet._ItemRow)itemsResult._Item.Rows[nextIndex];

                        for (; nextDepth < 50; nextDepth = nextDepth + 3)
                        {
                            if (nextItem.ItemName.Length < nextDepth + 3 || nextItem.ItemName.Substring(nextDepth, 3) != " - ")
                            {
                                break;
                            }
                        }

                        if (0 != nextDepth)
                        {
                            nextDepth = nextDepth / 3;
                        }


                        if (nextDepth > myDepth)
                        {
                            rbaData.Append("," + nextItem.ItemID);

                            nextIndex++;
                            continue;
                        }
                    }

                    rbaData.Append(",0");
                }              
            }

            RoleItemArrayData = rbaData.ToString();            
		}

        /// <summary>
        /// If no role has been imported yet, it takes the role ID from
        /// GeneralFindSingleEntity.ReadDataIfAvailable for FindRole and loads that role into
        /// ImportingFromEntity. An ID of 0 leaves nothing to copy. The role's permission IDs
        /// replace the view-state list, which is cleared and refilled in place, and Display redraws
        /// the grid. A null permission list is copied as empty.
        /// </summary>
        private void popupBase_CopySettingsFromRole(object sender, System.EventArgs e)
        {
            PopupBase popupBase = (PopupBase)Page;
            long roleID = 0;
            if (null == popupBase.ImportingFromEntity)
            {
                roleID = Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity.ReadDataIfAvailable("", GeneralFindSingleEntity.DisplayTypeEnum.FindRole, this);
                if (0 != roleID)
                {
                    IBusinessService bs = BusinessFactory.CreateService();
                    IEntityManager roleManager = bs.CreateEntityManager(EntityManagerEnum.RoleEntityManager);
                    System.Collections.ArrayList itemIDChildEntityDependency = new System.Collections.ArrayList();
                    itemIDChildEntityDependency.Add(roleID);

                    popupBase.ImportingFromEntity = (RoleEntity)(roleManager).FindEntity(itemIDChildEntityDependency);
                }
            }

            if (null != popupBase.ImportingFromEntity) 
            {
                RoleEntity roleEntity = (RoleEntity)popupBase.ImportingFromEntity;
                System.Collections.ArrayList permissions = ((RoleEntity)roleEntity).GetChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
                
                if (null == permissions)
                {
                    permissions = new System.Collections.ArrayList();
                }

				System.Collections.ArrayList thisPermissions = (System.Collections.ArrayList)ViewState[ViewStateEnum.RoleItems.ToString()];
                thisPermissions.Clear();

                foreach (long itemID in permissions)
                {
                    thisPermissions.Add(itemID);
                }

                Display();
            }
        }
    }
}
