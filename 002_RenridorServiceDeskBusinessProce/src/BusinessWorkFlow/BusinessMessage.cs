/*
 * Bundles the sender, business event, process type and event arguments of one business occurrence
 * into a message whose values are set at construction and read back through get-only properties.
 */
using System; 
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessors;  
 

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow
{
    public class BusinessMessage
    {
        private object m_objSender;
        private BusinessProcessTypeEnum m_enumBusinessProcessType;
        private BusinessEventEnum m_enumBusinessEvent;
        /// <summary>
        /// Typed as EventArgs, so a handler needing data from a derived type must cast EventInfo.
        /// </summary>
        private EventArgs m_objEventInfo;

        /// <summary>
        /// Nothing is checked here, so a null sender or event info is stored and returned as given.
        /// </summary>
        public BusinessMessage(object objSender,		
                                                        BusinessEventEnum enumBusinessEvent,
		                                                BusinessProcessTypeEnum enumBusinessProcessType,
		                                                EventArgs objEventInfo)
        {
            m_objSender = objSender;
            m_enumBusinessProcessType = enumBusinessProcessType;
            m_enumBusinessEvent = enumBusinessEvent;
            m_objEventInfo = objEventInfo;
        }

        public object Sender 
        { 
            get { return m_objSender; } 
        }

        public BusinessProcessTypeEnum BusinessProcessType     
        { 
            get{ return m_enumBusinessProcessType; } 
        }

        public BusinessEventEnum BusinessEvent
        { 
            get{ return m_enumBusinessEvent; }
        }

        public EventArgs EventInfo
        { 
            get { return m_objEventInfo; }
        }

    }
}
