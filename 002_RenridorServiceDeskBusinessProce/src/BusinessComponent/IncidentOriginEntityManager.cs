using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    /// <summary>
    /// Manages incident origins: refuses deletion and checks that origin names are unique.
    /// </summary>
    public class IncidentOriginEntityManager : BusinessEntityManager
    {
        # region constructor
        public IncidentOriginEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentOriginEntityManager; }
        }
        /// <summary>
        /// Incident origins are not deleted; a dependency error message is reported instead
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            // Nothing is deleted; only a dependency message in the user's language is queued in
            // EntityErrorMessage.
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));	
            string strErrorMessage = languageReader.Get(LanguageLabelEnum.IncidentOriginDependencyHasAnErrorMsg);            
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
            IncidentOriginEntity oEntity = (IncidentOriginEntity) entity;
            valInfo = oEntity.Validate();            
            IncidentOriginEntity fullEntity;			
            IncidentOriginEntity oNameEntity = new IncidentOriginEntity();
            // Only the name column is flagged in the mask, so the search compares origin names
            // only.
            oNameEntity.AddIncidentOriginRow(0,"true",false);
            FindEntityData findCriteria = new FindEntityData();
            findCriteria.Entity = oEntity;
            findCriteria.EntityMask = oNameEntity;					
            fullEntity = (IncidentOriginEntity) FindEntity(findCriteria);
            // An ID of zero marks a new origin; any match by name is then a duplicate.
            if (oEntity.IncidentOrigin[0].IncidentOriginID == 0)
            {                          
                // need to test for uniqueness
                if (fullEntity.IncidentOrigin.Rows.Count > 0)
                {
                    //invalid unique constraint only name when creating
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentOrigin[0].IncidentOriginName);
                    valInfo.ErrorMessages.Add(errorMsg);
                }	
            }else
            {
                // need to check uniqueness if the result is greater than 0
                if (fullEntity.IncidentOrigin.Rows.Count > 0 && oEntity.IncidentOrigin[0].IncidentOriginID != fullEntity.IncidentOrigin[0].IncidentOriginID)
                {
                    //invalid unique constraint
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentOrigin[0].IncidentOriginName);
                    valInfo.ErrorMessages.Add(errorMsg);                                        
                }	
            }
            //otherwise it is valid
            return valInfo;
        }
        #endregion
    }
}
