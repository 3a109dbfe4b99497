/*
 * Ties the generic business entity manager to notifications by returning
 * NotificationEntityManager; nothing else is overridden, so base behaviour applies throughout.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class NotificationEntityManager:BusinessEntityManager
	{
        #region constructor
	    public NotificationEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.NotificationEntityManager; }
        }
        #endregion
    }
}
