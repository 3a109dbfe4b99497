/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ReceivedEmailEntityManager as the value that identifies this
 * manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ReceivedEmailEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ReceivedEmailEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ReceivedEmailEntityManager;}
		}

        #endregion

	}
}
