/*
 * Identifies the named user manager to the base class through its enum value; all create, read,
 * update, delete and validate work is inherited.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class NamedUserEntityManager:BusinessEntityManager
	{
        #region constructor
	    public NamedUserEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.NamedUserEntityManager; }
        }
        #endregion
    }
}
