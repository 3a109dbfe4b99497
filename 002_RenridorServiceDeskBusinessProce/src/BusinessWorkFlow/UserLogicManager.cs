/*
 * Reacts to business events about users. It keeps track of whether a user import is in progress.
 * At the start of creating or updating a user entity, it emails rows that opt in and replaces any
 * password that is not already a hash with its hash. The import flag only suppresses notifications
 * for newly created users; hashing always runs.
 */
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    public class UserLogicManager : IBusinessLogicManager
    {
        /// <summary>
        /// Set by an ImportingUsers start message and cleared by its end message, so it only has
        /// effect when this same instance receives the create messages.
        /// </summary>
        private bool _importingUsers = false;

        public UserLogicManager()
        {
        }

        public void OnBusinessEvent(BusinessMessage objBusinessMessage)
        {
            switch (objBusinessMessage.BusinessEvent)
            {
                case BusinessEventEnum.ImportingUsers:
                    if (objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.StartProcess)
                        _importingUsers = true;
                    else if (objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.EndProcess)
                        _importingUsers = false;
                    break;

                case BusinessEventEnum.CreateEntity:
                    // Direct cast done before the entity type check, so any CreateEntity message
                    // whose EventInfo is not EntityManagerEventArgs throws here.
                    EntityManagerEventArgs eventArgs = (EntityManagerEventArgs)objBusinessMessage.EventInfo;
                    if (objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.StartProcess &&
                        eventArgs.Entity.GetEntityType() == enumEntity.UserEntity)
                    {
                        // Order matters: the notification reads the password as entered before
                        // HandleUserPasswordHashing overwrites it in the row.
                        HandleNewUserNotification((UserEntity)eventArgs.Entity);
                        HandleUserPasswordHashing((UserEntity)eventArgs.Entity);
                    }
                    break;

                case BusinessEventEnum.UpdateEntity:
                    EntityManagerEventArgs eventArgs2 = objBusinessMessage.EventInfo as EntityManagerEventArgs;
                    if (objBusinessMessage.BusinessProcessType == BusinessProcessTypeEnum.StartProcess &&
                        eventArgs2.Entity.GetEntityType() == enumEntity.UserEntity)
                    {
                        UserEntity objUserEntity = eventArgs2.Entity as UserEntity;

                        foreach (UserDataSet.UsersRow userRow in objUserEntity.Users)
                        {
                            // One check drives both steps: a row whose stored password is already
                            // a hash is neither emailed nor hashed again.
                            bool hashed = Authentication.IsPasswordHash(userRow.Password);
                            if (userRow.ReceiveEmails && !hashed)
                            {
                                // Unlike on create, the import flag is not checked here, so
                                // updates send login emails even during an import.
                                EmailNotifier objEmailNotifier = BusinessService.Get().GetInternalEmailNotifier();
                                objEmailNotifier.SendNewLogin(userRow.Email, userRow.UserName, userRow.Password);
                            }
                            if (!hashed)
                            {
                                userRow.Password = Authentication.CreatePasswordHash(userRow.Password);
                            }
                        }
                    }
                    break;
            }
        }

        private void HandleNewUserNotification(UserEntity objUserEntity)
        {
            // Imported users get no notification, but their passwords are still hashed afterwards.
            if (!_importingUsers)
            {
                foreach (UserDataSet.UsersRow objUser in objUserEntity.Users)
                {
                    if (objUser.ReceiveEmails)
                    {
                        EmailNotifier objEmailNotifier = BusinessService.Get().GetInternalEmailNotifier();
                        objEmailNotifier.SendNewUserRegisteredNotification(objUser.Email, objUser.UserName, objUser.Password);
                    }
                }
            }
        }

        /// <summary>
        /// Encrypts user password
        /// </summary>
        private void HandleUserPasswordHashing(UserEntity objUserEntity)
        {
            foreach (UserDataSet.UsersRow objUser in objUserEntity.Users)
            {
                string unencPassword = objUser.Password;
                // Skipping values that already are hashes keeps an existing hash from being hashed
                // a second time.
                if (!Authentication.IsPasswordHash(unencPassword))
                {
                    objUser.Password = Authentication.CreatePasswordHash(unencPassword);
                }
            }
        }
    }
}
