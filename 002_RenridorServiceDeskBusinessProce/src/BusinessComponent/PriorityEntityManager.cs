/*
 * Adds nothing to BusinessEntityManager except the EnumEntityManager override, which returns
 * EntityManagerEnum.PriorityEntityManager; every other operation is inherited unchanged.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class PriorityEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public PriorityEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.PriorityEntityManager;}
		}

        #endregion

	}
}
