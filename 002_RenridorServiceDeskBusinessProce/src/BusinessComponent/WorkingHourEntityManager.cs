/*
 * Working hour manager whose only addition is Validate, which returns the entity's own validation
 * result unchanged.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class WorkingHourEntityManager:BusinessEntityManager
	{
		public WorkingHourEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.WorkingHourEntityManager; } }

        #region Validation

        /// <summary>
        /// The cast requires a WorkingHourEntity, and no lookups or language reads happen here.
        /// </summary>
        public override ValidationInfo Validate(IEntity entity)
        {

            ValidationInfo validationInfo = new ValidationInfo();
            WorkingHourEntity workingHourEntity = (WorkingHourEntity)entity;
            validationInfo = workingHourEntity.Validate();

            return validationInfo;
        }

        #endregion
	}
}
