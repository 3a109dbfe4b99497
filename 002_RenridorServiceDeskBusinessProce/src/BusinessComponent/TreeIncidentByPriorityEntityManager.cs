/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByPriorityEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByPriorityEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByPriorityEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByPriorityEntityManager;}
		}

        #endregion

	}
}
