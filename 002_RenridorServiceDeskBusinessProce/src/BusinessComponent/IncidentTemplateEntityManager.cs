using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Manages incident templates: protects the default template from deletion and checks that
	/// template names are unique.
	/// </summary>
	public class IncidentTemplateEntityManager : BusinessEntityManager
	{
        # region constructor
        public IncidentTemplateEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentTemplateEntityManager; }
        }
        /// <summary>
        /// Delete IncidentTemplates that are not the default template to be used for incident
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            // IDs are removed after the scan, since changing objEntityID while enumerating it
            // would throw.
            ArrayList arrIDsToDelete = new ArrayList();
            foreach (long ID in objEntityID)
            {
                if (DefaultItemsID.DefaultIncidentTemplate == ID)
                {
                    arrIDsToDelete.Add(ID);
                }
            }
            foreach (long ID in arrIDsToDelete)
            {
                // remove the ids from the array list which cannot be deleted
                objEntityID.Remove(ID);
            }		
            // deletion can continue because no error occurs the default ID may not be deleted but this is not to be reported by means of an exception but a simple return.		
            base.DeleteEntity(objEntityID);            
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
            IncidentTemplateEntity oEntity = (IncidentTemplateEntity) entity;
            valInfo = oEntity.Validate();            
            IncidentTemplateEntity oNameEntity = (IncidentTemplateEntity) CreateEmptyEntity();
            // Only the name column is flagged with "true"; the other columns are marked "false" or
            // zero, so the search compares template names.
            oNameEntity.AddIncidentTemplateRow(0,"true","","false",0,0,"false",0,0,0,0,0,0,0,0,0);
            IncidentTemplateEntity fullEntity;	
            FindEntityData findCriteria = new FindEntityData();
            findCriteria.Entity = oEntity;
            findCriteria.EntityMask = oNameEntity;		
            fullEntity = (IncidentTemplateEntity) FindEntity(findCriteria);
            // An ID of zero marks a new template; any match by name is then a duplicate.
            if (oEntity.IncidentTemplate[0].IncidentTemplateID == 0)
            {                          
                // need to test for uniqueness
                if (fullEntity.IncidentTemplate.Rows.Count > 0)
                {
                    //invalid unique constraint both id and name when creating                     
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentTemplate[0].IncidentTemplateName);
                    valInfo.ErrorMessages.Add(errorMsg);
                }	
            }else
            {
                // need to check uniqueness if the result is greater than 0
                if (fullEntity.IncidentTemplate.Rows.Count > 0 && oEntity.IncidentTemplate[0].IncidentTemplateID != fullEntity.IncidentTemplate[0].IncidentTemplateID)
                {
                    //invalid unique constraint when checking for existing name when updating
                    string errorMsg = languageReader.Get(LanguageLabelEnum.UniqueErrorMsg);
                    errorMsg = string.Format(errorMsg, oEntity.IncidentTemplate[0].IncidentTemplateName);
                    valInfo.ErrorMessages.Add(errorMsg);       
                }	
            }
            //otherwise it is valid
            return valInfo;
        }
        #endregion
    }
}
