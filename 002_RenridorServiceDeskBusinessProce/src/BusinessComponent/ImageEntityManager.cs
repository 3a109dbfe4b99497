/*
 * Binds the generic business entity manager to images by returning ImageEntityManager as its kind;
 * every other operation is inherited unchanged from BusinessEntityManager.
 */
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ImageEntityManager : BusinessEntityManager 
	{
        #region constructor
        public ImageEntityManager()
        {
        }
        #endregion
        #region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.ImageEntityManager; }
        }
        #endregion
    }
}
