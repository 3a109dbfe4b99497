/*
 * Reports NotificationRuleEntityManager as its kind to BusinessEntityManager; notification rules
 * are found, saved, deleted and validated by inherited code alone.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class NotificationRuleEntityManager:BusinessEntityManager
	{
        #region constructor
	    public NotificationRuleEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.NotificationRuleEntityManager; }
        }
        #endregion
    }
}
