/*
 * Guards incident creation and update. The first incident row is copied into every attached
 * history row, and a missing history or any required lookup left at ID 0 is reported through
 * EntityErrorMessage.Messages. The base class is called only when both checks pass. A blocked
 * create returns an empty ArrayList and a blocked update returns silently, so callers must read
 * the message list to detect failure. Validate adds nothing beyond the entity's own checks.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class IncidentEntityManager : BusinessEntityManager
	{
        public IncidentEntityManager()
        {
        }
        #region Methods
        /// <summary>
        /// this function will automatically update the respective history entities with the current incident information assumes that the incident is the parent entity of history
        /// </summary>
        /// <param name="entity">the entity that contains the incident and incident history</param>
        private IEntity UpdateIncidentHistory(IEntity entity, ref bool EntityContainsHistory)
        {
            // The message language comes from the first Users row of the logged user, so that row
            // must exist before any check here can report.
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));	
            IncidentEntity oIncidentEntity =(IncidentEntity)entity;
            // History rows come from the full child entity of the incident-to-history relation;
            // the method returns the same incident object it received, cast, not a copy.
            IncidentHistoryEntity oIncidentHistoryEntity = (IncidentHistoryEntity) oIncidentEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
            // protect against possibility of null entry
            if (oIncidentHistoryEntity.IncidentHistory.Rows.Count == 0)
            {
                // With no history rows the flag is cleared and the copy loop below has nothing to
                // do; the flag is never set back to true here, so a caller's earlier false
                // survives.
                string errorMsg = languageReader.Get(LanguageLabelEnum.IncidentHistoryRequiredForUpdate);
                EntityErrorMessage.Messages.Add(errorMsg);                        
                EntityContainsHistory = false;
            }
            foreach (IncidentHistoryDataSet.IncidentHistoryRow row in oIncidentHistoryEntity.IncidentHistory.Rows)
            {
                // After this loop each history row carries the first incident row's assignee,
                // closure classification, group, category, origin, status, priority, service user,
                // service level and title as they are at save time.
                row.AssigneeID = oIncidentEntity.Incident[0].AssigneeID;
                row.ClosureClassificationID = oIncidentEntity.Incident[0].ClosureClassificationID;
                row.GroupID = oIncidentEntity.Incident[0].GroupID;
                row.IncidentCategoryID = oIncidentEntity.Incident[0].IncidentCategoryID;
                row.IncidentOriginID = oIncidentEntity.Incident[0].IncidentOriginID;
                row.IncidentStatusID = oIncidentEntity.Incident[0].IncidentStatusID;
                row.PriorityID = oIncidentEntity.Incident[0].PriorityID;
                row.ServiceUserID = oIncidentEntity.Incident[0].ServiceUserID;
                row.ServiceLevelID = oIncidentEntity.Incident[0].ServiceLevelID;
                row.Title = oIncidentEntity.Incident[0].Title;
            }			
            return oIncidentEntity;
        }
        private bool CheckRequiredDependencies(IEntity objEntity)
        {
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));

            // Requires an IncidentEntity with at least one Incident row; both callers reach this
            // only after GetTable() reports rows.
            IncidentEntity oIncidentEntity = objEntity as IncidentEntity;
            Permissions oUserPermissions = new Permissions(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser);
            // a dependency is required when the user may read it but not delete it
            bool bCheckDependenciesResult = true;                    
            // A lookup counts as required when the user may read it but not delete it. With Read
            // but no Delete on IncidentOrigin and IncidentOriginID 0, the origin message is added;
            // a user holding Delete passes with 0.
            PermissionsEntry oPermissionsEntry = oUserPermissions.Get(ItemsEnum.IncidentOrigin);
            if (oPermissionsEntry.Read && !oPermissionsEntry.Delete && oIncidentEntity.Incident[0].IncidentOriginID == 0)
            {
                string errorMsg = languageReader.Get(LanguageLabelEnum.IncidentOriginNotSpecifiedMsg);
                EntityErrorMessage.Messages.Add(errorMsg);                     
                bCheckDependenciesResult = false;
            }
            // Each check runs even after an earlier one fails, so every missing lookup gets its
            // own message in a single pass.
            oPermissionsEntry = oUserPermissions.Get(ItemsEnum.IncidentCategory);
            if (oPermissionsEntry.Read && !oPermissionsEntry.Delete && oIncidentEntity.Incident[0].IncidentCategoryID == 0)
            {
                string errorMsg = languageReader.Get(LanguageLabelEnum.IncidentCategoryNotSpecifiedMsg);
                EntityErrorMessage.Messages.Add(errorMsg);                     
                bCheckDependenciesResult = false;
            }
            oPermissionsEntry = oUserPermissions.Get(ItemsEnum.ClosureClassification);
            if (oPermissionsEntry.Read && !oPermissionsEntry.Delete && oIncidentEntity.Incident[0].ClosureClassificationID == 0)
            {
                string errorMsg = languageReader.Get(LanguageLabelEnum.ClosureClassificationNotSpecifiedMsg);
                EntityErrorMessage.Messages.Add(errorMsg);                     
                bCheckDependenciesResult = false;
            }
            oPermissionsEntry = oUserPermissions.Get(ItemsEnum.AssigneePerson);
            if (oPermissionsEntry.Read && !oPermissionsEntry.Delete && oIncidentEntity.Incident[0].AssigneeID == 0)
            {
                string errorMsg = languageReader.Get(LanguageLabelEnum.PersonNotSpecifiedMsg);
                EntityErrorMessage.Messages.Add(errorMsg);                     
                bCheckDependenciesResult = false;
            }			
            return bCheckDependenciesResult;
        }
        public override void UpdateEntity(IEntity objEntity)
        {
            bool bContinueProcessing = true;
            // This must run first, since it fills the history rows and sets the flag that the
            // dependency result is later combined with.
            objEntity = UpdateIncidentHistory(objEntity,ref bContinueProcessing);
            // When the incident table has rows, this result is combined with the history flag, so a
            // missing history still blocks saving even when the dependencies pass.
            if (objEntity.GetTable().Rows.Count != 0)
            {
                 // With an empty table the dependency check is skipped and the history flag alone
                 // decides whether the base update runs.
                 bContinueProcessing &= CheckRequiredDependencies(objEntity);
            }
            if (bContinueProcessing)
            {
                base.UpdateEntity(objEntity);				
            }
        }
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            bool bContinueProcessing = true;
            // This follows the same order as UpdateEntity: the history copy runs first, then the
            // dependency check, which runs only when the table has rows.
            objEntity = UpdateIncidentHistory(objEntity,ref bContinueProcessing);
            if (objEntity.GetTable().Rows.Count != 0)
            {
                bContinueProcessing &= CheckRequiredDependencies(objEntity);
            }
            if (bContinueProcessing)
            {
                return base.CreateEntity (objEntity);
            }else
            {
                // An empty list, not null, tells the caller that nothing was created.
                return new ArrayList();
            }
        }
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentEntityManager; }
        }
        /// <summary>
        /// Validates an app view entity for Update/Create
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Returns validation info containing
        /// the language specific error messages in case of invalid data</returns>
        public override ValidationInfo Validate(IEntity entity)
        {
            ValidationInfo valInfo = new ValidationInfo();
            //currently no special treatment of incident validation, will validate null entries like everything else
            IncidentEntity oEntity = (IncidentEntity) entity;
            // Returns the entity's own validation result. Unlike GroupEntityManager, no uniqueness
            // lookup is made here, and the dependency checks run only in CreateEntity and
            // UpdateEntity.
            valInfo = entity.Validate();            		
            return valInfo;
        }
        #endregion
    }
}
