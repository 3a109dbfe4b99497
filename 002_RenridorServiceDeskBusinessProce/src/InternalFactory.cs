/*
 * Builds the internal business component managers on demand: one static method for each of the
 * workflow, identification, email notifier, email, licence and language managers, plus one switch
 * that maps each EntityManagerEnum value to the entity manager class of the same name. Every call
 * constructs a fresh instance with its parameterless constructor, so nothing is cached or shared
 * between callers, and two calls never return the same object. The class holds no state, so its
 * methods can be called in any order. Enum values with no matching case yield null rather than an
 * exception.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;

namespace Renridor.ServiceDesk.BusinessProcesses
{
    /// <summary>
    /// InternalFactory is a factory allowing to create the interal business component managers.
    /// </summary>
    internal class InternalFactory
    {
        /// <summary>
        /// Returns a new workflow manager on each call; callers that need shared workflow state
        /// must keep their own reference, because a second call yields an unrelated instance.
        /// </summary>
        public static BusinessWorkFlowManager CreateBusinesWorkFlowManager()
        {
            return new BusinessWorkFlowManager();
        }

        /// <summary>
        /// Each call builds a separate identification manager; no state carries over from instances
        /// made earlier here.
        /// </summary>
        public static IdentificationManager CreateIdentificationManager()
        {
            return new IdentificationManager();
        }

        /// <summary>
        /// Builds a new notifier per call, independent of any email manager made by the next
        /// method; this factory does not wire the two together.
        /// </summary>
        public static EmailNotifier CreateEmailNotifier()
        {
            return new EmailNotifier();
        }

        /// <summary>
        /// A new email manager per call, with nothing cached in this factory.
        /// </summary>
        public static EmailManager CreateEmailManager()
        {
            return new EmailManager();
        }

        /// <summary>
        /// Creates a licence manager from scratch every time, so whatever state it holds belongs to
        /// that instance alone.
        /// </summary>
        public static LicenceManager CreateLicenceManager()
        {
            return new LicenceManager();
        }

        /// <summary>
        /// Each call yields a new language manager, so repeated calls repeat whatever setup its
        /// constructor performs.
        /// </summary>
        public static LanguageManager CreateLanguageManager()
        {
            return new LanguageManager();
        }


        /// <summary>
        /// CreateEntityManager creates an entity manager.
        /// </summary>
        /// <param name="objenumEntityManager">The type of entity manager you want to create.</param>
        /// <returns>The managers for creating specific entities.</returns>
        public static IEntityManager CreateEntityManager(EntityManagerEnum objenumEntityManager)
        {
            // The enum value selects the class to construct, and each case pairs a value with the
            // class of the same name. Adding an entity type needs an enum member, a manager class
            // assignable to IEntityManager and a case here, or the new value falls through to
            // null. For example, EntityManagerEnum.IncidentEntityManager reaches its case below
            // and returns a new IncidentEntityManager.
            switch (objenumEntityManager)
            {
                // Cases run roughly alphabetically by enum name. A switch matches by value, so
                // their order does not change which branch runs, and a new case can go anywhere.
                case EntityManagerEnum.AnnouncementEntityManager:
                    return new AnnouncementEntityManager();
                case EntityManagerEnum.AttachmentEntityManager:
                    return new AttachmentEntityManager();
                case EntityManagerEnum.AutomationFileEntityManager:
                    return new AutomationFileEntityManager();
                case EntityManagerEnum.BlockedDateEntityManager:
                    return new BlockedDateEntityManager();
                case EntityManagerEnum.BlockedEmailEntityManager:
                    return new BlockedEmailEntityManager();
                case EntityManagerEnum.BusinessUnitEntityManager:
                    return new BusinessUnitEntityManager();
                case EntityManagerEnum.CategoryEntityManager:
                    return new CategoryEntityManager();
                case EntityManagerEnum.ClosureClassificationEntityManager:
                    return new ClosureClassificationEntityManager();
                case EntityManagerEnum.CountryRegionEntityManager:
                    return new CountryRegionEntityManager();
                case EntityManagerEnum.CustomFieldEntityManager:
                    return new CustomFieldEntityManager();
                case EntityManagerEnum.CustomFieldTypeEntityManager:
                    return new CustomFieldTypeEntityManager();
                case EntityManagerEnum.DatabaseVersionEntityManager:
                    return new DatabaseVersionEntityManager();
                case EntityManagerEnum.EmailEntityManager:
                    return new EmailEntityManager();
                case EntityManagerEnum.EmailStatusEntityManager:
                    return new EmailStatusEntityManager();
                case EntityManagerEnum.ExportFormatEntityManager:
                    return new ExportFormatEntityManager();
                case EntityManagerEnum.GroupEntityManager:
                    return new GroupEntityManager();
                case EntityManagerEnum.ImageEntityManager:
                    return new ImageEntityManager();
                case EntityManagerEnum.ImpactEntityManager:
                    return new ImpactEntityManager();
                case EntityManagerEnum.IncidentCategoryEntityManager:
                    return new IncidentCategoryEntityManager();
                // The incident managers sit together here: the incident itself, its history,
                // origin, status, status category and templates. Each is still an independent
                // instance, with no link to the others this method creates.
                case EntityManagerEnum.IncidentEntityManager:
                    return new IncidentEntityManager();
                case EntityManagerEnum.IncidentHistoryEntityManager:
                    return new IncidentHistoryEntityManager();
                case EntityManagerEnum.IncidentOriginEntityManager:
                    return new IncidentOriginEntityManager();
                case EntityManagerEnum.IncidentStatusCategoryEntityManager:
                    return new IncidentStatusCategoryEntityManager();
                case EntityManagerEnum.IncidentStatusEntityManager:
                    return new IncidentStatusEntityManager();
                case EntityManagerEnum.IncidentTemplateEntityManager:
                    return new IncidentTemplateEntityManager();
                case EntityManagerEnum.IncidentTemplateCategoryEntityManager:
                    return new IncidentTemplateCategoryEntityManager();
                case EntityManagerEnum.ItemEntityManager:
                    return new ItemEntityManager();
                case EntityManagerEnum.KnowledgeBaseItemEntityManager:
                    return new KnowledgeBaseItemEntityManager();
                case EntityManagerEnum.KnowledgeBaseItemStatusEntityManager:
                    return new KnowledgeBaseItemStatusEntityManager();
                case EntityManagerEnum.KnowledgeBaseItemTypeEntityManager:
                    return new KnowledgeBaseItemTypeEntityManager();
                case EntityManagerEnum.LanguageEntityManager:
                    return new LanguageEntityManager();
                case EntityManagerEnum.LanguageLabelEntityManager:
                    return new LanguageLabelEntityManager();
                case EntityManagerEnum.LicenseEntityManager:
                    return new LicenseEntityManager();
                case EntityManagerEnum.NamedUserEntityManager:
                    return new NamedUserEntityManager();
                case EntityManagerEnum.NotificationEntityManager:
                    return new NotificationEntityManager();
                case EntityManagerEnum.NotificationRuleEntityManager:
                    return new NotificationRuleEntityManager();
                case EntityManagerEnum.OptionsEntityManager:
                    return new OptionsEntityManager();
                // Permissions asks BusinessService.CreateEntityManager for this value, together
                // with RoleEntityManager, to resolve a user's grants. PermissionItemEntityManager
                // below is a separate class.
                case EntityManagerEnum.PermissionEntityManager:
                    return new PermissionEntityManager();
                case EntityManagerEnum.PermissionItemEntityManager:
                    return new PermissionItemEntityManager();
                case EntityManagerEnum.PriorityEntityManager:
                    return new PriorityEntityManager();
                case EntityManagerEnum.ReceivedEmailEntityManager:
                    return new ReceivedEmailEntityManager();
                case EntityManagerEnum.ReportContainerEntityManager:
                    return new ReportContainerEntityManager();
                case EntityManagerEnum.ReportDefinitionEntityManager:
                    return new ReportDefinitionEntityManager();
                case EntityManagerEnum.ReportEntityManager:
                    return new ReportEntityManager();
                case EntityManagerEnum.ReportGroupEntityManager:
                    return new ReportGroupEntityManager();
                // RoleEntityManager is the other manager Permissions uses, to look up each of the
                // user's roles before it collects their permission keys.
                case EntityManagerEnum.RoleEntityManager:
                    return new RoleEntityManager();
                case EntityManagerEnum.ScheduleEntityManager:
                    return new ScheduleEntityManager();
                case EntityManagerEnum.ServiceEntityManager:
                    return new ServiceEntityManager();
                // The service-level managers span several cases.
                // ServiceLevelPriorityEscalationTime is listed before ServiceLevel, which does no
                // harm because matching is by value.
                case EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager:
                    return new ServiceLevelPriorityEscalationTimeEntityManager();
                case EntityManagerEnum.ServiceLevelEntityManager:
                    return new ServiceLevelEntityManager();
                case EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager:
                    return new ServiceLevelNotificationRuleUserEntityManager();
                case EntityManagerEnum.ServiceLevelTypeOfEscalationEntityManager:
                    return new ServiceLevelTypeOfEscalationEntityManager();
                case EntityManagerEnum.ServiceTypeEntityManager:
                    return new ServiceTypeEntityManager();
                case EntityManagerEnum.SLAEntityManager:
                    return new SLAEntityManager();
                // The Tree managers form their own group: TreeHome, one TreeIncidentBy class each
                // for assignee, category, closure classification, group, origin, priority, service
                // level and status, and TreeServiceDeskIncident. Each maps to its own class
                // exactly like the other cases.
                case EntityManagerEnum.TreeHomeEntityManager:
                    return new TreeHomeEntityManager();
                case EntityManagerEnum.TreeIncidentByAssigneeEntityManager:
                    return new TreeIncidentByAssigneeEntityManager();
                case EntityManagerEnum.TreeIncidentByCategoryEntityManager:
                    return new TreeIncidentByCategoryEntityManager();
				case EntityManagerEnum.TreeIncidentByClosureClassificationEntityManager:
                    return new TreeIncidentByClosureClassificationEntityManager();
                case EntityManagerEnum.TreeIncidentByGroupEntityManager:
                    return new TreeIncidentByGroupEntityManager();
                case EntityManagerEnum.TreeIncidentByOriginEntityManager:
                    return new TreeIncidentByOriginEntityManager();
                case EntityManagerEnum.TreeIncidentByPriorityEntityManager:
                    return new TreeIncidentByPriorityEntityManager();
                case EntityManagerEnum.TreeIncidentByServiceLevelEntityManager:
                    return new TreeIncidentByServiceLevelEntityManager();
                case EntityManagerEnum.TreeIncidentByStatusEntityManager:
                    return new TreeIncidentByStatusEntityManager();
                case EntityManagerEnum.TreeServiceDeskIncidentEntityManager:
                    return new TreeServiceDeskIncidentEntityManager();
                case EntityManagerEnum.UrgencyEntityManager:
                    return new UrgencyEntityManager();
                // The user managers follow: the user, its login log, its preferences and
                // users-to-notify each get their own class.
                case EntityManagerEnum.UserEntityManager:
                    return new UserEntityManager();
                case EntityManagerEnum.UserLoginLogEntityManager:
                    return new UserLoginLogEntityManager();
                case EntityManagerEnum.UserPreferenceEntityManager:
                    return new UserPreferenceEntityManager();
                case EntityManagerEnum.UserToNotifyEntityManager:
                    return new UserToNotifyEntityManager();
                case EntityManagerEnum.WorkingHourEntityManager:
                    return new WorkingHourEntityManager();
                // The WorkOrder managers come last, with entity, history, status and template
                // cases.
                case EntityManagerEnum.WorkOrderEntityManager:
                    return new WorkOrderEntityManager();
                case EntityManagerEnum.WorkOrderHistoryEntityManager:
                    return new WorkOrderHistoryEntityManager();
                case EntityManagerEnum.WorkOrderStatusEntityManager:
                    return new WorkOrderStatusEntityManager();
                case EntityManagerEnum.WorkOrderTemplateEntityManager:
                    return new WorkOrderTemplateEntityManager();
                // Any value without a case returns null, including a member added to the enum but
                // not here, or an integer cast to the enum. Callers must check the result for null
                // before use, or they will get a NullReferenceException on first access.
                default:
                    return null;
            }
        }
    }
}
