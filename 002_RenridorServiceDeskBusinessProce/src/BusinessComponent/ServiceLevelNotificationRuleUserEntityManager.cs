/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager as the value that
 * identifies this manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ServiceLevelNotificationRuleUserEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceLevelNotificationRuleUserEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager;}
		}

        #endregion

	}
}
