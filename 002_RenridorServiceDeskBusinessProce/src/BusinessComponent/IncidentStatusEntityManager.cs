/*
 * Identifies itself as IncidentStatusEntityManager to the base manager; every find, create,
 * update, delete and validation step is inherited without change.
 */
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class IncidentStatusEntityManager : BusinessEntityManager
	{
        public IncidentStatusEntityManager()
        {
        }
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentStatusEntityManager; }
        }
        #endregion
    }
}
