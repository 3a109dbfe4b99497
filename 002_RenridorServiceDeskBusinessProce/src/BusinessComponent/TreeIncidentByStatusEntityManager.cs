/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByStatusEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByStatusEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByStatusEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByStatusEntityManager;}
		}

        #endregion

	}
}
