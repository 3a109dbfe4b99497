/*
 * Binds BusinessEntityManager to license entities through the LicenseEntityManager enum value;
 * every data operation is the unchanged inherited one.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class LicenseEntityManager : BusinessEntityManager
	{
        #region constructor
        public LicenseEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.LicenseEntityManager; }
        }
        #endregion
    }
}
