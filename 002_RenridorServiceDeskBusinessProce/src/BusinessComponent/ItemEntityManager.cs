/*
 * Connects the generic entity manager to items by returning ItemEntityManager from
 * EnumEntityManager; all other behaviour comes unchanged from BusinessEntityManager.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ItemEntityManager:BusinessEntityManager
	{
        #region constructor
	    public ItemEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.ItemEntityManager; }
        }
        #endregion
    }
}
