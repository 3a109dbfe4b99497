/*
 * Work order template manager that keeps template ID 1 from being deleted and checks name
 * uniqueness during validation. Delete strips ID 1 from the caller's list without a message and
 * passes the rest to the base. Validate combines the entity's own checks with a name lookup, and
 * the error message is in the logged-in user's language.
 */
using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class WorkOrderTemplateEntityManager:BusinessEntityManager
	{
		public WorkOrderTemplateEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.WorkOrderTemplateEntityManager; } }

        #region Delete

        /// <summary>
        /// Changes the caller's ArrayList in place. For example, IDs {1, 3} become {3}. The
        /// elements must be boxed longs.
        /// </summary>
        public override void DeleteEntity(ArrayList objEntityID)
        {
            ArrayList itemsToRemoveList = new ArrayList();
            foreach (long entityID in objEntityID)
            {
                if (1 == entityID)
                {
                    itemsToRemoveList.Add(entityID);
                }
            }

            // Removal waits until after the scan because changing an ArrayList during foreach
            // throws.
            foreach (long itemToRemove in itemsToRemoveList)
            {
                objEntityID.Remove(itemToRemove);
            }

            base.DeleteEntity(objEntityID);
        }

        #endregion

        #region Validation

        /// <summary>
        /// LoggedUser.Users[0] is read without a null check, so a logged-in user is required here.
        /// </summary>
        public override ValidationInfo Validate(IEntity entity)
        {
            ILanguageManager languageManager = BusinessFactory.CreateService().GetLanguageManager();
            LanguageReader reader = languageManager.ReadLanguage(
                languageManager.GetUserLanguage(BusinessFactory.CreateService().GetIdentificationManager().LoggedUser.Users[0].LanguageID));
            ValidationInfo validationInfo = new ValidationInfo();
            WorkOrderTemplateEntity incidentTemplateEntity = (WorkOrderTemplateEntity)entity;
            // The entity's own validation result is kept, and the duplicate-name error is added to
            // it.
            validationInfo = incidentTemplateEntity.Validate();

            // Check that incident template name is unique
            WorkOrderTemplateEntity maskIncidentTemplateEntity = (WorkOrderTemplateEntity)CreateEmptyEntity();
            // The only "true" flag in the mask row is the second argument. The lookup result is
            // treated as the templates sharing the submitted name.
            maskIncidentTemplateEntity.AddWorkOrderTemplateRow(0, "true", "false", 0, 0, 0, 0, "false");

            FindEntityData findData = new FindEntityData();
            findData.Entity = incidentTemplateEntity;
            findData.EntityMask = maskIncidentTemplateEntity;
            WorkOrderTemplateEntity foundIncidentTemplateEntity = (WorkOrderTemplateEntity)this.FindEntity(findData);

            // Check
            // 1. That incident template is not being created (IncidentTemplate.IncidentTemplateID == IncidentTemplate.IncidentID_Original == 0)
            // 2. That found incident is in the same row than incident (incident id == found incident id)
            if (incidentTemplateEntity.WorkOrderTemplate[0].WorkOrderTemplateID == 0)
            {
                if (0 < foundIncidentTemplateEntity.WorkOrderTemplate.Rows.Count)
                {
                    String message = reader.Get(LanguageLabelEnum.EnumAGroupWithTheIncidentLabelExists);
                    message = String.Format(message, incidentTemplateEntity.WorkOrderTemplate[0].WorkOrderTemplateName);
                    
                    validationInfo.ErrorMessages.Add(message);
                }
            }
            else if (0 < foundIncidentTemplateEntity.WorkOrderTemplate.Rows.Count && incidentTemplateEntity.WorkOrderTemplate[0].WorkOrderTemplateID != foundIncidentTemplateEntity.WorkOrderTemplate[0].WorkOrderTemplateID)
            {
                String message = reader.Get(LanguageLabelEnum.EnumAGroupWithTheIncidentLabelExists);
                message = String.Format(message, incidentTemplateEntity.WorkOrderTemplate[0].WorkOrderTemplateName);
                
                validationInfo.ErrorMessages.Add(message);
            }

            return validationInfo;
        }


#endregion
	}
}
