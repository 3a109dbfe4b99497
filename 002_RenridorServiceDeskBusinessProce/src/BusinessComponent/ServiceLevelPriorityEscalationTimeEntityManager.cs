/*
 * Inherits everything except Validate, which returns only the
 * ServiceLevelPriorityEscalationTimeEntity's own Validate result without any FindEntity search.
 * The ValidationInfo created first is overwritten, and an entity of another type fails the cast.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ServiceLevelPriorityEscalationTimeEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceLevelPriorityEscalationTimeEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager;}
		}

        public override ValidationInfo Validate(IEntity entity)
        {            
            ValidationInfo validationInfo = new ValidationInfo();
            ServiceLevelPriorityEscalationTimeEntity objEntity = (ServiceLevelPriorityEscalationTimeEntity)entity;

            validationInfo = objEntity.Validate();
           
            return validationInfo;
        }

        #endregion

	}
}
