/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ServiceLevelTypeOfEscalationEntityManager as the value that
 * identifies this manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ServiceLevelTypeOfEscalationEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceLevelTypeOfEscalationEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceLevelTypeOfEscalationEntityManager;}
		}

        #endregion

	}
}
