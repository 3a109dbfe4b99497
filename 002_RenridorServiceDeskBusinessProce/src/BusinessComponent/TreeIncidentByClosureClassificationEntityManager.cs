/*
 * Adds no logic of its own: it returns
 * EntityManagerEnum.TreeIncidentByClosureClassificationEntityManager from EnumEntityManager and
 * inherits every find, create, update, delete and validate operation from BusinessEntityManager.
 */
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class TreeIncidentByClosureClassificationEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public TreeIncidentByClosureClassificationEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.TreeIncidentByClosureClassificationEntityManager;}
		}

        #endregion
	}
}
