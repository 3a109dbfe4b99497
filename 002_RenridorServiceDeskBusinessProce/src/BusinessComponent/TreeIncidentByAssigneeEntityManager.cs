/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByAssigneeEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByAssigneeEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByAssigneeEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByAssigneeEntityManager;}
		}

        #endregion
	}
}
