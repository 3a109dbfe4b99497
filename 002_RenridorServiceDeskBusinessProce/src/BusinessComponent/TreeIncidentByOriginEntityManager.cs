/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByOriginEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByOriginEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByOriginEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByOriginEntityManager;}
		}

        #endregion

	}
}
