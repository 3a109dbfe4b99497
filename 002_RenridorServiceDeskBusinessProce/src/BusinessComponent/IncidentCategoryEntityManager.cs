using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Manages incident categories: refuses deletion and checks that category names are unique.
	/// </summary>
	public class IncidentCategoryEntityManager : BusinessEntityManager
	{
        #region constructor
        public IncidentCategoryEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentCategoryEntityManager; }
        }
        /// <summary>
        /// Incident categories are not deleted; a dependency error message is reported instead
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            // Nothing is deleted; only a dependency message in the user's language is queued in
            // EntityErrorMessage.
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();    
            LanguageReader languageReader = languageManager.ReadLanguage(languageManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));	
            string strErrorMessage = languageReader.Get(LanguageLabelEnum.IncidentCategoryDependencyHasAnErrorMsg);            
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
            IncidentCategoryEntity oEntity = (IncidentCategoryEntity) entity;
            valInfo = oEntity.Validate();            
            IncidentCategoryEntity oNameEntity = new IncidentCategoryEntity();
            // Only the name column is flagged in the mask, so the search compares category names
            // only.
            oNameEntity.AddIncidentCategoryRow(0,"true",false);
            IncidentCategoryEntity fullEntity;	
            FindEntityData findCriteria = new FindEntityData();
            findCriteria.Entity = oEntity;
            findCriteria.EntityMask = oNameEntity;		
            fullEntity = (IncidentCategoryEntity) FindEntity(findCriteria);
            // An ID of zero marks a new category; any match by name is then a duplicate.
            if (oEntity.IncidentCategory[0].IncidentCategoryID == 0)
            {                          
                // need to test for uniqueness
                if (fullEntity.IncidentCategory.Rows.Count > 0)
                {
                    //invalid unique constraint both name and id when creating                     
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentCategory[0].IncidentCategoryName);
                    valInfo.ErrorMessages.Add(errorMsg);
                }	
            }else
            {
                // need to check uniqueness if the result is greater than 0
                if (fullEntity.IncidentCategory.Rows.Count > 0 && oEntity.IncidentCategory[0].IncidentCategoryID != fullEntity.IncidentCategory[0].IncidentCategoryID)
                {
                    //invalid unique constraint only name when updating                     
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentCategory[0].IncidentCategoryName);
                    valInfo.ErrorMessages.Add(errorMsg);                                      
                }	
            }
            //otherwise it is valid

            return valInfo;
        }
        #endregion
    }
}
