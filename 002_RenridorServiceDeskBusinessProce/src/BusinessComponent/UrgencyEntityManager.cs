/*
 * Adds nothing to BusinessEntityManager except the EnumEntityManager override, which returns
 * EntityManagerEnum.UrgencyEntityManager; every other operation is inherited unchanged.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class UrgencyEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public UrgencyEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.UrgencyEntityManager;}
		}

        #endregion

	}
}
