using System;
using System.Collections;
using System.Data;

using JaltaZo;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Security role. GetChildEntity hands out the live lists of its users, permissions and templates.
	/// </summary>
	public class RoleEntity : RoleDataSet, IEntity
	{
		/// <summary>
		/// Role ids of the predefined roles, as RoleEntityEnum numbers them.
		/// </summary>
		public enum RoleTypeEnum
		{
			/// <summary>
			/// Takes its number from RoleEntityEnum.Administrator, so the two stay equal if that
			/// one changes.
			/// </summary>
			Administrator = RoleEntityEnum.Administrator
		}

		private ArrayList _users = new ArrayList();
		private ArrayList _permissions = new ArrayList();
		/// <summary>
		/// Holds the permission rows. It is kept apart from _permissions, the list GetChildEntity
		/// hands out, and nothing in this class syncs the two.
		/// </summary>
		private PermissionEntity _permissionsEntity = new PermissionEntity();
		private ArrayList _incidentTemplates = new ArrayList();
		private ArrayList _workOrderTemplates = new ArrayList();

		public RoleDataSet.RoleRow AddRoleRow(long RoleID, string RoleName, string Description)
		{
			return this.Role.AddRoleRow(RoleID, RoleName, Description);
		}

		public ArrayList GetEntityID()
		{
			ArrayList IDs = new ArrayList();

			foreach(RoleDataSet.RoleRow row in this.Role.Rows)
			{
				IDs.Add(row.RoleID);
			}
			return IDs;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.RoleEntity;
		}
		public DataTable GetTable()
		{
			return this.Role;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.RoleEntity_UserEntity_Member:
					return this._users;
				case ChildEntityEnum.RoleEntity_PermissionEntity_Permission:
					return this._permissions;
				case ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate:
					return this._incidentTemplates;
				case ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate:
					return this._workOrderTemplates;
			}
			return null;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.RoleEntity_PermissionEntity_Permission:
					return this._permissionsEntity;
			}
			// Members and templates have lists only, so asking for their full entity gives null.
			return null;
		}
		public ValidationInfo Validate()
		{
			return new ValidationInfo();
		}
	}
}
