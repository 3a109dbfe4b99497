/*
 * Wraps BusinessEntityManager with user-specific rules. Both find overloads drop any row whose
 * UserID is 1 before returning, so that user never comes back through this manager. Create and
 * update run field, role and delegation checks only when exactly one user row is submitted, and
 * make sure the Service role ID is in the role-membership list. Create also runs a lookup on the
 * submitted user name and refuses if it returns rows. Delete drops the logged-in user's own ID.
 * Failures are reported through EntityErrorMessage.Messages rather than exceptions.
 */
using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class UserEntityManager:BusinessEntityManager
	{
		public UserEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.UserEntityManager; } }

        #region Read

        /// <summary>
        /// Filters the base result through RemoveHiddenEntities. The cast requires the base to
        /// return a UserEntity.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            IEntity entity = base.FindEntity(objFindEntityData);
            RemoveHiddenEntities((UserEntity)entity);

            return entity;
        }

        /// <summary>
        /// Applies the same filtering to lookups by ID list, so asking for ID 1 directly still
        /// yields no row for it.
        /// </summary>
        public override IEntity FindEntity(ArrayList objArrayEntityID)
        {
            IEntity entity = base.FindEntity(objArrayEntityID);
            RemoveHiddenEntities((UserEntity)entity);

            return entity;
        }

        /// <summary>
        /// Collects the matching rows first and removes them in a second loop, because removing
        /// rows from the table while enumerating its Rows would break the enumeration.
        /// </summary>
        private void RemoveHiddenEntities(UserEntity userEntity)
        {
            ArrayList userToRemoveList = new ArrayList();

            foreach (UserDataSet.UsersRow tempUserRow in userEntity.Users.Rows)
            {
                // Only UserID 1 is hidden. For example, rows with IDs 1, 5 and 9 come back as 5
                // and 9.
                if (1 == tempUserRow.UserID)
                {
                    userToRemoveList.Add(tempUserRow);
                }
            }

            foreach (UserDataSet.UsersRow tempUserRow in userToRemoveList)
            {
                userEntity.Users.RemoveUsersRow(tempUserRow);
            }
        }

        #endregion

        #region Create, Update, Delete

        /// <summary>
        /// Returns the base create result only when the checks pass. Otherwise it returns an empty
        /// ArrayList, and callers find the reason in EntityErrorMessage.Messages.
        /// </summary>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            bool areDependenciesOK = true;

            // Validations
            UserEntity thisUserEntity = objEntity as UserEntity;
            // The checks run only for a single-row submission. With zero or several rows,
            // areDependenciesOK stays true and the base create runs unchecked.
            if (1 == thisUserEntity.Users.Rows.Count)
            {
                // This runs before AddRequiredChildren, so the role-count check inside sees the
                // list before Service is added.
                areDependenciesOK = CheckRequiredDependencies(objEntity);

                // Runs whatever the check returned, so the Service role is added even when
                // creation will be refused.
                AddRequiredChildren(objEntity);

                // Check whether a user with this UserName exists, and don't create the new user
                // if there is such user
               EntityManagerEnum userManagerEnum = EntityManagerEnum.UserEntityManager;
                // A user manager from the factory builds the lookup entity and mask and runs the
                // search.
                IEntityManager userManager = BusinessFactory.CreateService().CreateEntityManager(userManagerEnum);

                UserEntity maskUserEntity;

                // the maskUserEntity variable is used as a temporary entity mask
                maskUserEntity = userManager.CreateEmptyEntity() as UserEntity;
                // The lookup entity carries only the submitted user name. The other two arguments
                // are empty and false.
                maskUserEntity.AddUsersRow(thisUserEntity.Users[0].UserName, "", false);


                // the loginLockedEntity variable is used as a temporary entity mask
                UserEntity loginLockedEntity = userManager.CreateEmptyEntity() as UserEntity;
                // The mask row puts "true" in the first argument. Paired with the lookup entity,
                // it shapes the search below.
                loginLockedEntity.AddUsersRow("true", "", false);

                UserEntity lockedUserEntity = userManager.FindEntity(new FindEntityData(maskUserEntity, loginLockedEntity)) as UserEntity;

                // Any returned row fails the create. The locked-login message is added, and the
                // method returns an empty list.
                if (0 != lockedUserEntity.Users.Rows.Count)
                {
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumUserWithLockedLoginAlreadyExists));
                    areDependenciesOK = false;
                }
            }


            if (areDependenciesOK == true)
            {
                return base.CreateEntity(objEntity);
            }
            else
            {
                return new ArrayList();
            }

        }

        /// <summary>
        /// Mirrors CreateEntity without the name lookup. When the checks fail, the update is
        /// skipped and only the messages show why.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
        {
            bool areDependenciesOK = true;

            // Validations
            UserEntity thisUserEntity = objEntity as UserEntity;
            if (1 == thisUserEntity.Users.Rows.Count)
            {
                areDependenciesOK = CheckRequiredDependencies(objEntity);

                AddRequiredChildren(objEntity);

            }


            if (areDependenciesOK == true)
            {
                base.UpdateEntity(objEntity);
            }

        }

        /// <summary>
        /// Removes the logged-in user's own ID from the passed ArrayList itself, adds a message
        /// naming that user, and deletes the rest. For example, IDs {4, 12} with user 12 logged in
        /// delete only 4. LoggedUser.Users[0] is read directly, so someone must be logged in.
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            UserEntity thisLoggedUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;

            ArrayList itemsToRemoveList = new ArrayList();
            // Each element must be a boxed long, because unboxing another numeric type to long
            // fails.
            foreach (long entityID in objEntityID)
            {
                if (thisLoggedUser.Users[0].UserID == entityID)
                {
                    itemsToRemoveList.Add(entityID);
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumYouCantDeleteYourOwnUser) + thisLoggedUser.Users[0].UserName);
                }
            }

            // Removal waits until after the scan because changing an ArrayList during foreach
            // throws.
            foreach (long itemToRemove in itemsToRemoveList)
            {
                objEntityID.Remove(itemToRemove);
            }

            // The base delete still runs when the list has become empty.
            base.DeleteEntity(objEntityID);
        }

        #region Validation

        /// <summary>
        /// Messages are in the logged-in user's language, or in the default language when nobody is
        /// logged in. The name check lets an existing user keep its own name and rejects a name held
        /// by any other row. For example, if user 7 is renamed to the name of user 3, an error is
        /// added.
        /// </summary>
        public override ValidationInfo Validate(IEntity entity)
        {
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
            UserEntity loggedUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
            LanguageReader reader = languageManager.ReadLanguage(null == loggedUser ? languageManager.DefaultLanguage :
                languageManager.GetUserLanguage(loggedUser.Users[0].LanguageID));
            ValidationInfo validationInfo = new ValidationInfo();
            UserEntity userEntity = (UserEntity)entity;
            // Starts from the entity's own field validation, and the name uniqueness error is
            // added to that result.
            validationInfo = userEntity.Validate();

            // Check that user name is unique
            UserEntity maskUserEntity = new UserEntity();
            // The mask holds "true" in the user-name position, the same position that carries
            // UserName in CreateEntity.
            maskUserEntity.AddUsersRow(true.ToString(), "", false);

            FindEntityData findData = new FindEntityData();
            findData.Entity = userEntity;
            findData.EntityMask = maskUserEntity;
            // this.FindEntity hides UserID 1, so a name held only by that user is not reported as
            // a duplicate.
            UserEntity foundUserEntity = (UserEntity)this.FindEntity(findData);

            // Check
            // 1. That user is not being created (Users.UserID == Users.UserID_Original == 0)
            // 2. That found user is in the same row than user (user id == found user id)
            if (userEntity.Users[0].UserID == 0)
            {
                // A new user has ID 0, so any found row means the name is taken.
                if (0 < foundUserEntity.Users.Rows.Count)
                {
                    string message = reader.Get(LanguageLabelEnum.EnumAnUserWithTheNameAlreadyExists);
                    message = String.Format(message, userEntity.Users[0].UserName);
                    validationInfo.ErrorMessages.Add(message);
                }
            }
            else if (0 < foundUserEntity.Users.Rows.Count && userEntity.Users[0].UserID != foundUserEntity.Users[0].UserID)
            {
                // This branch is reached only when the first found row belongs to another user,
                // because only that first row is compared.
                string message = reader.Get(LanguageLabelEnum.EnumAnUserWithTheNameAlreadyExists);
                message = String.Format(message, userEntity.Users[0].UserName);
                validationInfo.ErrorMessages.Add(message);
            }

            return validationInfo;
        }


        #endregion


        #region CheckRequiredDependencies

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, adding one message and
        /// returning false. The field checks read Users[0], which the single-row guard in the
        /// callers makes sure exists.
        /// </summary>
        private bool CheckRequiredDependencies(IEntity entity)
        {
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
            // With nobody logged in the messages are in the default language.
            UserEntity loggedUser = BusinessFactory.CreateService().GetIdentificationManager().LoggedUser;
            LanguageReader reader = languageManager.ReadLanguage(null == loggedUser ? languageManager.DefaultLanguage :
                languageManager.GetUserLanguage(loggedUser.Users[0].LanguageID));
            // Validation
            UserEntity thisUserEntity = entity as UserEntity;

            // An empty first name fails here. The same length test follows for last name and
            // email.
            if (0 >= thisUserEntity.Users[0].FirstName.Length)
            {
                EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumFirstNameMustBeSetInUserEntity));
                return false;
            }
            else if (0 >= thisUserEntity.Users[0].LastName.Length)
            {
                EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumLastNameMustBeSetInUserEntity));
                return false;
            }
            else if (0 >= thisUserEntity.Users[0].Email.Length)
            {
                EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumEMailMustBeSetInUserEntity));
                return false;
            }
            else if (1 > thisUserEntity.Users[0].UserName.Length)
            {
                // 1 > Length is the same empty test as the 0 >= checks above.
                EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumUserNameMustBeSetInUserEntity));
                return false;
            }
            else if (Authentication.MinPasswordLength > thisUserEntity.Users[0].Password.Length)
            {
                // The minimum comes from Authentication.MinPasswordLength and is inserted into the
                // message. If the minimum were 6, a 5-character password would fail here.
                EntityErrorMessage.Messages.Add(String.Format(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumLongitudeMustBeLongerThanForPassword), Authentication.MinPasswordLength.ToString()));
                return false;
            }


            // if the user is going to be administrator so does he need Administrator Desktop view permission
            ArrayList tempChildrenList = entity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            // Role IDs are stored as longs, so the enum must be cast to long for
            // ArrayList.Contains to match. A user given the Support role needs Read on
            // AdministratorDesktop.
            if (tempChildrenList.Contains((long)UserEntityEnum.Support))
            {
                // The permissions are built from the user being saved, not from the logged-in
                // user.
                Permissions tempPermissions = new Permissions(thisUserEntity);
                PermissionsEntry permissionEntry = tempPermissions.Get(ItemsEnum.AdministratorDesktop);
                if (false == permissionEntry.Read)
                {
                    string message = reader.Get(LanguageLabelEnum.EnumUserCanNotBeAdministratorBecuaseAdministratorDesktopViewPermissionsAreMissing);
                    EntityErrorMessage.Messages.Add(message);
                    return false;
                }
            }

            // Check that the user has level
            tempChildrenList = entity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            // An empty role list fails even though AddRequiredChildren would add Service
            // afterwards.
            if (0 == tempChildrenList.Count)
            {
                string message = reader.Get(LanguageLabelEnum.EnumPleaseSelectUserLevel);
                EntityErrorMessage.Messages.Add(message);
                return false;
            }

            // The delegation limits apply only when someone is logged in. With nobody logged in,
            // this block is skipped.
            if (null != BusinessFactory.CreateService().GetIdentificationManager().LoggedUser)
            {
                Permissions tempPermissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
                if (UserEntityEnum.Support == tempPermissions.GetUserType())
                {
                    // A logged-in Support user fails when the target holds Administrator, or holds
                    // Support and is someone else. For example, Support user 5 saving user 5 with
                    // Support passes, but saving user 8 or a new user (ID 0) with Support fails.
                    if ((tempChildrenList.Contains((long)UserEntityEnum.Support) &&
                        (thisUserEntity.Users[0].UserID != BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID)) ||
                        tempChildrenList.Contains((long)UserEntityEnum.Administrator))
                    {
                        // A delegated administrator may not grant administrator rights
                        EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumDelegatedAdministratorIsNotEnoughPermittedToTypeInformation));
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #region Add required children

        /// <summary>
        /// Appends the Service role ID to the list returned by GetChildEntity for role membership,
        /// and only if it is not already there, so it is never added twice.
        /// </summary>
        private void AddRequiredChildren(IEntity entity)
        {
            bool isItFirstUser = false;

            ArrayList tempChildrenList = entity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            // Unboxing to long requires the list to hold boxed longs.
            foreach (long typeID in tempChildrenList)
            {
                if ((long)UserEntityEnum.Service == typeID)
                {
                    isItFirstUser = true;
                    break;
                }
            }

            if (false == isItFirstUser)
            {
                tempChildrenList.Add((long)UserEntityEnum.Service);
            }
        }

        #endregion


        #endregion
	}
}
