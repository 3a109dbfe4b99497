/*
 * Declares the enumerations shared by the business-entity layer: kinds of entity and entity
 * manager, search, sort and export choices, and fixed lists of predefined rows such as groups,
 * roles, statuses, priorities and options. Enums with explicit values pin each member to a fixed
 * number. The others start at zero and count up in declaration order, so inserting, removing or
 * reordering a member renumbers every member after it. Enums that begin at 1 have no member for
 * zero, so default(T) or an unset field of that type matches no name.
 */
using System;

using System.ComponentModel;


namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// The different EntityManager tables on the database
	/// </summary>
	public enum EntityManagerEnum
	{
		/// <summary>
		/// None takes 0, so default(EntityManagerEnum) is None, and each manager after it counts up
		/// by one: AnnouncementEntityManager is 1, and WorkOrderTemplateEntityManager, the 75th
		/// member, is 74. The list is not strictly alphabetical (AutomationFile comes before
		/// Attachment, ExportFormat before Email), and sorting it would renumber members.
		/// </summary>
		None,
		AnnouncementEntityManager,
		AutomationFileEntityManager,
		AttachmentEntityManager,
		BlockedDateEntityManager,
		BlockedEmailEntityManager,
		BusinessUnitEntityManager,
		CategoryEntityManager,
		ClosureClassificationEntityManager,
		CountryRegionEntityManager,
		CustomFieldEntityManager,
		CustomFieldTypeEntityManager,
		DatabaseVersionEntityManager,
		ExportFormatEntityManager,
		EmailEntityManager,
		EmailStatusEntityManager,
		GroupEntityManager,
		ImageEntityManager,
		ImpactEntityManager,
		IncidentCategoryEntityManager,
		IncidentEntityManager,
		IncidentHistoryEntityManager,
		IncidentOriginEntityManager,
		IncidentStatusCategoryEntityManager,
		IncidentStatusEntityManager,
		IncidentTemplateEntityManager,
		IncidentTemplateCategoryEntityManager,
		ItemEntityManager,
		KnowledgeBaseItemEntityManager,
		KnowledgeBaseItemStatusEntityManager,
		KnowledgeBaseItemTypeEntityManager,
		LanguageEntityManager,
		LanguageLabelEntityManager,
		LicenseEntityManager,
		NamedUserEntityManager,
		NotificationEntityManager,
		NotificationRuleEntityManager,
		OptionsEntityManager,
		PermissionEntityManager,
		PermissionItemEntityManager,
		PriorityEntityManager,
		ReceivedEmailEntityManager,
		ReportContainerEntityManager,
		ReportDefinitionEntityManager,
		ReportEntityManager,
		ReportGroupEntityManager,
		RoleEntityManager,
		ScheduleEntityManager,
		ServiceEntityManager,
		ServiceLevelEntityManager,
		ServiceLevelNotificationRuleUserEntityManager,
		ServiceLevelPriorityEscalationTimeEntityManager,
		ServiceLevelTypeOfEscalationEntityManager,
		ServiceTypeEntityManager,
		SLAEntityManager,
		TreeHomeEntityManager,
		TreeIncidentByAssigneeEntityManager,
		TreeIncidentByCategoryEntityManager,
		TreeIncidentByClosureClassificationEntityManager,
		TreeIncidentByGroupEntityManager,
		TreeIncidentByOriginEntityManager,
		TreeIncidentByPriorityEntityManager,
		TreeIncidentByServiceLevelEntityManager,
		TreeIncidentByStatusEntityManager,
		TreeServiceDeskIncidentEntityManager,
		UrgencyEntityManager,
		UserEntityManager,
		UserLoginLogEntityManager,
		UserPreferenceEntityManager,
		UserToNotifyEntityManager,
		WorkingHourEntityManager,
		WorkOrderEntityManager,
		WorkOrderHistoryEntityManager,
		WorkOrderStatusEntityManager,
		WorkOrderTemplateEntityManager
	};

	/// <summary>
	/// The Entity type, documenting the the application uses
	/// </summary>
	public enum enumEntity
	{
		/// <summary>
		/// There is no None member here, so the first entry takes 0 and default(enumEntity) reads
		/// as AnnouncementEntity. An unset value cannot be told apart from an announcement by its
		/// number alone.
		/// </summary>
		AnnouncementEntity,
		AttachmentEntity,
		AutomationFileEntity,
		BlockedDateEntity,
		BlockedEmailEntity,
		BusinessUnitEntity,
		BusinessUnitInfoEntity,
		ClosureClassificationEntity,
		CountryRegionEntity,
		DatabaseVersionEntity,
		EmailEntity,
		EmailStatusEntity,
		ExportFormatEntity,
		GroupEntity,
		ImageEntity,
		ImpactEntity,
		IncidentAssigneeEntity,
		IncidentCategoryEntity,
		IncidentEntity,
		IncidentHistoryEntity,
		IncidentInfoEntity,
		IncidentOriginEntity,
		IncidentStatusEntity,
		IncidentStatusClassEntity,
		IncidentTemplateEntity,
		IncidentTemplateCategoryEntity,
		ItemEntity,
		KnowledgeBaseItemEntity,
		KnowledgeBaseItemStatusEntity,
		KnowledgeBaseItemTypeEntity,
		LanguageEntity,
		LanguageLabelEntity,
		LicenseEntity,
		NamedUserEntity,
		NotificationEntity,
		NotificationRuleEntity,
		OptionsEntity,
		PermissionEntity,
		PriorityEntity,
		ReceivedEmailEntity,
		ReportDefinitionEntity,
		ReportContainerEntity,
		ReportEntity,
		ReportGroupEntity,
		RoleEntity,
		RoleIncidentTemplateEntity,
		RoleWorkOrderTemplateEntity,
		ScheduleEntity,
		ServiceEntity,
		ServiceLevelEntity,
		ServiceLevelNotificationRuleUserEntity,
		ServiceLevelPriorityEscalationTimeEntity,
		ServiceLevelTypeOfEscalationEntity,
		ServiceTypeEntity,
		SLAEntity,
		TreeEntity,
		UrgencyEntity,
		UserBusinessUnitEntity,
		UserEntity,
		UserGroupEntity,
		UserInfoEntity,
		UserLoginLogEntity,
		UserPreferenceEntity,
		UserRoleEntity,
		UserToNotifyEntity,
		WorkingHourEntity,
		WorkOrderEntity,
		WorkOrderHistoryEntity,
		WorkOrderStatusEntity,
		WorkOrderTemplateEntity,
		/// <summary>
		/// Declared last and out of alphabetical order, it takes 70. Inserting a member above it
		/// would shift it and every member below the insertion point.
		/// </summary>
		SLABusinessUnitEntity
	}

	/// <summary>
	/// FindEntity derefence possible values
	/// </summary>
	public enum enumFindEntity
	{
		/// <summary>
		/// Values run from 0 to 16 in declaration order, from GroupMembers at 0 to
		/// ReportContainerType at 16. Adding new kinds at the end keeps the existing numbers.
		/// </summary>
		GroupMembers,
		BusinessUnitMembers,
		InnerEntityOperator,
		BetweenEntitiesOperator,
		EldestNEntity,
		NewestNEntity,
		OrderBy,
		DateTimeRange,
		ViewableIncidentTemplates,
		IncidentsOfMyGroups,
		IncidentsOfMyBusinessUnits,
		WorkOrdersOfMyGroups,
        MyIncidents,
		IncidentDesktopSearch,
		ReportContainerStartDate,
		ReportContainerEndDate,
		ReportContainerType
	}

	/// <summary>
	/// Logical operators used to combine search conditions
	/// </summary>
	public enum enumLogicalOperator
	{
		/// <summary>
		/// Or is 0, so an unset operator is Or. Because the values are explicit, swapping the two
		/// lines changes nothing.
		/// </summary>
		Or = 0,
		And = 1
	}

	/// <summary>
	/// Sort directions
	/// </summary>
	public enum enumOrderBy
	{
		/// <summary>
		/// Asc is 0, so an unset sort direction means ascending.
		/// </summary>
		Asc = 0,
		Desc = 1
	}

	/// <summary>
	/// Lists export targets named Desktop_Screen or Desktop_Screen_Tab. Only the first member is
	/// pinned to 0 and the rest follow it, so ReportDesktop_Reports is 26 and
	/// IncidentManagementDesktop_WorkOrders is 31.
	/// </summary>
	public enum ExportReportEnum
	{
		AdministrationDesktop_ReportEdit=0,
		AdministrationDesktop_Users,
		AdministrationDesktop_UserEdit_General,
		AdministrationDesktop_UserEdit_UserGroups,
		AdministrationDesktop_UserEdit_UserRoles,
		AdministrationDesktop_UserEdit_UserIncidents,
		AdministrationDesktop_Groups,
		AdministrationDesktop_GroupEdit_General,
		AdministrationDesktop_GroupEdit_Members,
		AdministrationDesktop_Roles,
		AdministrationDesktop_RoleEdit_General,
		AdministrationDesktop_RoleEdit_RoleUsers,
		AdministrationDesktop_RoleEdit_RoleIncidentTemplates,
		AdministrationDesktop_RoleEdit_RoleWorkOrderTemplates,
		AdministrationDesktop_Services,
		AdministrationDesktop_ServiceLevels,
		AdministrationDesktop_ServiceLevelAgreements,
		AdministrationDesktop_IncidentData_IncidentStatus,
		AdministrationDesktop_IncidentData_IncidentCategory,
		AdministrationDesktop_IncidentData_IncidentOrigin,
		AdministrationDesktop_IncidentData_IncidentClosureClassification,
		AdministrationDesktop_IncidentTemplates,
		AdministrationDesktop_Reports,
		AdministrationDesktop_BusinessUnits,
		AdministrationDesktop_BUEdit_BUMembers,
		AdministrationDesktop_WorkOrderTemplates,
		ReportDesktop_Reports,
		IncidentManagementDesktop_IncidentsByStatus,
		IncidentManagementDesktop_Incidents,
		IncidentManagementDesktop_IncidentDetails_IncidentHistory,
		IncidentManagementDesktop_IncidentDetails_WorkOrders,
		IncidentManagementDesktop_WorkOrders
	}
	
	/// <summary>
	/// Predefined security Group Entities
	/// </summary>
	public enum GroupEntityEnum
	{
		/// <summary>
		/// Values start at 1, from AllUsers at 1 to ServiceUsers at 5. SupportRepresent is 4 here
		/// but 3 in RoleEntityEnum, so casting GroupEntityEnum.SupportRepresent to RoleEntityEnum
		/// gives ServiceUser.
		/// </summary>
		AllUsers = 1,
		SystemUsers = 2,
		Administrators = 3,
		SupportRepresent = 4,
		ServiceUsers = 5
	}

	/// <summary>
	/// Predefined incident status class entity
	/// </summary>
	public enum IncidentStatusCategoryEnum
	{
		/// <summary>
		/// Closed is 4 here but 6 in IncidentStatusEnum, so casting one enum to the other lands on
		/// a different member: category 4 cast to IncidentStatusEnum is Resolved.
		/// </summary>
		Active = 1,
		Accountable = 2,
		NotAccountable = 3,
		Closed = 4
	}

	/// <summary>
	/// Predefined incident status entity
	/// </summary>
	public enum IncidentStatusEnum
	{
		/// <summary>
		/// New through Closed are 1 through 6. The six status-change members of
		/// NotificationRuleEntityEnum list the same statuses in the same order at 4 through 9,
		/// exactly three higher.
		/// </summary>
		New = 1,
		InProgress = 2,
		Waiting = 3,
		Resolved = 4,
		Completed = 5,
		Closed = 6
	}
	
	/// <summary>
	/// Predefined Incident Template Entities
	/// </summary>
	public enum IncidentTemplateEnum
	{
		/// <summary>
		/// The only member is fixed at 1, so 0 names no template.
		/// </summary>
		DefaultIncidentTemplate = 1
	}

	/// <summary>
	/// Predefined Languages
	/// </summary>
	public enum LanguageEnum
	{
		/// <summary>
		/// DefaultLanguage takes 0 and each language counts up from it (Afrikaans is 1, Albanian 2,
		/// ArabicSaudiArabia 3). The leading commas on the following lines are only layout.
		/// Inserting a language anywhere but the end renumbers every language after it.
		/// </summary>
		DefaultLanguage,
		Afrikaans,
		Albanian
		,ArabicSaudiArabia
		,ArabicIraq
		,ArabicEgypt
		,ArabicLibya
		,ArabicAlgeria
		,ArabicMorocco
		,ArabicTunisia
		,ArabicOman
		,ArabicYemen
		,ArabicSyria
		,ArabicJordan
		,ArabicLebanon
		,ArabicKuwait
		,ArabicUAE
		,ArabicBahrain
		,ArabicQatar
		,Armenian
		,AzeriLatin
		,AzeriCyrillic
		,Basque
		,Belarusian
		,BengaliIndia
		,BosnianLatin
		,Bulgarian
		,Catalan
		,ChineseTaiwan
		,ChinesePRC
		,ChineseHongKong
		,ChineseSingapore
		,ChineseMacau
		,Croatian
		,CroatianBosniaHerzegovina
		,Czech
		,Danish
		,Divehi
		,DutchStandard
		,DutchBelgian
		,EnglishUnitedStates
		,EnglishUnitedKingdom
		,EnglishAustralian
		,EnglishCanadian
		,EnglishNewZealand
		,EnglishIreland
		,EnglishSouthAfrica
		,EnglishJamaica
		,EnglishCaribbean
		,EnglishBelize
		,EnglishTrinidad
		,EnglishZimbabwe
		,EnglishPhilippines
		,Estonian
		,Faeroese
		,Farsi
		,Finnish
		,FrenchStandard
		,FrenchBelgian
		,FrenchCanadian
		,FrenchSwiss
		,FrenchLuxembourg
		,FrenchMonaco
		,Georgian
		,Galician
		,GermanStandard
		,GermanSwiss
		,GermanAustrian
		,GermanLuxembourg
		,GermanLiechtenstein
		,Greek
		,Gujarati
		,Hebrew
		,Hindi
		,Hungarian
		,Icelandic
		,Indonesian
		,ItalianStandard
		,ItalianSwiss
		,Japanese
		,Kannada
		,Kazakh
		,Konkani
		,Korean
		,Kyrgyz
		,Latvian
		,Lithuanian
		,Macedonian
		,MalayMalaysia
		,MalayBruneiDarussalam
		,Malayalam
		,Maltese
		,Maori
		,Marathi
		,Mongolian
		,NorwegianBokmal
		,NorwegianNynorsk
		,Polish
		,PortugueseBrazilian
		,PortugueseStandard
		,Punjabi
		,QuechuaBolivia
		,QuechuaEcuador
		,QuechuaPeru
		,Romanian
		,Russian
		,SamiInari
		,SamiLuleNorway
		,SamiLuleSweden
		,SamiNorthernFinland
		,SamiNorthernNorway
		,SamiNorthernSweden
		,SamiSkolt
		,SamiSouthernNorway
		,SamiSouthernSweden
		,Sanskrit
		,SerbianLatin
		,SerbianLatinBosniaHerzegovina
		,SerbianCyrillic
		,SerbianCyrillicBosniaHerzegovina
		,Slovak
		,Slovenian
		,SpanishTraditionalSort
		,SpanishMexican
		,SpanishModernSort
		,SpanishGuatemala
		,SpanishCostaRica
		,SpanishPanama
		,SpanishDominicanRepublic
		,SpanishVenezuela
		,SpanishColombia
		,SpanishPeru
		,SpanishArgentina
		,SpanishEcuador
		,SpanishChile
		,SpanishUruguay
		,SpanishParaguay
		,SpanishBolivia
		,SpanishElSalvador
		,SpanishHonduras
		,SpanishNicaragua
		,SpanishPuertoRico
		,Swahili
		,Swedish
		,SwedishFinland
		,Syriac
		,Tamil
		,Tatar
		,Telugu
		,Thai
		,Tswana
		,Turkish
		,Ukrainian
		,Urdu
		,UzbekLatin
		,UzbekCyrillic
		,Vietnamese
		,Welsh
		,Xhosa
		,Zulu
	};

	/// <summary>
	/// Predefined Language Types
	/// </summary>
	public enum LanguageType
	{
		/// <summary>
		/// Starts at 1, so 0 is neither a predefined nor a custom language.
		/// </summary>
		PredefinedLanguage = 1,
		CustomLanguage = 2
	}

    /// <summary>
    /// Predefined License Types
    /// </summary>
    public enum LicenseTypeEnum
    {
        /// <summary>
        /// Because the values are explicit, None can be declared after Professional and still be 0.
        /// For the same reason default(LicenseTypeEnum) is None.
        /// </summary>
        Standard = 1,
        Professional = 2,
        /// <summary>
        /// The editions below are named by the web pages only. No licence row of this product has
        /// them, and LicenceManager reads the type from that row, so their branches do not run.
        /// None is the row without a type.
        /// </summary>
        None = 0,
        Free = 3,
        FreeWare = 4,
        Home = 5,
        Desk = 6,
        Server = 7,
        Reporting = 8,
        ClientPack = 9
    }
	
	/// <summary>
	/// Predefined Notification Rule Entities
	/// </summary>
	public enum NotificationRuleEntityEnum
	{
		/// <summary>
		/// Values run from 1 to 10. IncidentUpdated (10) follows the status-change run, so the
		/// range 4 through 9 holds exactly the six status-change rules.
		/// </summary>
		IncidentCreated = 1,
		IncidentPersonReassagnied = 2,
		IncidentGroupReassagnied = 3,
		IncidentIncidentStatusChangedToNew = 4,
		IncidentIncidentStatusChangedToInProgress = 5,
		IncidentIncidentStatusChangedToWaiting = 6,
		IncidentIncidentStatusChangedToResolved = 7,
		IncidentIncidentStatusChangedToCompleted = 8,
		IncidentIncidentStatusChangedToClosed = 9,
		IncidentUpdated = 10
	}

	/// <summary>
	/// Numeric search comparison types
	/// </summary>
	public enum NumbericSearchTypeEnum
	{
		/// <summary>
		/// DisableSearch is 0, so an unset comparison type means numeric search is off.
		/// </summary>
		DisableSearch = 0,
		EqualTo = 1,
		GreaterThan = 2,
		GreaterThanOrEqualTo = 3,
		LessThan = 4,
		LessThanOrEqualTo = 5,
		NotEqualTo = 6,
		IsNull = 7
	}

	/// <summary>
	/// Options
	/// </summary>
	public enum OptionsEntityEnum
	{
		/// <summary>
		/// Every value from 1 to 43 is explicit and contiguous. The trailing comma after the last
		/// member is legal C#, so a new option can be added as 44 without editing the line above
		/// it.
		/// </summary>
		NumberOfRowInDesktop = 1,
		NumberOfRowInWebForm = 2,
		NumberOfRowInFindWebForm = 3,
		XSizePopUpWebForm = 4,
		YSizePopUpWebForm = 5,
		XSizePopUpFindWebForm = 6,
		YSizePopUpFindWebForm = 7,
		SchedulerEnabled = 8,
		OutgoingEmailServer = 9,
		OutgoingEmailServerPortNumber = 10,
		SenderEmailAddress = 11,
        UploadDirectory= 12,
        MaxUploadAttachmentFileSize = 13,
        AcceptableAttachmentFileExtensions = 14,
        EnableSendingEmails = 15,
        WelcomeMessage = 16,
        DomainSelectionList = 17,
        EnableDomainSelection = 18,
        XmlFileAutomationDirectory = 19,
        IncomingEmailServer = 20,
        IncomingEmailServerPortNumber = 21,
        IncomingEmailServerUserName = 22,
        IncomingEmailServerPassword = 23,
        LeaveCopyOfMessagesOnServer = 24,
        RemoveCopyOfMessagesFromServerAfter = 25,
        EmailAutomationMode = 26,
        SaveAllEmails = 27,
        EnableRemoveCopyOfMessagesFromServerAfter = 28,
        PublicKnowledgeBase = 29,
        AllowKnowledgeBaseIndexing = 30,
        SearchResultsMode = 31,
        ServiceDeskURLSentWithEmailNotification = 32,
        DefaultLanguage = 33,
        IMAPServerAlias = 34,
        IMAPServerPort = 35,
        IMAPServerUsername = 36,
        IMAPServerPassword = 37,
        IMAPEnable = 38,
        POPEnable = 39,
        IMAPPeek = 40,
        IMAPReadFolders = 41,
        EmailDefaultRole = 42,
        EmailDefaultGroup = 43,
	}

	/// <summary>
	/// Predefined priorities
	/// </summary>
	public enum PriorityEnum
	{
		/// <summary>
		/// Values rise from Planning at 1 to Critical at 5, so comparing two members with &lt; or
		/// &gt; follows this order. Zero is not a priority.
		/// </summary>
		Planning = 1,
		Low = 2,
		Medium = 3,
		High = 4,
		Critical = 5
	}

	/// <summary>
	/// Predefined Report Entities
	/// </summary>
	public enum ReportContainerEnum
	{
		/// <summary>
		/// Explicit values run from 1 to 41 with no gaps. The nineteen listed here are followed by
		/// a second run that starts at INQU_Section_Status, 20.
		/// </summary>
		RegisteredIncidentsOverTime = 1,
		OpenIncidents = 2,
		NumberOfIncidentsInOpenStateOverTime = 3,
		ServicesByNumberOfRegisteredIncidents = 4,
		BusinessUnitsByNumberOfRegisteredIncidents = 5,
		ServiceUsersByNumberOfRegisteredIncidents = 6,
		ClosedIncidentsOverTime = 7,
		IncidentCategoriesByNumberOfRegisteredIncidents = 8,
		GroupsByNumberOfIncidents = 9,
		GroupsByAverageTimeToStartWorkingOnAnIncident = 10,
		GroupsByAverageIncidentCompletionTime = 11,
		SupportRepresentativesByNumberOfCompletedIncidents = 12,
		SupportRepresentativesByNumberOfCompletedIncidentsOverTime = 13,
		ClosureClassificationsByNumberOfClosedIncidents = 14,
		IncidentOriginsByNumberOfRegisteredIncidents = 15,
		IncidentsInOpenStateByDurationTime = 16,
		IncidentInputOutputOverTime = 17,
		GroupsByAverageTimeSpentInProgressStatus = 18,
		IncidentByNumberOfContacts = 19,
		// the other kinds the report tree and the report page of the web application (ReportsDesktop) name
		INQU_Section_Status = 20,
		INQU_Employee_Status = 21,
		INQU_Sector_Status = 22,
		INQU_Management_Area_Status = 23,
		INQU_Group_Status = 24,
		INQU_Request_Status = 25,
		VIEW_Request_Sector = 26,
		VIEW_Request_Management_Area = 27,
		ADM_Sectors = 28,
		ADM_Management_Areas = 29,
		ADM_Sector_Management_Area = 30,
		SLA_Breaches = 31,
		SLA_Definition = 32,
		DayOfWeekCalendarDate = 33,
		HourPartCalendarDate = 34,
		GroupForDaysOfWeek = 35,
		GroupForHourParts = 36,
		UserForHourParts = 37,
		OpenedIncidentsForWeeklyTicket = 38,
		OpenedIncidentsForMonthlyTicket = 39,
		SLAViolationForGroupByAssignationCalendarDateForDay = 40,
		SLAViolationForGroupByOpenCalendarDateForDay = 41
    }

	/// <summary>
	/// Predefined Report Period Entities
	/// </summary>
	public enum ReportPeriodsEnum
	{
		/// <summary>
		/// Day is 0 and None is 3, so default(ReportPeriodsEnum) is Day, not None. A value meant as
		/// "no period" has to be set to None explicitly.
		/// </summary>
		Day,
		Week,
		Month,
		None
	}

	/// <summary>
	/// Predefined Role Entities
	/// </summary>
	public enum RoleEntityEnum
	{
		/// <summary>
		/// The same names carry different numbers across these enums. Administrator is 2 here and
		/// in UserEntityEnum, but Administrators is 3 in GroupEntityEnum.
		/// </summary>
		System = 1,
		Administrator = 2,
		SupportRepresent = 3,
		ServiceUser = 4
	}

	/// <summary>
	/// Predefined default Entities
	/// </summary>
	public enum ServiceEntityEnum
	{
		DefaultService  = 1
	}

	/// <summary>
	/// Predefined default Entities
	/// </summary>
	public enum ServiceLevelEntityEnum
	{
		DefaultServiceLevel  = 1
	}

	/// <summary>
	/// String search types
	/// </summary>
	public enum StringSearchTypeEnum
	{
		/// <summary>
		/// Substring is 0 and is the default. True and False are ordinary member names with values
		/// 2 and 3, because C# keywords are lowercase.
		/// </summary>
		Substring = 0,
		Parse = 1,
		True = 2,
		False = 3
	}

	/// <summary>
	/// Predefined user Entities
	/// </summary>
	public enum UserEntityEnum
	{
		/// <summary>
		/// Uses the same numbers 1 to 4 as RoleEntityEnum, but the last two are named Support and
		/// Service here rather than SupportRepresent and ServiceUser.
		/// </summary>
		System = 1,
		Administrator = 2,
		Support = 3,
		Service = 4
	}

	/// <summary>
	/// Predefined user preference Entities
	/// </summary>
	public enum UserPreferenceTypeEnum
	{
		LastPageVisited = 1
	}

	/// <summary>
	/// Predefined users to notify
	/// </summary>
	public enum UsersToNotifyEnum
	{
		/// <summary>
		/// This is not a flags enum; the values are plain numbers. So 3 means OldAssignee, not
		/// IncidentOwner combined with CurrentAssignee.
		/// </summary>
		IncidentOwner = 1,
		CurrentAssignee = 2,
		OldAssignee = 3,
		MembersOfCurrentGroup = 4,
		MembersOfOldGroup = 5
	}

	/// <summary>
	/// Predefined working hours weekdays
	/// </summary>
	public enum WeekDays
	{
		/// <summary>
		/// Monday is 0 here, while System.DayOfWeek has Sunday as 0 and Monday as 1. Casting a
		/// DayOfWeek straight to WeekDays is therefore off by one: DayOfWeek.Monday (1) becomes
		/// Tuesday and DayOfWeek.Sunday (0) becomes Monday.
		/// </summary>
		Monday = 0,
		Tuesday = 1,
		Wednesday = 2,
		Thursday = 3,
		Friday = 4,
		Saturday = 5,
		Sunday = 6
	}

	/// <summary>
	/// Predefined WorkOrder Status Entities
	/// </summary>
	public enum WorkOrderStatusEnum
	{
		New = 1
	}

	/// <summary>
	/// Predefined WorkOrderTemplate Entities
	/// </summary>
	public enum WorkOrderTemplateEntityEnum
	{
		DefaultWorkOrderTemplate = 1
	}

	/// <summary>
	/// Predefined export format types
	/// </summary>
	public enum ExportFormatTypeEnum
	{
		/// <summary>
		/// There are no explicit values, so XML is 0 and HTMLOWC is 8, and
		/// default(ExportFormatTypeEnum) is XML. ExportEntity in IEntityManager takes the format as
		/// a string, not as this enum.
		/// </summary>
		XML,
		CSV,
		IMAGE,
		PDF,
		HTML40,
		HTML32,
		MHTML,
		EXCEL,
		HTMLOWC
	}

	/// <summary>
	/// Predefined Knowledge base item status
	/// </summary>
	public enum KnowledgeBaseItemStatusEnum
	{
		/// <summary>
		/// Draft 1 through Withdrawn 4 are explicit; 0 names no status.
		/// </summary>
		Draft = 1,
		Approved = 2,
		Unapproved = 3,
		Withdrawn = 4
	}

	/// <summary>
	/// Predefined Knowledge base item types
	/// </summary>
	public enum KnowledgeBaseItemTypeEnum
	{
		/// <summary>
		/// Article is 1 and Folder 2, so 0 is neither.
		/// </summary>
		Article = 1,
		Folder = 2
	}

	/// <summary>
	/// Child entity kinds an entity hands out through GetChildEntity and GetFullChildEntity,
	/// named Parent_Child_Relation.
	/// </summary>
	public enum ChildEntityEnum
	{
		/// <summary>
		/// Values are implicit from 0. This first relation is 0 and
		/// WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory is 25, which puts
		/// BusinessUnitChild at 26.
		/// </summary>
		BusinessUnitEntity_BusinessUnitEntity_ParentBusinessUnit,
		BusinessUnitEntity_SLAEntity_SLABusinessUnit,
		BusinessUnitEntity_UserEntity_Member,
		EmailEntity_AttachmentEntity_Attachment,
		/// <summary>
		/// Membership relations appear once from each side as separate values. For example,
		/// GroupEntity_UserEntity_Member here has a counterpart in UserEntity_GroupEntity_Member
		/// further down.
		/// </summary>
		GroupEntity_UserEntity_Member,
		IncidentEntity_IncidentHistoryEntity_IncidentHistory,
		IncidentEntity_WorkOrderEntity_WorkOrder,
		IncidentHistoryEntity_AttachmentEntity_Attachment,
		IncidentTemplateEntity_AttachmentEntity_Attachment,
		KnowledgeBaseItemEntity_AttachmentEntity_Attachment,
		KnowledgeBaseItemEntity_ImageEntity_Image,
		LicenseEntity_UserEntity_NamedUser,
		RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate,
		RoleEntity_PermissionEntity_Permission,
		RoleEntity_UserEntity_Member,
		RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate,
		ServiceEntity_SLAEntity_SLA,
		ServiceLevelEntity_BlockedDateEntity_BlockedDate,
		ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser,
		ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime,
		ServiceLevelEntity_WorkingHourEntity_WorkingHour,
		SLAEntity_BusinessUnitEntity_SLABusinessUnit,
		UserEntity_BusinessUnitEntity_Member,
		UserEntity_GroupEntity_Member,
		UserEntity_RoleEntity_Member,
		WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory,
		/// <summary>
		/// Business units of a group, asked for by the SLA business-unit import. No relation holds
		/// them, so GroupEntity answers null.
		/// </summary>
		BusinessUnitChild
	}

	/// <summary>
	/// Kind of a DateTimeRange. No caller reads or sets one, so it has no members.
	/// </summary>
	public enum DateTimeRangeEnum
	{
	}
}
