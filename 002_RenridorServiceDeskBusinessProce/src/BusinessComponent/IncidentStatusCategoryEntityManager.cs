/*
 * Specializes BusinessEntityManager for incident status categories only by reporting
 * IncidentStatusCategoryEntityManager as its kind; all data operations stay those of the base
 * class.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class IncidentStatusCategoryEntityManager: BusinessEntityManager
	{
        #region constructor
        public IncidentStatusCategoryEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.IncidentStatusCategoryEntityManager; }
        }
        #endregion
    }
}
