/*
 * Works out a user's effective rights by merging the permissions of every role the user belongs
 * to, then answers per-item queries and classifies the user. The constructor loads the roles,
 * gathers their permission keys without duplicates and fetches one permission entity covering them
 * all. Get combines the matching rows for an item, and GetUserType calls Get over a fixed list of
 * items. With a null user nothing is loaded, so every flag stays false and the user counts as
 * Service.
 */
using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses
{
    /// <summary>
    /// Flags for one item; each starts false and only Get raises it.
    /// </summary>
    public class PermissionsEntry
    {
        public bool Create = false;
        public bool Read = false;
        public bool Delete = false;
        public bool Update = false;
    }

    public class Permissions
    {
        /// <summary>
        /// Stays null when the constructor gets no user, and Get treats that as having no rights.
        /// </summary>
        PermissionEntity _permissionEntity = null;

        public Permissions(UserEntity userEntity)
        {
            if (userEntity != null)
            {
                BusinessService objBusinessService = BusinessService.Get();
                IEntityManager entityManagerPermissions = objBusinessService.CreateEntityManager(EntityManagerEnum.PermissionEntityManager);
                IEntityManager entityManagerRoles = objBusinessService.CreateEntityManager(EntityManagerEnum.RoleEntityManager);

                ArrayList rolesKeys = userEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
                ArrayList permissionKeys = new ArrayList();
                // Each role is looked up on its own by passing a one-key list to FindEntity.
                foreach (long rolesKey in rolesKeys)
                {
                    ArrayList checkRolesKeys = new ArrayList();
                    checkRolesKeys.Add(rolesKey);
                    RoleEntity foundRoleEntity = (RoleEntity)entityManagerRoles.FindEntity(checkRolesKeys);

                    ArrayList childrenKeys = foundRoleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
                    foreach (long childKey in childrenKeys)
                    {
                        // Roles can share a permission, and skipping keys already present keeps
                        // the list free of duplicates; roles granting keys 4,7 and 7,9 give 4,7,9.
                        if (!permissionKeys.Contains(childKey))
                            permissionKeys.Add(childKey);
                    }		// end foreach
                }		// end foreach

                // One lookup with the merged key list loads the permission rows of all the user's
                // roles into a single entity.
                _permissionEntity = (PermissionEntity)entityManagerPermissions.FindEntity(permissionKeys);
            }
        }

        public UserEntityEnum GetUserType()
        {
            // Checks run in a fixed order and the first readable item decides. Read on the
            // administrator desktop wins over every Support check, only the Read flag is
            // consulted, and a user who passes none is Service.
            PermissionsEntry permissionsEntry = Get(ItemsEnum.AdministratorDesktop);
            if (permissionsEntry.Read)
                return UserEntityEnum.Administrator;

            permissionsEntry = Get(ItemsEnum.ReportsDesktop);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.WorkOrder);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.User_GroupsTab);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.User_RolesTab);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.KnowledgeBaseDesktop_Administration);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.KnowledgeBaseDesktop_Editing);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.IncidentManagementDesktop_WorkOrders);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;


            permissionsEntry = Get(ItemsEnum.IncidentManagementDesktop_Users);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            permissionsEntry = Get(ItemsEnum.Incident_GeneralTab_Resolution);
            if (permissionsEntry.Read)
                return UserEntityEnum.Support;

            return UserEntityEnum.Service;
        }

        public PermissionsEntry Get(ItemsEnum itemsEnum)
        {
            PermissionsEntry permissionsEntry = new PermissionsEntry();
            if (_permissionEntity != null)
            {
                foreach (PermissionDataSet.PermissionRow permissionRow in _permissionEntity.Permission)
                {
                    // Several rows can match one item when roles overlap. A flag is only ever set
                    // to true and never reset, so the result is the OR across rows: one row with
                    // Read and another with Create yields both.
                    if ((int)itemsEnum == permissionRow.ItemID)
                    {
                        if (permissionRow.PermissionRead)
                            permissionsEntry.Read = permissionRow.PermissionRead;
                        if (permissionRow.PermissionCreate)
                            permissionsEntry.Create = permissionRow.PermissionCreate;
                        if (permissionRow.PermissionDelete)
                            permissionsEntry.Delete = permissionRow.PermissionDelete;
                        if (permissionRow.PermissionUpdate)
                            permissionsEntry.Update = permissionRow.PermissionUpdate;
                    }
                }
            }

            return permissionsEntry;
        }
    }
}
