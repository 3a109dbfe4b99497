/*
 * Adds no logic of its own: it returns EntityManagerEnum.TreeIncidentByCategoryEntityManager from
 * EnumEntityManager and inherits every find, create, update, delete and validate operation.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByCategoryEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByCategoryEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByCategoryEntityManager;}
		}

        #endregion
	}
}
