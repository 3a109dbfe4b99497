/*
 * Entity manager for work order history. It only reports its EntityManagerEnum value and inherits
 * all behaviour from BusinessEntityManager.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class WorkOrderHistoryEntityManager:BusinessEntityManager
	{
		public WorkOrderHistoryEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.WorkOrderHistoryEntityManager; } }
	}
}
