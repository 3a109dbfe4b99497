/*
 * Inherits all entity handling from BusinessEntityManager and only overrides EnumEntityManager,
 * returning EntityManagerEnum.ReportDefinitionEntityManager as the value that identifies this
 * manager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class ReportDefinitionEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ReportDefinitionEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ReportDefinitionEntityManager;}
		}

        #endregion

	}
}
