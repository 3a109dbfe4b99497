/*
 * Runs one scheduler task by obtaining the internal scheduler through BusinessService.Get() and
 * handing the whole run to it.
 */
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    public class SchedulerEntryPoint
    {
        public SchedulerEntryPoint()
        {
        }

        public void ExecuteSchedulerTask()
        {
            Scheduler scheduler = BusinessService.Get().GetInternalScheduler();
            scheduler.ExecuteSchedulerTask();
        }
    }
}
