/*
 * Publishers call FireBusinessEvent to hand a BusinessMessage synchronously to each
 * OnBusinessEvent subscriber.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessors;  


namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    public class BusinessWorkFlowManager
    {
        public event BusinessEventHandler OnBusinessEvent;

        public BusinessWorkFlowManager()
        { 
        }

        public void FireBusinessEvent(BusinessMessage objBusinessMessage)
        {
            // With no handler attached the event is null and this call throws
            // NullReferenceException.
            OnBusinessEvent(objBusinessMessage);
        }
    }
}
