using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Incident history manager; its validation is the entity's own.
	/// </summary>
	public class IncidentHistoryEntityManager: BusinessEntityManager
	{
        # region constructor
        public IncidentHistoryEntityManager()
        {
        }
        #endregion
        #region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentHistoryEntityManager; }
        }
        /// <summary>
        /// Validates an app view entity for Update/Create
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Returns validation info containing
        /// the language specific error messages in case of invalid data</returns>
        public override ValidationInfo Validate(IEntity entity)
        {
            // Only the entity's own checks run; no uniqueness or dependency rules apply to
            // history.
            ValidationInfo valInfo = new ValidationInfo();
            //currently no special treatment of incidenthistory validation, will validate null entries like everything else
            valInfo = entity.Validate();            		
            return valInfo;
        }
        #endregion
    }
}
