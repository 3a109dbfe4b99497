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
        /// Each Create method returns a new instance on every call, and none of them are cached.
        /// </summary>
        public static BusinessWorkFlowManager CreateBusinesWorkFlowManager()
        {
            return new BusinessWorkFlowManager();
        }

        public static IdentificationManager CreateIdentificationManager()
        {
            return new IdentificationManager();
        }

        public static EmailNotifier CreateEmailNotifier()
        {
            return new EmailNotifier();
        }

        public static EmailManager CreateEmailManager()
        {
            return new EmailManager();
        }

        public static LicenceManager CreateLicenceManager()
        {
            return new LicenceManager();
        }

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
            // Each call builds a new, separate manager instance, so callers never share state
            // through this factory.
            switch (objenumEntityManager)
            {
                // The cases map one to one from enum member to manager class, and their order has
                // no effect on the result.
                case EntityManagerEnum.Announcement:
                    return new AnnouncementEntityManager();
                case EntityManagerEnum.Attachment:
                    return new AttachmentEntityManager();
                case EntityManagerEnum.AutomationFile:
                    return new AutomationFileEntityManager();
                case EntityManagerEnum.BlockedDate:
                    return new BlockedDateEntityManager();
                case EntityManagerEnum.BlockedEmail:
                    return new BlockedEmailEntityManager();
                case EntityManagerEnum.BusinessUnit:
                    return new BusinessUnitEntityManager();
                case EntityManagerEnum.Category:
                    return new CategoryEntityManager();
                case EntityManagerEnum.ClosureClassification:
                    return new ClosureClassificationEntityManager();
                case EntityManagerEnum.CountryRegion:
                    return new CountryRegionEntityManager();
                case EntityManagerEnum.CustomField:
                    return new CustomFieldEntityManager();
                case EntityManagerEnum.CustomFieldType:
                    return new CustomFieldTypeEntityManager();
                case EntityManagerEnum.DatabaseVersion:
                    return new DatabaseVersionEntityManager();
                case EntityManagerEnum.Email:
                    return new EmailEntityManager();
                case EntityManagerEnum.EmailStatus:
                    return new EmailStatusEntityManager();
                case EntityManagerEnum.ExportFormat:
                    return new ExportFormatEntityManager();
                case EntityManagerEnum.Group:
                    return new GroupEntityManager();
                case EntityManagerEnum.Image:
                    return new ImageEntityManager();
                case EntityManagerEnum.Impact:
                    return new ImpactEntityManager();
                case EntityManagerEnum.IncidentCategory:
                    return new IncidentCategoryEntityManager();
                case EntityManagerEnum.Incident:
                    return new IncidentEntityManager();
                case EntityManagerEnum.IncidentHistory:
                    return new IncidentHistoryEntityManager();
                case EntityManagerEnum.IncidentOrigin:
                    return new IncidentOriginEntityManager();
                case EntityManagerEnum.IncidentStatusCategory:
                    return new IncidentStatusCategoryEntityManager();
                case EntityManagerEnum.IncidentStatus:
                    return new IncidentStatusEntityManager();
                case EntityManagerEnum.IncidentTemplate:
                    return new IncidentTemplateEntityManager();
                case EntityManagerEnum.IncidentTemplateCategory:
                    return new IncidentTemplateCategoryEntityManager();
                case EntityManagerEnum.Item:
                    return new ItemEntityManager();
                case EntityManagerEnum.KnowledgeBaseItem:
                    return new KnowledgeBaseItemEntityManager();
                case EntityManagerEnum.KnowledgeBaseItemStatus:
                    return new KnowledgeBaseItemStatusEntityManager();
                case EntityManagerEnum.KnowledgeBaseItemType:
                    return new KnowledgeBaseItemTypeEntityManager();
                case EntityManagerEnum.Language:
                    return new LanguageEntityManager();
                case EntityManagerEnum.LanguageLabel:
                    return new LanguageLabelEntityManager();
                case EntityManagerEnum.License:
                    return new LicenseEntityManager();
                case EntityManagerEnum.NamedUser:
                    return new NamedUserEntityManager();
                case EntityManagerEnum.Notification:
                    return new NotificationEntityManager();
                case EntityManagerEnum.NotificationRule:
                    return new NotificationRuleEntityManager();
                case EntityManagerEnum.Options:
                    return new OptionsEntityManager();
                case EntityManagerEnum.Permission:
                    return new PermissionEntityManager();
                case EntityManagerEnum.PermissionItem:
                    return new PermissionItemEntityManager();
                case EntityManagerEnum.Priority:
                    return new PriorityEntityManager();
                case EntityManagerEnum.ReceivedEmail:
                    return new ReceivedEmailEntityManager();
                case EntityManagerEnum.ReportContainer:
                    return new ReportContainerEntityManager();
                case EntityManagerEnum.ReportDefinition:
                    return new ReportDefinitionEntityManager();
                case EntityManagerEnum.Report:
                    return new ReportEntityManager();
                case EntityManagerEnum.ReportGroup:
                    return new ReportGroupEntityManager();
                case EntityManagerEnum.Role:
                    return new RoleEntityManager();
                case EntityManagerEnum.Schedule:
                    return new ScheduleEntityManager();
                case EntityManagerEnum.Service:
                    return new ServiceEntityManager();
                case EntityManagerEnum.ServiceLevelPriorityEscalationTime:
                    return new ServiceLevelPriorityEscalationTimeEntityManager();
                case EntityManagerEnum.ServiceLevel:
                    return new ServiceLevelEntityManager();
                case EntityManagerEnum.ServiceLevelNotificationRuleUser:
                    return new ServiceLevelNotificationRuleUserEntityManager();
                case EntityManagerEnum.ServiceLevelTypeOfEscalation:
                    return new ServiceLevelTypeOfEscalationEntityManager();
                case EntityManagerEnum.ServiceType:
                    return new ServiceTypeEntityManager();
                case EntityManagerEnum.SLA:
                    return new SLAEntityManager();
                // The Tree managers are listed with the other entity managers and are created the
                // same way, through the same IEntityManager contract.
                case EntityManagerEnum.TreeHome:
                    return new TreeHomeEntityManager();
                case EntityManagerEnum.TreeIncidentByAssignee:
                    return new TreeIncidentByAssigneeEntityManager();
                case EntityManagerEnum.TreeIncidentByCategory:
                    return new TreeIncidentByCategoryEntityManager();
				case EntityManagerEnum.TreeIncidentByClosureClassification:
                    return new TreeIncidentByClosureClassificationEntityManager();
                case EntityManagerEnum.TreeIncidentByGroup:
                    return new TreeIncidentByGroupEntityManager();
                case EntityManagerEnum.TreeIncidentByOrigin:
                    return new TreeIncidentByOriginEntityManager();
                case EntityManagerEnum.TreeIncidentByPriority:
                    return new TreeIncidentByPriorityEntityManager();
                case EntityManagerEnum.TreeIncidentByServiceLevel:
                    return new TreeIncidentByServiceLevelEntityManager();
                case EntityManagerEnum.TreeIncidentByStatus:
                    return new TreeIncidentByStatusEntityManager();
                case EntityManagerEnum.TreeServiceDeskIncident:
                    return new TreeServiceDeskIncidentEntityManager();
                case EntityManagerEnum.Urgency:
                    return new UrgencyEntityManager();
                case EntityManagerEnum.User:
                    return new UserEntityManager();
                case EntityManagerEnum.UserLoginLog:
                    return new UserLoginLogEntityManager();
                case EntityManagerEnum.UserPreference:
                    return new UserPreferenceEntityManager();
                case EntityManagerEnum.UserToNotify:
                    return new UserToNotifyEntityManager();
                case EntityManagerEnum.WorkingHour:
                    return new WorkingHourEntityManager();
                case EntityManagerEnum.WorkOrder:
                    return new WorkOrderEntityManager();
                case EntityManagerEnum.WorkOrderHistory:
                    return new WorkOrderHistoryEntityManager();
                case EntityManagerEnum.WorkOrderStatus:
                    return new WorkOrderStatusEntityManager();
                case EntityManagerEnum.WorkOrderTemplate:
                    return new WorkOrderTemplateEntityManager();
                // An enum value with no case here yields null rather than an exception, so a newly
                // added EntityManagerEnum member must also get a case, or callers will fail later
                // when they dereference the result.
                default:
                    return null;
            }
        }
    }
}
