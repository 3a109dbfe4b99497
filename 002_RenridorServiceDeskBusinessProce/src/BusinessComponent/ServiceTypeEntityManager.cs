/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ServiceTypeEntityManager as the value that identifies this manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ServiceTypeEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceTypeEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceTypeEntityManager;}
		}

        #endregion

	}
}
