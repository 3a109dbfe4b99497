using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class DataAccessLogicFactory
	{
		public DataAccessLogicFactory()
		{
			
		}

		public static IEntityManager CreateEntityManager(EntityManagerEnum objenumEntityManager)
		{
			switch (objenumEntityManager)
			{
				case EntityManagerEnum.AnnouncementEntityManagerEnum:
                    return new AnnouncementDataAccess();

				case EntityManagerEnum.AttachmentEntityManagerEnum:
                    return new AttachmentDataAccess();

				case EntityManagerEnum.AutomationFileEntityManagerEnum:
					return new AutomationFileDataAccess();

				case EntityManagerEnum.BlockedDateEntityManagerEnum:
					return new BlockedDateDataAccess();

				case EntityManagerEnum.BlockedEmailEntityManagerEnum:
					return new BlockedEmailDataAccess();

				case EntityManagerEnum.BusinessUnitEntityManagerEnum:
					return new BusinessUnitDataAccess();

				case EntityManagerEnum.ClosureClassificationEntityManagerEnum:
                    return new ClosureClassificationDataAccess();

				case EntityManagerEnum.CountryRegionEntityManagerEnum:
					return new CountryRegionDataAccess();
				
				case EntityManagerEnum.DatabaseVersionEntityManagerEnum:
					return new DatabaseVersionDataAccess();
				
				case EntityManagerEnum.EmailEntityManagerEnum:
					return new EmailDataAccess();

				case EntityManagerEnum.EmailStatusEntityManagerEnum:
					return new EmailStatusDataAccess();

				case EntityManagerEnum.ExportFormatEntityManagerEnum:
					return new ExportFormatDataAccess();

				case EntityManagerEnum.GroupEntityManagerEnum:
                    return new GroupDataAccess();

				case EntityManagerEnum.ImageEntityManagerEnum:
                    return new ImageDataAccess();

                case EntityManagerEnum.ImpactEntityManagerEnum:
                    return new ImpactDataAccess();

                case EntityManagerEnum.IncidentCategoryEntityManagerEnum:
					return new IncidentCategoryDataAccess();

				case EntityManagerEnum.IncidentEntityManagerEnum:
					return new IncidentDataAccess();

				case EntityManagerEnum.IncidentHistoryEntityManagerEnum:
					return new IncidentHistoryDataAccess();

				case EntityManagerEnum.IncidentOriginEntityManagerEnum:
					return new IncidentOriginDataAccess();

				case EntityManagerEnum.IncidentStatusCategoryEntityManagerEnum:
					return new IncidentStatusCategoryDataAccess();

				case EntityManagerEnum.IncidentStatusEntityManagerEnum:
					return new IncidentStatusDataAccess();

				case EntityManagerEnum.IncidentTemplateEntityManagerEnum:
					return new IncidentTemplateDataAccess();

				case EntityManagerEnum.IncidentTemplateCategoryEntityManagerEnum:
					return new IncidentTemplateCategoryDataAccess();
					
				case EntityManagerEnum.ItemEntityManagerEnum:
					return new ItemDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemEntityManagerEnum:
					return new KnowledgeBaseItemDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemStatusEntityManagerEnum:
					return new KnowledgeBaseItemStatusDataAccess();

				case EntityManagerEnum.KnowledgeBaseItemTypeEntityManagerEnum:
					return new KnowledgeBaseItemTypeDataAccess();
					
				case EntityManagerEnum.LanguageEntityManagerEnum:
					return new LanguageDataAccess();

				case EntityManagerEnum.LanguageLabelEntityManagerEnum:
					return new LanguageLabelDataAccess();

				case EntityManagerEnum.LicenseEntityManagerEnum:
					return new LicenseDataAccess();

				case EntityManagerEnum.NamedUserEntityManagerEnum:
					return new NamedUserDataAccess();

				case EntityManagerEnum.NotificationEntityManagerEnum:
					return new NotificationDataAccess();

				case EntityManagerEnum.NotificationRuleEntityManagerEnum:
					return new NotificationRuleDataAccess();

				case EntityManagerEnum.OptionEntityManagerEnum:
					return new OptionDataAccess();

				case EntityManagerEnum.PermissionEntityManagerEnum:
					return new PermissionDataAccess();

				case EntityManagerEnum.PriorityEntityManagerEnum:
                    return new PriorityDataAccess();

				case EntityManagerEnum.ReceivedEmailEntityManagerEnum:
					return new ReceivedEmailDataAccess();

				case EntityManagerEnum.ReportContainerEntityManagerEnum:
					return new ReportContainerDataAccess();

				case EntityManagerEnum.ReportDefinitionEntityManagerEnum:
					return new ReportDefinitionDataAccess();

				case EntityManagerEnum.ReportEntityManagerEnum:
					return new ReportDataAccess();

				case EntityManagerEnum.ReportGroupEntityManagerEnum:
					return new ReportGroupDataAccess();

				case EntityManagerEnum.RoleEntityManagerEnum:
					return new RoleDataAccess();

				case EntityManagerEnum.ScheduleEntityManagerEnum:
					return new ScheduleDataAccess();

				case EntityManagerEnum.ServiceEntityManagerEnum:
					return new ServiceDataAccess();

				case EntityManagerEnum.ServiceLevelEntityManagerEnum:
					return new ServiceLevelDataAccess();

				case EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManagerEnum:
					return new ServiceLevelNotificationRuleUserDataAccess();

				case EntityManagerEnum.ServiceLevelPriorityEscalationTimeEntityManagerEnum:
					return new ServiceLevelPriorityEscalationTimeDataAccess();

				case EntityManagerEnum.ServiceLevelTypeOfEscalationEntityManagerEnum:
					return new ServiceLevelTypeOfEscalationDataAccess();

				case EntityManagerEnum.ServiceTypeEntityManagerEnum:
					return new ServiceTypeDataAccess();

				case EntityManagerEnum.SlaEntityManagerEnum:
					return new SLADataAccess();

				case EntityManagerEnum.TreeHomeEntityManagerEnum:
					return new TreeHomeDataAccess();

				case EntityManagerEnum.TreeIncidentByAssigneeEntityManagerEnum:
					return new TreeIncidentByAssigneeDataAccess();

				case EntityManagerEnum.TreeIncidentByCategoryEntityManagerEnum:
					return new TreeIncidentByCategoryDataAccess();

				case EntityManagerEnum.TreeIncidentByClosureClassificationEntityManagerEnum:
					return new TreeIncidentByClosureClassificationDataAccess();

				case EntityManagerEnum.TreeIncidentByGroupEntityManagerEnum:
					return new TreeIncidentByGroupDataAccess();

				case EntityManagerEnum.TreeIncidentByOriginEntityManagerEnum:
					return new TreeIncidentByOriginDataAccess();

				case EntityManagerEnum.TreeIncidentByPriorityEntityManagerEnum:
					return new TreeIncidentByPriorityDataAccess();

				case EntityManagerEnum.TreeIncidentByServiceLevelEntityManagerEnum:
					return new TreeIncidentByServiceLevelDataAccess();

				case EntityManagerEnum.TreeIncidentByStatusEntityManagerEnum:
					return new TreeIncidentByStatusDataAccess();

				case EntityManagerEnum.TreeServiceDeskIncidentEntityManagerEnum:
					return new TreeServiceDeskIncidentDataAccess();

				case EntityManagerEnum.UrgencyEntityManagerEnum:
                    return new UrgencyDataAccess();

				case EntityManagerEnum.UserEntityManagerEnum:
					return new UserDataAccess();

				case EntityManagerEnum.UserLoginLogEntityManagerEnum:
					return new UserLoginLogDataAccess();

				case EntityManagerEnum.UserPreferenceEntityManagerEnum:
					return new UserPreferenceDataAccess();

				case EntityManagerEnum.UserToNotifyEntityManagerEnum:
					return new UserToNotifyDataAccess();

				case EntityManagerEnum.WorkingHourEntityManagerEnum:
                    return new WorkingHourDataAccess();

				case EntityManagerEnum.WorkOrderEntityManagerEnum:
					return new WorkOrderDataAccess();

				case EntityManagerEnum.WorkOrderHistoryEntityManagerEnum:
					return new WorkOrderHistoryDataAccess();

				case EntityManagerEnum.WorkOrderStatusEntityManagerEnum:
					return new WorkOrderStatusDataAccess();

				case EntityManagerEnum.WorkOrderTemplateEntityManagerEnum:
					return new WorkOrderTemplateDataAccess();

				default:
					return null;
			}
		}
	}
}
