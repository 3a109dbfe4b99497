/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ReportGroupEntityManager as the value that identifies this manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ReportGroupEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ReportGroupEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ReportGroupEntityManager;}
		}

        #endregion

	}
}
