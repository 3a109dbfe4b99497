/*
 * Defines the shared vocabulary of the business workflow: event kinds, start and end markers for
 * asynchronous processes, incident status categories, and the handler signature through which a
 * BusinessMessage reaches an IBusinessLogicManager.
 */
using Renridor.ServiceDesk.Utilities;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    #region Enumerators

    /// <summary>
    /// Represents the different types of business events
    /// </summary>
    public enum BusinessEventEnum
    {
        /// <summary>
        /// Zero is the enum's default value, so an unset BusinessEventEnum reads as NoEvent.
        /// </summary>
        NoEvent = 0,
        CreateEntity,
        CreateEmptyEntity,
        UpdateEntity,
        DeleteEntity,
        FindEntity,
        FindInfoEntity,
        SchedulerCommand,
        SchedulerExecuted,
        ImportingUsers,
    }


    /// <summary>
    /// Values stating if a asynchronous process is starting or ending
    /// </summary>
    public enum BusinessProcessTypeEnum
    {
        NoProcess = 0,
        StartProcess,
        EndProcess
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named category, and Closed is 4.
    /// </summary>
    public enum IncidentStatusCategoryEnum
    {
        Active = 1,
        Accountable,
        NotAccountable,
        Closed
    };

    #endregion Enumerators

    #region Delegates

    /// <summary>
    /// Defines the least input parameters to the methods that respond to a business event
    /// </summary>
    public delegate void BusinessEventHandler(BusinessMessage objBusinessMessage);
    #endregion //Delegates

    #region Interfaces
    /// <summary>
    /// Defines the methods that should be supported by the classes able to respond to business events
    /// </summary>
    public interface IBusinessLogicManager
    {
        /// <summary>
        /// This has the same signature as BusinessEventHandler, so an implementation's
        /// OnBusinessEvent can be bound to that delegate.
        /// </summary>
        void OnBusinessEvent(BusinessMessage objBusinessMessage);
    }
    #endregion Interfaces
}
