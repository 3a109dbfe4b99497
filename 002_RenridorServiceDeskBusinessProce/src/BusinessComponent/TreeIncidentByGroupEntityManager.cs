/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByGroupEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByGroupEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByGroupEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByGroupEntityManager;}
		}

        #endregion

	}
}
