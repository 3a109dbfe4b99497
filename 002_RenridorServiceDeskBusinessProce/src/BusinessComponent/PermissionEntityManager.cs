/*
 * Specializes the base manager for permissions only by returning PermissionEntityManager from
 * EnumEntityManager; every other operation runs the inherited implementation.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class PermissionEntityManager : BusinessEntityManager
	{
        #region constructor
	    public PermissionEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.PermissionEntityManager; }
        }
        #endregion
    }
}
