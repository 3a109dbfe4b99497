using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Item (a desktop, tab or field) that role permissions refer to.
	/// </summary>
	public class ItemEntity : ItemDataSet, IEntity
	{
		public ItemDataSet._ItemRow Add_ItemRow(long ItemID, string ItemName, bool AllowCreate, bool AllowRead, bool AllowUpdate, bool AllowDelete, long ParentItemID)
		{
			return this._Item.Add_ItemRow(ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, ParentItemID);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(ItemDataSet._ItemRow row in this._Item.Rows)
			{
				IDs.Add(row.ItemID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.ItemEntity;
		}
		public DataTable GetTable()
		{
			return this._Item;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
