/*
 * Marks this manager as KnowledgeBaseItemTypeEntityManager for the base class; finding, saving,
 * deleting and validating knowledge base item types use inherited behaviour only.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class KnowledgeBaseItemTypeEntityManager : BusinessEntityManager
	{
        #region constructor
        public KnowledgeBaseItemTypeEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.KnowledgeBaseItemTypeEntityManager; }
        }
        #endregion
    }
}
