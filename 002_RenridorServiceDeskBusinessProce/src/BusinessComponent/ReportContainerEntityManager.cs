/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ReportContainerEntityManager as the value that identifies this
 * manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ReportContainerEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ReportContainerEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ReportContainerEntityManager;}
		}

        #endregion

	}
}
