/*
 * Ties BusinessEntityManager to impact entities through the ImpactEntityManager enum value;
 * finding, creating, updating, deleting and validating all use the inherited base behaviour.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ImpactEntityManager :BusinessEntityManager
	{
        #region constructor
        public ImpactEntityManager()
        {
        }
        #endregion
        #region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.ImpactEntityManager; }
        }
        #endregion
    }
}
