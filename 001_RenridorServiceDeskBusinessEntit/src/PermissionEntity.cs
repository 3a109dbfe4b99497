using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Permission of a role on an item.
	/// </summary>
	public class PermissionEntity : PermissionDataSet, IEntity
	{
		/// <summary>
		/// Makes a row for the role that allows and grants nothing: all eight flags false, ItemID
		/// and ParentPermissionID 0, ItemName empty. Callers set the flags they want afterwards.
		/// </summary>
		public PermissionDataSet.PermissionRow AddPermissionRow(long RoleID)
		{
			return this.Permission.AddPermissionRow(0, RoleID, 0, "", false, false, false, false, false, false, false, false, 0);
		}

		/// <summary>
		/// The four Allow flags and the four Permission flags are separate bool parameters in this
		/// order. Swapping two of them still compiles.
		/// </summary>
		public PermissionDataSet.PermissionRow AddPermissionRow(long PermissionID, long RoleID, long ItemID, string ItemName, bool AllowCreate, bool AllowRead, bool AllowUpdate, bool AllowDelete, bool PermissionCreate, bool PermissionRead, bool PermissionUpdate, bool PermissionDelete, long ParentPermissionID)
		{
			return this.Permission.AddPermissionRow(PermissionID, RoleID, ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, AllowDelete, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete, ParentPermissionID);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(PermissionDataSet.PermissionRow row in this.Permission.Rows)
			{
				IDs.Add(row.PermissionID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.PermissionEntity;
		}
		public DataTable GetTable()
		{
			return this.Permission;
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
