/*
 * Manages group entities while keeping one hidden group out of view. Both FindEntity overloads
 * remove rows whose GroupID equals DefaultItemsID.HiddenGroup from the base result. CreateEntity
 * adds that id to the member child list before creating. DeleteEntity never deletes and only
 * reports a localized dependency message. Validate combines the entity's own checks with a
 * name-uniqueness lookup that goes through the filtering FindEntity, so the hidden group's row can
 * never count as a clash.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    public class GroupEntityManager : BusinessEntityManager
    {
        #region Private Variables

        #endregion
        # region constructor
        public GroupEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.GroupEntityManager; }
        }
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            IEntity returnEntity = base.FindEntity(objFindEntityData);
            // The base result must be a GroupEntity, otherwise this cast throws
            // InvalidCastException; the same entity object is filtered in place and then returned.
            RemoveHiddenEntities((GroupEntity) returnEntity);
            return returnEntity;
        }

        public override IEntity FindEntity(ArrayList objArrayEntityID)
        {
            IEntity returnEntity = base.FindEntity(objArrayEntityID);            
            RemoveHiddenEntities((GroupEntity) returnEntity);   
            return returnEntity;        			  			
        }		
        private void RemoveHiddenEntities(GroupEntity groupEntity)
        {
            // Matching rows are gathered first and removed in a second loop, because removing rows
            // from Groups.Rows inside the first foreach would change the collection being
            // enumerated.
            ArrayList arrUnumTobeDeleted = new ArrayList();
            foreach (GroupDataSet.GroupsRow oGrpRow in groupEntity.Groups.Rows)
            {
                if (DefaultItemsID.HiddenGroup == oGrpRow.GroupID)
                {
                    arrUnumTobeDeleted.Add(oGrpRow);							
                }
            }
            foreach (GroupDataSet.GroupsRow oGrpRow in arrUnumTobeDeleted)
            {
                groupEntity.Groups.RemoveGroupsRow(oGrpRow);
            }		
        }
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            bool bFoundHiddenGroupID = false;
            ArrayList arrOriginalChildName = objEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);
            // Each element is unboxed to long, so the child list must hold boxed long values or
            // the loop throws InvalidCastException; the search stops at the first match.
            foreach (long lHiddenid in arrOriginalChildName)
            {
                if (DefaultItemsID.HiddenGroup == lHiddenid)
                {
                    bFoundHiddenGroupID = true;
                    break;
                }
            }
            // The id is appended only when absent: members {5, 9} become {5, 9, HiddenGroup},
            // while a list already holding HiddenGroup is left as it is.
            if (!bFoundHiddenGroupID)
            {
                arrOriginalChildName.Add(DefaultItemsID.HiddenGroup);			
            }
            return base.CreateEntity (objEntity);
        }
        /// <summary>
        /// Groups are not deleted; a dependency error message is reported instead
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            // Base deletion is never called for any id; the refusal reaches the caller only
            // through EntityErrorMessage.Messages, in the language of the logged user's first
            // Users row, which must exist.
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));		

            string strErrorMessage = languageReader.Get(LanguageLabelEnum.GroupDependencyHasAnErrorMsg);            
            EntityErrorMessage.Messages.Add(strErrorMessage);		
        }
        /// <summary>
        /// Validates an app view entity for Update/Create
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Returns validation info containing
        /// the language specific error messages in case of invalid data</returns>
        public override ValidationInfo Validate(IEntity entity)
        {
            //Language management initialization
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));

            ValidationInfo valInfo = new ValidationInfo();
            GroupEntity oEntity = (GroupEntity) entity;
            // The ValidationInfo created above is replaced by the entity's own result, and
            // uniqueness errors are appended to that object.
            valInfo = oEntity.Validate();            
            GroupEntity oNameEntity = (GroupEntity) CreateEmptyEntity();
            GroupEntity fullEntity = (GroupEntity) CreateEmptyEntity();            
            // The one-row mask (ID 0, "true") is paired with the candidate as find criteria; the
            // lookup calls this class's FindEntity, so the hidden group is already removed from
            // the matches.
            oNameEntity.AddGroupsRow(0,"true");      
            FindEntityData findCriteria = new FindEntityData(oEntity,oNameEntity);            
            fullEntity = (GroupEntity)FindEntity(findCriteria);
            // GroupID 0 marks a group not yet stored, so any match is a duplicate. For a stored
            // group only the first match is compared: updating group 7 and finding group 7 passes,
            // but finding group 3 adds the error.
            if (oEntity.Groups[0].GroupID == 0)
            {                          
                // need to test for uniqueness
                if (fullEntity.Groups.Rows.Count > 0)
                {
                    //invalid unique constraint both name and id when creating                     
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    // UniqueErrorMsg is a composite format string whose first placeholder receives
                    // the candidate's group name.
                    errorMsg = string.Format(errorMsg, oEntity.Groups[0].GroupName);
                    valInfo.ErrorMessages.Add(errorMsg);
                }	
            }else
            {
                // need to check uniqueness if the result is greater than 0
                if (fullEntity.Groups.Rows.Count >0 && oEntity.Groups[0].GroupID != fullEntity.Groups[0].GroupID)
                {
                    //invalid unique constraint both name and id when updating                     
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.Groups[0].GroupName);
                    valInfo.ErrorMessages.Add(errorMsg);                    
                }	
            }
            //otherwise it is valid
            return valInfo;
        }
        #endregion
    }
}
