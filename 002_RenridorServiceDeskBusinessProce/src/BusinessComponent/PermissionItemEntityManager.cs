/*
 * Serves permission items by reporting PermissionItemEntityManager as its kind; no data operation
 * is overridden, so BusinessEntityManager handles every request unchanged.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class PermissionItemEntityManager : BusinessEntityManager
	{
        #region constructor
	    public PermissionItemEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.PermissionItemEntityManager; }
        }
        #endregion
    }
}
