/*
 * Wraps role entity operations with extra rules. Both FindEntity overloads strip rows with RoleID
 * 1 from their results, so that role never reaches callers or the conflict check in Validate.
 * Create and update of a single-role entity proceed only when its permissions grant read access to
 * Incident; otherwise a localized message is queued in EntityErrorMessage.Messages and nothing is
 * saved. DeleteEntity never deletes and only queues a message.
 */
using System;
using System.Collections;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    public class RoleEntityManager : BusinessEntityManager
    {
        #region Constructor Methods
        public RoleEntityManager()
        {

        }
        #endregion

        #region Public Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.RoleEntityManager; }
        }

        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            // The base search runs first, and the rows with RoleID 1 are then removed from the
            // returned entity in place.
            IEntity entity = base.FindEntity(objFindEntityData);

            RemoveHiddenEntities((RoleEntity)entity);

            return entity;
        }

        public override IEntity FindEntity(ArrayList objArrayEntityID)
        {
            // The same filtering applies to lookups by ID list, so a request for ID 1 alone
            // returns an entity with no rows.
            IEntity entity = base.FindEntity(objArrayEntityID);

            RemoveHiddenEntities((RoleEntity)entity);

            return entity;
        }

        private void RemoveHiddenEntities(RoleEntity entity)
        {
            // Rows are gathered first and removed in a second loop, because removing them while
            // enumerating entity.Role.Rows would change the collection being iterated.
            ArrayList arrayEntityID = new ArrayList();

            foreach (RoleDataSet.RoleRow roleRow in entity.Role.Rows)
            {
                if (1 == roleRow.RoleID)
                {
                    arrayEntityID.Add(roleRow);
                }
            }

            foreach (RoleDataSet.RoleRow hiddenRoleRow in arrayEntityID)
            {
                entity.Role.RemoveRoleRow(hiddenRoleRow);
            }
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            bool checkRules = true;

            RoleEntity roleEntity = objEntity as RoleEntity;
            // The check runs only when the entity has exactly one role row; entities with zero or
            // several rows go to the base create unchecked.
            if (1 == roleEntity.Role.Rows.Count)
            {
                checkRules = CheckRequiredDependencies(roleEntity);
            }

            if (checkRules)
            {
                return base.CreateEntity(objEntity);
            }
            else
            {
                // A failed check returns an empty list instead of created IDs, and the reason is
                // already in EntityErrorMessage.Messages.
                return new ArrayList();
            }
        }

        public override void UpdateEntity(IEntity objEntity)
        {
            bool checkRules = true;

            RoleEntity roleEntity = objEntity as RoleEntity;
            if (1 == roleEntity.Role.Rows.Count)
            {
                checkRules = CheckRequiredDependencies(roleEntity);
            }

            // When the check fails, the update is skipped and the queued message is the only trace
            // of it.
            if (checkRules)
            {
                base.UpdateEntity(objEntity);
            }
        }

        /// <summary>
        /// Nothing is deleted for any ID list, including an empty one. The base DeleteEntity is
        /// never called, and the localized HIDDEN_PROFILE_CANT_BE_DELETED text is queued instead.
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            ILanguageManager langManager = BusinessFactory.CreateService().GetLanguageManager();
            LanguageReader reader = langManager.ReadLanguage(langManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));
            string message = reader.Get(LanguageLabelEnum.HIDDEN_PROFILE_CANT_BE_DELETED);
            EntityErrorMessage.Messages.Add(message);
        }

        public override ValidationInfo Validate(IEntity entity)
        {
            ILanguageManager langManager = BusinessFactory.CreateService().GetLanguageManager();
            LanguageReader reader = langManager.ReadLanguage(langManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));

            ValidationInfo validationInfo = new ValidationInfo();
            RoleEntity objEntity = (RoleEntity)entity;

            validationInfo = objEntity.Validate();

            RoleEntity findEntity = (RoleEntity)CreateEmptyEntity();
            RoleEntity recEntity = (RoleEntity)CreateEmptyEntity();

            findEntity.AddRoleRow(0, "true", "");

            FindEntityData findEntityData = new FindEntityData(objEntity, findEntity);
            // This calls the overridden FindEntity, so a match on role 1 is filtered out and never
            // reported as a conflict.
            recEntity = (RoleEntity)FindEntity(findEntityData);

            // RoleID 0 marks a new role, for which any found row is a conflict. An existing role,
            // say 3, conflicts only if the first found row has another ID, such as 5.
            if (objEntity.Role[0].RoleID == 0)
            {
                if (recEntity.Role.Rows.Count > 0)
                {
                    string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                    message = string.Format(message, objEntity.Role[0].RoleName);
                    validationInfo.ErrorMessages.Add(message);
                }
            }
            else
            {
                if (recEntity.Role.Rows.Count > 0)
                {
                    if (objEntity.Role[0].RoleID != recEntity.Role[0].RoleID)
                    {
                        string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                        message = string.Format(message, objEntity.Role[0].RoleName);
                        validationInfo.ErrorMessages.Add(message);
                    }
                }
            }

            return validationInfo;
        }

        #endregion

        #region Private Methods

        private bool CheckRequiredDependencies(IEntity entity)
        {
            ILanguageManager langManager = BusinessFactory.CreateService().GetLanguageManager();
            LanguageReader reader = langManager.ReadLanguage(langManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));
           
            bool readIncidentExists = false;
            // The full Permission child entity is loaded, and the scan stops at the first row
            // whose ItemID equals ItemsEnum.Incident and whose PermissionRead is true.
            PermissionEntity permissionEntity = (PermissionEntity)entity.GetFullChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
            foreach (PermissionDataSet.PermissionRow permissionRow in permissionEntity.Permission.Rows)
            {
                if ((int)ItemsEnum.Incident == permissionRow.ItemID)
                {
                    if (true == permissionRow.PermissionRead)
                    {
                        readIncidentExists = true;
                        break;
                    }
                }
            }

            // If no such row exists, for example when Incident is present but read is false, the
            // message is queued and false makes the caller skip the save.
            if (!readIncidentExists)
            {
                string message = reader.Get(LanguageLabelEnum.INCIDENT_PERMISSION_WITH_READ_PERMISSION_IS_REQUIRED);
                EntityErrorMessage.Messages.Add(message);
                return false;
            }

            return true;
        }
        #endregion

    }
}
