/*
 * Declares the contracts the business layer exposes. IBusinessService builds entity managers
 * chosen by an EntityManagerEnum value and hands out the email, identification, workflow,
 * scheduling, licence, language and caching services. ILanguageManager and IPersistenceProvider
 * declare two of those services, and ItemsEnum numbers the system items.
 */
using System.IO;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses
{
    #region Interfaces

    /// <summary>
    /// CreateEntityManager builds a manager for the enum value passed in, and the Get methods
    /// return the other services. GetBusinessWorkFlowManager returns the concrete
    /// BusinessWorkFlowManager class rather than an interface, so callers depend on that type
    /// directly.
    /// </summary>
    public interface IBusinessService
    {
        /// <summary>
        /// Creates an entity manager of the selected type
        /// </summary>
        IEntityManager CreateEntityManager(EntityManagerEnum objenumEntityManager);

        /// <summary>
        /// Gets a class able to create and send emails
        /// </summary>
        IEmailNotifier GetEmailNotifier();

        /// <summary>
        /// Gets the identification manager
        /// </summary>
        IIdentificationManager GetIdentificationManager();

        /// <summary>
        /// Gets the manager for the Business Work Flow
        /// </summary>
        BusinessWorkFlowManager GetBusinessWorkFlowManager();

        /// <summary>
        /// Gets the scheduler
        /// </summary>
        IScheduler GetScheduler();

        /// <summary>
        /// Gets the class user to manage licences
        /// </summary>
        ILicenceManager GetLicenceManager();

        /// <summary>
        /// Gets the class used to read and generate emails
        /// </summary>
        IEmailManager GetEmailManager();

        /// <summary>
        /// Gets the Language management class
        /// </summary>
        ILanguageManager GetLanguageManager();

        /// <summary>
        /// Gets the Caching setting readed from config file
        /// </summary>
        CachingConfigData GetCachingConfigData();
    }

    /// <summary>
    /// Declares the behavior of the Language management class
    /// </summary>
    public interface ILanguageManager
    {
        /// <summary>
        /// This is a read-write language ID, of the same long type that the ID-based methods below
        /// take and return.
        /// </summary>
        long DefaultLanguage { get; set; }

        LanguageInfo GetLanguageInfo(long lLanguageID);

        /// <summary>
        /// These overloads resolve a user's language either by username or by numeric user ID, and
        /// both return a language ID.
        /// </summary>
        long GetUserLanguage(string strUsername);

        long GetUserLanguage(long lUserID);

        long GetUserDefaultLanguage(long lUserID);

        LanguageReader ReadLanguage(long lLanguageID);

        /// <summary>
        /// Export takes a language ID, a name and a Stream and returns only a bool. The contract
        /// does not set who positions or disposes the stream.
        /// </summary>
        bool Export(long lLanguageID, string strLanguageName, Stream stream);

        LanguageInfo Import(string strLanguageName, Stream stream);

        /// <summary>
        /// This is the only error-reporting member declared on this interface.
        /// </summary>
        EntityErrorMessage GetLastError();
    }

    /// <summary>
    /// Declares the behavior of the classes able to store objects by key
    /// </summary>
    public interface IPersistenceProvider
    {
        /// <summary>
        /// Values are stored as object, so a caller must cast what LoadObject returns back to the
        /// saved type. Exists lets a caller test a key before loading it.
        /// </summary>
        void SaveObject(string key, object objObject);

        object LoadObject(string key);

        bool Exists(string key);

        /// <summary>
        /// This is a separate application-wide key space with the same save, load and exists
        /// methods as the three above.
        /// </summary>
        void SaveObjectApplicationWide(string key, object objObject);

        object LoadObjectApplicationWide(string key);

        bool ExistsApplicationWide(string key);
    }

    #endregion Interfaces

    #region Enums

    /// <summary>
    /// Holds the id's for all the system items 
    /// </summary>
    public enum ItemsEnum
    {
        /// <summary>
        /// Only the first member has an explicit value, and each later member is one higher, so
        /// IncidentManagementDesktop is 2 and Incident is 5. Inserting or reordering members
        /// renumbers every member after them, while appending at the end keeps the existing
        /// numbers.
        /// </summary>
        ServiceDeskDesktop = 1,
        IncidentManagementDesktop,
        ReportsDesktop,
        AdministratorDesktop,
        Incident,
        User,
        IncidentForm_GeneralTab,
        ServiceUser,
        IncidentStatus,
        Priority,
        AssigneeGroup,
        AssigneePerson,
        ServiceLevel,
        Service,
        BusinessUnit,
        SLA,
        ClosureClassification,
        IncidentCategory,
        IncidentOrigin,
        User_GeneralTab,
        User_GroupsTab,
        User_RolesTab,
        Password,
        Description,
        Incident_NoteTab,
        Incident_WorkOrderTab,
        Incident_IncidentHistoryTab,
        LightIncidentManagementDesktop_Incidents,
        IncidentManagementDesktop_WorkOrders,
        IncidentManagementDesktop_Users,
        LightIncidentManagementDesktop_Incidents_IncidentsByService,
        LightAdministrationDesktop_Options,
        LightAdministrationDesktop_BusinessUnits,
        LightAdministrationDesktop_SLM,
        LightAdministrationDesktop_Templates,
        LightAdministrationDesktop_Reports,
        LightAdministrationDesktop_Options_Scheduler,
        LightAdministrationDesktop_Options_FileAutomation,
        LightAdministrationDesktopTemplates_WorkOrderTemplates,
        Incidet_GeneralTab_ConversationHistory,
        WorkOrder,
        LightAdministrationDesktop_Roles,
        LightAdministrationDesktop_Roles_WorkOrderTemplates,
        /// <summary>
        /// Several members share a line from here on, but each still takes the next number in
        /// order.
        /// </summary>
        LightActions, LightActions_PrintAndExport,
        WorkOrder_NotesTab, WorkOrder_HistoryDetailsTab, WorkOrder_NotesTab_Note,
        Incident_NotesTab_Note, Incident_GeneralTab_Resolution, Incident_WorkOrderTab_WorkOrder,
        User_BusinessUnit, KnowledgeBaseDesktop, KnowledgeBaseDesktop_Editing, KnowledgeBaseDesktop_Administration,
        IncidentManagementDesktop_MyWorkOrders,
        AccessModes,
        AccessModes_ViewIncidentsAssociatedWithUserBusinessUnit
    }
    #endregion Enums
}
