/*
 * Entity manager for work order statuses. It only reports its EntityManagerEnum value and inherits
 * all behaviour from BusinessEntityManager.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class WorkOrderStatusEntityManager:BusinessEntityManager
	{
		public WorkOrderStatusEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.WorkOrderStatusEntityManager; } }
	}
}
