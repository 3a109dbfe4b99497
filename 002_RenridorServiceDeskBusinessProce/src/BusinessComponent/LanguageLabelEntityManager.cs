/*
 * Reports LanguageLabelEntityManager as its kind so the base manager can handle language labels;
 * no find, save, delete or validation step is overridden.
 */
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class LanguageLabelEntityManager : BusinessEntityManager
	{        
        #region constructor
        public LanguageLabelEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.LanguageLabelEntityManager; }
        }
        #endregion
    }
}
