/*
 * Validates report entities before saving. Validate runs the entity's own checks, then runs a
 * FindEntity search built from the submitted entity and a template row. If the search returns a
 * different record, it adds a localized error naming the report. Everything else is inherited from
 * BusinessEntityManager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ReportEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ReportEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ReportEntityManager;}
		}

        public override ValidationInfo Validate(IEntity entity)
        {
            ILanguageManager langManager = BusinessFactory.CreateService().GetLanguageManager();
            // The message language comes from the first Users row of the logged-in user's
            // UserDataSet, so a user must be logged in before Validate is called.
            LanguageReader reader = langManager.ReadLanguage(langManager.GetUserLanguage(((UserDataSet)BusinessFactory.CreateService().GetIdentificationManager().LoggedUser).Users[0].LanguageID));

            ValidationInfo validationInfo = new ValidationInfo();
            ReportEntity objEntity = (ReportEntity)entity;

            // The entity's own results become the returned ValidationInfo, and the instance
            // created above is discarded; conflict errors are appended to these results.
            validationInfo = objEntity.Validate();

            ReportEntity findEntity = (ReportEntity)CreateEmptyEntity();
            ReportEntity recEntity = (ReportEntity)CreateEmptyEntity();

            findEntity.AddReportRow(0, "true", 0, "", "", 0);

            FindEntityData findEntityData = new FindEntityData(objEntity, findEntity);
            recEntity = (ReportEntity)FindEntity(findEntityData);

            // A ReportID of 0 marks a new report, so any found row is a conflict. For an existing
            // report, only a different first ID conflicts: saving ID 4 when the search returns ID
            // 7 adds the error, while a result of ID 4 does not.
            if (objEntity.Report[0].ReportID == 0)
            {
                if (recEntity.Report.Rows.Count > 0)
                {
                    string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                    message = string.Format(message, objEntity.Report[0].ReportName);
                    validationInfo.ErrorMessages.Add(message);
                }
            }
            else
            {
                if (recEntity.Report.Rows.Count > 0)
                {
                    if (objEntity.Report[0].ReportID != recEntity.Report[0].ReportID)
                    {
                        string message = reader.Get(LanguageLabelEnum.ERROR_DATE);
                        message = string.Format(message, objEntity.Report[0].ReportName);
                        validationInfo.ErrorMessages.Add(message);
                    }
                }
            }
            
            return validationInfo;
        }
        #endregion

	}
}
