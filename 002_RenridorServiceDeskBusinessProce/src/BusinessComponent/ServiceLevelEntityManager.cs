/*
 * Manages service levels with three rules. DeleteEntity never deletes and only queues a localized
 * message. Saving a level marked default first clears the default flag of a stored default level,
 * so the new one takes over. Validate combines the entity's own checks with a search for a
 * conflicting level; lookups are inherited.
 */
using System;
using System.Collections;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ServiceLevelEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceLevelEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceLevelEntityManager;}
		}

        #endregion

        public override void DeleteEntity(System.Collections.ArrayList objEntityID)
        {
            // The base DeleteEntity is not called for any ID list, so queuing the
            // SERVICELEVEL_IS_USED_BY_SLA text is the only effect.
            EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.SERVICELEVEL_IS_USED_BY_SLA));
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // CheckBusinessRules always returns true, so create always reaches the base; its real
            // effect is the change it makes to the stored default level.
            bool canSave = this.CheckBusinessRules(objEntity as ServiceLevelEntity);
            if (canSave)
            {
                return base.CreateEntity(objEntity);
            }            
            return new ArrayList();
        }

        public override void UpdateEntity(IEntity objEntity)
        {
            bool canSave = this.CheckBusinessRules(objEntity as ServiceLevelEntity);
            if (canSave)
            {
                base.UpdateEntity(objEntity);
            }            
        }

        private bool CheckBusinessRules(ServiceLevelEntity entity)
        {
            if (entity.ServiceLevel[0].ServiceLevelDefault)
            {
                // A separate manager from the factory runs the search and the update. If that
                // manager is this class, its UpdateEntity re-enters CheckBusinessRules, but with
                // ServiceLevelDefault now false it goes no further.
                IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
                ServiceLevelEntity findEntity = (ServiceLevelEntity)manager.CreateEmptyEntity();
                findEntity.AddServiceLevelRow(0, "", true, 0, "", "");
                ServiceLevelEntity recEntity = (ServiceLevelEntity)manager.CreateEmptyEntity();
                recEntity.AddServiceLevelRow(0, "", true, 0, "", "");

                FindEntityData findEntityData = new FindEntityData(findEntity, recEntity);
                recEntity = (ServiceLevelEntity)manager.FindEntity(findEntityData);

                // Only the first row found loses its default flag and is saved, and this happens
                // before the caller's base create or update runs.
                if (0 != recEntity.ServiceLevel.Rows.Count)
                {
                    recEntity.ServiceLevel[0].ServiceLevelDefault = false;
                    manager.UpdateEntity(recEntity);
                }
            }

            return true;
        }

        public override ValidationInfo Validate(IEntity entity)
        {
            ILanguageManager langManager = BusinessFactory.CreateService().GetLanguageManager();
            // The message language comes from the first Users row of the logged-in user.
            LanguageReader reader = langManager.ReadLanguage(langManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));
                                       
            ValidationInfo validationInfo = new ValidationInfo();
            ServiceLevelEntity objEntity = (ServiceLevelEntity)entity;

            validationInfo = objEntity.Validate();

            ServiceLevelEntity findEntity = (ServiceLevelEntity)CreateEmptyEntity();
            ServiceLevelEntity recEntity = (ServiceLevelEntity)CreateEmptyEntity();

            findEntity.AddServiceLevelRow(0, "true", false, 0, "", "");

            FindEntityData findEntityData = new FindEntityData(objEntity, findEntity);
            recEntity = (ServiceLevelEntity)FindEntity(findEntityData);

            // A ServiceLevelID of 0 means a new level, for which any found row adds the error. For
            // an existing level, such as ID 2, only a first found row with another ID, such as 6,
            // adds it.
            if (objEntity.ServiceLevel[0].ServiceLevelID == 0)
            {
                if (recEntity.ServiceLevel.Rows.Count > 0)
                {
                    string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                    message = string.Format(message, objEntity.ServiceLevel[0].ServiceLevelName);
                    validationInfo.ErrorMessages.Add(message);
                }
            }
            else
            {
                if (recEntity.ServiceLevel.Rows.Count > 0)
                {
                    if (objEntity.ServiceLevel[0].ServiceLevelID != recEntity.ServiceLevel[0].ServiceLevelID)
                    {
                        string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                        message = string.Format(message, objEntity.ServiceLevel[0].ServiceLevelName);
                        validationInfo.ErrorMessages.Add(message);
                    }
                }
            }
            
            return validationInfo;
        }

	}
}
