/*
 * Maps each EntityManagerEnum value to a newly built data access object, returned as
 * IEntityManager, so callers choose a table's manager by enum value instead of naming the class.
 * Every call constructs a fresh instance, and nothing is cached or shared between calls. Any value
 * without a case falls to the default and returns null, so callers must check the result before
 * using it.
 */
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class DataAccessLogicFactory
	{
		/// <summary>
		/// Holds no state. The factory method is static, so no instance is needed to use it.
		/// </summary>
		public DataAccessLogicFactory()
		{
			
		}

		/// <summary>
		/// Chooses the manager with a switch over the enum. A new enum value needs a matching case
		/// here, or this call returns null for it.
		/// </summary>
		public static IEntityManager CreateEntityManager(EntityManagerEnum objenumEntityManager)
		{
			switch (objenumEntityManager)
			{
				case EntityManagerEnum.AnnouncementEntityManager:
                    return new AnnouncementDataAccess();

				case EntityManagerEnum.AttachmentEntityManager:
                    return new AttachmentDataAccess();

				case EntityManagerEnum.AutomationFileEntityManager:
					return new AutomationFileDataAccess();

				case EntityManagerEnum.BlockedDateEntityManager:
					return new BlockedDateDataAccess();

				case EntityManagerEnum.BlockedEmailEntityManager:
					return new BlockedEmailDataAccess();

				case EntityManagerEnum.BusinessUnitEntityManager:
					return new BusinessUnitDataAccess();

				// Returns the closure classification manager, which deletes rows permanently.
				case EntityManagerEnum.ClosureClassificationEntityManager:
                    return new ClosureClassificationDataAccess();

				// Returns the country region manager, whose deletes only mark rows inactive.
				case EntityManagerEnum.CountryRegionEntityManager:
					return new CountryRegionDataAccess();
				
				case EntityManagerEnum.DatabaseVersionEntityManager:
					return new DatabaseVersionDataAccess();
				
				case EntityManagerEnum.EmailEntityManager:
					return new EmailDataAccess();

				case EntityManagerEnum.EmailStatusEntityManager:
					return new EmailStatusDataAccess();

				case EntityManagerEnum.ExportFormatEntityManager:
					return new ExportFormatDataAccess();

				case EntityManagerEnum.GroupEntityManager:
                    return new GroupDataAccess();

				case EntityManagerEnum.ImageEntityManager:
                    return new ImageDataAccess();

                case EntityManagerEnum.ImpactEntityManager:
                    return new ImpactDataAccess();

                case EntityManagerEnum.IncidentCategoryEntityManager:
					return new IncidentCategoryDataAccess();

				case EntityManagerEnum.IncidentEntityManager:
					return new IncidentDataAccess();

				case EntityManagerEnum.IncidentHistoryEntityManager:
					return new IncidentHistoryDataAccess();

				case EntityManagerEnum.IncidentOriginEntityManager:
					return new IncidentOriginDataAccess();

				case EntityManagerEnum.IncidentStatusCategoryEntityManager:
					return new IncidentStatusCategoryDataAccess();

				case EntityManagerEnum.IncidentStatusEntityManager:
					return new IncidentStatusDataAccess();

				case EntityManagerEnum.IncidentTemplateEntityManager:
					return new IncidentTemplateDataAccess();

				case EntityManagerEnum.IncidentTemplateCategoryEntityManager:
					return new IncidentTemplateCategoryDataAccess();
					
				case EntityManagerEnum.ItemEntityManager:
					return new ItemDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemEntityManager:
					return new KnowledgeBaseItemDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemStatusEntityManager:
					return new KnowledgeBaseItemStatusDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemTypeEntityManager:
					return new KnowledgeBaseItemTypeDataAccess();
					
				case EntityManagerEnum.LanguageEntityManager:
					return new LanguageDataAccess();

				case EntityManagerEnum.LanguageLabelEntityManager:
					return new LanguageLabelDataAccess();

				case EntityManagerEnum.LicenseEntityManager:
					return new LicenseDataAccess();

				case EntityManagerEnum.NamedUserEntityManager:
					return new NamedUserDataAccess();

				case EntityManagerEnum.NotificationEntityManager:
					return new NotificationDataAccess();

				case EntityManagerEnum.NotificationRuleEntityManager:
					return new NotificationRuleDataAccess();

				case EntityManagerEnum.OptionsEntityManager:
					return new OptionDataAccess();

				case EntityManagerEnum.PermissionEntityManager:
					return new PermissionDataAccess();

				case EntityManagerEnum.PriorityEntityManager:
                    return new PriorityDataAccess();

				case EntityManagerEnum.ReceivedEmailEntityManager:
					return new ReceivedEmailDataAccess();

				case EntityManagerEnum.ReportContainerEntityManager:
					return new ReportContainerDataAccess();

				case EntityManagerEnum.ReportDefinitionEntityManager:
					return new ReportDefinitionDataAccess();

				case EntityManagerEnum.ReportEntityManager:
					return new ReportDataAccess();

				case EntityManagerEnum.ReportGroupEntityManager:
					return new ReportGroupDataAccess();

				case EntityManagerEnum.RoleEntityManager:
					return new RoleDataAccess();

				case EntityManagerEnum.ScheduleEntityManager:
					return new ScheduleDataAccess();

				case EntityManagerEnum.ServiceEntityManager:
					return new ServiceDataAccess();

				case EntityManagerEnum.ServiceLevelEntityManager:
					return new ServiceLevelDataAccess();

				case EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager:
					return new ServiceLevelNotificationRuleUserDataAccess();

				case EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManager:
					return new ServiceLevelPriorityEscalationTimeDataAccess();

				case EntityManagerEnum.ServiceLevelTypeOfEscalationEntityManager:
					return new ServiceLevelTypeOfEscalationDataAccess();

				case EntityManagerEnum.ServiceTypeEntityManager:
					return new ServiceTypeDataAccess();

				case EntityManagerEnum.SLAEntityManager:
					return new SLADataAccess();

				case EntityManagerEnum.TreeHomeEntityManager:
					return new TreeHomeDataAccess();

				case EntityManagerEnum.TreeIncidentByAssigneeEntityManager:
					return new TreeIncidentByAssigneeDataAccess();

				case EntityManagerEnum.TreeIncidentByCategoryEntityManager:
					return new TreeIncidentByCategoryDataAccess();

				case EntityManagerEnum.TreeIncidentByClosureClassificationEntityManager:
					return new TreeIncidentByClosureClassificationDataAccess();

				case EntityManagerEnum.TreeIncidentByGroupEntityManager:
					return new TreeIncidentByGroupDataAccess();

				case EntityManagerEnum.TreeIncidentByOriginEntityManager:
					return new TreeIncidentByOriginDataAccess();

				case EntityManagerEnum.TreeIncidentByPriorityEntityManager:
					return new TreeIncidentByPriorityDataAccess();

				case EntityManagerEnum.TreeIncidentByServiceLevelEntityManager:
					return new TreeIncidentByServiceLevelDataAccess();

				case EntityManagerEnum.TreeIncidentByStatusEntityManager:
					return new TreeIncidentByStatusDataAccess();

				case EntityManagerEnum.TreeServiceDeskIncidentEntityManager:
					return new TreeServiceDeskIncidentDataAccess();

				case EntityManagerEnum.UrgencyEntityManager:
                    return new UrgencyDataAccess();

				case EntityManagerEnum.UserEntityManager:
					return new UserDataAccess();

				case EntityManagerEnum.UserLoginLogEntityManager:
					return new UserLoginLogDataAccess();

				case EntityManagerEnum.UserPreferenceEntityManager:
					return new UserPreferenceDataAccess();

				case EntityManagerEnum.UserToNotifyEntityManager:
					return new UserToNotifyDataAccess();

				case EntityManagerEnum.WorkingHourEntityManager:
                    return new WorkingHourDataAccess();

				case EntityManagerEnum.WorkOrderEntityManager:
					return new WorkOrderDataAccess();

				case EntityManagerEnum.WorkOrderHistoryEntityManager:
					return new WorkOrderHistoryDataAccess();

				case EntityManagerEnum.WorkOrderStatusEntityManager:
					return new WorkOrderStatusDataAccess();

				case EntityManagerEnum.WorkOrderTemplateEntityManager:
					return new WorkOrderTemplateDataAccess();

				// Reached by any value without a case, including integers cast to the enum that
				// match none of its members. Nothing is thrown here, so the null only shows up
				// when the caller tries to use it.
				default:
					return null;
			}
		}
	}
}
