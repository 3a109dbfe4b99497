/*
 * Adds nothing to BusinessEntityManager except the EnumEntityManager override, which returns
 * EntityManagerEnum.TreeHomeEntityManager; every other operation is inherited unchanged.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeHomeEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeHomeEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeHomeEntityManager;}
		}

        #endregion

	}
}
