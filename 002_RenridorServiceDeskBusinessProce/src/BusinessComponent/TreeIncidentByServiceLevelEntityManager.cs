/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByServiceLevelEntityManager
 * from EnumEntityManager and inherits every find, create, update, delete and validate operation
 * unchanged.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByServiceLevelEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByServiceLevelEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByServiceLevelEntityManager;}
		}

        #endregion

	}
}
