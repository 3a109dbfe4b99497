/*
 * Serves knowledge base item statuses by reporting KnowledgeBaseItemStatusEntityManager as its
 * kind; no operation is overridden, so the base class handles every call.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class KnowledgeBaseItemStatusEntityManager : BusinessEntityManager
	{
        #region constructor
        public KnowledgeBaseItemStatusEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.KnowledgeBaseItemStatusEntityManager; }
        }
        #endregion
    }
}
