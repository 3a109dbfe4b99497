/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeServiceDeskIncidentEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeServiceDeskIncidentEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeServiceDeskIncidentEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeServiceDeskIncidentEntityManager;}
		}

        #endregion

	}
}
