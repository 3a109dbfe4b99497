-- Renridor Help Desk: creates the database objects (tables and keys). Run by the installer
-- (DatabaseInstaller.InitDatabase) on a new database, batches separated by GO.

SET NOCOUNT ON
GO

CREATE TABLE Announcement (
	AnnouncementID bigint IDENTITY (1, 1) NOT NULL,
	Title nvarchar(200) NULL,
	Body ntext NULL,
	InputDate datetime NULL,
	ExpiryDate datetime NULL,
	AuthorID bigint NULL,
	AssignedGroupID bigint NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Announcement PRIMARY KEY CLUSTERED (AnnouncementID)
)
GO

CREATE TABLE ApplicationType (
	ApplicationTypeID bigint IDENTITY (1, 1) NOT NULL,
	ApplicationTypeName nvarchar(100) NULL,
	CONSTRAINT PK_ApplicationType PRIMARY KEY CLUSTERED (ApplicationTypeID)
)
GO

CREATE TABLE Attachment (
	AttachmentID bigint IDENTITY (1, 1) NOT NULL,
	AttachmentName nvarchar(256) NULL,
	Attachment image NULL,
	AttachmentSize int NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_Attachment PRIMARY KEY CLUSTERED (AttachmentID)
)
GO

CREATE TABLE Attachment_Email (
	AttachmentID bigint NOT NULL,
	EmailID bigint NOT NULL,
	CONSTRAINT PK_Attachment_Email PRIMARY KEY (AttachmentID, EmailID)
)
GO

CREATE TABLE Attachment_IncidentHistory (
	AttachmentID bigint NOT NULL,
	IncidentHistoryID bigint NOT NULL,
	CONSTRAINT PK_Attachment_IncidentHistory PRIMARY KEY (AttachmentID, IncidentHistoryID)
)
GO

CREATE TABLE Attachment_IncidentTemplate (
	AttachmentID bigint NOT NULL,
	IncidentTemplateID bigint NOT NULL,
	CONSTRAINT PK_Attachment_IncidentTemplate PRIMARY KEY (AttachmentID, IncidentTemplateID)
)
GO

CREATE TABLE Attachment_KnowledgeBaseItem (
	AttachmentID bigint NOT NULL,
	KnowledgeBaseItemID bigint NOT NULL,
	CONSTRAINT PK_Attachment_KnowledgeBaseItem PRIMARY KEY (AttachmentID, KnowledgeBaseItemID)
)
GO

CREATE TABLE AutomationFile (
	AutomationFileID bigint IDENTITY (1, 1) NOT NULL,
	AutomationFileName nvarchar(255) NULL,
	IncidentID bigint NULL,
	UpdatedOn datetime NULL,
	CONSTRAINT PK_AutomationFile PRIMARY KEY CLUSTERED (AutomationFileID)
)
GO

CREATE TABLE BlockedDate (
	BlockedDateID bigint IDENTITY (1, 1) NOT NULL,
	ServiceLevelID bigint NOT NULL,
	BlockedDate datetime NULL,
	CONSTRAINT PK_BlockedDate PRIMARY KEY CLUSTERED (BlockedDateID)
)
GO

CREATE TABLE BlockedEmail (
	BlockedEmailID bigint IDENTITY (1, 1) NOT NULL,
	BlockedEmail nvarchar(200) NULL,
	CONSTRAINT PK_BlockedEmail PRIMARY KEY CLUSTERED (BlockedEmailID)
)
GO

CREATE TABLE BusinessUnit (
	BusinessUnitID bigint IDENTITY (1, 1) NOT NULL,
	BusinessUnitName nvarchar(100) NULL,
	Division nvarchar(100) NULL,
	WebSiteUrl nvarchar(500) NULL,
	MainPhone nvarchar(50) NULL,
	OtherPhone nvarchar(50) NULL,
	Fax nvarchar(50) NULL,
	Email nvarchar(500) NULL,
	Street nvarchar(1000) NULL,
	City nvarchar(100) NULL,
	StateProvince nvarchar(100) NULL,
	ZIPPostalCode nvarchar(25) NULL,
	CountryRegionID bigint NULL,
	ParentBusinessUnitID bigint NULL,
	Note nvarchar(2000) NULL,
	LanguageID bigint NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_BusinessUnit PRIMARY KEY CLUSTERED (BusinessUnitID)
)
GO

CREATE TABLE ClosureClassification (
	ClosureClassificationID bigint IDENTITY (1, 1) NOT NULL,
	ClosureClassificationName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_ClosureClassification PRIMARY KEY CLUSTERED (ClosureClassificationID)
)
GO

CREATE TABLE CountryRegion (
	CountryRegionID bigint IDENTITY (1, 1) NOT NULL,
	CountryRegionName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_CountryRegion PRIMARY KEY CLUSTERED (CountryRegionID)
)
GO

CREATE TABLE DatabaseVersion (
	DatabaseVersionID bigint IDENTITY (1, 1) NOT NULL,
	VersionNumber nvarchar(50) NOT NULL,
	InputDate datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_DatabaseVersion PRIMARY KEY CLUSTERED (DatabaseVersionID)
)
GO

CREATE TABLE Email (
	EmailID bigint IDENTITY (1, 1) NOT NULL,
	MessageID nvarchar(400) NULL,
	FromName nvarchar(500) NULL,
	FromEmail nvarchar(500) NULL,
	Title nvarchar(500) NULL,
	ToEmail nvarchar(500) NULL,
	ReceivedOn datetime NOT NULL DEFAULT (getdate()),
	Body ntext NULL,
	HTML bit NULL,
	XMLBlob ntext NULL,
	CONSTRAINT PK_Email PRIMARY KEY CLUSTERED (EmailID)
)
GO

CREATE TABLE EmailStatus (
	EmailStatusID bigint IDENTITY (1, 1) NOT NULL,
	EmailStatusName nvarchar(200) NULL,
	CONSTRAINT PK_EmailStatus PRIMARY KEY CLUSTERED (EmailStatusID)
)
GO

CREATE TABLE ExportFormat (
	ExportFormatID bigint IDENTITY (1, 1) NOT NULL,
	Type nvarchar(50) NULL,
	Extension nvarchar(50) NULL,
	Description nvarchar(200) NULL,
	CONSTRAINT PK_ExportFormat PRIMARY KEY CLUSTERED (ExportFormatID)
)
GO

CREATE TABLE Groups (
	GroupID bigint IDENTITY (1, 1) NOT NULL,
	GroupName nvarchar(100) NULL,
	Description nvarchar(3000) NULL,
	CONSTRAINT PK_Groups PRIMARY KEY CLUSTERED (GroupID)
)
GO

CREATE TABLE Image (
	ImageID bigint IDENTITY (1, 1) NOT NULL,
	ImageName nvarchar(256) NULL,
	Image image NULL,
	ImageType nvarchar(100) NULL,
	CONSTRAINT PK_Image PRIMARY KEY CLUSTERED (ImageID)
)
GO

CREATE TABLE Image_KnowledgeBaseItem (
	ImageID bigint NOT NULL,
	KnowledgeBaseItemID bigint NOT NULL,
	CONSTRAINT PK_Image_KnowledgeBaseItem PRIMARY KEY (ImageID, KnowledgeBaseItemID)
)
GO

CREATE TABLE Impact (
	ImpactID bigint IDENTITY (1, 1) NOT NULL,
	ImpactName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Impact PRIMARY KEY CLUSTERED (ImpactID)
)
GO

CREATE TABLE Incident (
	IncidentID bigint IDENTITY (1, 1) NOT NULL,
	CreatedBy bigint NOT NULL,
	Title varchar(255) NULL,
	ServiceUserID bigint NOT NULL,
	IncidentStatusID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	GroupID bigint NOT NULL,
	ClosureClassificationID bigint NULL,
	IncidentCategoryID bigint NULL,
	IncidentOriginID bigint NULL,
	AssigneeID bigint NULL,
	BusinessUnitID bigint NULL,
	ServiceID bigint NULL,
	Description ntext NULL,
	Resolution ntext NULL,
	Note varchar(2000) NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_Incident PRIMARY KEY CLUSTERED (IncidentID)
)
GO

CREATE TABLE IncidentCategory (
	IncidentCategoryID bigint IDENTITY (1, 1) NOT NULL,
	IncidentCategoryName nvarchar(200) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_IncidentCategory PRIMARY KEY CLUSTERED (IncidentCategoryID)
)
GO

CREATE TABLE IncidentHistory (
	IncidentHistoryID bigint IDENTITY (1, 1) NOT NULL,
	IncidentID bigint NOT NULL,
	CreatedBy bigint NOT NULL,
	Title nvarchar(255) NULL,
	ServiceUserID bigint NOT NULL,
	IncidentStatusID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	GroupID bigint NOT NULL,
	ClosureClassificationID bigint NULL,
	IncidentCategoryID bigint NULL,
	IncidentOriginID bigint NULL,
	AssigneeID bigint NULL,
	BusinessUnitID bigint NULL,
	ServiceID bigint NULL,
	Description ntext NULL,
	Resolution ntext NULL,
	Note ntext NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_IncidentHistory PRIMARY KEY CLUSTERED (IncidentHistoryID)
)
GO

CREATE TABLE IncidentOrigin (
	IncidentOriginID bigint IDENTITY (1, 1) NOT NULL,
	IncidentOriginName nvarchar(200) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_IncidentOrigin PRIMARY KEY CLUSTERED (IncidentOriginID)
)
GO

CREATE TABLE IncidentStatus (
	IncidentStatusID bigint IDENTITY (1, 1) NOT NULL,
	IncidentStatusName nvarchar(100) NULL,
	IncidentStatusCategoryID bigint NOT NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_IncidentStatus PRIMARY KEY CLUSTERED (IncidentStatusID)
)
GO

CREATE TABLE IncidentStatusCategory (
	IncidentStatusCategoryID bigint IDENTITY (1, 1) NOT NULL,
	IncidentStatusCategoryName nvarchar(200) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_IncidentStatusCategory PRIMARY KEY CLUSTERED (IncidentStatusCategoryID)
)
GO

CREATE TABLE IncidentTemplate (
	IncidentTemplateID bigint IDENTITY (1, 1) NOT NULL,
	IncidentTemplateName varchar(100) NULL,
	Description text NULL,
	Resolution text NULL,
	IncidentTemplateCategoryID bigint NULL,
	GroupID bigint NOT NULL,
	ServiceUserID bigint NULL,
	Title varchar(100) NULL,
	IncidentStatusID bigint NOT NULL,
	ImpactID bigint NULL,
	UrgencyID bigint NULL,
	AssigneeID bigint NULL,
	ClosureClassificationID bigint NULL,
	IncidentCategoryID bigint NULL,
	IncidentOriginID bigint NULL,
	PriorityID bigint NOT NULL,
	BusinessUnitID bigint NULL,
	ServiceID bigint NOT NULL,
	CONSTRAINT PK_IncidentTemplate PRIMARY KEY CLUSTERED (IncidentTemplateID)
)
GO

CREATE TABLE IncidentTemplateCategory (
	IncidentTemplateCategoryID bigint IDENTITY (1, 1) NOT NULL,
	IncidentTemplateCategoryName nvarchar(100) NULL,
	ParentCategoryID bigint NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_IncidentTemplateCategory PRIMARY KEY CLUSTERED (IncidentTemplateCategoryID)
)
GO

CREATE TABLE Item (
	ItemID bigint IDENTITY (1, 1) NOT NULL,
	ItemName nvarchar(100) NULL,
	AllowCreate bit NOT NULL DEFAULT (1),
	AllowRead bit NOT NULL DEFAULT (1),
	AllowUpdate bit NOT NULL DEFAULT (1),
	AllowDelete bit NOT NULL DEFAULT (1),
	ParentItemID bigint NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Item PRIMARY KEY CLUSTERED (ItemID)
)
GO

CREATE TABLE KnowledgeBaseItem (
	KnowledgeBaseItemID bigint IDENTITY (1, 1) NOT NULL,
	Title nvarchar(500) NULL,
	Body ntext NULL,
	KnowledgeBaseItemStatusID bigint NOT NULL,
	KnowledgeBaseItemTypeID bigint NOT NULL,
	KeyWords ntext NULL,
	CreatedBy bigint NOT NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	ParentKnowledgeBaseItemID bigint NULL,
	ChildrenCount int NOT NULL DEFAULT (0),
	CONSTRAINT PK_KnowledgeBaseItem PRIMARY KEY CLUSTERED (KnowledgeBaseItemID)
)
GO

CREATE TABLE KnowledgeBaseItemStatus (
	KnowledgeBaseItemStatusID bigint IDENTITY (1, 1) NOT NULL,
	KnowledgeBaseItemStatusName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_KnowledgeBaseItemStatus PRIMARY KEY CLUSTERED (KnowledgeBaseItemStatusID)
)
GO

CREATE TABLE KnowledgeBaseItemType (
	KnowledgeBaseItemTypeID bigint IDENTITY (1, 1) NOT NULL,
	KnowledgeBaseItemTypeName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_KnowledgeBaseItemType PRIMARY KEY CLUSTERED (KnowledgeBaseItemTypeID)
)
GO

CREATE TABLE Languages (
	LanguageID bigint IDENTITY (1, 1) NOT NULL,
	LanguageName nvarchar(200) NULL,
	LanguageTypeID bigint NOT NULL,
	LanguageDescription nvarchar(4000) NULL,
	LanguageCode nvarchar(200) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Languages PRIMARY KEY CLUSTERED (LanguageID)
)
GO

CREATE TABLE LanguageType (
	LanguageTypeID bigint IDENTITY (1, 1) NOT NULL,
	LanguageTypeName nvarchar(100) NULL,
	CONSTRAINT PK_LanguageType PRIMARY KEY CLUSTERED (LanguageTypeID)
)
GO

CREATE TABLE LanguageLabel (
	LanguageLabelID bigint IDENTITY (1, 1) NOT NULL,
	LabelKey bigint NOT NULL,
	LanguageID bigint NOT NULL,
	LabelValue ntext NULL,
	Description nvarchar(4000) NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_LanguageLabel PRIMARY KEY CLUSTERED (LanguageLabelID)
)
GO

CREATE TABLE License (
	LicenseID bigint IDENTITY (1, 1) NOT NULL,
	ApplicationTypeID bigint NOT NULL,
	UserName nvarchar(100) NULL,
	NamedLicences smallint NULL,
	ConcurentLicences smallint NULL,
	LicenseKey nvarchar(3000) NULL,
	InstalledOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_License PRIMARY KEY CLUSTERED (LicenseID)
)
GO

CREATE TABLE NamedUser (
	NamedUserID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_NamedUser PRIMARY KEY CLUSTERED (NamedUserID)
)
GO

CREATE TABLE Notification (
	NotificationID bigint IDENTITY (1, 1) NOT NULL,
	NotificationTitle nvarchar(255) NULL,
	NotificationBody ntext NULL,
	NotificationDescription nvarchar(255) NULL,
	IncludesIncident bit NOT NULL DEFAULT (0),
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Notification PRIMARY KEY CLUSTERED (NotificationID)
)
GO

CREATE TABLE NotificationRule (
	NotificationRuleID bigint IDENTITY (1, 1) NOT NULL,
	NotificationRuleName nvarchar(50) NULL,
	NotificationID bigint NOT NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_NotificationRule PRIMARY KEY CLUSTERED (NotificationRuleID)
)
GO

CREATE TABLE Options (
	OptionID bigint IDENTITY (1, 1) NOT NULL,
	OptionName nvarchar(100) NULL,
	OptionValue ntext NULL,
	CONSTRAINT PK_Options PRIMARY KEY CLUSTERED (OptionID)
)
GO

CREATE TABLE Permission (
	PermissionID bigint IDENTITY (1, 1) NOT NULL,
	RoleID bigint NOT NULL,
	ItemID bigint NOT NULL,
	PermissionCreate bit NOT NULL DEFAULT (0),
	PermissionRead bit NOT NULL DEFAULT (0),
	PermissionUpdate bit NOT NULL DEFAULT (0),
	PermissionDelete bit NOT NULL DEFAULT (0),
	CONSTRAINT PK_Permission PRIMARY KEY CLUSTERED (PermissionID)
)
GO

CREATE TABLE Priority (
	PriorityID bigint IDENTITY (1, 1) NOT NULL,
	PriorityName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Priority PRIMARY KEY CLUSTERED (PriorityID)
)
GO

CREATE TABLE ReceivedEmail (
	ReceivedEmailID bigint IDENTITY (1, 1) NOT NULL,
	MessageID nvarchar(400) NULL,
	EmailStatusID bigint NOT NULL,
	IncidentID bigint NULL,
	ServiceUserID bigint NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_ReceivedEmail PRIMARY KEY CLUSTERED (ReceivedEmailID)
)
GO

CREATE TABLE Report (
	ReportID bigint IDENTITY (1, 1) NOT NULL,
	ReportName nvarchar(100) NULL,
	ReportGroupID bigint NOT NULL,
	ReportFile nvarchar(500) NULL,
	ReportOrder smallint NULL,
	CONSTRAINT PK_Report PRIMARY KEY CLUSTERED (ReportID)
)
GO

CREATE TABLE ReportGroup (
	ReportGroupID bigint IDENTITY (1, 1) NOT NULL,
	ReportGroupName nvarchar(100) NULL,
	ReportGroupOrder smallint NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_ReportGroup PRIMARY KEY CLUSTERED (ReportGroupID)
)
GO

CREATE TABLE Role (
	RoleID bigint IDENTITY (1, 1) NOT NULL,
	RoleName nvarchar(100) NULL,
	Description nvarchar(3000) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Role PRIMARY KEY CLUSTERED (RoleID)
)
GO

CREATE TABLE Role_IncidentTemplate (
	RoleIncidentTemplateID bigint IDENTITY (1, 1) NOT NULL,
	RoleID bigint NOT NULL,
	IncidentTemplateID bigint NOT NULL,
	CONSTRAINT PK_Role_IncidentTemplate PRIMARY KEY CLUSTERED (RoleIncidentTemplateID)
)
GO

CREATE TABLE Role_WorkOrderTemplate (
	RoleWorkOrderTemplateID bigint IDENTITY (1, 1) NOT NULL,
	RoleID bigint NOT NULL,
	WorkOrderTemplateID bigint NOT NULL,
	CONSTRAINT PK_Role_WorkOrderTemplate PRIMARY KEY CLUSTERED (RoleWorkOrderTemplateID)
)
GO

CREATE TABLE Schedule (
	ScheduleID bigint IDENTITY (1, 1) NOT NULL,
	ScheduleCommandID bigint NOT NULL,
	ScheduleEntityTypeID bigint NOT NULL,
	ScheduleEntityID bigint NULL,
	ScheduledOn datetime NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_Schedule PRIMARY KEY CLUSTERED (ScheduleID)
)
GO

CREATE TABLE ScheduleCommand (
	ScheduleCommandID bigint IDENTITY (1, 1) NOT NULL,
	ScheduleCommandName nvarchar(100) NULL,
	CONSTRAINT PK_ScheduleCommand PRIMARY KEY CLUSTERED (ScheduleCommandID)
)
GO

CREATE TABLE ScheduleEntityType (
	ScheduleEntityTypeID bigint IDENTITY (1, 1) NOT NULL,
	ScheduleEntityTypeName nvarchar(100) NULL,
	CONSTRAINT PK_ScheduleEntityType PRIMARY KEY CLUSTERED (ScheduleEntityTypeID)
)
GO

CREATE TABLE Service (
	ServiceID bigint IDENTITY (1, 1) NOT NULL,
	ServiceName nvarchar(100) NULL,
	ServiceTypeID bigint NOT NULL,
	ServiceManagerID bigint NULL,
	Description nvarchar(3000) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Service PRIMARY KEY CLUSTERED (ServiceID)
)
GO

CREATE TABLE ServiceLevel (
	ServiceLevelID bigint IDENTITY (1, 1) NOT NULL,
	ServiceLevelName nvarchar(100) NULL,
	ServiceLevelDefault bit NOT NULL DEFAULT (0),
	ServiceLevelTypeOfEscalationID bigint NOT NULL,
	Description ntext NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_ServiceLevel PRIMARY KEY CLUSTERED (ServiceLevelID)
)
GO

CREATE TABLE ServiceLevelTypeOfEscalation (
	ServiceLevelTypeOfEscalationID bigint IDENTITY (1, 1) NOT NULL,
	ServiceLevelTypeOfEscalationName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_ServiceLevelTypeOfEscalation PRIMARY KEY CLUSTERED (ServiceLevelTypeOfEscalationID)
)
GO

CREATE TABLE ServiceLevel_NotificationRule_UserToNotify (
	ServiceLevelNotificationUserID bigint IDENTITY (1, 1) NOT NULL,
	NotificationRuleID bigint NOT NULL,
	ServiceLevelID bigint NOT NULL,
	UserToNotifyID bigint NOT NULL,
	CONSTRAINT PK_ServiceLevel_NotificationRule_UserToNotify PRIMARY KEY CLUSTERED (ServiceLevelNotificationUserID)
)
GO

CREATE TABLE ServiceLevel_PriorityEscalationTime (
	ServiceLevelPriorityEscalationTimeID bigint IDENTITY (1, 1) NOT NULL,
	ServiceLevelID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	UserToNotifyID bigint NULL,
	HourValue smallint NULL,
	MinuteValue smallint NULL,
	CONSTRAINT PK_ServiceLevel_PriorityEscalationTime PRIMARY KEY CLUSTERED (ServiceLevelPriorityEscalationTimeID)
)
GO

CREATE TABLE ServiceType (
	ServiceTypeID bigint IDENTITY (1, 1) NOT NULL,
	ServiceTypeName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_ServiceType PRIMARY KEY CLUSTERED (ServiceTypeID)
)
GO

CREATE TABLE SLA (
	SLAID bigint IDENTITY (1, 1) NOT NULL,
	SLAName nvarchar(100) NULL,
	ServiceLevelID bigint NOT NULL,
	ServiceID bigint NOT NULL,
	GroupID bigint NULL,
	Description nvarchar(3000) NULL,
	CONSTRAINT PK_SLA PRIMARY KEY CLUSTERED (SLAID)
)
GO

CREATE TABLE SLA_BusinessUnit (
	SLABusinessUnitID bigint IDENTITY (1, 1) NOT NULL,
	SLAID bigint NOT NULL,
	BusinessUnitID bigint NOT NULL,
	CONSTRAINT PK_SLA_BusinessUnit PRIMARY KEY CLUSTERED (SLABusinessUnitID)
)
GO

CREATE TABLE Urgency (
	UrgencyID bigint IDENTITY (1, 1) NOT NULL,
	UrgencyName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_Urgency PRIMARY KEY CLUSTERED (UrgencyID)
)
GO

CREATE TABLE UserLoginLog (
	UserLoginLogID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	LoginDate datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_UserLoginLog PRIMARY KEY CLUSTERED (UserLoginLogID)
)
GO

CREATE TABLE UserPreference (
	UserPreferenceID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	UserPreferenceType bigint NOT NULL,
	UserPreferenceValue varchar(500) NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	UpdatedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_UserPreference PRIMARY KEY CLUSTERED (UserPreferenceID)
)
GO

CREATE TABLE UserPreferenceType (
	UserPreferenceTypeID bigint IDENTITY (1, 1) NOT NULL,
	UserPreferenceTypeName nvarchar(100) NULL,
	CONSTRAINT PK_UserPreferenceType PRIMARY KEY CLUSTERED (UserPreferenceTypeID)
)
GO

CREATE TABLE UserToNotify (
	UserToNotifyID bigint IDENTITY (1, 1) NOT NULL,
	UserToNotifyName nvarchar(100) NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_UserToNotify PRIMARY KEY CLUSTERED (UserToNotifyID)
)
GO

CREATE TABLE User_BusinessUnit (
	UserBusinessUnitID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	BusinessUnitID bigint NOT NULL,
	CONSTRAINT PK_User_BusinessUnit PRIMARY KEY CLUSTERED (UserBusinessUnitID)
)
GO

CREATE TABLE User_Group (
	UserGroupID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	GroupID bigint NOT NULL,
	Line int NOT NULL DEFAULT (0),
	CONSTRAINT PK_User_Group PRIMARY KEY CLUSTERED (UserGroupID)
)
GO

CREATE TABLE User_Role (
	UserRoleID bigint IDENTITY (1, 1) NOT NULL,
	UserID bigint NOT NULL,
	RoleID bigint NOT NULL,
	CONSTRAINT PK_User_Role PRIMARY KEY CLUSTERED (UserRoleID)
)
GO

CREATE TABLE Users (
	UserID bigint IDENTITY (1, 1) NOT NULL,
	FirstName nvarchar(100) NULL,
	LastName nvarchar(100) NULL,
	Description nvarchar(3000) NULL,
	TelephoneNumber nvarchar(50) NULL,
	Office nvarchar(100) NULL,
	Email nvarchar(500) NULL,
	WebPage nvarchar(500) NULL,
	Street nvarchar(1000) NULL,
	POBox nvarchar(50) NULL,
	City nvarchar(100) NULL,
	StateProvince nvarchar(100) NULL,
	ZIPPostalCode nvarchar(25) NULL,
	CountryRegionID bigint NULL,
	TelephoneHome nvarchar(50) NULL,
	TelephonePage nvarchar(50) NULL,
	TelephoneMobile nvarchar(50) NULL,
	TelephoneFax nvarchar(50) NULL,
	Notes nvarchar(500) NULL,
	TelephoneIPPhone nvarchar(50) NULL,
	Title nvarchar(100) NULL,
	Department nvarchar(100) NULL,
	Password nvarchar(100) NULL,
	UserName nvarchar(100) NOT NULL,
	GUID nvarchar(100) NULL,
	LanguageID bigint NULL,
	ReceiveEmails bit NOT NULL DEFAULT (1),
	Active bit NOT NULL DEFAULT (1),
	UserModifiedOn datetime NULL,
	CONSTRAINT PK_Users PRIMARY KEY CLUSTERED (UserID)
)
GO

CREATE TABLE WorkOrder (
	WorkOrderID bigint IDENTITY (1, 1) NOT NULL,
	CreatedBy bigint NOT NULL,
	WorkOrderTitle nvarchar(255) NULL,
	WorkOrderStatusID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	Deadline datetime NULL,
	AssigeeGroupID bigint NOT NULL,
	AssigneeID bigint NULL,
	IncidentID bigint NULL,
	Description ntext NULL,
	Note nvarchar(2000) NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_WorkOrder PRIMARY KEY CLUSTERED (WorkOrderID)
)
GO

CREATE TABLE WorkOrderHistory (
	WorkOrderHistoryID bigint IDENTITY (1, 1) NOT NULL,
	WorkOrderID bigint NOT NULL,
	CreatedBy bigint NOT NULL,
	WorkOrderTitle nvarchar(255) NULL,
	WorkOrderStatusID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	Deadline datetime NULL,
	AssigeeGroupID bigint NOT NULL,
	AssigneeID bigint NULL,
	IncidentID bigint NULL,
	Description ntext NULL,
	Note ntext NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	ModifiedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_WorkOrderHistory PRIMARY KEY CLUSTERED (WorkOrderHistoryID)
)
GO

CREATE TABLE WorkOrderStatus (
	WorkOrderStatusID bigint IDENTITY (1, 1) NOT NULL,
	WorkOrderStatusName nvarchar(100) NULL,
	StatusCategoryID bigint NOT NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_WorkOrderStatus PRIMARY KEY CLUSTERED (WorkOrderStatusID)
)
GO

CREATE TABLE WorkOrderTemplate (
	WorkOrderTemplateID bigint IDENTITY (1, 1) NOT NULL,
	WorkOrderTemplateName nvarchar(100) NULL,
	WorkOrderTitle nvarchar(255) NULL,
	WorkOrderStatusID bigint NOT NULL,
	PriorityID bigint NOT NULL,
	AssigeeGroupID bigint NOT NULL,
	AssigneeID bigint NULL,
	Description ntext NULL,
	CreatedOn datetime NOT NULL DEFAULT (getdate()),
	CONSTRAINT PK_WorkOrderTemplate PRIMARY KEY CLUSTERED (WorkOrderTemplateID)
)
GO

CREATE TABLE WorkingHour (
	WorkingHourID bigint IDENTITY (1, 1) NOT NULL,
	ServiceLevelID bigint NOT NULL,
	WeekDay tinyint NOT NULL,
	StartTime datetime NULL,
	EndTime datetime NULL,
	Active bit NOT NULL DEFAULT (1),
	CONSTRAINT PK_WorkingHour PRIMARY KEY CLUSTERED (WorkingHourID)
)
GO
