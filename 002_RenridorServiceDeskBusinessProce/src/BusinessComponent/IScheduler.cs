using Renridor.ServiceDesk.Utilities;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    #region Interfaces
    /// <summary>
    /// Declares the behavior of the scheduler
    /// </summary>
    public interface IScheduler
    {
        void ExecuteSchedulerTask();
        /// <summary>
        /// The flag picks between running the task asynchronously and waiting for it to finish.
        /// </summary>
        void ExecuteSchedulerTask(bool asynchronous);
    }
    #endregion Interfaces
}
