/*
 * Declares LanguageLabelEnum, a long-backed enum of more than 2,700 members whose names read as
 * keys for screen text, captions and messages, and fixes one number for each. Numbering runs in
 * blocks. The first block counts up from 0 with no initializers. Each later block opens with an
 * explicit value (10000, 20000, 20100, 22000, then 30000 and every further 10000 up to 200000, and
 * a lone 206000) and counts up by one from there. Inside a block a member's number depends only on
 * how many members precede it, so declaration order is part of the data. As declared, the blocks
 * never overlap, so no two members share a value.
 */
using JaltaZo;
namespace JaltaZo
{
/// <summary>
/// The underlying type is long, so (long)LanguageLabelEnum.Common_General is 200000L. The largest
/// declared value, 206000, also fits an int, so an int cast keeps every declared number intact. The
/// type's default is 0, which is ApplicationName, so an unassigned field or
/// default(LanguageLabelEnum) reads as that member rather than as "no label". A number no member
/// carries, such as 5000 from the gap after the first block, still converts to this type. Its
/// ToString then gives "5000" and Enum.IsDefined returns false for it.
/// </summary>
public enum LanguageLabelEnum : long
{

	            /// <summary>
	            /// This block has no explicit start, so it begins at 0 and runs to 2126
	            /// (ServiceLevelEscalationTimeWarningMessage). Members after EmailNotifier_Incident_Body_Attachments (825) were
	            /// appended from 826 on. That leaves 2127 through 9999 free before the next block
	            /// starts at 10000.
	            /// </summary>
	            ApplicationName, 
           

	            /// <summary>
	            /// Carries 1, because a member with no initializer takes the previous member's
	            /// value plus one, and ApplicationName is 0. In this block, therefore, a member's
	            /// number is the count of members declared before it, not anything in its name.
	            /// Adding, deleting or moving a member anywhere above shifts this value and every
	            /// later one up to ServiceLevelEscalationTimeWarningMessage. Any number saved or
	            /// sent elsewhere would then resolve to a different name.
	            /// </summary>
	            TopMenuRight_ContentText_New, 
           

	            StatusBar_TitleText, 
           

	            /// <summary>
	            /// TabStrip_Items_Text_General is 3. Members sharing the TabStrip_Items_Text_
	            /// prefix do not form one range: TabStrip_Items_Text_IncidentsHome is 561,
	            /// TabStrip_Items_Text_Home 595, TabStrip_Items_Text_MyIncidents 636 and
	            /// TabStrip_Items_Text_IncidentReports 706. A new tab member added beside any of
	            /// its relatives renumbers everything declared after that spot, including members
	            /// of the other tab groups.
	            /// </summary>
	            TabStrip_Items_Text_General, 
           

	            TabStrip_Items_Text_Groups, 
           

	            TabStrip_Items_Text_Users, 
           

	            TabStrip_Items_Text_BusinessUnits, 
           

	            TabStrip_Items_Text_Roles, 
           

	            TabStrip_Items_Text_IncidentData, 
           

	            TabStrip_Items_Text_SLM, 
           

	            TabStrip_Items_Text_Templates, 
           

	            TabStrip_Items_Text_IncidentTemplates, 
           

	            TabStrip_Items_Text_WorkOrderTemplates, 
           

	            TabStrip_Items_Text_BusinessRules, 
           

	            TabStrip_Items_Text_Reports, 
           

	            TabStrip_Items_Text_KnowledgeBase, 
           

	            TabStrip_Items_Text_Items, 
           

	            TabStrip_Items_Text_UserInfo, 
           

	            /// <summary>
	            /// AdministrationDesktop_PageTitle is 18. It is a separate member from
	            /// AdministrationDesktop, which is 10000 in the explicitly started block further
	            /// down. The shared start of the two names does not link their values, so a switch
	            /// or lookup on one never matches the other.
	            /// </summary>
	            AdministrationDesktop_PageTitle, 
           

	            AdministrationDesktop_TopMenuRight, 
           

	            GeneralEditPanel_TabStrip_Items_Text_View, 
           

	            GeneralEditPanel_TabStrip_Items_Text_FileMangement, 
           

	            GeneralEditPanel_TabStrip_Items_Text_EmailServerSetup, 
           

	            GeneralEditPanel_TabStrip_Items_Text_Scheduler, 
           

	            /// <summary>
	            /// IncidentCategoryGeneral_IncidentCategoryNameLabel_Text is 24, while
	            /// Administration_IncidentCategory_Name is 80002 and IncidentCategoryName is 1481.
	            /// Similar wording under different prefixes always yields distinct numbers here, so
	            /// a lookup keyed by one of them will not find an entry stored under another.
	            /// </summary>
	            IncidentCategoryGeneral_IncidentCategoryNameLabel_Text, 
           

	            ActiveCheckBox_Text, 
           

	            General_ViewPropertyLabel_Text, 
           

	            General_SchedulerPropertyLabel_Text, 
           

	            General_ViewPropertyButton_Text, 
           

	            General_POP3PropertyButton_Text, 
           

	            General_SchedulerPropertyButton_Text, 
           

	            General_FileManagementPropertyLabel_Text, 
           

	            General_LicensingPropertyLabel_Text, 
           

	            General_FileManagementPropertyButton_Text, 
           

	            General_LicensingPropertyButton_Text, 
           

	            /// <summary>
	            /// GeneralView_NumberRowsLabel_Text through GeneralView_YSizeLabel_Text hold 35 to
	            /// 40. The later Administration_Options_NumberOfRowsInGrids is 20016 and
	            /// Administration_Options_XSize is 20018. Similarly worded members in different
	            /// blocks therefore never collide, and they cannot stand in for each other by
	            /// value.
	            /// </summary>
	            GeneralView_NumberRowsLabel_Text, 
           

	            GeneralView_DesktopPropertyLabel_Text, 
           

	            GeneralView_PopupPropertyLabel_Text, 
           

	            GeneralView_FindPopupPropertyLabelLabel_Text, 
           

	            GeneralView_XSizeLabel_Text, 
           

	            GeneralView_YSizeLabel_Text, 
           

	            /// <summary>
	            /// The e-mail server, file management, licensing and scheduler groups run back to
	            /// back: GeneralEmailServer_* holds 41 to 45, GeneralFileManagement_* 46 to 49,
	            /// GeneralLicensing_* 50 to 52 and GeneralScheduler_* 53 to 55. A member added to
	            /// the e-mail group moves every later group up by one. These ranges come only from
	            /// declaration order, not from reserved room.
	            /// </summary>
	            GeneralEmailServer_ServerInformationLabel_Text, 
           

	            GeneralEmailServer_OutgoingServerLabel_Text, 
           

	            GeneralEmailServer_OutgoingServerPortLabel_Text, 
           

	            GeneralEmailServer_SenderAdressLabel_Text, 
           

	            GeneralEmailServer_EnableSendingEmailsCheckBox_Text, 
           

	            GeneralFileManagement_FileInformationLabel_Text, 
           

	            GeneralFileManagement_UploadDirectoryLabel_Text, 
           

	            GeneralFileManagement_MaxAttachmentLabel_Text, 
           

	            GeneralFileManagement_AllowedExtensionLabel_Text, 
           

	            GeneralLicensing_LicensingLabel_Text, 
           

	            GeneralLicensing_RegistationKeyLabel_Text, 
           

	            GeneralLicensing_LicensingModelLabel_Text, 
           

	            GeneralScheduler_ActivationCommandLabel_Text, 
           

	            GeneralScheduler_ForceSchedulerButton_Text, 
           

	            GeneralScheduler_SchedulerActiveCheckbox_Text, 
           

	            /// <summary>
	            /// MessageBoxTitle_Text_Warning is 56. Several other members carry warning wording
	            /// under their own values: MessagePopup_TitleLabel_Warning 752,
	            /// StWindowTitleWarning 1935, Warning 2061, WarningLabel 2064 and Common_Warning
	            /// 200057. Each is a distinct number, so choosing one of them decides which entry a
	            /// lookup by number finds.
	            /// </summary>
	            MessageBoxTitle_Text_Warning, 
           

	            SubmitButton_Text, 
           

	            GroupMembers_AdminUsersError, 
           

	            GeneralDependencyViewer_DescriptionLablel_Text_Announcements, 
           

	            GeneralDependencyViewer_DescriptionLablel_Text_Incidents, 
           

	            GeneralDependencyViewer_DescriptionLablel_Text_Histories, 
           

	            /// <summary>
	            /// ReportGroupList_* holds 62 to 65 and ReportsList_* holds 66 to 68. The Add, Edit
	            /// and Delete members come in the same order in both groups, so
	            /// ReportsList_EditButton_Text (67) is currently ReportGroupList_EditButton_Text
	            /// (63) plus 4. That offset lasts only while the first group keeps its size, since
	            /// nothing but position sets either value.
	            /// </summary>
	            ReportGroupList_AddButton_Text, 
           

	            ReportGroupList_EditButton_Text, 
           

	            ReportGroupList_DeleteButton_Text, 
           

	            ReportGroupList_ReportGroupListDataGridBase_Columns_HeaderText_GroupMenuame, 
           

	            ReportsList_AddButton_Text, 
           

	            ReportsList_EditButton_Text, 
           

	            ReportsList_DeleteButton_Text, 
           

	            /// <summary>
	            /// SLANotification_* spans 69 to 78. SLANotification_ServiceUserListItem_Text is 74
	            /// and SLAPriorityEscalation_ServiceUserListItem_Text is 115. The names share a
	            /// suffix, but each number depends on where its group sits, so neither can be
	            /// derived from the other.
	            /// </summary>
	            SLANotification_DescriptionLabel_Text, 
           

	            SLANotification_IncidentCreatedLabel_Text, 
           

	            SLANotification_IncidentReassignedLabel_Text, 
           

	            SLANotification_IncidentStateCategoryNotAccountableLabel_Text, 
           

	            SLANotification_IncidentStateCategoryClosedLabel_Text, 
           

	            SLANotification_ServiceUserListItem_Text, 
           

	            SLANotification_CurrentAssigneeListItem_Text, 
           

	            SLANotification_OldAssigneeListItem_Text, 
           

	            SLANotification_NewAssigneeListItem_Text, 
           

	            SLANotification_AllMembersAssignedGroupListItem_Text, 
           

	            SLAOperationTime_HoursLabel_Text, 
           

	            SLAOperationTime_DaysLabel_Text, 
           

	            SLAOperationTime_BeginLabel_Text, 
           

	            SLAOperationTime_EndLabel_Text, 
           

	            SLAOperationTime_SeparatorLabel_Text, 
           

	            /// <summary>
	            /// SLAOperationTime_MondayLabel_Text to SLAOperationTime_SundayLabel_Text take 84
	            /// to 90 in declaration order, Monday first. Adding 0 to 6 to Monday's value gives
	            /// a given day only while these seven stay adjacent and in this order; an insertion
	            /// among them breaks that. Administration_ServiceLevel_Monday to
	            /// Administration_ServiceLevel_Sunday form a second such run, at 100010 to 100016.
	            /// </summary>
	            SLAOperationTime_MondayLabel_Text, 
           

	            SLAOperationTime_TuesdayLabel_Text, 
           

	            SLAOperationTime_WednesdayLabel_Text, 
           

	            SLAOperationTime_ThursdayLabel_Text, 
           

	            SLAOperationTime_FridayLabel_Text, 
           

	            SLAOperationTime_SaturdayLabel_Text, 
           

	            SLAOperationTime_SundayLabel_Text, 
           

	            SLAOperationTime_BlockedButton_Text, 
           

	            SLAOperationTime_RemoveButton_Text, 
           

	            /// <summary>
	            /// SLAOperationTime_BeginMinuteDefault_Text is 93, BeginHourDefault 94,
	            /// EndMinuteDefault 95 and EndHourDefault 96, so minute comes before hour. The
	            /// later InitialFromHourValue to InitialToMinuteValue run, at 1522 to 1525, puts
	            /// hour before minute. The two sets therefore do not line up member for member by
	            /// offset.
	            /// </summary>
	            SLAOperationTime_BeginMinuteDefault_Text, 
           

	            SLAOperationTime_BeginHourDefault_Text, 
           

	            SLAOperationTime_EndMinuteDefault_Text, 
           

	            SLAOperationTime_EndHourDefault_Text, 
           

	            /// <summary>
	            /// Each of the five priority levels takes three consecutive values: label, then
	            /// default hours, then default minutes. Planning holds 97 to 99, Low 100 to 102,
	            /// Medium 103 to 105, High 106 to 108 and Critical 109 to 111. So a level's
	            /// DefaultMinutesLabel is currently its PriorityLabel plus 2, and the next level's
	            /// label is plus 3. Adding a fourth member to one level changes that stride for
	            /// every level after it.
	            /// </summary>
	            SLAPriorityEscalation_PlanningPriorityLabel_Text, 
           

	            SLAPriorityEscalation_PlanningPriorityDefaultHoursLabel_Text, 
           

	            SLAPriorityEscalation_PlanningPriorityDefaultMinutesLabel_Text, 
           

	            SLAPriorityEscalation_LowPriorityLabel_Text, 
           

	            SLAPriorityEscalation_LowPriorityDefaultHoursLabel_Text, 
           

	            SLAPriorityEscalation_LowPriorityDefaultMinutesLabel_Text, 
           

	            SLAPriorityEscalation_MediumPriorityLabel_Text, 
           

	            SLAPriorityEscalation_MediumPriorityDefaultHoursLabel_Text, 
           

	            SLAPriorityEscalation_MediumPriorityDefaultMinutesLabel_Text, 
           

	            SLAPriorityEscalation_HighPriorityLabel_Text, 
           

	            SLAPriorityEscalation_HighPriorityDefaultHoursLabel_Text, 
           

	            SLAPriorityEscalation_HighPriorityDefaultMinutesLabel_Text, 
           

	            SLAPriorityEscalation_CriticalPriorityLabel_Text, 
           

	            SLAPriorityEscalation_CriticalPriorityDefaultHoursLabel_Text, 
           

	            SLAPriorityEscalation_CriticalPriorityDefaultMinutesLabel_Text, 
           

	            /// <summary>
	            /// SLAPriorityEscalation_ListboxLabel_Text is 112, and the group ends with
	            /// SLAPriorityEscalation_AllMembersAssignedGroupListItem_Text at 117.
	            /// TemplatesIncidentGeneral_TemplateNameLabel_Text takes 118 next. A member added
	            /// at the end of this group therefore pushes the template labels, and everything
	            /// after them, up by one.
	            /// </summary>
	            SLAPriorityEscalation_ListboxLabel_Text, 
           

	            SLAPriorityEscalation_TimeLimitLabel_Text, 
           

	            SLAPriorityEscalation_SeparatorLabel_Text, 
           

	            SLAPriorityEscalation_ServiceUserListItem_Text, 
           

	            SLAPriorityEscalation_CurrentAssigneeListItem_Text, 
           

	            SLAPriorityEscalation_AllMembersAssignedGroupListItem_Text, 
           

	            /// <summary>
	            /// The TemplatesIncidentGeneral_* members are split in two. TemplateNameLabel
	            /// through ClosureClassificationLabel hold 118 to 126, while NameLabel,
	            /// DescriptionLabel and ResolutionLabel sit much later at 257 to 259. Collecting
	            /// this group by numeric range needs two ranges, and any addition to the first part
	            /// shifts the second.
	            /// </summary>
	            TemplatesIncidentGeneral_TemplateNameLabel_Text, 
           

	            TemplatesIncidentGeneral_IncidentTitleLabel_Text, 
           

	            TemplatesIncidentGeneral_ServiceUserLabel_Text, 
           

	            TemplatesIncidentGeneral_StatusLabel_Text, 
           

	            TemplatesIncidentGeneral_PriorityLabel_Text, 
           

	            TemplatesIncidentGeneral_SLALabel_Text, 
           

	            TemplatesIncidentGeneral_IncidentCategoryLabel_Text, 
           

	            TemplatesIncidentGeneral_OriginLabel_Text, 
           

	            TemplatesIncidentGeneral_ClosureClassificationLabel_Text, 
           

	            /// <summary>
	            /// UserImportExport_ImportFromActiveDirectoryPopUpIcon_Title is 127 and its _Text
	            /// is 128. For ImportFromFilePopUpIcon the order is reversed: _Text comes first at
	            /// 129 and _Title follows at 130. The step from a Title member to its Text member
	            /// is +1 for the first pair and -1 for the second, so no single offset pairs them.
	            /// </summary>
	            UserImportExport_ImportFromActiveDirectoryPopUpIcon_Title, 
           

	            UserImportExport_ImportFromActiveDirectoryPopUpIcon_Text, 
           

	            UserImportExport_ImportFromFilePopUpIcon_Text, 
           

	            UserImportExport_ImportFromFilePopUpIcon_Title, 
           

	            /// <summary>
	            /// UserImportActiveDirectory_* holds 131 to 134 and UserImportFile_* holds 135 to
	            /// 138. The PathLabel, DestinationGroupLabel and TranslationTableLabel members sit
	            /// exactly four apart across the two groups. The second slot differs, FilterLabel
	            /// (132) in one and PathTextBox (136) in the other.
	            /// </summary>
	            UserImportActiveDirectory_PathLabel_Text, 
           

	            UserImportActiveDirectory_FilterLabel_Text, 
           

	            UserImportActiveDirectory_DestinationGroupLabel_Text, 
           

	            UserImportActiveDirectory_TranslationTableLabel_Text, 
           

	            UserImportFile_PathLabel_Text, 
           

	            UserImportFile_PathTextBox_Text, 
           

	            UserImportFile_DestinationGroupLabel_Text, 
           

	            UserImportFile_TranslationTableLabel_Text, 
           

	            ClosureClassificationGeneral_ClosureClassificationNameLabel_Text, 
           

	            /// <summary>
	            /// IncidentManegmentPanel_TabStrip_Items_Text_* takes 140 to 142 for category,
	            /// origin and closure classification, in that order. The DesktopDataGridBase header
	            /// members that follow list the same three with Active placed among them:
	            /// IncidentCategory 143, Active 144, IncidentOrigin 145,
	            /// IncidentClosureClassification 146. The two runs therefore differ by 3 for the
	            /// first member and by 4 for the other two.
	            /// </summary>
	            IncidentManegmentPanel_TabStrip_Items_Text_IncidentCategory, 
           

	            IncidentManegmentPanel_TabStrip_Items_Text_IncidentOrigin, 
           

	            IncidentManegmentPanel_TabStrip_Items_Text_IncidentClosureClassification, 
           

	            /// <summary>
	            /// The DesktopDataGridBase_Columns_HeaderText_* members are spread through the
	            /// block rather than kept together. They sit at 143 to 146 here, RoleName at 250,
	            /// SLAName to ReportGroupName at 261 to 265, GroupName and Description at 270 and
	            /// 271, ID to Priority at 556 to 560, and ModifiedOn at 641. A new header member
	            /// can go anywhere, but wherever it goes it renumbers everything that follows.
	            /// </summary>
	            DesktopDataGridBase_Columns_HeaderText_IncidentCategory, 
           

	            DesktopDataGridBase_Columns_HeaderText_Active, 
           

	            DesktopDataGridBase_Columns_HeaderText_IncidentOrigin, 
           

	            DesktopDataGridBase_Columns_HeaderText_IncidentClosureClassification, 
           

	            IncidentOriginGeneral_GroupNameLabel_Text, 
           

	            /// <summary>
	            /// ServiceLevelEditPanel_TabStrip_Items_Text_* takes 148 to 150 for OperationTime,
	            /// Notifications and PriorityEscalation. Administration_ServiceLevel_OperationTime,
	            /// _Notifications and _PriorityEscalation are 100005, 100020 and 100033, and
	            /// OPERATION_TIME and PRIORITY_ESCALATION are 1698 and 1721. No fixed offset
	            /// converts one of these sets into another.
	            /// </summary>
	            ServiceLevelEditPanel_TabStrip_Items_Text_OperationTime, 
           

	            ServiceLevelEditPanel_TabStrip_Items_Text_Notifications, 
           

	            ServiceLevelEditPanel_TabStrip_Items_Text_PriorityEscalation, 
           

	            /// <summary>
	            /// The edit-screen trios do not share an order. ServiceLevelEdit_* runs Entity 151,
	            /// New 152, Existing 153. LicensingEdit_* and GroupEdit_* run Entity, Existing, New
	            /// (154 to 156 and 157 to 159). RoleEdit_*, ServiceEdit_* and SLAEdit_* later run
	            /// New, Existing, Entity. Adding a fixed step to an Entity member lands on New for
	            /// some screens and on Existing for others.
	            /// </summary>
	            ServiceLevelEdit_TopMenuRight_ContentText_Entity, 
           

	            ServiceLevelEdit_StatusBar_ContentText_New, 
           

	            ServiceLevelEdit_StatusBar_ContentText_Existing, 
           

	            LicensingEdit_TopMenuRight_ContentText_Entity, 
           

	            LicensingEdit_StatusBar_ContentText_Existing, 
           

	            LicensingEdit_StatusBar_ContentText_New, 
           

	            GroupEdit_TopMenuRight_ContentText_Entity, 
           

	            GroupEdit_StatusBar_ContentText_Existing, 
           

	            GroupEdit_StatusBar_ContentText_New, 
           

	            /// <summary>
	            /// SettingsEdit_TopMenuRight_ContentText_Entity is 160 and
	            /// Settings_StatusBar_ContentText_New is 161. The prefixes differ (SettingsEdit_
	            /// versus Settings_), so a text search for one prefix finds only one of them.
	            /// MessagePopup_TitleLabel_ValidationError takes 162 right after.
	            /// </summary>
	            SettingsEdit_TopMenuRight_ContentText_Entity, 
           

	            Settings_StatusBar_ContentText_New, 
           

	            MessagePopup_TitleLabel_ValidationError, 
           

	            /// <summary>
	            /// BottomBar_Item_Text_* takes 163 to 166 for ServiceDesk, IncidentManagement,
	            /// Reports and Administration. GeneralMenu_Item_Text_ServiceDesk to
	            /// GeneralMenu_Item_Text_Reports take 486 to 489, but with Administration (488)
	            /// before Reports (489). Position within the two runs matches for the first two
	            /// entries only.
	            /// </summary>
	            BottomBar_Item_Text_ServiceDesk, 
           

	            BottomBar_Item_Text_IncidentManagement, 
           

	            BottomBar_Item_Text_Reports, 
           

	            BottomBar_Item_Text_Administration, 
           

	            GroupEditPanel_TabStrip_Items_Text_General, 
           

	            GroupEditPanel_TabStrip_Items_Text_Members, 
           

	            GroupEditPanel_TabStrip_Items_Text_History, 
           

	            /// <summary>
	            /// NoButton_Text is 170 and YesButton_Text is 171, right after
	            /// GroupEditPanel_TabStrip_Items_Text_General, Members and History at 167 to 169.
	            /// No has the smaller number only because it is declared first; nothing else ties
	            /// these two values together.
	            /// </summary>
	            NoButton_Text, 
           

	            YesButton_Text, 
           

	            /// <summary>
	            /// RoleFindWorkOrderTemplates_* spans 172 to 179: Title, Description, FindTitle,
	            /// Find, Go, AvailableTemplates, SelectedTemplates and PageTitle. The
	            /// CommonControls_RoleFindWorkOrderTemplate_* members at 1042 to 1048 use seven of
	            /// these suffixes, in name order with AvailableTemplates first. The two sets line
	            /// up neither by offset nor by position.
	            /// </summary>
	            RoleFindWorkOrderTemplates_TitleLabel_Text, 
           

	            RoleFindWorkOrderTemplates_DescriptionLabel_Text, 
           

	            RoleFindWorkOrderTemplates_FindTitleLabel_Text, 
           

	            RoleFindWorkOrderTemplates_FindLabel_Text, 
           

	            RoleFindWorkOrderTemplates_GoButton_Text, 
           

	            RoleFindWorkOrderTemplates_AvailableTemplatesLabel_Text, 
           

	            RoleFindWorkOrderTemplates_SelectedTemplatesLabel_Text, 
           

	            RoleFindWorkOrderTemplates_PageTitle_InnerText, 
           

	            WorkOrderTemplatesDataGridBase_Columns_HeaderText_TemplateName, 
           

	            RoleTemplatesPopUp_ToolbarButton_Add_Text, 
           

	            RoleTemplatesPopUp_ToolbarButton_Add_ToolTip, 
           

	            /// <summary>
	            /// IncidentCategoryEdit_*, IncidentClosureClassificationEdit_* and
	            /// IncidentOriginEdit_* each have four members in the same order: Entity,
	            /// TitleText, New, Existing. They hold 183 to 186, 187 to 190 and 191 to 194. A
	            /// given suffix therefore sits exactly 4 apart across the three, for example the
	            /// _New members at 185, 189 and 193. Adding a member to any one of them ends that
	            /// spacing.
	            /// </summary>
	            IncidentCategoryEdit_TopMenuRight_ContentText_Entity, 
           

	            IncidentCategoryEdit_StatusBar_TitleText, 
           

	            IncidentCategoryEdit_StatusBar_ContentText_New, 
           

	            IncidentCategoryEdit_StatusBar_ContentText_Existing, 
           

	            IncidentClosureClassificationEdit_TopMenuRight_ContentText_Entity, 
           

	            IncidentClosureClassificationEdit_StatusBar_TitleText, 
           

	            IncidentClosureClassificationEdit_StatusBar_ContentText_New, 
           

	            IncidentClosureClassificationEdit_StatusBar_ContentText_Existing, 
           

	            IncidentOriginEdit_TopMenuRight_ContentText_Entity, 
           

	            IncidentOriginEdit_StatusBar_TitleText, 
           

	            IncidentOriginEdit_StatusBar_ContentText_New, 
           

	            IncidentOriginEdit_StatusBar_ContentText_Existing, 
           

	            /// <summary>
	            /// UserImportActiveDirectoryPopUp_* takes 195 to 198 and
	            /// UserImportFilePopUp_TabStrip_Items_Text_File takes 199. ReportEdit_* follows at
	            /// 200 to 202 in the Entity, Existing, New order. Each value here depends on the
	            /// full count of the more than 190 members declared before it.
	            /// </summary>
	            UserImportActiveDirectoryPopUp_TopMenuRight_ContentText_Entity, 
           

	            UserImportActiveDirectoryPopUp_StatusBar_TitleText, 
           

	            UserImportActiveDirectoryPopUp_StatusBar_ContentText_New, 
           

	            UserImportActiveDirectoryPopUp_TabStrip_Items_Text_ActiveDirectory, 
           

	            UserImportFilePopUp_TabStrip_Items_Text_File, 
           

	            ReportEdit_TopMenuRight_ContentText_Entity, 
           

	            ReportEdit_StatusBar_ContentText_Existing, 
           

	            ReportEdit_StatusBar_ContentText_New, 
           

	            /// <summary>
	            /// UserGeneral_* runs from FirstNameLabel at 203 to PasswordLabel at 224,
	            /// twenty-two members not in name order. The UsersAndRoles_*_Label members at 2030
	            /// to 2052 use similar field words in name order, and the Administration_User_*
	            /// block from 40000 is a third set. The same field word thus appears under three
	            /// unrelated numbers.
	            /// </summary>
	            UserGeneral_FirstNameLabel_Text, 
           

	            UserGeneral_LastNameLabel_Text, 
           

	            UserGeneral_AddressLabel_Text, 
           

	            UserGeneral_StateLabel_Text, 
           

	            UserGeneral_UserDescriptionLabel_Text, 
           

	            UserGeneral_TitleLabel_Text, 
           

	            UserGeneral_EmailLabel_Text, 
           

	            UserGeneral_TelephonesLabel_Text, 
           

	            UserGeneral_HomePhoneLabel_Text, 
           

	            UserGeneral_CompanyLabel_Text, 
           

	            UserGeneral_WebPageLabel_Text, 
           

	            UserGeneral_MainPhoneLabel_Text, 
           

	            UserGeneral_MobilePhoneLabel_Text, 
           

	            UserGeneral_PagerLabel_Text, 
           

	            UserGeneral_ZIPLabel_Text, 
           

	            UserGeneral_FaxLabel_Text, 
           

	            UserGeneral_CountryLabel_Text, 
           

	            UserGeneral_StreetLabel_Text, 
           

	            UserGeneral_CityLabel_Text, 
           

	            UserGeneral_UserNameLabel_Text, 
           

	            UserGeneral_ChangePassword_Text, 
           

	            UserGeneral_PasswordLabel_Text, 
           

	            /// <summary>
	            /// ChangePasswordPopup_* takes 225 to 229. Its PasswordLabel is 227, while
	            /// UserGeneral_PasswordLabel_Text is 224, PasswordLabel 1733 and
	            /// Administration_User_Password 40008. A member can be reached only by its exact
	            /// name; no other member with a similar name gives its number.
	            /// </summary>
	            ChangePasswordPopup_TitleLabel_Text, 
           

	            ChangePasswordPopup_RepeatPasswordTextBox_Text, 
           

	            ChangePasswordPopup_PasswordLabel_Text, 
           

	            ChangePasswordPopup_DescriptionLabel_Text, 
           

	            ChangePasswordPopup_PageTitle_InnerText_ChangePassword, 
           

	            /// <summary>
	            /// AboutPopup_* holds 230 to 232 and AboutPopupGalreTo_* holds 233 and 234. They
	            /// are followed by ChooseDatePopup_* at 235 and 236 and
	            /// ConfirmationPopup_PageTitle_InnerText_Confirmation at 237. AboutPopupGalreTo is
	            /// taken as an ordinary name; its values come from position like every other member
	            /// here.
	            /// </summary>
	            AboutPopup_PageTitle_InnerText_Text_About, 
           

	            AboutPopup_TitleLabel_Text, 
           

	            AboutPopup_DescriptionLabel_Text, 
           

	            AboutPopupGalreTo_TitleLabel_Text, 
           

	            AboutPopupGalreTo_DescriptionLabel_Text, 
           

	            ChooseDatePopup_PageTitle_InnerText, 
           

	            ChooseDatePopup_PageTitleLabel_Text, 
           

	            ConfirmationPopup_PageTitle_InnerText_Confirmation, 
           

	            /// <summary>
	            /// ForgotYourPasswordPopup_PageTitle is 238 and the group runs to 242. Members with
	            /// related names appear elsewhere under other numbers: ForgottenPassword_Csharp
	            /// 1295, LOGIN_FORGOT_YOUR_PASSWORD 1587, StForgotYourPassword 1926 and
	            /// LoginPage_ForgotYourPassword 190003.
	            /// </summary>
	            ForgotYourPasswordPopup_PageTitle, 
           

	            ForgotYourPasswordPopup_PageTitle_InnerText_Confirmation, 
           

	            ForgotYourPasswordPopup_Text_Description, 
           

	            ForgotYourPasswordPopup_Text_Email, 
           

	            ForgotYourPasswordPopup_Text_NewPassword, 
           

	            FindSingleEntityPopup_PageTitle_InnerText, 
           

	            SelectSingleEntityPopup_PageTitle_InnerText, 
           

	            /// <summary>
	            /// ReportGeneral_* spans 245 to 249, and its ImportReportDefinitionButton Text and
	            /// ToolTip are 248 and 249. The separate ImportReportDefinitionButton and
	            /// ImportReportDefinitionButton_ToolTip members are 1429 and 1430. The bare name
	            /// and the ReportGeneral_ name are therefore two different values.
	            /// </summary>
	            ReportGeneral_ReportNameLabel_Text, 
           

	            ReportGeneral_ReportPathLabel_Text, 
           

	            ReportGeneral_ReportGroupLabel_Text, 
           

	            ReportGeneral_ImportReportDefinitionButton_Text, 
           

	            ReportGeneral_ImportReportDefinitionButton_ToolTip, 
           

	            DesktopDataGridBase_Columns_HeaderText_RoleName, 
           

	            /// <summary>
	            /// RoleItems_ItemsDataGridBase_Columns_HeaderText_* lists ItemName at 251, then
	            /// Create, Read, Update, Delete and Maintain at 252 to 256. The lower-case
	            /// role_items_*_column_header members near the end of the block follow name order
	            /// instead: create 2113, delete 2114, name 2115, read 2116, update 2117. Mapping
	            /// between the two sets has to go name by name.
	            /// </summary>
	            RoleItems_ItemsDataGridBase_Columns_HeaderText_ItemName, 
           

	            RoleItems_ItemsDataGridBase_Columns_HeaderText_Create, 
           

	            RoleItems_ItemsDataGridBase_Columns_HeaderText_Read, 
           

	            RoleItems_ItemsDataGridBase_Columns_HeaderText_Update, 
           

	            RoleItems_ItemsDataGridBase_Columns_HeaderText_Delete, 
           

	            RoleItems_ItemsDataGridBase_Columns_HeaderText_Maintain, 
           

	            TemplatesIncidentGeneral_NameLabel_Text, 
           

	            TemplatesIncidentGeneral_DescriptionLabel_Text, 
           

	            TemplatesIncidentGeneral_ResolutionLabel_Text, 
           

	            TemplatesIncidentCategoryGeneral_NameLabel_Text, 
           

	            /// <summary>
	            /// DesktopDataGridBase_Columns_HeaderText_SLAName to ReportGroupName hold 261 to
	            /// 265, and TemplatesPanel_TabStrip_Items_Text_* follows at 266 to 269. The header
	            /// members GroupName and Description come after the tab members, at 270 and 271.
	            /// The header members on either side of the tab group are therefore not
	            /// consecutive.
	            /// </summary>
	            DesktopDataGridBase_Columns_HeaderText_SLAName, 
           

	            DesktopDataGridBase_Columns_HeaderText_TemplateCategoryName, 
           

	            DesktopDataGridBase_Columns_HeaderText_TemplatesIncidentName, 
           

	            DesktopDataGridBase_Columns_HeaderText_ReportName, 
           

	            DesktopDataGridBase_Columns_HeaderText_ReportGroupName, 
           

	            TemplatesPanel_TabStrip_Items_Text_TemplateCategory, 
           

	            TemplatesPanel_TabStrip_Items_Text_IncidentTemplates, 
           

	            TemplatesPanel_TabStrip_Items_Text_UserTemplates, 
           

	            TemplatesPanel_TabStrip_Items_Text_WorkOrderTemplates, 
           

	            DesktopDataGridBase_Columns_HeaderText_GroupName, 
           

	            DesktopDataGridBase_Columns_HeaderText_Description, 
           

	            /// <summary>
	            /// UserFindGroups_* spans 272 to 279 and UserFindRoles_* spans 280 to 287, both
	            /// with eight members in parallel positions: title, available list, selected list,
	            /// grid column, description, find title, find label and page title. Each
	            /// UserFindRoles_ member is currently the UserFindGroups_ member in the same
	            /// position plus 8, as long as neither group changes size.
	            /// </summary>
	            UserFindGroups_TitleLabel_Text, 
           

	            UserFindGroups_AvailablUsersLabel_Text, 
           

	            UserFindGroups_SelectedUsersLabel_Text, 
           

	            UserFindGroups_MembersDataGridBase_Columns_HeaderText_GroupName, 
           

	            UserFindGroups_DescriptionLabel_Text, 
           

	            UserFindGroups_FindTitleLabel_Text, 
           

	            UserFindGroups_FindLabel_Text, 
           

	            UserFindGroups_PageTitle_InnerText, 
           

	            UserFindRoles_TitleLabel_Text, 
           

	            UserFindRoles_AvailableRolesLabel_Text, 
           

	            UserFindRoles_SelectedRolesLabel_Text, 
           

	            UserFindRoles_DataGridBase_Columns_HeaderText_RoleName, 
           

	            UserFindRoles_DescriptionLabel_Text, 
           

	            UserFindRoles_FindTitleLabel_Text, 
           

	            UserFindRoles_FindLabel_Text, 
           

	            UserFindRoles_PageTitle_InnerText, 
           

	            FindCompanyPopup_TitleLabel_Text, 
           

	            FindCompanyPopup_DescriptionLabel_Text, 
           

	            FindCompanyPopup_AvailableItemsDataGrid_Columns_HeaderText_CompanyName, 
           

	            /// <summary>
	            /// GoButton_Text is 291, OkButton_Text 292 and CancelButton_Text 293. Many later
	            /// members carry the same button words under their own numbers, for example
	            /// CancelButton 1008, GLOBAL_BUTTON_OK 1312, GoButton 1360, OkButton 1700 and
	            /// Common_OK 200035. Swapping one for another changes which entry is looked up,
	            /// whatever text each maps to.
	            /// </summary>
	            GoButton_Text, 
           

	            OkButton_Text, 
           

	            CancelButton_Text, 
           

	            /// <summary>
	            /// GroupFindMembers_* holds 294 to 303 and RoleFindMembers_* holds 304 to 313. Both
	            /// list the same ten suffixes in the same order, from TitleLabel through the
	            /// FirstName and LastName columns to PageTitle_InnerText. Each RoleFindMembers_
	            /// member is therefore its GroupFindMembers_ twin plus 10, but only while neither
	            /// group gains or loses a member.
	            /// </summary>
	            GroupFindMembers_TitleLabel_Text, 
           

	            GroupFindMembers_DescriptionLabel_Text, 
           

	            GroupFindMembers_FindTitleLabel_Text, 
           

	            GroupFindMembers_FindLabel_Text, 
           

	            GroupFindMembers_GroupFilterLabel_Text, 
           

	            GroupFindMembers_AvailablUsersLabel_Text, 
           

	            GroupFindMembers_SelectedUsersLabel_Text, 
           

	            GroupFindMembers_MembersDataGridBase_Columns_HeaderText_FirstName, 
           

	            GroupFindMembers_MembersDataGridBase_Columns_HeaderText_LastName, 
           

	            GroupFindMembers_PageTitle_InnerText, 
           

	            RoleFindMembers_TitleLabel_Text, 
           

	            RoleFindMembers_DescriptionLabel_Text, 
           

	            RoleFindMembers_FindTitleLabel_Text, 
           

	            RoleFindMembers_FindLabel_Text, 
           

	            RoleFindMembers_GroupFilterLabel_Text, 
           

	            RoleFindMembers_AvailablUsersLabel_Text, 
           

	            RoleFindMembers_SelectedUsersLabel_Text, 
           

	            RoleFindMembers_MembersDataGridBase_Columns_HeaderText_FirstName, 
           

	            RoleFindMembers_MembersDataGridBase_Columns_HeaderText_LastName, 
           

	            RoleFindMembers_PageTitle_InnerText, 
           

	            /// <summary>
	            /// RoleFindIncidentTemplates_* spans 314 to 321. Its first four positions match
	            /// RoleFindWorkOrderTemplates_* (172 to 179), 142 apart. After Find it lists the
	            /// available and selected labels and a grid column, where the other group has a Go
	            /// button first. Same-suffix pairs are thus 142 apart for Title and PageTitle but
	            /// 141 apart for the Available and Selected labels.
	            /// </summary>
	            RoleFindIncidentTemplates_TitleLabel_Text, 
           

	            RoleFindIncidentTemplates_DescriptionLabel_Text, 
           

	            RoleFindIncidentTemplates_FindTitleLabel_Text, 
           

	            RoleFindIncidentTemplates_FindLabel_Text, 
           

	            RoleFindIncidentTemplates_AvailableTemplatesLabel_Text, 
           

	            RoleFindIncidentTemplates_SelectedTemplatesLabel_Text, 
           

	            RoleFindIncidentTemplates_DataGridBase_Columns_HeaderText_TemplateName, 
           

	            RoleFindIncidentTemplates_PageTitle_InnerText, 
           

	            /// <summary>
	            /// GroupGeneral_GroupNameLabel_Text and GroupDescriptionLabel_Text are 322 and 323,
	            /// and RoleGeneral_RoleNameLabel_Text is 324. WorkOrderTemplateGeneral_* follows at
	            /// 325 to 330, and MessagePopup_PageTitle_InnerText at 331.
	            /// </summary>
	            GroupGeneral_GroupNameLabel_Text, 
           

	            GroupGeneral_GroupDescriptionLabel_Text, 
           

	            RoleGeneral_RoleNameLabel_Text, 
           

	            WorkOrderTemplateGeneral_TemplateTitleLabel_Text, 
           

	            WorkOrderTemplateGeneral_TitleLabel_Text, 
           

	            WorkOrderTemplateGeneral_StatusLabel_Text, 
           

	            WorkOrderTemplateGeneral_PriorityLabel_Text, 
           

	            WorkOrderTemplateGeneral_ResolutionLabel_Text, 
           

	            WorkOrderTemplateGeneral_AssignmentSectionLabel_Text, 
           

	            MessagePopup_PageTitle_InnerText, 
           

	            /// <summary>
	            /// RoleEdit_*, ServiceEdit_* and SLAEdit_* each run New, Existing, Entity, at 332
	            /// to 334, 335 to 337 and 338 to 340. Among these three, a suffix sits 3 apart from
	            /// group to group. The Entity-first trios elsewhere do not fit that spacing.
	            /// </summary>
	            RoleEdit_StatusBar_ContentText_New, 
           

	            RoleEdit_StatusBar_ContentText_Existing, 
           

	            RoleEdit_TopMenuRight_ContentText_Entity, 
           

	            ServiceEdit_StatusBar_ContentText_New, 
           

	            ServiceEdit_StatusBar_ContentText_Existing, 
           

	            ServiceEdit_TopMenuRight_ContentText_Entity, 
           

	            SLAEdit_StatusBar_ContentText_New, 
           

	            SLAEdit_StatusBar_ContentText_Existing, 
           

	            SLAEdit_TopMenuRight_ContentText_Entity, 
           

	            GroupMembers_MembersDataGridBase_Columns_HeaderText_FirstName, 
           

	            GroupMembers_MembersDataGridBase_Columns_HeaderText_LastName, 
           

	            /// <summary>
	            /// UserEdit_*, BusinessUnitEdit_* and TemplateCategoryEdit_* each run Entity,
	            /// Existing, New, at 343 to 345, 346 to 348 and 349 to 351.
	            /// GroupMembers_MembersDataGridBase_* sits just before them at 341 and 342, and
	            /// UserGroups_GroupsDataGridBase_* just after at 352 and 353.
	            /// </summary>
	            UserEdit_TopMenuRight_ContentText_Entity, 
           

	            UserEdit_StatusBar_ContentText_Existing, 
           

	            UserEdit_StatusBar_ContentText_New, 
           

	            BusinessUnitEdit_TopMenuRight_ContentText_Entity, 
           

	            BusinessUnitEdit_StatusBar_ContentText_Existing, 
           

	            BusinessUnitEdit_StatusBar_ContentText_New, 
           

	            TemplateCategoryEdit_TopMenuRight_ContentText_Entity, 
           

	            TemplateCategoryEdit_StatusBar_ContentText_Existing, 
           

	            TemplateCategoryEdit_StatusBar_ContentText_New, 
           

	            UserGroups_GroupsDataGridBase_Columns_HeaderText_GroupName, 
           

	            UserGroups_GroupsDataGridBase_Columns_HeaderText_Dispatcher, 
           

	            /// <summary>
	            /// Users_DesktopDataGridBase_Columns_HeaderText_* takes Email 354, LastName 355,
	            /// FirstName 356 and UserName 357, so these columns are not in name order. Members
	            /// whose names end in digits, such as Email_354 and FirstName_356, get their values
	            /// from position in the later part of the block, 1211 and 1290, not from those
	            /// digits.
	            /// </summary>
	            Users_DesktopDataGridBase_Columns_HeaderText_Email, 
           

	            Users_DesktopDataGridBase_Columns_HeaderText_LastName, 
           

	            Users_DesktopDataGridBase_Columns_HeaderText_FirstName, 
           

	            Users_DesktopDataGridBase_Columns_HeaderText_UserName, 
           

	            /// <summary>
	            /// UsersPanel_TabStrip_Items_Text_UserImport is 358, and the filter names follow:
	            /// AllUsers 359, ActiveUser 360, InactiveUser 361 and SearchResults 362.
	            /// Users_FilterName_SerachResults at 638 is a separate member with its own value.
	            /// Spelling differences are part of the names, and code must match them exactly.
	            /// </summary>
	            UsersPanel_TabStrip_Items_Text_UserImport, 
           

	            UsersPanel_AllUsersFilterName, 
           

	            UsersPanel_ActiveUserFilterName, 
           

	            UsersPanel_InactiveUserFilterName, 
           

	            UsersPanel_SearchResultsFilterName, 
           

	            /// <summary>
	            /// GeneralGridToolbar_ToolbarButton_New is 363 and, unlike its neighbours, has no
	            /// _Text suffix. Delete_Text sits at 364 between New and New_ToolTip (365), with
	            /// Delete_ToolTip at 366. From Print onward each button has _Text then _ToolTip:
	            /// Print 367 and 368, Export 369 and 370, Refresh 371 and 372, Remove 373 and 374.
	            /// </summary>
	            GeneralGridToolbar_ToolbarButton_New, 
           

	            GeneralGridToolbar_ToolbarButton_Delete_Text, 
           

	            GeneralGridToolbar_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_ToolbarButton_Print_Text, 
           

	            GeneralGridToolbar_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_ToolbarButton_Export_Text, 
           

	            GeneralGridToolbar_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_ToolbarButton_Refresh_Text, 
           

	            GeneralGridToolbar_ToolbarButton_Refresh_ToolTip, 
           

	            GeneralGridToolbar_ToolbarButton_Remove_Text, 
           

	            GeneralGridToolbar_ToolbarButton_Remove_ToolTip, 
           

	            /// <summary>
	            /// Most per-screen toolbar groups take five values: New_Text, New_ToolTip, then the
	            /// Delete, Print and Export tooltips. TemplateCategory holds 375 to 379,
	            /// TemplatesIncident 390 to 394, IncidentClosureClassification 399 to 403,
	            /// IncidentOrigin 404 to 408, IncidentCategory 411 to 415 and GroupDesktop 416 to
	            /// 420. The gaps between groups vary because other members are interleaved.
	            /// </summary>
	            GeneralGridToolbar_TemplateCategory_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_TemplateCategory_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_TemplateCategory_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_TemplateCategory_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_TemplateCategory_ToolbarButton_Export_ToolTip, 
           

	            /// <summary>
	            /// GroupMembersPopUp, UserGroupsPopUp, UserRolesPopUp, RoleMembersPopUp and
	            /// RoleTemplatesPopUp each add one _Add_Text and one _Add_ToolTip, at 380 to 389.
	            /// Every Text member here is even and its ToolTip is that value plus one. The
	            /// pattern holds only while this run keeps exactly two members per pop-up and an
	            /// even start.
	            /// </summary>
	            GeneralGridToolbar_GroupMembersPopUp_ToolbarButton_Add_Text, 
           

	            GeneralGridToolbar_GroupMembersPopUp_ToolbarButton_Add_ToolTip, 
           

	            GeneralGridToolbar_UserGroupsPopUp_ToolbarButton_Add_Text, 
           

	            GeneralGridToolbar_UserGroupsPopUp_ToolbarButton_Add_ToolTip, 
           

	            GeneralGridToolbar_UserRolesPopUp_ToolbarButton_Add_Text, 
           

	            GeneralGridToolbar_UserRolesPopUp_ToolbarButton_Add_ToolTip, 
           

	            GeneralGridToolbar_RoleMembersPopUp_ToolbarButton_Add_Text, 
           

	            GeneralGridToolbar_RoleMembersPopUp_ToolbarButton_Add_ToolTip, 
           

	            GeneralGridToolbar_RoleTemplatesPopUp_ToolbarButton_Add_Text, 
           

	            GeneralGridToolbar_RoleTemplatesPopUp_ToolbarButton_Add_ToolTip, 
           

	            GeneralGridToolbar_TemplatesIncident_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_TemplatesIncident_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_TemplatesIncident_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_TemplatesIncident_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_TemplatesIncident_ToolbarButton_Export_ToolTip, 
           

	            /// <summary>
	            /// GeneralGridToolbar_WorkOrder_* holds 395 to 397 and carries a FindLabel and a
	            /// filter name rather than tooltips.
	            /// GeneralGridToolbar_WorkOrderTemplate_ToolbarButton_New_Text stands alone at 398.
	            /// Neither follows the five-member shape of the surrounding toolbar groups, so
	            /// counting groups does not give their values.
	            /// </summary>
	            GeneralGridToolbar_WorkOrder_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_WorkOrder_FindLabel_Text, 
           

	            GeneralGridToolbar_WorkOrder_AllWorkOrdersFilterName_Text, 
           

	            GeneralGridToolbar_WorkOrderTemplate_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncidentClosureClassification_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncidentClosureClassification_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_IncidentClosureClassification_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_IncidentClosureClassification_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_IncidentClosureClassification_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_IncidentOrigin_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncidentOrigin_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_IncidentOrigin_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_IncidentOrigin_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_IncidentOrigin_ToolbarButton_Export_ToolTip, 
           

	            /// <summary>
	            /// GeneralGridToolbar_IncidentHistory_* has only the Print and Export tooltips, at
	            /// 409 and 410. It sits between the IncidentOrigin group, which ends at 408, and
	            /// the IncidentCategory group, which starts at 411.
	            /// </summary>
	            GeneralGridToolbar_IncidentHistory_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_IncidentHistory_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_IncidentCategory_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncidentCategory_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_IncidentCategory_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_IncidentCategory_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_IncidentCategory_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_GroupDesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_GroupDesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_GroupDesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_GroupDesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_GroupDesktop_ToolbarButton_Export_ToolTip, 
           

	            /// <summary>
	            /// GeneralGridToolbar_UserDesktop_* has six members, 421 to 426, because it adds a
	            /// Remove_ToolTip at 424 between Delete and Print. The Print and Export tooltips of
	            /// this group are therefore one further from New_Text than in the five-member
	            /// groups. GeneralGridToolbar_IncindetWorkOrdersPopUp_* follows at 427 and 428.
	            /// </summary>
	            GeneralGridToolbar_UserDesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_UserDesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_UserDesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_UserDesktop_ToolbarButton_Remove_ToolTip, 
           

	            GeneralGridToolbar_UserDesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_UserDesktop_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_IncindetWorkOrdersPopUp_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncindetWorkOrdersPopUp_ToolbarButton_New_ToolTip, 
           

	            /// <summary>
	            /// SLAGeneral_NameLabel_Text (429) and SLAPanel_TabStrip_Items_Text (430) are not
	            /// toolbar members, yet they sit among the toolbar groups: after
	            /// IncindetWorkOrdersPopUp at 427 and 428 and before RoleDesktop at 431 to 435.
	            /// SLADesktop follows at 436 to 440, ReportDesktop at 441 to 445 and
	            /// IncidentDesktop at 446 to 450, each with the five-member shape.
	            /// </summary>
	            SLAGeneral_NameLabel_Text, 
           

	            SLAPanel_TabStrip_Items_Text, 
           

	            GeneralGridToolbar_RoleDesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_RoleDesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_RoleDesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_RoleDesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_RoleDesktop_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_SLADesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_SLADesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_SLADesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_SLADesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_SLADesktop_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_ReportDesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_ReportDesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_ReportDesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_ReportDesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_ReportDesktop_ToolbarButton_Export_ToolTip, 
           

	            GeneralGridToolbar_IncidentDesktop_ToolbarButton_New_Text, 
           

	            GeneralGridToolbar_IncidentDesktop_ToolbarButton_New_ToolTip, 
           

	            GeneralGridToolbar_IncidentDesktop_ToolbarButton_Delete_ToolTip, 
           

	            GeneralGridToolbar_IncidentDesktop_ToolbarButton_Print_ToolTip, 
           

	            GeneralGridToolbar_IncidentDesktop_ToolbarButton_Export_ToolTip, 
           

	            /// <summary>
	            /// GeneralMenu_Item_Text_* runs from File at 451 to AdvancedIncidentSearch at 508,
	            /// fifty-eight members in one stretch and not in name order. For instance, Save is
	            /// 465, SaveAndClose 466 and Close 467. A new entry placed among them renumbers
	            /// everything from that point to the end of the block.
	            /// </summary>
	            GeneralMenu_Item_Text_File, 
           

	            GeneralMenu_Item_Text_New, 
           

	            GeneralMenu_Item_Text_Group, 
           

	            GeneralMenu_Item_Text_User, 
           

	            GeneralMenu_Item_Text_WorkOrder, 
           

	            GeneralMenu_Item_Text_Role, 
           

	            GeneralMenu_Item_Text_SLA, 
           

	            GeneralMenu_Item_Text_Service, 
           

	            GeneralMenu_Item_Text_ServiceLevel, 
           

	            GeneralMenu_Item_Text_BusinessUnit, 
           

	            GeneralMenu_Item_Text_KnowledgeBaseArticle, 
           

	            GeneralMenu_Item_Text_KnowledgeBaseFolder, 
           

	            GeneralMenu_Item_Text_IncidentTemplate, 
           

	            GeneralMenu_Item_Text_WorkOrderTemplate, 
           

	            GeneralMenu_Item_Text_Save, 
           

	            GeneralMenu_Item_Text_SaveAndClose, 
           

	            GeneralMenu_Item_Text_Close, 
           

	            GeneralMenu_Item_Text_Actions, 
           

	            GeneralMenu_Item_Text_Delete, 
           

	            GeneralMenu_Item_Text_ForceScheduler, 
           

	            GeneralMenu_Item_Text_CopyGroupMembers, 
           

	            GeneralMenu_Item_Text_CopyGroupSettings, 
           

	            GeneralMenu_Item_Text_Import, 
           

	            GeneralMenu_Item_Text_CopySettings, 
           

	            /// <summary>
	            /// GeneralMenu_Item_Text_None is 475, while GeneralTreeView_Node_Text_None is 662.
	            /// The same final word under two prefixes gives two unrelated values, and a lookup
	            /// by one never returns the other.
	            /// </summary>
	            GeneralMenu_Item_Text_None, 
           

	            GeneralMenu_Item_Text_Help, 
           

	            GeneralMenu_Item_Text_Contents, 
           

	            GeneralMenu_Item_Text_UsersGuide, 
           

	            GeneralMenu_Item_Text_About, 
           

	            GeneralMenu_Item_Text_Incident, 
           

	            GeneralMenu_Item_Text_AdminItems, 
           

	            GeneralMenu_Item_Text_IncidentCategory, 
           

	            GeneralMenu_Item_Text_IncidentOrigin, 
           

	            GeneralMenu_Item_Text_ClosureClassification, 
           

	            GeneralMenu_Item_Text_Goto, 
           

	            GeneralMenu_Item_Text_ServiceDesk, 
           

	            GeneralMenu_Item_Text_IncidentManagement, 
           

	            GeneralMenu_Item_Text_Administration, 
           

	            GeneralMenu_Item_Text_Reports, 
           

	            /// <summary>
	            /// GeneralMenu_Item_Text_Assigned, InProgress, Pending, Resolved and Closed take
	            /// 490 to 494. Other status runs use other words and counts:
	            /// IncidentsByStatusTreeView_TreeNodeNew to TreeNodeClosed at 520 to 525,
	            /// GeneralTreeView_Node_Text_Registered to Closed at 651 to 656, and
	            /// HelpDesk_Incident_Status_* from 140050. None of these runs is an offset of
	            /// another.
	            /// </summary>
	            GeneralMenu_Item_Text_Assigned, 
           

	            GeneralMenu_Item_Text_InProgress, 
           

	            GeneralMenu_Item_Text_Pending, 
           

	            GeneralMenu_Item_Text_Resolved, 
           

	            GeneralMenu_Item_Text_Closed, 
           

	            GeneralMenu_Item_Text_General, 
           

	            GeneralMenu_Item_Text_UserImport, 
           

	            GeneralMenu_Item_Text_Agent, 
           

	            GeneralMenu_Item_Text_Tools, 
           

	            GeneralMenu_Item_Text_Search, 
           

	            GeneralMenu_Item_Text_HelpThisPage, 
           

	            GeneralMenu_Item_Text_Print, 
           

	            GeneralMenu_Item_Text_Home, 
           

	            GeneralMenu_Item_Text_Report, 
           

	            GeneralMenu_Item_Text_CreateWorkOrder, 
           

	            GeneralMenu_Item_Text_RegisterUser, 
           

	            GeneralMenu_Item_Text_OpenIncidentForThisUser, 
           

	            GeneralMenu_Item_Text_LogOut, 
           

	            GeneralMenu_Item_Text_AdvancedIncidentSearch, 
           

	            /// <summary>
	            /// GeneralToolbar_*Button_Text and _Tooltip alternate from 509 to 518. Save,
	            /// SaveClose, Import, Print and Close each take an odd Text value, followed by an
	            /// even Tooltip value. The suffix here is _Tooltip with a lower-case t, while the
	            /// GeneralGridToolbar_ members use _ToolTip, so each name must be written exactly
	            /// as declared.
	            /// </summary>
	            GeneralToolbar_SaveButton_Text, 
           

	            GeneralToolbar_SaveButton_Tooltip, 
           

	            GeneralToolbar_SaveCloseButton_Text, 
           

	            GeneralToolbar_SaveCloseButton_Tooltip, 
           

	            GeneralToolbar_ImportButton_Text, 
           

	            GeneralToolbar_ImportButton_Tooltip, 
           

	            GeneralToolbar_PrintButton_Text, 
           

	            GeneralToolbar_PrintButton_Tooltip, 
           

	            GeneralToolbar_CloseButton_Text, 
           

	            GeneralToolbar_CloseButton_Tooltip, 
           

	            /// <summary>
	            /// IncidentsByStatusTreeView_RootTreeNode_Text is 519, and its nodes follow at 520
	            /// to 525: New, Accepted, InProgress, OnHold, Resolved and Closed.
	            /// SelectRolesTreeView_RootTreeNode_Text likewise sits at 526, directly before its
	            /// nodes at 527 to 536.
	            /// </summary>
	            IncidentsByStatusTreeView_RootTreeNode_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeNew_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeAccepted_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeInProgress_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeOnHold_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeResolved_Text, 
           

	            IncidentsByStatusTreeView_TreeNodeClosed_Text, 
           

	            SelectRolesTreeView_RootTreeNode_Text, 
           

	            SelectRolesTreeView_TreeNodeHome_Text, 
           

	            SelectRolesTreeView_TreeNodeNews_Text, 
           

	            SelectRolesTreeView_TreeNodeAllNews_Text, 
           

	            SelectRolesTreeView_TreeNodeGroupNews_Text, 
           

	            SelectRolesTreeView_TreeNodeIncidents_Text, 
           

	            SelectRolesTreeView_TreeNodeNew_Text, 
           

	            SelectRolesTreeView_TreeNodeWaitingResponse_Text, 
           

	            SelectRolesTreeView_TreeNodeCritical_Text, 
           

	            SelectRolesTreeView_TreeNodePersonal_Text, 
           

	            SelectRolesTreeView_TreeNodeMonitored_Text, 
           

	            /// <summary>
	            /// Upload_BrowseButton_Tooltip is 537 and EditPopup_StatusBar_TitleText is 538, two
	            /// single members between the tree-view groups and the edit-screen groups. Like
	            /// every member of this block, their numbers depend on the total count of
	            /// everything declared before them.
	            /// </summary>
	            Upload_BrowseButton_Tooltip, 
           

	            EditPopup_StatusBar_TitleText, 
           

	            /// <summary>
	            /// TemplatesIncidentEdit_* has four members, 539 to 542, including a
	            /// StatusBar_TitleText. WorkOrderTemplateEdit_* (543 to 545) and WorkOrderEdit_*
	            /// (546 to 548) have three each, both in the order Entity, Existing, New.
	            /// </summary>
	            TemplatesIncidentEdit_TopMenuRight_ContentText_Entity, 
           

	            TemplatesIncidentEdit_StatusBar_TitleText, 
           

	            TemplatesIncidentEdit_StatusBar_ContentText_Existing, 
           

	            TemplatesIncidentEdit_StatusBar_ContentText_New, 
           

	            WorkOrderTemplateEdit_TopMenuRight_ContentText_Entity, 
           

	            WorkOrderTemplateEdit_StatusBar_ContentText_Existing, 
           

	            WorkOrderTemplateEdit_StatusBar_ContentText_New, 
           

	            WorkOrderEdit_TopMenuRight_ContentText_Entity, 
           

	            WorkOrderEdit_StatusBar_ContentText_Existing, 
           

	            WorkOrderEdit_StatusBar_ContentText_New, 
           

	            /// <summary>
	            /// KnowledgeBaseDesktop_LeftMenuTabs_* takes 549 to 555. KnowledgeBaseDesktop on
	            /// its own is 10003, in the block that starts at 10000, so the longer names are not
	            /// offsets from it.
	            /// </summary>
	            KnowledgeBaseDesktop_LeftMenuTabs_Text_Browse, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_Text_Search, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_Text_Editing, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_Text_SearchAllText, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_Text_SearchFor, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_Button_Search, 
           

	            KnowledgeBaseDesktop_LeftMenuTabs_DropDownBox_AllArticles, 
           

	            DesktopDataGridBase_Columns_HeaderText_ID, 
           

	            DesktopDataGridBase_Columns_HeaderText_Title, 
           

	            DesktopDataGridBase_Columns_HeaderText_ServiceUser, 
           

	            DesktopDataGridBase_Columns_HeaderText_Status, 
           

	            DesktopDataGridBase_Columns_HeaderText_Priority, 
           

	            /// <summary>
	            /// TabStrip_Items_Text_IncidentsHome to TabStrip_Items_Text_WorkOrders hold 561 to
	            /// 570. The By* tabs here run Status, SLA, Category, Priority, Origin, Closure,
	            /// Group. HelpDesk_Incident_IncindetsBy* in the 140000 block run Status, Category,
	            /// Priority, Group, Origin, ClosureClassification, Service at 140017 to 140023.
	            /// Positions within the two runs do not correspond.
	            /// </summary>
	            TabStrip_Items_Text_IncidentsHome, 
           

	            TabStrip_Items_Text_IncidentsByStatus, 
           

	            TabStrip_Items_Text_IncidentsBySLA, 
           

	            TabStrip_Items_Text_IncidentsByCategory, 
           

	            TabStrip_Items_Text_IncidentsByPriority, 
           

	            TabStrip_Items_Text_IncidentsByOrigin, 
           

	            TabStrip_Items_Text_IncidentsByClosure, 
           

	            TabStrip_Items_Text_IncidentsByGroup, 
           

	            TabStrip_Items_Text_EMail, 
           

	            TabStrip_Items_Text_WorkOrders, 
           

	            /// <summary>
	            /// AdministrationDesktop_PageTitle and AdministrationDesktop_TopMenuRight are 18
	            /// and 19, and ServiceDeskDesktop_PageTitle and _TopMenuRight are 599 and 600.
	            /// IncidentDesktop has an extra CurrentUserLabel at 572 between its two, so its
	            /// TopMenuRight (573) is PageTitle plus 2, where the other desktops have plus 1.
	            /// </summary>
	            IncidentDesktop_PageTitle, 
           

	            IncidentDesktop_CurrentUserLabel, 
           

	            IncidentDesktop_TopMenuRight, 
           

	            TabStrip_Items_Text_AllIncidents, 
           

	            /// <summary>
	            /// IncidentEditPanel_TabStrip_Items_Text_* holds four tabs at 575 to 578, and
	            /// WorkOrderEditPanel_* holds three at 582 to 584, without a WorkOrders tab.
	            /// IncidentEdit_* sits between them at 579 to 581 in the Entity, Existing, New
	            /// order.
	            /// </summary>
	            IncidentEditPanel_TabStrip_Items_Text_General, 
           

	            IncidentEditPanel_TabStrip_Items_Text_HistoryDetails, 
           

	            IncidentEditPanel_TabStrip_Items_Text_Notes, 
           

	            IncidentEditPanel_TabStrip_Items_Text_WorkOrders, 
           

	            IncidentEdit_TopMenuRight_ContentText_Entity, 
           

	            IncidentEdit_StatusBar_ContentText_Existing, 
           

	            IncidentEdit_StatusBar_ContentText_New, 
           

	            WorkOrderEditPanel_TabStrip_Items_Text_General, 
           

	            WorkOrderEditPanel_TabStrip_Items_Text_HistoryDetails, 
           

	            WorkOrderEditPanel_TabStrip_Items_Text_Notes, 
           

	            IncidentPreview_TitleLabel_Text, 
           

	            IncidentPreview_NewWindowLink_Text, 
           

	            WorkOrderPreview_TitleLabel_Text, 
           

	            WorkOrderPreview_DescriptionLabel_Text, 
           

	            WorkOrderPreview_NewWindowLink_Text, 
           

	            /// <summary>
	            /// KnowledgeBaseItemEdit_* takes 590 to 592.
	            /// KnowledgeBaseArticleDeletePopup_Message_Text and
	            /// KnowledgeBaseFolderDeletePopup_Message_Text follow at 593 and 594. Members with
	            /// similar names elsewhere are separate values: DeleteKBArticleMessage 1170,
	            /// DeleteKBFolderMessage 1172, and KnowledgeBase_Item_Warning_PermanentFolderDelete
	            /// and _PermanentArticleDelete at 170026 and 170027.
	            /// </summary>
	            KnowledgeBaseItemEdit_TopMenuRight_ContentText_Entity, 
           

	            KnowledgeBaseItemEdit_StatusBar_ContentText_Existing, 
           

	            KnowledgeBaseItemEdit_StatusBar_ContentText_New, 
           

	            KnowledgeBaseArticleDeletePopup_Message_Text, 
           

	            KnowledgeBaseFolderDeletePopup_Message_Text, 
           

	            TabStrip_Items_Text_Home, 
           

	            TabStrip_Items_Text_Incidents, 
           

	            TabStrip_Items_Text_News_Management, 
           

	            TabStrip_Items_Text_Real_Time_Reports, 
           

	            ServiceDeskDesktop_PageTitle, 
           

	            ServiceDeskDesktop_TopMenuRight, 
           

	            /// <summary>
	            /// FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_* spans 601 to 608.
	            /// Under the FindUserPopup_ prefix it holds column names for groups, roles, SLAs
	            /// and templates as well as users. FindUserPopup_TitleLabel_Text and the three
	            /// members after it follow at 609 to 612.
	            /// </summary>
	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_FirstName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_UserName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_LastName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_GroupName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_RoleName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_SLAName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_IncidentTemplateName, 
           

	            FindUserPopup_AvailableItemsDataGrid_Columns_HeaderText_WorkOrderTemplateName, 
           

	            FindUserPopup_TitleLabel_Text, 
           

	            FindUserPopup_FindTitleLabel_Text, 
           

	            FindUserPopup_FindLabel_Text, 
           

	            FindUserPopup_DescriptionLabel_Text, 
           

	            /// <summary>
	            /// FindGroupPopup_*, FindRolePopup_* and FindSLAPopup_* each list TitleLabel,
	            /// FindTitleLabel, FindLabel and DescriptionLabel in that order, at 613 to 616, 617
	            /// to 620 and 621 to 624, so matching members sit 4 apart.
	            /// FindIncidentTemplatePopup_* comes next with three members, no FindLabel, at 625
	            /// to 627.
	            /// </summary>
	            FindGroupPopup_TitleLabel_Text, 
           

	            FindGroupPopup_FindTitleLabel_Text, 
           

	            FindGroupPopup_FindLabel_Text, 
           

	            FindGroupPopup_DescriptionLabel_Text, 
           

	            FindRolePopup_TitleLabel_Text, 
           

	            FindRolePopup_FindTitleLabel_Text, 
           

	            FindRolePopup_FindLabel_Text, 
           

	            FindRolePopup_DescriptionLabel_Text, 
           

	            FindSLAPopup_TitleLabel_Text, 
           

	            FindSLAPopup_FindTitleLabel_Text, 
           

	            FindSLAPopup_FindLabel_Text, 
           

	            FindSLAPopup_DescriptionLabel_Text, 
           

	            FindIncidentTemplatePopup_TitleLabel_Text, 
           

	            FindIncidentTemplatePopup_FindTitleLabel_Text, 
           

	            FindIncidentTemplatePopup_DescriptionLabel_Text, 
           

	            /// <summary>
	            /// SelectGeneralPopup_FindLabel_Text is 628 and SelectWorkOrderTemplatePopup_*
	            /// follows at 629 to 632. Its PageTitle_InnerText comes first, where the Find*Popup
	            /// groups above start with TitleLabel.
	            /// </summary>
	            SelectGeneralPopup_FindLabel_Text, 
           

	            SelectWorkOrderTemplatePopup_PageTitle_InnerText, 
           

	            SelectWorkOrderTemplatePopup_TitleLabel_Text, 
           

	            SelectWorkOrderTemplatePopup_FindTitleLabel_Text, 
           

	            SelectWorkOrderTemplatePopup_DescriptionLabel_Text, 
           

	            /// <summary>
	            /// GeneralGridToolbar_DeleteConfirmation_Title_Text and _Content_Text are 633 and
	            /// 634, far from the other GeneralGridToolbar_ members at 363 to 450. That prefix
	            /// does not mark a single numeric range either.
	            /// </summary>
	            GeneralGridToolbar_DeleteConfirmation_Title_Text, 
           

	            GeneralGridToolbar_DeleteConfirmation_Content_Text, 
           

	            UserProfileFrame_Description_Text, 
           

	            TabStrip_Items_Text_MyIncidents, 
           

	            TabStrip_Items_Text_MyProfile, 
           

	            /// <summary>
	            /// Users_FilterName_SerachResults is 638, UsersPanel_SearchResultsFilterName is 362
	            /// and SearchResults is 1885. The spelling Serach belongs to this member's name and
	            /// must be used as written.
	            /// </summary>
	            Users_FilterName_SerachResults, 
           

	            UserProfile_ViewButton_Text, 
           

	            UserProfile_DescriptionLabel_Text, 
           

	            DesktopDataGridBase_Columns_HeaderText_ModifiedOn, 
           

	            IncidentHistoryEdit_TabStrip_Items_Text_IncidentHistory, 
           

	            IncidentHistoryEdit_TabStrip_Items_Text_WorkOrderHistory, 
           

	            SelectTemplate_AvailableItemsDataGrid_Columns_HeaderText_TemplateName, 
           

	            /// <summary>
	            /// GeneralTreeView_Node_Text_* runs from Incidents at 645 to UZ at 668, twenty-four
	            /// members. Within it, IncidentsByStatus at 650 is followed by its nodes up to
	            /// Closed at 656, and IncidentsByPriority at 657 by nodes up to None at 662.
	            /// Organizations at 663 and the five two-letter-suffix nodes at 664 to 668 close
	            /// the run.
	            /// </summary>
	            GeneralTreeView_Node_Text_Incidents, 
           

	            GeneralTreeView_Node_Text_New, 
           

	            GeneralTreeView_Node_Text_WaitingResponse, 
           

	            GeneralTreeView_Node_Text_Critical, 
           

	            GeneralTreeView_Node_Text_Personal, 
           

	            GeneralTreeView_Node_Text_IncidentsByStatus, 
           

	            GeneralTreeView_Node_Text_Registered, 
           

	            GeneralTreeView_Node_Text_InProgress, 
           

	            GeneralTreeView_Node_Text_Waiting, 
           

	            GeneralTreeView_Node_Text_Completed, 
           

	            GeneralTreeView_Node_Text_Informed, 
           

	            GeneralTreeView_Node_Text_Closed, 
           

	            GeneralTreeView_Node_Text_IncidentsByPriority, 
           

	            GeneralTreeView_Node_Text_Low, 
           

	            GeneralTreeView_Node_Text_Medium, 
           

	            GeneralTreeView_Node_Text_High, 
           

	            GeneralTreeView_Node_Text_Top, 
           

	            GeneralTreeView_Node_Text_None, 
           

	            GeneralTreeView_Node_Text_Organizations, 
           

	            GeneralTreeView_Node_Text_AE, 
           

	            GeneralTreeView_Node_Text_FJ, 
           

	            GeneralTreeView_Node_Text_KO, 
           

	            GeneralTreeView_Node_Text_PT, 
           

	            GeneralTreeView_Node_Text_UZ, 
           

	            /// <summary>
	            /// IncidentGeneral_* holds 669 to 676, from TitleLabel to
	            /// ClosureClassificationLabel. Its ServiceUser, Status, Priority, SLA, Origin and
	            /// ClosureClassification members appear in the same order as the
	            /// TemplatesIncidentGeneral_ members at 120 to 126. Each is currently exactly 550
	            /// higher than its template counterpart.
	            /// </summary>
	            IncidentGeneral_TitleLabel_Text, 
           

	            IncidentGeneral_ServiceUserLabel_Text, 
           

	            IncidentGeneral_StatusLabel_Text, 
           

	            IncidentGeneral_PriorityLabel_Text, 
           

	            IncidentGeneral_SLALabel_Text, 
           

	            IncidentGeneral_CategoryLabel_Text, 
           

	            IncidentGeneral_OriginLabel_Text, 
           

	            IncidentGeneral_ClosureClassificationLabel_Text, 
           

	            /// <summary>
	            /// WorkOrderGeneral_* holds 677 to 690. WorkOrderGeneral_ToGroupLabel_Text is 685,
	            /// while WorkOrderGeneral_ToGroup, without the Label_Text suffix, is 2087.
	            /// WorkOrderGeneral_ToPersonLabel_Text is 686, while WorkOrderGeneral_Toperson,
	            /// with a lower-case p, is 2088. IncidentManagementDesktop_WorkOrderGeneral_* at
	            /// 1462 to 1474 is a third set.
	            /// </summary>
	            WorkOrderGeneral_TitleLabel_Text, 
           

	            WorkOrderGeneral_StatusLabel_Text, 
           

	            WorkOrderGeneral_PriorityLabel_Text, 
           

	            WorkOrderGeneral_CreatedOnLabel_Text, 
           

	            WorkOrderGeneral_ModifiedOnLabel_Text, 
           

	            WorkOrderGeneral_ModifiedByLabel_Text, 
           

	            WorkOrderGeneral_DeadlineLabel_Text, 
           

	            WorkOrderGeneral_AssignmentLabel_Text, 
           

	            WorkOrderGeneral_ToGroupLabel_Text, 
           

	            WorkOrderGeneral_ToPersonLabel_Text, 
           

	            WorkOrderGeneral_RelatedToIncidentLabel_Text, 
           

	            WorkOrderGeneral_IncidentLabel_Text, 
           

	            WorkOrderGeneral_IncidentIDLabel_Text, 
           

	            WorkOrderGeneral_DescriptionLabel_Text, 
           

	            /// <summary>
	            /// LogIn_WelcomeLabel_Text is 691, and GalreToLogIn_WelcomeLabel_Text at 692 sits
	            /// inside the LogIn_ run, which continues at 693 to 698. LogIn_Csharp at 1627 and
	            /// the LoginPage_* block at 190000 use the spelling Login or LogIn under different
	            /// prefixes, with unrelated numbers.
	            /// </summary>
	            LogIn_WelcomeLabel_Text, 
           

	            GalreToLogIn_WelcomeLabel_Text, 
           

	            LogIn_LogInButton_Text, 
           

	            LogIn_UsernameLabel_Text, 
           

	            LogIn_PasswordLabel_Text, 
           

	            LogIn_RegisterLink_Text, 
           

	            LogIn_LoginFailedLabel_Text, 
           

	            LogIn_ForgotPasswordButton_Text, 
           

	            /// <summary>
	            /// Message_PrintPreview_PrintFailed is 699, while CommonPrintErrorMessage is 1078
	            /// and Common_PrintFailed is 200058. ReportsDesktop_* starts at 700 right after it,
	            /// so the report desktop members move whenever anything above them is added.
	            /// </summary>
	            Message_PrintPreview_PrintFailed, 
           

	            /// <summary>
	            /// ReportsDesktop_PageTitle_Text and ReportsDesktop_TopRightMenu_Text are 700 and
	            /// 701. Four LeftMenuTabStrip items follow at 702 to 705, then four
	            /// TabStrip_Items_Text_*Reports members at 706 to 709. Both sets of four run
	            /// Incidents, ServiceUsers, SupportRepresentatives, SLA, so each tab member is its
	            /// left-menu member plus 4. ReportsDesktop on its own is 10002.
	            /// </summary>
	            ReportsDesktop_PageTitle_Text, 
           

	            ReportsDesktop_TopRightMenu_Text, 
           

	            ReportsDesktop_LeftMenuTabStrip_Items_Incidents_Text, 
           

	            ReportsDesktop_LeftMenuTabStrip_Items_ServiceUsers_Text, 
           

	            ReportsDesktop_LeftMenuTabStrip_Items_SupportRepresentatives_Text, 
           

	            ReportsDesktop_LeftMenuTabStrip_Items_SLA_Text, 
           

	            TabStrip_Items_Text_IncidentReports, 
           

	            TabStrip_Items_Text_ServiceUserReports, 
           

	            TabStrip_Items_Text_SupportRepresentativesReports, 
           

	            TabStrip_Items_Text_SLAReports, 
           

	            /// <summary>
	            /// ReportsPublisher_CatalogManager_* holds four exception texts at 710 to 713, and
	            /// TaskScheduler_* holds four more at 714 to 717. Both groups are short and
	            /// contiguous, so their ranges depend entirely on the 700-plus members declared
	            /// before them.
	            /// </summary>
	            ReportsPublisher_CatalogManager_InvalidInputException, 
           

	            ReportsPublisher_CatalogManager_NoTypeAvailableException, 
           

	            ReportsPublisher_CatalogManager_PropertyUnavailableException, 
           

	            ReportsPublisher_CatalogManager_BatchOperationFailException, 
           

	            /// <summary>
	            /// TaskScheduler_TaskExecutionFailedPart1 and Part2 are adjacent, at 714 and 715.
	            /// Part2 equals Part1 plus one only because of declaration order. Placing a member
	            /// between them would break that.
	            /// </summary>
	            TaskScheduler_TaskExecutionFailedPart1, 
           

	            TaskScheduler_TaskExecutionFailedPart2, 
           

	            TaskScheduler_ConfigurationDataLoadingFailed, 
           

	            TaskScheduler_UnknownException, 
           

	            /// <summary>
	            /// Error_Entity_NameUnspecified starts a 34-member run that ends with
	            /// Error_Entity_NotifyUser at 751. Two more members with this prefix,
	            /// IncidentHistoryUnspecified and ServiceDeskDesktopDisabled, come after other
	            /// groups at 787 and 788. The Error_Entity_ prefix therefore covers 718 to 751 plus
	            /// 787 and 788.
	            /// </summary>
	            Error_Entity_NameUnspecified, 
           

	            Error_Entity_ItemUnspecified, 
           

	            Error_Entity_NameTooLong, 
           

	            Error_Entity_FirstNameTooLong, 
           

	            Error_Entity_LastNameTooLong, 
           

	            Error_Entity_UsernameUnspecified, 
           

	            Error_Entity_UsernameTooLong, 
           

	            /// <summary>
	            /// Error_Entity_PasswordTooShort and Error_Entity_PasswordTooLong are 725 and 726.
	            /// The Administration_User_ErrorValidation_ pair with the same endings is 40064 and
	            /// 40065, and UserGeneral_PasswordMessageVaildation and its 1 variant are 2017 and
	            /// 2018. Each wording exists under several numbers, and the chosen member decides
	            /// which one is used.
	            /// </summary>
	            Error_Entity_PasswordTooShort, 
           

	            Error_Entity_PasswordTooLong, 
           

	            Error_Entity_DescriptionTooLong, 
           

	            Error_Entity_TitleUnspecified, 
           

	            Error_Entity_TitleTooLong, 
           

	            Error_Entity_ValueTooLong, 
           

	            Error_Entity_PathTooLong, 
           

	            Error_Entity_AlreadyExists, 
           

	            Error_Entity_NotANumber, 
           

	            Error_Entity_InvalidNumber, 
           

	            Error_Entity_InvalidSLAPriorityNumber, 
           

	            Error_Entity_InvalidSLAOperationNumber, 
           

	            Error_Entity_InvalidEmail, 
           

	            Error_Entity_PhoneNumberTooLong, 
           

	            Error_Entity_AddressTooLong, 
           

	            Error_Entity_LinkTooLong, 
           

	            Error_Entity_DepartmentTooLong, 
           

	            Error_Entity_POBoxTooLong, 
           

	            Error_Entity_StateProvinceTooLong, 
           

	            Error_Entity_ZIPTooLong, 
           

	            Error_Entity_CityTooLong, 
           

	            Error_Entity_StreetTooLong, 
           

	            Error_Entity_InvalidPhone, 
           

	            Error_Entity_UserUnspecified, 
           

	            Error_Entity_NoteTooLong, 
           

	            Error_Entity_PasswordUnspecified, 
           

	            Error_Entity_NotifyUser, 
           

	            /// <summary>
	            /// MessagePopup_TitleLabel_Warning is 752, far from
	            /// MessagePopup_TitleLabel_ValidationError at 162 and
	            /// MessagePopup_PageTitle_InnerText at 331. Members with the same prefix are not
	            /// guaranteed to be near each other in this block.
	            /// </summary>
	            MessagePopup_TitleLabel_Warning, 
           

	            /// <summary>
	            /// EntityManagersImplementations_* takes 753 to 761: nine members, eight delete
	            /// errors plus the User AdminAddError. Later,
	            /// EntityManagersImplementations_User_NoRoleError is 789, while the four members
	            /// after it use the prefix EntityManagerImplementations_, without the s, at 790 to
	            /// 793. Both spellings are needed to name the whole set.
	            /// </summary>
	            EntityManagersImplementations_IncidentOrigin_DeleteError, 
           

	            EntityManagersImplementations_IncidentTemplate_DeleteError, 
           

	            EntityManagersImplementations_User_DeleteError, 
           

	            EntityManagersImplementations_User_AdminAddError, 
           

	            EntityManagersImplementations_SLA_DeleteError, 
           

	            EntityManagersImplementations_Role_DeleteError, 
           

	            EntityManagersImplementations_IncidentCategory_DeleteError, 
           

	            EntityManagersImplementations_Group_DeleteError, 
           

	            EntityManagersImplementations_IncidentClosureClassification_DeleteError, 
           

	            /// <summary>
	            /// InstallationManager_* holds seventeen members from 762 to 778, covering several
	            /// form names such as DataBaseForm, FinishForm, ReportsForm and the Manager_*Form
	            /// members. JalroRioInstaller_* follows at 779 to 784.
	            /// </summary>
	            InstallationManager_DataBaseForm_NameUnspecifiedError, 
           

	            InstallationManager_DataBaseForm_AlreadyExistsError, 
           

	            InstallationManager_DataBaseForm_NotSelectedError, 
           

	            InstallationManager_FinishForm_TitleLabel_Text, 
           

	            InstallationManager_FinishForm_InstallationFailedError, 
           

	            InstallationManager_InstallationSegmentbaseForm_ExitWarning, 
           

	            InstallationManager_Manager_VirtualPathNode_Text, 
           

	            InstallationManager_Manager_DatabaseNameNode_Text, 
           

	            InstallationManager_Manager_ReportsPathNode_Text, 
           

	            InstallationManager_ReportsForm_ReportServerError, 
           

	            InstallationManager_ReportsForm_ReportPathError, 
           

	            InstallationManager_ReportsForm_UnableToContactServerError, 
           

	            InstallationManager_Manager_SQLServerForm_ConnectionTestOK, 
           

	            InstallationManager_Manager_SQLServerForm_ConnectionTestFailed, 
           

	            InstallationManager_Manager_VirtualDirectoryForm_WebSiteUnspecified, 
           

	            InstallationManager_Manager_VirtualDirectoryForm_VirtualDirectoryUnspecified, 
           

	            InstallationManager_Manager_VirtualDirectoryForm_AlreadyExists, 
           

	            /// <summary>
	            /// JalroRioInstaller_InstallStarted, InstallFinished, UninstallStarted,
	            /// UninstallFinished, RollbackStarted and RollbackFinished are 779 to 784. Each
	            /// Started member is odd and its Finished member is the next even number, for as
	            /// long as the pairs stay adjacent.
	            /// </summary>
	            JalroRioInstaller_InstallStarted, 
           

	            JalroRioInstaller_InstallFinished, 
           

	            JalroRioInstaller_UninstallStarted, 
           

	            JalroRioInstaller_UninstallFinished, 
           

	            JalroRioInstaller_RollbackStarted, 
           

	            JalroRioInstaller_RollbackFinished, 
           

	            /// <summary>
	            /// Authentication_SendNewLogin_MessageSubject_Text and MessageBody_Text are 785 and
	            /// 786. Error_Entity_IncidentHistoryUnspecified and ServiceDeskDesktopDisabled
	            /// follow at 787 and 788, apart from the other Error_Entity_ members.
	            /// </summary>
	            Authentication_SendNewLogin_MessageSubject_Text, 
           

	            Authentication_SendNewLogin_MessageBody_Text, 
           

	            Error_Entity_IncidentHistoryUnspecified, 
           

	            Error_Entity_ServiceDeskDesktopDisabled, 
           

	            EntityManagersImplementations_User_NoRoleError, 
           

	            EntityManagerImplementations_NoIncidentOriginError, 
           

	            EntityManagerImplementations_NoIncidentCategoryError, 
           

	            EntityManagerImplementations_NoIncidentClosureClassificationError, 
           

	            EntityManagerImplementations_NoIncidentAsigneePersonError, 
           

	            /// <summary>
	            /// EmailNotifier_ApplicationTitle is 794, and the EmailNotifier_ run continues to
	            /// 825. The HelpDesk_Email_* members from ApplicationTitle at 160018 to
	            /// IncidentBodyAttachments at 160049 list the same 32 endings in the same order,
	            /// with fewer underscores. So each is currently its EmailNotifier_ counterpart plus
	            /// 159224; for example, 825 plus 159224 is 160049.
	            /// </summary>
	            EmailNotifier_ApplicationTitle, 
           

	            EmailNotifier_Profile_New_Title, 
           

	            EmailNotifier_Profile_New_Body_Registered, 
           

	            EmailNotifier_Profile_New_Body_Username, 
           

	            EmailNotifier_Profile_New_Body_Password, 
           

	            EmailNotifier_Profile_New_Body_LoginDetailsSeparator, 
           

	            EmailNotifier_Profile_Changed_Title_Password, 
           

	            EmailNotifier_Profile_Changed_Body, 
           

	            EmailNotifier_Profile_Changed_Body_PasswordAndUsername, 
           

	            EmailNotifier_Profile_Body_NoReplay, 
           

	            EmailNotifier_Profile_Body_ChangePasswordNextTime, 
           

	            EmailNotifier_Profile_Body_MessageSentAutomatically, 
           

	            /// <summary>
	            /// EmailNotifier_Incident_Title_* takes 806 to 811 for six events, and
	            /// EmailNotifier_Incident_Body_* runs from ConversationHistorySeparator at 812 to
	            /// Attachments at 825. The body members repeat the six event endings at 813 to 818,
	            /// so each body event member is its title member plus 7.
	            /// </summary>
	            EmailNotifier_Incident_Title_Created, 
           

	            EmailNotifier_Incident_Title_AssignedGroupChanged, 
           

	            EmailNotifier_Incident_Title_AssigneePersonChanged, 
           

	            EmailNotifier_Incident_Title_IncidentUpdated, 
           

	            EmailNotifier_Incident_Title_PriorityChanged, 
           

	            EmailNotifier_Incident_Title_StatusChanged, 
           

	            EmailNotifier_Incident_Body_ConversationHistorySeparator, 
           

	            EmailNotifier_Incident_Body_Created, 
           

	            EmailNotifier_Incident_Body_AssignedGroupChanged, 
           

	            EmailNotifier_Incident_Body_AssigneePersonChanged, 
           

	            EmailNotifier_Incident_Body_IncidentUpdated, 
           

	            EmailNotifier_Incident_Body_PriorityChanged, 
           

	            EmailNotifier_Incident_Body_StatusChanged, 
           

	            EmailNotifier_Incident_Body_IncidentTitle, 
           

	            EmailNotifier_Incident_Body_PostedBy, 
           

	            EmailNotifier_Incident_Body_PostedOn, 
           

	            EmailNotifier_Incident_Body_PostedOnBehalfOf, 
           

	            EmailNotifier_Incident_Body_Description, 
           

	            EmailNotifier_Incident_Body_Resolution, 
           

	            EmailNotifier_Incident_Body_Attachments, 
           

	            /// <summary>
	            /// ACTIVE_LABEL is 826, the first member after the EmailNotifier_ run. It opens a
	            /// long stretch laid out largely in ordinal name order, with upper-case letters
	            /// before lower-case, which is why ADSLDAP and AN_0033 precede
	            /// AccessToThisFileIsNotAllowed_Csharp. Inserting a new name at its sorted place in
	            /// this stretch renumbers every member after it.
	            /// </summary>
	            ACTIVE_LABEL, 
           

	            ADMINISTRATION_2_REPORT, 
           

	            ADMINISTRATION_2_REPORT_EXISTING, 
           

	            ADMINISTRATION_2_REPORT_NEW, 
           

	            ADMINISTRATION_2_ROLE, 
           

	            ADMINISTRATION_2_ROLE_EXISTING, 
           

	            ADMINISTRATION_2_ROLE_NEW, 
           

	            ADMINISTRATION_2_SERVICE, 
           

	            ADMINISTRATION_2_SERVICE_EXISTING, 
           

	            ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT, 
           

	            ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT_EXISTING, 
           

	            ADMINISTRATION_2_SERVICE_LEVEL_AGREEMENT_NEW, 
           

	            ADMINISTRATION_2_SERVICE_NEW, 
           

	            ADMINISTRATION_DESKTOP_TAB, 
           

	            ADSLDAP, 
           

	            AD_TopMenu_Welcome, 
           

	            /// <summary>
	            /// AN_0033 is 842, and the AN_ members run consecutively to AN_0152 at 873. The
	            /// digits in these names play no part in the values: each member's value is its
	            /// count of predecessors, whatever number its name carries.
	            /// </summary>
	            AN_0033, 
           

	            AN_0110, 
           

	            AN_0118, 
           

	            AN_0119, 
           

	            AN_0121, 
           

	            AN_0122, 
           

	            AN_0123, 
           

	            AN_0127, 
           

	            AN_0128, 
           

	            AN_0129, 
           

	            AN_0130, 
           

	            AN_0131, 
           

	            AN_0132, 
           

	            AN_0134, 
           

	            AN_0135, 
           

	            AN_0136, 
           

	            AN_0137, 
           

	            AN_0138, 
           

	            AN_0139, 
           

	            AN_0140, 
           

	            AN_0141, 
           

	            AN_0142, 
           

	            AN_0143, 
           

	            AN_0144, 
           

	            AN_0145, 
           

	            AN_0146, 
           

	            AN_0147, 
           

	            AN_0148, 
           

	            AN_0149, 
           

	            AN_0150, 
           

	            AN_0151, 
           

	            AN_0152, 
           

	            ARA_LE_MESSAGEBOX_DEFAULT_TITLE, 
           

	            ARA_ME_TITLE_DEPENDENCIES, 
           

	            AccessToThisFileIsNotAllowed_Csharp, 
           

	            ActivateLabel, 
           

	            /// <summary>
	            /// Active is 878, Active0025 879 and ActiveLabel 885, while ACTIVE_LABEL is 826 and
	            /// Common_Active is 1142. These are five distinct numbers. C# names are
	            /// case-sensitive, so ACTIVE_LABEL and ActiveLabel are two members, not two
	            /// spellings of one.
	            /// </summary>
	            Active, 
           

	            Active0025, 
           

	            ActiveDirectory, 
           

	            ActiveDirectoryAccountsButton, 
           

	            ActiveDirectoryAccountsPropertiesLabel, 
           

	            ActiveDomainsLabel, 
           

	            ActiveIncidents, 
           

	            ActiveLabel, 
           

	            AddButton, 
           

	            AddDomainButton, 
           

	            AddDomainTitleLabel, 
           

	            AddFolderButtonLanguageLabel, 
           

	            AddFolderSectionLabelLanguageLabel, 
           

	            AddNewButtonText, 
           

	            Address, 
           

	            AddressLengthLabel, 
           

	            AdminActionPopupSave, 
           

	            AdminActionPopupSaveClose, 
           

	            AdminGroupGeneralTabCaption, 
           

	            AdminGroupStatusBarContentAdd, 
           

	            AdminGroupStatusBarContentExisting, 
           

	            AdminSLABusinessUnitTabCaption, 
           

	            AdminSLAGeneralTabCaption, 
           

	            AdminUserGroupTabCaption, 
           

	            AdminUserImportActiveDirectoryTabCaption, 
           

	            AdminUserImportFileTabCaption, 
           

	            AdminUserImportStatusBarContentAdd, 
           

	            AdminUserImportTitleCaption, 
           

	            AdminUserIncidentsRequestedCaption, 
           

	            AdminUserIncidentsTabCaption, 
           

	            AdminUserRoleTabCaption, 
           

	            AdminUserStatusBarContentAdd, 
           

	            AdminUserStatusBarContentExisting, 
           

	            AdminUsersGeneralTabCaption, 
           

	            AdministrationDesktop_RoleFindMembers_Description, 
           

	            AdministrationDesktop_RoleFindMembers_FindTitle, 
           

	            AdministrationDesktop_RoleFindMembers_Title, 
           

	            AdministratonDesktopGeneralViewDesktopGridLabel, 
           

	            AdministratorDesktopGeneralViewWelcomeMessageLabel, 
           

	            AdministratorReports, 
           

	            AdvancedSearchLinkButton, 
           

	            /// <summary>
	            /// All is 919. It is followed by AllAdministrators_360 at 920,
	            /// AllIncidentsInReportsLabel 921, AllSystemUsers_361 922, AllTicketsLabel 923 and
	            /// AllUsers_359 924. Name order puts _360 and _361 before _359, so neither the
	            /// order nor the values follow those digits.
	            /// </summary>
	            All, 
           

	            AllAdministrators_360, 
           

	            AllIncidentsInReportsLabel, 
           

	            AllSystemUsers_361, 
           

	            AllTicketsLabel, 
           

	            AllUsers_359, 
           

	            Article_EntityMenu, 
           

	            /// <summary>
	            /// AssigendTo is 926 and AssignedTo is 931, two members whose names differ by
	            /// letter order. A reference to either compiles, and the two give different
	            /// numbers, so a misspelled name silently selects the other entry.
	            /// </summary>
	            AssigendTo, 
           

	            AssignMultipleOrdinaryObjectsString, 
           

	            AssignOrTieString, 
           

	            AssignedByMeLabel, 
           

	            AssignedTabCaption, 
           

	            AssignedTo, 
           

	            AssignedToMeLabel, 
           

	            AssignedViewFilter_Assigned, 
           

	            AssignedViewFilter_Unassigned, 
           

	            /// <summary>
	            /// Assigned_4_9_0 is 935. Members ending in _4_9_0 appear throughout this stretch,
	            /// such as Closed_4_9_0 at 1028 and Status_4_9_0 at 1943. The suffix is just part
	            /// of the name: each such member sits at its sorted place, not in a group of its
	            /// own.
	            /// </summary>
	            Assigned_4_9_0, 
           

	            Assignee, 
           

	            AssigneeLabel, 
           

	            AssigneeName, 
           

	            Assignment, 
           

	            AssignmentSectionLabel, 
           

	            AttachmentNameCaptionLanguageLabelEnum, 
           

	            AttachmentsAttachFilesButtonText, 
           

	            AttachmentsText, 
           

	            AuditTrailReport, 
           

	            Available, 
           

	            AvailableBusinessUnitsLabel, 
           

	            AvailableLabel, 
           

	            AvailableString, 
           

	            AvailableUsers, 
           

	            BAHIsPasswordLengthLabel, 
           

	            /// <summary>
	            /// The BT_ members run from BT_BUSINESSUNITS at 951 to BT_USERS at 980. Upper-case
	            /// and mixed-case BT_ names interleave because ordinal order compares character
	            /// codes: 'U' in BT_BUSINESSUNITS (951) sorts before 'u' in BT_BusinessUnit (952).
	            /// </summary>
	            BT_BUSINESSUNITS, 
           

	            BT_BusinessUnit, 
           

	            BT_BusinessUnitFindMembersPopupTitle, 
           

	            BT_CHANGEPROBABILITY, 
           

	            BT_CLOSE, 
           

	            BT_COMPANIES, 
           

	            BT_EMAILACCOUNTS, 
           

	            BT_EMAILTEMPLATE, 
           

	            BT_Edit, 
           

	            BT_ExistingBU, 
           

	            BT_FILE_IMPORT, 
           

	            BT_FindSLA, 
           

	            BT_GROUPS, 
           

	            BT_GeneralCaption, 
           

	            BT_GroupEntity, 
           

	            BT_GroupsNew, 
           

	            BT_IMAPServer, 
           

	            BT_LANGUAGE, 
           

	            BT_LANGUAGE_DESCRIPTION, 
           

	            BT_LANGUAGE_DESCRIPTIONS, 
           

	            BT_LANGUAGE_TITLE, 
           

	            BT_MembersCaption, 
           

	            BT_MembersChild, 
           

	            BT_NewBU, 
           

	            BT_POP3Server, 
           

	            BT_SETTINGS, 
           

	            BT_SLAsCaption, 
           

	            BT_SMTPServer, 
           

	            BT_SUPPORTEDLANG, 
           

	            BT_USERS, 
           

	            /// <summary>
	            /// BUMembership* holds 981 to 987, after the BT_ run and before BUSINESS_UNIT_LABEL
	            /// at 988. Ordinal order compares 'M' and 'S' at the third character, and 'T' ranks
	            /// BT_ ahead of both.
	            /// </summary>
	            BUMembershipAvailableLabel, 
           

	            BUMembershipDescriptionLabel, 
           

	            BUMembershipFilterLabel, 
           

	            BUMembershipFindLabel, 
           

	            BUMembershipFindTitleLabel, 
           

	            BUMembershipSelectedLabel, 
           

	            BUMembershipTitleLabel, 
           

	            BUSINESS_UNIT_LABEL, 
           

	            BasicDescriptionLabel, 
           

	            BlockDialogDescription, 
           

	            BlockDialogEmailAddressSender, 
           

	            BlockDialogTitle, 
           

	            Body_LabelEntity, 
           

	            BooleanSearch, 
           

	            Browse, 
           

	            BusinessRulesTabText, 
           

	            BusinessUnit, 
           

	            BusinessUnitCaption, 
           

	            BusinessUnitLabel, 
           

	            BusinessUnitName, 
           

	            BusinessUnitNameLabel, 
           

	            BusinessUnitTitle, 
           

	            BusinessUnitsDesktopParentHeader, 
           

	            CITY_LABEL, 
           

	            COUNTRY_LABEL, 
           

	            CalendarDate, 
           

	            Cancel, 
           

	            CancelButton, 
           

	            CancelLabel, 
           

	            CancelLanguageLabelEnum, 
           

	            CancelString, 
           

	            Cancel_Button, 
           

	            CategoryPopUpContentTextEntity, 
           

	            ChangesReport, 
           

	            ChooseDateValue, 
           

	            ChoosingCategoryLabel, 
           

	            ChoosingGroupLabel, 
           

	            ChoosingIncidentPriority, 
           

	            ChoosingServicePriority, 
           

	            City, 
           

	            CityLengthLabel, 
           

	            Close, 
           

	            CloseButtonLabel, 
           

	            CloseButtonText, 
           

	            CloseButtonTextNoChanges, 
           

	            CloseWindowToolTip, 
           

	            ClosedIncidents, 
           

	            Closed_4_9_0, 
           

	            ClosureClassification, 
           

	            ClosureClassificationNotSpecifiedMsg, 
           

	            ClosureClassificationPerGroup, 
           

	            ClosureClassification_4_9_0, 
           

	            ClousureClasificationTypeLabel, 
           

	            CommonAdd, 
           

	            CommonAddExistingToolTip, 
           

	            CommonAddExistingUserToolTip, 
           

	            CommonBlockedSendersTitle, 
           

	            CommonBusinessUnit, 
           

	            CommonChildBusinessUnit, 
           

	            CommonControls_RoleEdit_DescriptionLabelText, 
           

	            CommonControls_RoleEdit_NameLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_AvailableTemplatesLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_DescriptionLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_FindLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_FindTitleLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_GoButtonText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_SelectedTemplatesLabelText, 
           

	            CommonControls_RoleFindWorkOrderTemplate_TitleLabelText, 
           

	            CommonCreate, 
           

	            CommonCreateCategory, 
           

	            CommonCreateIncidentClosureClassification, 
           

	            CommonCreateIncidentOrigin, 
           

	            CommonCreateIncidentTemplate, 
           

	            CommonCreateNewCustomTable, 
           

	            CommonCreateNewGroup, 
           

	            CommonCreateNewGroupToolTip, 
           

	            CommonCreateNewIncident, 
           

	            CommonCreateNewReport, 
           

	            CommonCreateNewRole, 
           

	            CommonCreateNewRoleToolTip, 
           

	            CommonCreateNewSLA, 
           

	            CommonCreateNewUser, 
           

	            CommonCreateNewUserToolTip, 
           

	            CommonCreateNewWorkOrder, 
           

	            CommonCreateNewWorkOrderTemplate, 
           

	            CommonCreateTemplateCategory, 
           

	            CommonCreateWorkOrder, 
           

	            CommonDelete, 
           

	            CommonDisable, 
           

	            CommonEnable, 
           

	            CommonExcelExportError, 
           

	            CommonExcelExportErrorMessage, 
           

	            CommonExisting, 
           

	            CommonExport, 
           

	            CommonImport, 
           

	            CommonNewCustomTable, 
           

	            CommonPrint, 
           

	            CommonPrintErrorMessage, 
           

	            CommonRefresh, 
           

	            CommonRefreshGrid, 
           

	            CommonRefreshToolTip, 
           

	            CommonRemove, 
           

	            CommonRemoveSelected, 
           

	            CommonRemoveToolTip, 
           

	            CommonService, 
           

	            CommonServiceLevel, 
           

	            CommonToolbarAddIncidentTemplate, 
           

	            CommonToolbarAddLicense, 
           

	            CommonToolbarAddRole, 
           

	            CommonToolbarAddUserGroup, 
           

	            CommonToolbarAddWorkOrderTemplate, 
           

	            CommonToolbarAssignIncidentTemplateToUserGroupAddExisting, 
           

	            CommonToolbarAssignLicenceToUserGroupAddExisting, 
           

	            CommonToolbarAssignSLAToolTip, 
           

	            CommonToolbarAssignUserGroupToUserAddExisting, 
           

	            CommonToolbarAssignUserRoleAddExisting, 
           

	            CommonToolbarAssignUserToBusinessUnitAddExistingToolTip, 
           

	            CommonToolbarAssignUserToLicenseToolTip, 
           

	            CommonToolbarAssignWorkOrderTemplateToUserGroupAddExisting, 
           

	            CommonToolbarBlock, 
           

	            CommonToolbarBlockToolTip, 
           

	            CommonToolbarConfirmLanguageRemovePopupMessage, 
           

	            CommonToolbarConfirmPopupMessage, 
           

	            CommonToolbarConfirmPopupTitle, 
           

	            CommonToolbarCreateCategory, 
           

	            CommonToolbarCreateIncident, 
           

	            CommonToolbarCreateIncidentClosureClassification, 
           

	            CommonToolbarCreateIncidentOrigin, 
           

	            CommonToolbarCreateNewIncidentTemplate, 
           

	            CommonToolbarCreateNewReport, 
           

	            CommonToolbarCreateNewSLA, 
           

	            CommonToolbarCreateNewTemplateCategory, 
           

	            CommonToolbarCreateNewWorkOrder, 
           

	            CommonToolbarCreateSLA, 
           

	            CommonToolbarCreateSLAToolTip, 
           

	            CommonToolbarCreateService, 
           

	            CommonToolbarCreateServiceLevel, 
           

	            CommonToolbarDeleteCustomTable, 
           

	            CommonToolbarDeleteGroups, 
           

	            CommonToolbarDeleteIncidentPermission, 
           

	            CommonToolbarDeleteReport, 
           

	            CommonToolbarDeleteRole, 
           

	            CommonToolbarDeleteSLA, 
           

	            CommonToolbarDeleteTemplateCategory, 
           

	            CommonToolbarDeleteToolTip, 
           

	            CommonToolbarDeleteUser, 
           

	            CommonToolbarDisableLanguages, 
           

	            CommonToolbarEnableLanguages, 
           

	            CommonToolbarExportLanguages, 
           

	            CommonToolbarImportLanguages, 
           

	            CommonToolbarManageBlockedToolTip, 
           

	            CommonToolbarPrintIncidentList, 
           

	            CommonToolbarRefresh, 
           

	            CommonToolbarRefreshLanguages, 
           

	            CommonToolbarRemoveCategory, 
           

	            CommonToolbarRemoveEntryFromBlockedSendersToolTip, 
           

	            CommonToolbarRemoveIncidentClosureClassification, 
           

	            CommonToolbarRemoveIncidentOrigin, 
           

	            CommonToolbarRemoveLanguages, 
           

	            CommonToolbarTooltipPrefix, 
           

	            CommonToolbarUnassignIncidentTemplate, 
           

	            Common_Active, 
           

	            Common_NameLabel, 
           

	            Contact, 
           

	            ControlMandatoryFields, 
           

	            ConversatioHistoryOnText, 
           

	            ConversatioHistoryPromptText, 
           

	            ConversatioHistoryResolutionText, 
           

	            ConversationHistoryExplanation, 
           

	            ConversationHistoryExplanationTitle, 
           

	            ConversationHistoryTitle, 
           

	            Country, 
           

	            CreateDate, 
           

	            CreatedOnColon, 
           

	            CreationDate, 
           

	            Critical, 
           

	            DESCRIPTION_LABEL, 
           

	            DeadlineLabel, 
           

	            DeadlineOnLabel, 
           

	            DefaultGroupLabelLanguageLabel, 
           

	            DefaultLanguage, 
           

	            DefaultRoleLabelLanguageLabel, 
           

	            DelButtonText, 
           

	            DeleteButton, 
           

	            DeleteButtonLabel, 
           

	            DeleteDialogTitle, 
           

	            DeleteDomainButton, 
           

	            DeleteFileButtonLanguageLabelEnum, 
           

	            DeleteFolderButtonLanguageLabel, 
           

	            DeleteKBArticleMessage, 
           

	            DeleteKBArticleOps, 
           

	            DeleteKBFolderMessage, 
           

	            DeleteKBFolderOps, 
           

	            DepartmentLengthLabel, 
           

	            Description, 
           

	            Description0271, 
           

	            Description0323, 
           

	            Description2, 
           

	            DescriptionColumnLabelText, 
           

	            DescriptionLabel, 
           

	            DescriptionLengthLabel, 
           

	            Description_4_9_0, 
           

	            DestinationGroup, 
           

	            DestinationGroupLabel, 
           

	            DestinationRole, 
           

	            DetailsLabel, 
           

	            DetailsText, 
           

	            Documents, 
           

	            Domain_Csharp, 
           

	            EMAILADDRESS, 
           

	            EMAIL_LABEL, 
           

	            ERROR_DATE, 
           

	            ERR_ALL_VAR_MUST_BE_FILLED, 
           

	            ERR_FIELD_MUST_BE_SHORTER, 
           

	            Edit, 
           

	            EditButton, 
           

	            EditCommonPage_ErrorTitle, 
           

	            EditUserExistingText, 
           

	            EditUserNewText, 
           

	            Email, 
           

	            EmailAutomationLabelLanguageLabel, 
           

	            EmailAutomationMode_AutoCreateLanguageLabel, 
           

	            EmailAutomationMode_AutoSendLanguageLabel, 
           

	            EmailAutomationMode_DisabledLanguageLabel, 
           

	            EmailAutomationMode_MonitorLanguageLabel, 
           

	            EmailLabel, 
           

	            EmailLengthLabel, 
           

	            EmailResManager_Label_DefaultFrom, 
           

	            EmailResManager_Label_DefaultSubject, 
           

	            EmailSettingsButton, 
           

	            Email_354, 
           

	            Email_Csharp, 
           

	            EmailsGridBodyCaptionLanguageLabelEnum, 
           

	            EmailsGridReceivedByCaptionLanguageLabelEnum, 
           

	            EmailsGridSubjectCaptionLanguageLabelEnum, 
           

	            EnableDomainAuthenticationLabel, 
           

	            EnablePOP3, 
           

	            EnableScheduler, 
           

	            EnableSendingEmails, 
           

	            EntityOrganizationBusinessUnitLabel, 
           

	            EntityServiceLabel, 
           

	            EnumAGroupWithTheIncidentLabelExists, 
           

	            EnumAnUserWithTheNameAlreadyExists, 
           

	            EnumDelegatedAdministratorIsNotEnoughPermittedToTypeInformation, 
           

	            EnumEMailMustBeSetInUserEntity, 
           

	            EnumFirstNameMustBeSetInUserEntity, 
           

	            EnumLastNameMustBeSetInUserEntity, 
           

	            EnumLongitudeMustBeLongerThanForPassword, 
           

	            EnumPleaseSelectUserLevel, 
           

	            EnumUserCanNotBeAdministratorBecuaseAdministratorDesktopViewPermissionsAreMissing, 
           

	            EnumUserNameMustBeSetInUserEntity, 
           

	            EnumUserWithLockedLoginAlreadyExists, 
           

	            EnumWorkOrderAssigneeGroupMustBeSetInWorkOrderEntity, 
           

	            EnumWorkOrderPriorityMustBeSetInWorkOrderEntity, 
           

	            EnumWorkOrderStatusMustBeSetInWorkOrderEntity, 
           

	            EnumWorkOrderTitleMustBeSetInWorkOrderEntity, 
           

	            EnumYouCantDeleteYourOwnUser, 
           

	            ErrInvalidUserNameOrPassword, 
           

	            Err_ValidationErrors, 
           

	            Error, 
           

	            ErrorDetailLabel, 
           

	            ErrorHead, 
           

	            ErrorTitle, 
           

	            Escalated_4_9_0, 
           

	            Existing, 
           

	            ExportLanguagesDescription, 
           

	            ExportLanguagesTitle, 
           

	            FAX_LABEL, 
           

	            FIRST_NAME_LABEL, 
           

	            FRAME_CALENDAR_LABEL, 
           

	            Fax, 
           

	            FileAutomation, 
           

	            FileAutomationPropertiesButton, 
           

	            FileAutomationPropertiesLabel, 
           

	            Filter, 
           

	            FilterBeginningMonthLabel, 
           

	            FilterBeginningWeekLabel, 
           

	            FilterDayBeforeYesterdayLabel, 
           

	            FilterLast30DaysLabel, 
           

	            FilterLast7DaysLabel, 
           

	            FilterListUserActiveLabel, 
           

	            FilterListUserAllLabel, 
           

	            FilterListUserInactiveLabel, 
           

	            FilterSinceLast24HoursLabel, 
           

	            FilterSinceLast30DaysLabel, 
           

	            FilterSinceLast48HoursLabel, 
           

	            FilterSinceLast7DaysLabel, 
           

	            FilterSinceNever, 
           

	            FilterSinceThisMonthLabel, 
           

	            FilterSinceThisWeekLabel, 
           

	            FilterTextBoxLabel, 
           

	            FilterYesterdayLabel, 
           

	            Find, 
           

	            FindBusinessUnit, 
           

	            FindBusinessUnitLabel, 
           

	            FindBusinessUnitTitle, 
           

	            FindBusinessUnitsDescriptionLabel, 
           

	            FindCriteriaLabel, 
           

	            FindGroupMembers, 
           

	            FindLabel, 
           

	            FindRolesTitleLabel, 
           

	            FindString, 
           

	            FindTextBoxLabel, 
           

	            FindTitleLabel, 
           

	            FirstName, 
           

	            FirstName0341, 
           

	            FirstNameLabel, 
           

	            FirstNameLengthLabel, 
           

	            FirstNameUserGL, 
           

	            FirstName_356, 
           

	            FolderAddTitle, 
           

	            FolderListLabelLanguageLabel, 
           

	            Folder_LabelEntity, 
           

	            ForceScheduler, 
           

	            ForgottenPassword_Csharp, 
           

	            FormCloseText, 
           

	            FormIncidentDetailsPriorityActionCritical, 
           

	            FormIncidentDetailsPriorityActionHigh, 
           

	            FormIncidentDetailsPriorityActionLow, 
           

	            FormIncidentDetailsPriorityActionMedium, 
           

	            FormIncidentDetailsPriorityActionNegligible, 
           

	            FormIncidentDetailsStatusActionClosed, 
           

	            FormIncidentDetailsStatusActionInProcess, 
           

	            FormIncidentDetailsStatusActionNew, 
           

	            FormIncidentDetailsStatusActionOnHold, 
           

	            FormIncidentDetailsStatusActionReopened, 
           

	            FormIncidentDetailsStatusActionResolved, 
           

	            FridayLabel, 
           

	            FromLabel, 
           

	            FullIncidentIDLabel, 
           

	            GLOBAL_BUTTON_CANCEL, 
           

	            GLOBAL_BUTTON_OK, 
           

	            GPE_EntityExisting_WorkOrder, 
           

	            GPE_EntityName_WorkOrder, 
           

	            GPE_EntityNew_WorkOrder, 
           

	            GPE_General, 
           

	            GPE_History, 
           

	            GPE_Note, 
           

	            GPE_WorkOrderDescription, 
           

	            GPE_WorkOrderHistoryGeneral, 
           

	            GPE_WorkOrderTitle, 
           

	            GPE_WorkOrder_OpenWorkOrderPageInANewWindow, 
           

	            General, 
           

	            GeneralConfiguration, 
           

	            GeneralConfigurationSaveStatus, 
           

	            GeneralGroup, 
           

	            GeneralHistoryLabel, 
           

	            GeneralListNameLabel, 
           

	            GeneralNoteTabLabel, 
           

	            GeneralOverviewTabLabel, 
           

	            GeneralPanel_Label1, 
           

	            GeneralPopupEditNewIncidentSatusBarMessagePopup, 
           

	            GeneralPopupEditSaveSatusBarMessagePopup, 
           

	            GeneralPropertiesButton, 
           

	            GeneralPropertiesLabel, 
           

	            GeneralTitleTopMenu, 
           

	            GeneralToolbarTipClose, 
           

	            GeneralToolbarTipImport, 
           

	            GeneralToolbarTipPrint, 
           

	            GeneralToolbarTipSavNClose, 
           

	            GeneralToolbarTipSave, 
           

	            GeneralToolbarTipSendToKB, 
           

	            GeneralViewDesktopFindLabel, 
           

	            GeneralViewHeightLabel, 
           

	            GeneralViewNumberOfRowLabel, 
           

	            GeneralViewTablesHeightLabel, 
           

	            GeneralViewWidthLabel, 
           

	            GeneralWorkOrdersTabLabel, 
           

	            General_Create_a_New, 
           

	            General_CreatedOn, 
           

	            General_DeadlineOn, 
           

	            General_ModifiedOn, 
           

	            General_Priority, 
           

	            General_Resolution, 
           

	            General_Status, 
           

	            General_Text, 
           

	            General_Title, 
           

	            GenericPage_Error, 
           

	            Go, 
           

	            GoButton, 
           

	            GoLabel, 
           

	            GoString, 
           

	            Go_Button, 
           

	            Group, 
           

	            GroupAddTitleLabel, 
           

	            GroupCaption, 
           

	            GroupDependencyHasAnErrorMsg, 
           

	            GroupDescriptionLabel, 
           

	            GroupEditTitleExisting, 
           

	            GroupEditTitleNew, 
           

	            GroupEntity_Validate_BigLenght_GroupDescription, 
           

	            GroupEntity_Validate_BigLenght_GroupName, 
           

	            GroupEntity_Validate_Blank_GroupName, 
           

	            GroupFilter, 
           

	            GroupFindMembersAvailablUsers, 
           

	            GroupFindMembersAvailableDataGridOperatorColumnHeaderText, 
           

	            GroupFindMembersAvailableDataGridOperatorNameColumnHeaderText, 
           

	            GroupFindMembersDescription, 
           

	            GroupFindMembersFindLabel, 
           

	            GroupFindMembersFindTitle, 
           

	            GroupFindMembersGoButton, 
           

	            GroupFindMembersGroupFindLabel, 
           

	            GroupFindMembersPopupFindCancelButton, 
           

	            GroupFindMembersPopupFindOkButton, 
           

	            GroupFindMembersSelectedUsersLabel, 
           

	            GroupFindMembersTitle, 
           

	            GroupLabel, 
           

	            GroupName0270, 
           

	            GroupNamePrefix, 
           

	            GroupNameTitle, 
           

	            GroupSaveStatus, 
           

	            GroupTitleTopMenu, 
           

	            HELP_DESK_DESKTOP_TAB, 
           

	            HIDDEN_PROFILE_CANT_BE_DELETED, 
           

	            HOME_LABEL, 
           

	            HOME_PHONE_LABEL, 
           

	            High, 
           

	            High_4_9_0, 
           

	            History, 
           

	            History_ModifiedBy, 
           

	            HourParts, 
           

	            HundredPercentLabel, 
           

	            ID, 
           

	            IDLabel, 
           

	            IMAPEnableCheckBoxLanguageLabel, 
           

	            IMAPPasswordLabelLanguageLabel, 
           

	            IMAPPeekCheckBoxLanguageLabel, 
           

	            IMAPPortLabelLanguageLabel, 
           

	            IMAPSectionLabelLanguageLabel, 
           

	            IMAPServerLabelLanguageLabel, 
           

	            IMAPUsernameLabelLanguageLabel, 
           

	            INCIDENT_001_ASSIGNMENT_INFO, 
           

	            INCIDENT_001_SERVICE_USER, 
           

	            INCIDENT_001_TITLE_LONG, 
           

	            INCIDENT_001_TITLE_NON_EMPTY, 
           

	            INCIDENT_PERMISSION_WITH_READ_PERMISSION_IS_REQUIRED, 
           

	            INSERT_UNIQ_SERVICE_SLA_BUSINESSUNIT, 
           

	            ImportButtonText, 
           

	            ImportFileDelimiterLabel, 
           

	            ImportFileRoleLabel, 
           

	            ImportFromFile, 
           

	            ImportLanguagePopup_Label10, 
           

	            ImportLanguagePopup_Label3, 
           

	            ImportLanguagePopup_Label6, 
           

	            ImportLanguages, 
           

	            ImportLanguagesBrowse, 
           

	            ImportLanguagesDescription, 
           

	            ImportOpenFileError, 
           

	            ImportReportDefinitionButton, 
           

	            ImportReportDefinitionButton_ToolTip, 
           

	            ImportSuccessful, 
           

	            ImportUsers, 
           

	            Incident, 
           

	            IncidentActive, 
           

	            IncidentAnalyst, 
           

	            IncidentByMonth, 
           

	            IncidentByWeekDay, 
           

	            IncidentCancelLabel, 
           

	            IncidentCategory, 
           

	            IncidentCategoryDependencyHasAnErrorMsg, 
           

	            IncidentCategoryEditTitleExisting, 
           

	            IncidentCategoryEditTitleNew, 
           

	            IncidentCategoryName, 
           

	            IncidentCategoryNotSpecifiedMsg, 
           

	            IncidentCategory_4_9_0, 
           

	            IncidentCloseLabel, 
           

	            IncidentClosureClasificationName, 
           

	            IncidentClosureClassification, 
           

	            IncidentClosureClassificationEditTitleExisting, 
           

	            IncidentClosureClassificationEditTitleNew, 
           

	            IncidentClosureClassificationName, 
           

	            IncidentDateCreatedLabel, 
           

	            IncidentDescriptionLabel, 
           

	            IncidentEntityLabelLower, 
           

	            IncidentEscalatedLabel, 
           

	            IncidentGroupOwner, 
           

	            IncidentHeader, 
           

	            IncidentHistoryGeneralLabel, 
           

	            IncidentHistoryLabel, 
           

	            IncidentHistoryRequiredForUpdate, 
           

	            IncidentID, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_Assignment, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_CreatedOn, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_DeadlineOn, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_ModifiedOn, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_Priority, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncident, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncidentID, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_RelatedToIncidentTitle, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_Resolution, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_Status, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_Title, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_ToGroup, 
           

	            IncidentManagementDesktop_WorkOrderGeneral_ToPerson, 
           

	            IncidentManagement_Assignee_Label, 
           

	            IncidentManagement_IncidentID_Label, 
           

	            IncidentManagement_ModifiedOn_Label, 
           

	            IncidentManagement_Priority_Label, 
           

	            IncidentManagement_ServiceUser_Label, 
           

	            IncidentManagement_Title_Label, 
           

	            IncidentModifedBy_4_9_0, 
           

	            IncidentNameLabel, 
           

	            IncidentOpenInNewWindow, 
           

	            IncidentOpenLabel, 
           

	            IncidentOrigin, 
           

	            IncidentOriginDependencyHasAnErrorMsg, 
           

	            IncidentOriginEditTitleExisting, 
           

	            IncidentOriginEditTitleNew, 
           

	            IncidentOriginName, 
           

	            IncidentOriginNotSpecifiedMsg, 
           

	            IncidentPendingLabel, 
           

	            IncidentPreviewFrameTitleLabel, 
           

	            IncidentPriorityLabel, 
           

	            IncidentResolutionLabel, 
           

	            IncidentResolveLabel, 
           

	            IncidentStatusLabel, 
           

	            IncidentTemplateEntity_Text, 
           

	            IncidentTemplateNameCL, 
           

	            IncidentTemplates, 
           

	            IncidentTypeLabel, 
           

	            IncidentUser, 
           

	            Incident_CategoryLabel, 
           

	            Incident_ClosureClassificationLabel, 
           

	            Incident_OriginLabel, 
           

	            Incident_PagesTitle_Incident, 
           

	            Incident_Priority1, 
           

	            Incident_Priority2, 
           

	            Incident_Priority3, 
           

	            Incident_Priority4, 
           

	            Incident_Priority5, 
           

	            Incident_Status1, 
           

	            Incident_Status2, 
           

	            Incident_Status3, 
           

	            Incident_Status4, 
           

	            Incident_Status5, 
           

	            Incident_Status6, 
           

	            Incident_list, 
           

	            IncidentsHome, 
           

	            IncidntTemplateEditTitle_Existing_Text, 
           

	            IncidntTemplateEditTitle_New_Text, 
           

	            InfoLabel, 
           

	            InitialFromHourValue, 
           

	            InitialFromMinuteValue, 
           

	            InitialToHourValue, 
           

	            InitialToMinuteValue, 
           

	            InvalidEmailAddressLabel, 
           

	            InvalidTelephoneCharactersLabel, 
           

	            Items, 
           

	            KBContentEditToolbarArticleButtonText, 
           

	            KBContentEditToolbarDeleteArticleToolTip, 
           

	            KBContentEditToolbarEditButtonText, 
           

	            KBContentEditToolbarEditToolTip, 
           

	            KBContentEditToolbarFolderButtonText, 
           

	            KBContentEditToolbarNewArticleToolTip, 
           

	            KBContentEditToolbarNewFolderToolTip, 
           

	            KNOWLEDGE_BASE_DESKTOP_TAB, 
           

	            Keywords_LabelEntity, 
           

	            KnowledgeBase, 
           

	            KnowledgeBaseArticle, 
           

	            KnowledgeBaseViewEdit, 
           

	            KnowledgeBaseViewEntity, 
           

	            L0451, 
           

	            L0452, 
           

	            L0453, 
           

	            L0454, 
           

	            L0455, 
           

	            L0456, 
           

	            L0457, 
           

	            L0458, 
           

	            L0459, 
           

	            L0460, 
           

	            L0461, 
           

	            L0462, 
           

	            L0463, 
           

	            L0464, 
           

	            L0465, 
           

	            L0466, 
           

	            L0467, 
           

	            L0468, 
           

	            L0469, 
           

	            L0470, 
           

	            L0471, 
           

	            L0473, 
           

	            L0474, 
           

	            L0476, 
           

	            L0477, 
           

	            L0478, 
           

	            L0479, 
           

	            L0480, 
           

	            L0481, 
           

	            L0482, 
           

	            L0483, 
           

	            L0484, 
           

	            L0498, 
           

	            L0500, 
           

	            L0501, 
           

	            L0504, 
           

	            L0505, 
           

	            L0506, 
           

	            L0507, 
           

	            L0508, 
           

	            L0593, 
           

	            L0594, 
           

	            L0633, 
           

	            L0634, 
           

	            LAST_NAME_LABEL, 
           

	            LOGIN_FORGOT_YOUR_PASSWORD, 
           

	            LOGIN_FORGOT_YOUR_PASSWORD_DESCRIPTION, 
           

	            LabelHour, 
           

	            LabelOrigin, 
           

	            LanguageManagementButton, 
           

	            LanguageManagementLabel, 
           

	            LanguageName, 
           

	            LanguagePopup_DefaultLanguageSection, 
           

	            LanguagePopup_FilterLanguage, 
           

	            LanguagePopup_GridColumn1, 
           

	            LanguagePopup_LManageLanguage, 
           

	            LanguagePopup_ShowAllLanguage, 
           

	            LanguagePopup_ShowDisabledLanguage, 
           

	            LanguagePopup_ShowEnabledLanguage, 
           

	            LastLoginsLabel, 
           

	            LastModifiedLabel, 
           

	            LastName, 
           

	            LastName0342, 
           

	            LastNameLabel, 
           

	            LastNameLengthLabel, 
           

	            LastNameUserGL, 
           

	            LastName_355, 
           

	            LicenceManagementPopup_Label1, 
           

	            LicenceManagementPopup_Label2, 
           

	            LicenceManagementPopup_Label3, 
           

	            LicenceManagementPopup_Label4, 
           

	            LicenseErrorTitleCL, 
           

	            LicenseErrorUserNumberMsgCL, 
           

	            LicenseKeyError, 
           

	            LicensesLabel, 
           

	            LicensingButton, 
           

	            LicensingEditTitleExisting, 
           

	            LicensingEditTitleNew, 
           

	            LicensingEntity, 
           

	            LicensingLabel, 
           

	            ListGroupTitle, 
           

	            ListSelectedGroupTitle, 
           

	            Loading_Csharp, 
           

	            LocalListForm_Message2, 
           

	            LocalizationAndLanguageManagement, 
           

	            LogIn_Csharp, 
           

	            LoginAs, 
           

	            LoginDateLabel, 
           

	            Low, 
           

	            Low_4_9_0, 
           

	            MAIN_PHONE_LABEL, 
           

	            MOBILE_PHONE_LABEL, 
           

	            MSG_Error, 
           

	            MainGeneralToolbarOpenButtonText, 
           

	            MainPhone, 
           

	            ManageEntityTitle, 
           

	            Medium, 
           

	            Medium_4_9_0, 
           

	            Members, 
           

	            MembersGroup, 
           

	            MessageExceptionCreateUpdateLabelValues, 
           

	            MessageExceptionImportFileNotRecognized, 
           

	            MessageExceptionImportMissingID, 
           

	            MessageExceptionImportMissingName, 
           

	            MessageExceptionImportMissingNameRoot, 
           

	            MessageExceptionImportMultipleIDs, 
           

	            MessageExceptionInternalFileReadError, 
           

	            MessageExceptionUpdateUpdateLanguage, 
           

	            MessageExceptionUpdateUpdatingNewLabelValues, 
           

	            MessageWarningLabel, 
           

	            ModalPopup_CancelButtonText, 
           

	            ModalPopup_OkButtonText, 
           

	            ModifiedDate, 
           

	            ModifiedOnColon, 
           

	            MondayLabel, 
           

	            MsgNewUserMustBeAddedToSomeUserGroup, 
           

	            MsgNewUserRegistered, 
           

	            NOTIFICATIONS, 
           

	            Name, 
           

	            Name0024, 
           

	            Name0322, 
           

	            NameColumnLabelText, 
           

	            NameContains_362, 
           

	            NameLabel, 
           

	            Name_40001, 
           

	            NavigationAdminLabel, 
           

	            NavigationAssetsLabel, 
           

	            NavigationCategoriesLabel, 
           

	            NavigationDepartmentsLabel, 
           

	            NavigationHomeLabel, 
           

	            NavigationKnowledgeBaseLabel, 
           

	            NavigationLastUsedLabel, 
           

	            NavigationLocationsLabel, 
           

	            NavigationProfilesLabel, 
           

	            NavigationReportsLabel, 
           

	            NavigationSearchLabel, 
           

	            NavigationServicesLabel, 
           

	            NavigationSurveysLabel, 
           

	            NavigationWelcomeLabel, 
           

	            Neither, 
           

	            New, 
           

	            NewDomainLabel, 
           

	            NewEntityStatusMessage, 
           

	            NewFolderLabelLanguageLabel, 
           

	            NewLanguageNameDescription, 
           

	            NewWindow, 
           

	            NoRecordsFountMessageLabel, 
           

	            Note, 
           

	            NoteHistory, 
           

	            Notes, 
           

	            NotesLengthLabel, 
           

	            NotificationSettings, 
           

	            NotifyWhenADCreated, 
           

	            NotifyWhenADGroupAssigned, 
           

	            NotifyWhenADPersonAssigned, 
           

	            OK, 
           

	            OPERATION_TIME, 
           

	            OfficeLengthLabel, 
           

	            OkButton, 
           

	            OkLabel, 
           

	            OkLanguageLabelEnum, 
           

	            OkString, 
           

	            Open, 
           

	            OpenArticleToolTip, 
           

	            OpenIncident, 
           

	            Open_4_9_0, 
           

	            OptionAllLabel, 
           

	            Origin, 
           

	            OriginPerGroup, 
           

	            Origin_4_9_0, 
           

	            OtherPhone, 
           

	            POBoxLengthLabel, 
           

	            POP3Password, 
           

	            POP3PortLabel, 
           

	            POP3Server, 
           

	            POP3ServerLabel, 
           

	            POP3Username, 
           

	            POPTestFailed, 
           

	            POPTestSuccessful, 
           

	            PRIORITY_ESCALATION, 
           

	            PageADBusinessUnitDetailsTabLabel, 
           

	            PageADBusinessUnitSLAsNameHeader, 
           

	            PageADBusinessUnitsChildMembersNameHeader, 
           

	            ParentBusinessUnit, 
           

	            PartialImportSuccessful, 
           

	            Password, 
           

	            PasswordLabel, 
           

	            PasswordNotAllowedLabel, 
           

	            Password_Csharp, 
           

	            Path, 
           

	            PendingIncidents, 
           

	            PendingUsers, 
           

	            Percentage, 
           

	            PermissionDeniedTitle, 
           

	            PersonNotSpecifiedMsg, 
           

	            Phone, 
           

	            Planning, 
           

	            PointLabel, 
           

	            PopupFileErrorMsg, 
           

	            PopupGeneralErrorTitle, 
           

	            PopupGeneralPage_Label10, 
           

	            PopupGeneralPage_Label11, 
           

	            PopupMemberParticipantBusinessUnitLabel, 
           

	            PopupMemberParticipantOrganizationLabel, 
           

	            PopupTitleEmailSettings, 
           

	            PositionsPopUpContentTextEntity, 
           

	            PrintButtonText, 
           

	            PrintButtonToolTip, 
           

	            PrintPreviewPopupTitle, 
           

	            Priority, 
           

	            PriorityColon, 
           

	            PriorityColumnLabelText, 
           

	            PriorityEscalatedLabel, 
           

	            PriorityHighLabel, 
           

	            PriorityLabel, 
           

	            PriorityLowLabel, 
           

	            PriorityMediumLabel, 
           

	            PriorityNotSpecifiedLabel, 
           

	            Priority_4_9_0, 
           

	            Properties, 
           

	            QuantityLabel, 
           

	            QueueStatus, 
           

	            RECEIVE_EMAILS_LABEL, 
           

	            REPORTS_DESKTOP_TAB, 
           

	            REPORT_TYPE_ADM, 
           

	            REPORT_TYPE_ADM_MANAGEMENT_AREA, 
           

	            REPORT_TYPE_ADM_MANAGEMENT_AREA_DESCRIPTION, 
           

	            REPORT_TYPE_ADM_SECTORS, 
           

	            REPORT_TYPE_ADM_SECTORS_DESCRIPTION, 
           

	            REPORT_TYPE_ADM_SECTORS_MANAGEMENT, 
           

	            REPORT_TYPE_ADM_SECTORS_MANAGEMENT_DESCRIPTION, 
           

	            REPORT_TYPE_ADM_SOLVER, 
           

	            REPORT_TYPE_ADM_SOLVER_DESCRIPTION, 
           

	            REPORT_TYPE_ADM_SOLVER_GROUP, 
           

	            REPORT_TYPE_ADM_SOLVER_GROUP_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY, 
           

	            REPORT_TYPE_INQUIRY_EMPLOYEE_STATUS, 
           

	            REPORT_TYPE_INQUIRY_EMPLOYEE_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY_GROUP_STATUS, 
           

	            REPORT_TYPE_INQUIRY_GROUP_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY_MANAGEMENT_STATUS, 
           

	            REPORT_TYPE_INQUIRY_MANAGEMENT_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY_REQUEST_STATUS, 
           

	            REPORT_TYPE_INQUIRY_REQUEST_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY_SECTION_STATUS, 
           

	            REPORT_TYPE_INQUIRY_SECTION_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_INQUIRY_SECTOR_STATUS, 
           

	            REPORT_TYPE_INQUIRY_SECTOR_STATUS_DESCRIPTION, 
           

	            REPORT_TYPE_SLA, 
           

	            REPORT_TYPE_SLA_DEFINITION, 
           

	            REPORT_TYPE_SLA_DEFINITION_DESCRIPTION, 
           

	            REPORT_TYPE_SLA_VALIDATION, 
           

	            REPORT_TYPE_SLA_VALIDATION_DESCRIPTION, 
           

	            REPORT_TYPE_VIEW, 
           

	            REPORT_TYPE_VIEW_REQUEST, 
           

	            REPORT_TYPE_VIEW_REQUEST_DESCRIPTION, 
           

	            REPORT_TYPE_VIEW_REQUEST_MANAGEMENT_AREA, 
           

	            REPORT_TYPE_VIEW_REQUEST_MANAGEMENT_AREA_DESCRIPTION, 
           

	            REPORT_TYPE_VIEW_REQUEST_SECTOR, 
           

	            REPORT_TYPE_VIEW_REQUEST_SECTOR_DESCRIPTION, 
           

	            REPORT_TYPE_VIEW_SERVICE_REQUESTS, 
           

	            REPORT_TYPE_VIEW_SERVICE_REQUESTS_DESCRIPTION, 
           

	            ReassignDefaultNamedUserHint, 
           

	            ReassignNamedUserAnnouncementHint, 
           

	            ReassignNamedUserHint, 
           

	            ReassignedByAnalyst, 
           

	            ReassignedTo, 
           

	            Recalled_4_9_0, 
           

	            ReferToGroupLabel, 
           

	            ReferToPersonLabel, 
           

	            RegisterUserPopupTitle, 
           

	            RegisterUser_Csharp, 
           

	            RelatedIncidentIDColon, 
           

	            RelatedIncidentTitleColon, 
           

	            RelatedToIncidentColon, 
           

	            RemoveLabel, 
           

	            ReopenedIncidents, 
           

	            Reopened_4_9_0, 
           

	            ReportGroupLabel, 
           

	            ReportGroupName, 
           

	            ReportGroupNameLabel, 
           

	            ReportNameLabel, 
           

	            ReportPathLabel, 
           

	            ReportsLabel, 
           

	            RequestBasicInformationPageClosureClassificationLabel, 
           

	            RequestBasicInformationPageDescriptionLabel, 
           

	            RequestBasicInformationPageHistoryLabel, 
           

	            RequestBasicInformationPageIncidentCategoryLabel, 
           

	            RequestBasicInformationPageOriginLabel, 
           

	            RequestBasicInformationPagePersonLabel, 
           

	            RequestBasicInformationPagePriorityLabel, 
           

	            RequestBasicInformationPageResolutionLabel, 
           

	            RequestBasicInformationPageStatusLabel, 
           

	            RequestBasicInformationPageTemplateTitleLabel, 
           

	            RequestBasicInformationPageToGroupLabel, 
           

	            RequestBasicInformationPageToPersonLabel, 
           

	            RequestPriority1Label, 
           

	            RequestPriority2Label, 
           

	            RequestPriority3Label, 
           

	            RequestPriority4Label, 
           

	            RequestPriority5Label, 
           

	            RequestStatus1Label, 
           

	            RequestStatus2Label, 
           

	            RequestStatus3Label, 
           

	            RequestStatus4Label, 
           

	            RequestStatus5Label, 
           

	            RequestStatus6Label, 
           

	            RequestTemplatePageTemplateNameLabel, 
           

	            ResolutionColon, 
           

	            Resolution_4_9_0, 
           

	            SERVICEDESK_ACCOUNT_STATUS_LABEL, 
           

	            SERVICELEVEL_IS_USED_BY_SLA, 
           

	            SERVICE_DELETION_IS_NOT_ALLOWED, 
           

	            SLA, 
           

	            SLABusinessUnitsDescription, 
           

	            SLAFormatLabel, 
           

	            SLAFormatName, 
           

	            SLALabel, 
           

	            SLALabel_4_9_0, 
           

	            SLAMissedReport, 
           

	            SLAName, 
           

	            SLANotifications, 
           

	            SLAS, 
           

	            SLAStatusBarContentAdd, 
           

	            SLAStatusBarContentExisting, 
           

	            SLATitle, 
           

	            SLAs, 
           

	            SMTPAuthLabel, 
           

	            SMTPPort, 
           

	            SMTPServer, 
           

	            SMTPServerLabel, 
           

	            SREET_LABEL, 
           

	            STATE_PROVINCE_LABEL, 
           

	            SaturdayLabel, 
           

	            SaveAllEmailsCheckboxLanguageLabel, 
           

	            SaveButtonText, 
           

	            SaveButtonTip, 
           

	            ScheduleButton, 
           

	            ScheduleLabel, 
           

	            Scheduler, 
           

	            SchedulerLabel, 
           

	            Search, 
           

	            SearchFor, 
           

	            SearchResults, 
           

	            Selected, 
           

	            SelectedBusinessUnitsLabel, 
           

	            SelectedLabel, 
           

	            SelectedString, 
           

	            SelectedUsers, 
           

	            Send_Button, 
           

	            SenderEmailAddress, 
           

	            SendgenaralToolBarTipToKBButtonText, 
           

	            Service, 
           

	            ServiceCaption, 
           

	            ServiceDeskURLSentWithEmailNotification, 
           

	            ServiceDeskUsers, 
           

	            ServiceDeskWebURLSectionLabel, 
           

	            ServiceLabel, 
           

	            ServiceLabel_4_9_0, 
           

	            ServiceLevel, 
           

	            ServiceLevelDB, 
           

	            ServiceLevelDescription, 
           

	            ServiceLevelInformationLabel, 
           

	            ServiceLevelLabel, 
           

	            ServiceLevelLabel_4_9_0, 
           

	            ServiceLevelName, 
           

	            ServiceLevelTimeWarningMessage, 
           

	            ServiceLevels, 
           

	            ServiceName, 
           

	            ServicePerson, 
           

	            ServiceRequestHome, 
           

	            ServiceUser, 
           

	            Service_User_4_9_0, 
           

	            Services, 
           

	            Sla_EditPopup_Sla_lable, 
           

	            SolvedIncidents, 
           

	            SourceFileLabel, 
           

	            SpecifyFilterForSearchingString, 
           

	            Sreet, 
           

	            StAdministrationDesktop, 
           

	            StApplicationTitle, 
           

	            StDomain, 
           

	            StEmail, 
           

	            StError, 
           

	            StForgotYourPassword, 
           

	            StHelpDeskProfessionalMaintenance, 
           

	            StHelpDeskStandardMaintenance, 
           

	            StLogin, 
           

	            StNoDomain, 
           

	            StSingleUser, 
           

	            StStatus, 
           

	            StToolbarRegister, 
           

	            StWindowTitleInformation, 
           

	            StWindowTitleWarning, 
           

	            StateProvince, 
           

	            StateProvinceLengthLabel, 
           

	            Status, 
           

	            StatusBarTitleText, 
           

	            StatusChangedTo, 
           

	            StatusColon, 
           

	            StatusLabel, 
           

	            Status_4_9_0, 
           

	            Status_LabelEntity, 
           

	            SubjectLabel, 
           

	            Success, 
           

	            SundayLabel, 
           

	            SupervisorOnlyFailedText, 
           

	            SuserId, 
           

	            Susername, 
           

	            TELEPHONE_PAGE_LABEL, 
           

	            TITLE_BACKUP_EMAIL, 
           

	            TITLE_INCIDENT_TEMPLATES_FIND, 
           

	            TITLE_LABEL, 
           

	            TITLE_ROLES_FIND_MEMBERS, 
           

	            TITLE_WORK_ORDER_TEMPLATES_FIND, 
           

	            TabHeaderGroup0004, 
           

	            TelephoneLengthLabel, 
           

	            TestIMAPButtonLanguageLabel, 
           

	            TestIMAPComplete_TitleLanguageLabel, 
           

	            TestIMAPSuccessfulLanguageLabel, 
           

	            TestIMAPUnuccessfulLanguageLabel, 
           

	            TestPOP, 
           

	            TestPOPCaption, 
           

	            ThursdayLabel, 
           

	            Ticket, 
           

	            TimeViewFilter_All, 
           

	            TimeViewFilter_Last2Day, 
           

	            TimeViewFilter_Last30Day, 
           

	            TimeViewFilter_Last7Day, 
           

	            TimeViewFilter_ThisMonth, 
           

	            TimeViewFilter_ThisWeek, 
           

	            TimeViewFilter_Today, 
           

	            Title, 
           

	            TitleColon, 
           

	            TitleLabel, 
           

	            TitleLabelText, 
           

	            TitleLengthLabel, 
           

	            TitlePopupError, 
           

	            Title_4_9_0, 
           

	            Title_LabelEntity, 
           

	            To, 
           

	            ToGroup, 
           

	            ToGroupColon, 
           

	            ToGroup_4_9_0, 
           

	            ToPerson, 
           

	            ToPersonColon, 
           

	            ToPerson_4_9_0, 
           

	            ToolBarToolTipPrintIncident, 
           

	            ToolBarToolTipPrintWorkOrder, 
           

	            TotalLabel, 
           

	            TranslationTable, 
           

	            TranslationTableLabel, 
           

	            Trivial_4_9_0, 
           

	            TuesdayLabel, 
           

	            Type_LabelEntity, 
           

	            USER_NAME_LABEL, 
           

	            Undefined, 
           

	            UniqueErrorMsg, 
           

	            Unknown, 
           

	            UpdateBusinessUnitDefaultTemplateMsg, 
           

	            UpdatedOnLabel, 
           

	            UploadFileButtonLanguageLabelEnum, 
           

	            UploadFileDescriptionLanguageLabelEnum, 
           

	            UploadFileLabelLanguageLabelEnum, 
           

	            UploadFileTitleLanguageLabelEnum, 
           

	            Urgent_4_9_0, 
           

	            User, 
           

	            UserActiveDirectoryImportMessage1, 
           

	            UserActiveDirectoryImportMessage2, 
           

	            UserActiveDirectoryImportMessage3, 
           

	            UserActiveDirectoryImportTitle, 
           

	            UserFindGroupsTitle, 
           

	            UserFindRoleSelectionInstructionsLabel, 
           

	            UserFindRolesLabel, 
           

	            UserFindRolesTitle, 
           

	            UserGeneral_PasswordMessageVaildation, 
           

	            UserGeneral_PasswordMessageVaildation1, 
           

	            UserLabel, 
           

	            UserName, 
           

	            UserNameAndorPasswordIsNotCorrect_Csharp, 
           

	            UserNameLabel, 
           

	            UserNameLengthLabel, 
           

	            UserNameTooShortLabel, 
           

	            UserRoles, 
           

	            UserTitle, 
           

	            Username, 
           

	            UsernameLabel, 
           

	            Username_200037, 
           

	            UsersAndRoles_Account_Label, 
           

	            UsersAndRoles_Address_Label, 
           

	            UsersAndRoles_BusinessUnits_Label, 
           

	            UsersAndRoles_City_Label, 
           

	            UsersAndRoles_Country_Label, 
           

	            UsersAndRoles_Email_Label, 
           

	            UsersAndRoles_Fax_Label, 
           

	            UsersAndRoles_FirstName_Label, 
           

	            UsersAndRoles_HomePhone_Label, 
           

	            UsersAndRoles_LastName_Label, 
           

	            UsersAndRoles_MainPhone_Label, 
           

	            UsersAndRoles_MobileDomainUserName_Label, 
           

	            UsersAndRoles_MobilePhone_Label, 
           

	            UsersAndRoles_PagerPhone_Label, 
           

	            UsersAndRoles_SendMails_Label, 
           

	            UsersAndRoles_ServiceDeskAccountStatus_Label, 
           

	            UsersAndRoles_StateProvince_Label, 
           

	            UsersAndRoles_Street_Label, 
           

	            UsersAndRoles_Telephones_Label, 
           

	            UsersAndRoles_Title_Label, 
           

	            UsersAndRoles_UserDescription_Label, 
           

	            UsersAndRoles_WebPage_Label, 
           

	            UsersAndRoles_Zip_Label, 
           

	            UsersPopUpContentTextEntity, 
           

	            ViewFilterUsersLabel, 
           

	            ViewLabel, 
           

	            ViewLabelEnum, 
           

	            ViewUserDetailLabel, 
           

	            ViewUsersTabHeader, 
           

	            WEB_PAGE_LABEL, 
           

	            WORK_LABEL, 
           

	            Warning, 
           

	            WarningImportError, 
           

	            WarningImportSuccess, 
           

	            WarningLabel, 
           

	            WebControls_HistoryEdit_Author, 
           

	            WebControls_HistoryEdit_CreatedOn, 
           

	            WebControls_HistoryEdit_History, 
           

	            WebControls_HistoryEdit_ModifiedOn, 
           

	            WebControls_HistoryEdit_Summary, 
           

	            WebControls_HistoryEdit_UserID, 
           

	            WebControls_HistoryEdit_WorkOrder, 
           

	            WebSiteUrl, 
           

	            WednesdayLabel, 
           

	            WelcomeToTheClientPackForWebAccessClientPack_Csharp, 
           

	            WelcomeToTheResourcePackForWebAccessResourcePack_Csharp, 
           

	            WiewHistoryActionUserNameDataGridColumn, 
           

	            WiewHistoryCommentDataGridColumn, 
           

	            WiewHistoryDateDataGridColumn, 
           

	            WiewHistoryPriorityDataGridColumn, 
           

	            WiewHistoryResolutionTimeStampDataGridColumn, 
           

	            WiewHistoryStatusDataGridColumn, 
           

	            WiewHistoryToUserNameDataGridColumn, 
           

	            WorkOrder, 
           

	            WorkOrderGeneral_RelatedIncident, 
           

	            WorkOrderGeneral_RelatedIncidentID, 
           

	            WorkOrderGeneral_RelatedIncidentTitle, 
           

	            WorkOrderGeneral_ToGroup, 
           

	            WorkOrderGeneral_Toperson, 
           

	            WorkOrderLabel, 
           

	            WorkOrderTemplateText, 
           

	            WorkOrderTemplateTitle, 
           

	            WorkOrderTemplates, 
           

	            WorkOrder_Assignment, 
           

	            WorkOrder_Note, 
           

	            WorkOrder_NoteToBeAdded, 
           

	            WorkingOrderTitle, 
           

	            WorkloadChart, 
           

	            ZIPPostalCode, 
           

	            ZIPZipCodeLengthLabel, 
           

	            ZIP_POSTAL_CODE_LABEL, 
           

	            administration_column_name, 
           

	            availableListLabel, 
           

	            cancelButton, 
           

	            chooseFiltersLabel, 
           

	            clickOkLabel, 
           

	            ctlUsernameAndPassword_StPassword, 
           

	            enterNameLabel, 
           

	            goButton, 
           

	            group_, 
           

	            incidentTemplateLabel, 
           

	            okButton, 
           

	            role, 
           

	            role_items_create_column_header, 
           

	            role_items_delete_column_header, 
           

	            role_items_name_column_header, 
           

	            role_items_read_column_header, 
           

	            role_items_update_column_header, 
           

	            selectIncidentTemplatesLabel, 
           

	            selectedListLabel, 
           

	            var60024, 
           

	            var60025, 
           

	            var60026, 
           

	            var60027, 
           

	            var732, 
           

	            var761, 
           

	            ServiceLevelEscalationTimeWarningMessage, 
           

	            AdministrationDesktop = 10000L, 
           

	            HelpDeskDesktop, 
           

	            ReportsDesktop, 
           

	            KnowledgeBaseDesktop, 
           

	            AdministrationDesktop_SLM, 
           

	            AdministrationDesktop_Template, 
           

	            AdministrationDesktop_Templates, 
           

	            AdministrationDesktop_IncidentData, 
           

	            HelpDeskDesktop_Home, 
           

	            HelpDeskDesktop_MyProfile, 
           

	            Administration_Options_General = 20000L, 
           

	            Administration_Options_ViewProperties, 
           

	            Administration_Options_LanguageManagerSettings, 
           

	            Administration_Options_SMTPServerSettings, 
           

	            Administration_Options_POP3ServerSettings, 
           

	            Administration_Options_Scheduler, 
           

	            Administration_Options_FileAutomation, 
           

	            Administration_Options_Licensing, 
           

	            Administration_Options_DefineViewProperties, 
           

	            Administration_Options_LanguageManagerOptions, 
           

	            Administration_Options_ConfigureEmailSendingOptions, 
           

	            Administration_Options_ConfigureEmailReceivingOptions, 
           

	            Administration_Options_SchedulerProperties, 
           

	            Administration_Options_DefineDirectoryUsedForFileAutomation, 
           

	            Administration_Options_ChangeLicenseKeyAndManageNamedUsersList, 
           

	            Administration_Options_DesktopProperties, 
           

	            Administration_Options_NumberOfRowsInGrids, 
           

	            Administration_Options_PopUpProperties, 
           

	            Administration_Options_XSize, 
           

	            Administration_Options_YSize, 
           

	            Administration_Options_FindPopUpProperties, 
           

	            Administration_Options_WelcomeMessage, 
           

	            Administration_Options_OutgoingEmailServer, 
           

	            Administration_Options_OutgoingEmailServerPortNumber, 
           

	            Administration_Options_SenderEmailAddress, 
           

	            Administration_Options_HelpDeskURLSentWithEmailNotification, 
           

	            Administration_Options_EnableEmailSending, 
           

	            Administration_Options_IncomingEmailServer, 
           

	            Administration_Options_IncomingEmailServerPortNumber, 
           

	            Administration_Options_ServerUsername, 
           

	            Administration_Options_ServerPassword, 
           

	            Administration_Options_Delivery, 
           

	            Administration_Options_LeaveCopyOfMessagesOnServer, 
           

	            Administration_Options_RemoveFromServerAfter, 
           

	            Administration_Options_RemoveFromServerDays, 
           

	            Administration_Options_EmailAutomationMode, 
           

	            Administration_Options_AutomationDisabled, 
           

	            Administration_Options_AllEmailsAreBeingMovedToWaitingList, 
           

	            Administration_Options_SmartMode, 
           

	            Administration_Options_SmartModeWithUserRegistration, 
           

	            Administration_Options_SaveEmailsConvertedToIncidents, 
           

	            Administration_Options_SchedulerActivationCommand, 
           

	            Administration_Options_ForceScheduler, 
           

	            Administration_Options_EnableScheduler, 
           

	            Administration_Options_FileAutomationInformation, 
           

	            Administration_Options_XMLFileAutomationDirectory, 
           

	            Administration_Options_ActiveDirectoryOptions = 20100L, 
           

	            Administration_Options_ActiveDirectory, 
           

	            Administration_Options_ActiveDirectoryDomains, 
           

	            Administration_Options_ActiveDirectoryDomain, 
           

	            Administration_Options_ActiveDirectoryListOfDomain, 
           

	            Administration_Options_ActiveDirectoryAddDomain, 
           

	            Administration_Options_ActiveDirectoryEnableDomainSelection, 
           

	            Administration_Options_ActiveDirectoryDeleteDomain, 
           

	            Administration_Options_POP3ConnectionTestOK, 
           

	            Administration_Options_POP3ConnectionTestFailed, 
           

	            Administration_Options_TestPOP3Settings, 
           

	            Administration_Options_POP3TestResult, 
           

	            Administration_Options_POP3Enable, 
           

	            Administration_Options_IMAPConnectionTestOK, 
           

	            Administration_Options_IMAPConnectionTestFailed, 
           

	            Administration_Options_TestIMAPSettings, 
           

	            Administration_Options_IMAPTestResult, 
           

	            Administration_Options_IMAPEnable, 
           

	            Administration_Options_IMAPFoldersSection, 
           

	            Administration_Options_IMAPFoldersList, 
           

	            Administration_Options_EmailSettings, 
           

	            Administration_Options_EmailSettingsOptions, 
           

	            Administration_Options_IMAPServerSettings, 
           

	            Administration_Options_IMAPPeek, 
           

	            Administration_Options_IMAPFolderName, 
           

	            Administration_Options_IMAPAddFolder, 
           

	            Administration_Options_IMAPDeleteFolder, 
           

	            Administration_Options_EmailDefaultRole, 
           

	            Administration_Options_EmailDefaultGroup, 
           

	            Administration_Licensing_LicenseKey = 22000L, 
           

	            Administration_Licensing_NamedLicenses, 
           

	            Administration_Licensing_ConcurrentLicenses, 
           

	            Administration_Licensing_ApplicationType, 
           

	            Administration_Licensing_ToolTip_AddUsers, 
           

	            Administration_Licensing_Error_InvalidLicenseData, 
           

	            Administration_Licensing_Error_PleaseEnterCorrectkey, 
           

	            Administration_Licensing_Error_ToManyNamedUsers, 
           

	            Administration_Licensing_Error_NumberNamedUsersLargerThenAllowed, 
           

	            Administration_Language = 30000L, 
           

	            Administration_Languages, 
           

	            Administration_Language_Default, 
           

	            Administration_Language_Filter, 
           

	            Administration_Language_Import, 
           

	            Administration_Language_Export, 
           

	            Administration_Language_Enable, 
           

	            Administration_Language_Disable, 
           

	            Administration_Language_Name, 
           

	            Administration_Language_Management, 
           

	            Administration_Language_PathToXmlFile, 
           

	            Administration_Language_SelectLanguageXmlFile, 
           

	            Administration_Language_DownloadLanguages, 
           

	            Administration_Language_NoLanguagesSelectedForExport, 
           

	            Administration_Language_ChangeLog, 
           

	            Administration_Language_ChangeLogDescription, 
           

	            Administration_Language_CreatedOn, 
           

	            Administration_Language_ModifiedOn, 
           

	            Administration_Language_ImportSuccessful, 
           

	            Administration_Language_Error_NameNotSpecified, 
           

	            Administration_Language_Error_SpecifyNameForResxFileLanguage, 
           

	            Administration_Language_Error_LabelIDNotSpecified, 
           

	            Administration_Language_Error_InvalidXmlFile, 
           

	            Administration_Language_Error_DuplicateLabel, 
           

	            Administration_Language_Error_ImportFailed, 
           

	            Administration_Language_Error_FailedToUpgrade, 
           

	            Administration_Language_Error_FailedToCreate, 
           

	            Administration_Language_Error_FailedToCreateData, 
           

	            Administration_Language_Warning_MissingLabels, 
           

	            Administration_Language_Warning_LanguagesWillBePermanentlyDeleted, 
           

	            Administration_Language_StatusFilter_Enabled, 
           

	            Administration_Language_StatusFilter_Disabled, 
           

	            Administration_Language_StatusFilter_All, 
           

	            Administration_Language_ToolTip_Import, 
           

	            Administration_Language_ToolTip_Export, 
           

	            Administration_Language_ToolTip_Enable, 
           

	            Administration_Language_ToolTip_Disable, 
           

	            Administration_Language_ToolTip_Delete, 
           

	            Administration_Language_ToolTip_Refresh, 
           

	            Administration_User = 40000L, 
           

	            Administration_Users, 
           

	            Administration_User_Name, 
           

	            Administration_User_Title, 
           

	            Administration_User_FirstName, 
           

	            Administration_User_Webpage, 
           

	            Administration_User_LastName, 
           

	            Administration_User_Email, 
           

	            Administration_User_Password, 
           

	            Administration_User_ReceiveEmailNotifications, 
           

	            Administration_User_Telephones, 
           

	            Administration_User_Address, 
           

	            Administration_User_Business, 
           

	            Administration_User_Street, 
           

	            Administration_User_HomePhone, 
           

	            Administration_User_City, 
           

	            Administration_User_Mobile, 
           

	            Administration_User_StateProvince, 
           

	            Administration_User_Pager, 
           

	            Administration_User_ZIPPostalCode, 
           

	            Administration_User_Fax, 
           

	            Administration_User_Country, 
           

	            Administration_User_Description, 
           

	            Administration_User_AccountStatus, 
           

	            Administration_User_Active, 
           

	            Administration_User_CopySettingsFromUser, 
           

	            Administration_User_OpenIncidentForThisUser, 
           

	            Administration_User_SearchFor, 
           

	            Administration_User_TypeInformationAbout, 
           

	            Administration_User_AddToGroups, 
           

	            Administration_User_AddToRoles, 
           

	            Administration_User_Import, 
           

	            Administration_User_ImportFromActiveDirectory, 
           

	            Administration_User_AddUsersFromActiveDirectory, 
           

	            Administration_User_ImportFromFile, 
           

	            Administration_User_AddUsersFromFile, 
           

	            Administration_User_ActiveDirectory, 
           

	            Administration_User_ActiveDirectoryPath, 
           

	            Administration_User_ActiveDirectoryUsername, 
           

	            Administration_User_ActiveDirectoryPassword, 
           

	            Administration_User_ActiveDirectoryFilter, 
           

	            Administration_User_File, 
           

	            Administration_User_SourceFile, 
           

	            Administration_User_ColumnDelimiter, 
           

	            Administration_User_DestinationGroup, 
           

	            Administration_User_DefaultRole, 
           

	            Administration_User_TranslationTable, 
           

	            Administration_User_ImportOperationCompletedSuccessfuly, 
           

	            Administration_User_Error_InvalidParameters, 
           

	            Administration_User_Error_FailedToAddUsers, 
           

	            Administration_User_Error_ImportOperationFailedToComplete, 
           

	            Administration_User_Error_ImportOperationFailed, 
           

	            Administration_User_Error_SourceFileNameInvalid, 
           

	            Administration_User_Error_SourceFileFailedToUpload, 
           

	            Administration_User_ChangeYourPassword, 
           

	            Administration_User_GenerateNewPassword, 
           

	            Administration_User_AccountSuccessfulyCreated, 
           

	            Administration_User_Error_UnableToCreateAccount, 
           

	            Administration_User_Error_UnableToDeleteCurrentlyLoggedIn, 
           

	            Administration_User_Error_SupportUsersCannotCreateAccountOfSameAccessLevel, 
           

	            Administration_User_ErrorValidation_FirstNameNotSpecified, 
           

	            Administration_User_ErrorValidation_LastNameNotSpecified, 
           

	            Administration_User_ErrorValidation_EmailNotSpecified, 
           

	            Administration_User_ErrorValidation_UsernameTooShort, 
           

	            Administration_User_ErrorValidation_PasswordTooShort, 
           

	            Administration_User_ErrorValidation_PasswordTooLong, 
           

	            Administration_User_ToolTip_AddBusinessUnits, 
           

	            Administration_User_ToolTip_RegisterNew, 
           

	            Administration_User_ToolTip_PrintUser, 
           

	            Administration_UserLoginLog, 
           

	            Administration_User_TimeOfLogin, 
           

	            Administration_Group = 50000L, 
           

	            Administration_Groups, 
           

	            Administration_Group_Name, 
           

	            Administration_Group_Description, 
           

	            Administration_Group_SearchFor, 
           

	            Administration_Group_TypeInformationAbout, 
           

	            Administration_Group_AddUsers, 
           

	            Administration_Group_ToolTip_AddUsers, 
           

	            Administration_BusinessUnit = 60000L, 
           

	            Administration_BusinessUnits, 
           

	            Administration_BusinessUnit_Name, 
           

	            Administration_BusinessUnit_Webpage, 
           

	            Administration_BusinessUnit_ParentBusinessUnitName, 
           

	            Administration_BusinessUnit_Email, 
           

	            Administration_BusinessUnit_Active, 
           

	            Administration_BusinessUnit_Address, 
           

	            Administration_BusinessUnit_Telephones, 
           

	            Administration_BusinessUnit_Street, 
           

	            Administration_BusinessUnit_Business, 
           

	            Administration_BusinessUnit_City, 
           

	            Administration_BusinessUnit_OtherPhone, 
           

	            Administration_BusinessUnit_StateProvince, 
           

	            Administration_BusinessUnit_Fax, 
           

	            Administration_BusinessUnit_ZIPPostalCode, 
           

	            Administration_BusinessUnit_Country, 
           

	            Administration_BusinessUnit_Note, 
           

	            Administration_BusinessUnit_ChildBusinessUnits, 
           

	            Administration_BusinessUnit_CopyGroupMembersFromGroup, 
           

	            Administration_BusinessUnit_SearchFor, 
           

	            Administration_BusinessUnit_TypeInformationAbout, 
           

	            Administration_BusinessUnit_AddSLAs, 
           

	            Administration_BusinessUnit_AddUsers, 
           

	            Administration_BusinessUnit_Error_BuiltInCannotBeDeleted, 
           

	            Administration_BusinessUnit_Error_CannotBeParentToItself, 
           

	            Administration_BusinessUnit_Error_UserCanBeAssociatedWithOnlyOneBusinessUnit, 
           

	            Administration_BusinessUnit_Error_ServiceLevelAlreadyDefined, 
           

	            Administration_BusinessUnit_ToolTip_AddSLAs, 
           

	            Administration_Role = 70000L, 
           

	            Administration_Roles, 
           

	            Administration_Role_Name, 
           

	            Administration_Role_Description, 
           

	            Administration_Role_Items, 
           

	            Administration_Role_ItemName, 
           

	            Administration_Role_ItemCreate, 
           

	            Administration_Role_ItemUpdate, 
           

	            Administration_Role_ItemDelete, 
           

	            Administration_Role_ItemRead, 
           

	            Administration_Role_CopyGroupMembersFromGroup, 
           

	            Administration_Role_CopySettingsFromRole, 
           

	            Administration_Role_SearchFor, 
           

	            Administration_Role_TypeInformationAbout, 
           

	            Administration_Role_AddUsers, 
           

	            Administration_Role_AddIncidentTemplates, 
           

	            Administration_Role_AddWorkOrderTemplates, 
           

	            Administration_IncidentCategory = 80000L, 
           

	            Administration_IncidentCategories, 
           

	            Administration_IncidentCategory_Name, 
           

	            Administration_IncidentCategory_Active, 
           

	            Administration_IncidentOrigin, 
           

	            Administration_IncidentOrigins, 
           

	            Administration_IncidentOrigin_Name, 
           

	            Administration_IncidentOrigin_Active, 
           

	            Administration_IncidentClosureClassification, 
           

	            Administration_IncidentClosureClassifications, 
           

	            Administration_IncidentClosureClassification_Name, 
           

	            Administration_IncidentClosureClassification_Active, 
           

	            Administration_Service = 90000L, 
           

	            Administration_Services, 
           

	            Administration_Service_Name, 
           

	            Administration_Service_Description, 
           

	            Administration_Service_Active, 
           

	            Administration_Service_SearchFor, 
           

	            Administration_Service_TypeInformationAbout, 
           

	            Administration_Service_Error_CannotBeDeleted, 
           

	            Administration_Service_ToolTip_Create, 
           

	            Administration_Service_ToolTip_AddBusinessUnits, 
           

	            Administration_Service_ToolTip_AddSLAs, 
           

	            Administration_ServiceLevel = 100000L, 
           

	            Administration_ServiceLevels, 
           

	            Administration_ServiceLevel_Name, 
           

	            Administration_ServiceLevel_DefaultServiceLevel, 
           

	            Administration_ServiceLevel_Description, 
           

	            Administration_ServiceLevel_OperationTime, 
           

	            Administration_ServiceLevel_HoursOfOperation, 
           

	            Administration_ServiceLevel_Day, 
           

	            Administration_ServiceLevel_StartsAt, 
           

	            Administration_ServiceLevel_EndsAt, 
           

	            Administration_ServiceLevel_Monday, 
           

	            Administration_ServiceLevel_Tuesday, 
           

	            Administration_ServiceLevel_Wednesday, 
           

	            Administration_ServiceLevel_Thursday, 
           

	            Administration_ServiceLevel_Friday, 
           

	            Administration_ServiceLevel_Saturday, 
           

	            Administration_ServiceLevel_Sunday, 
           

	            Administration_ServiceLevel_BlockedDates, 
           

	            Administration_ServiceLevel_ChooseBlockedDate, 
           

	            Administration_ServiceLevel_RemoveSelected, 
           

	            Administration_ServiceLevel_Notifications, 
           

	            Administration_ServiceLevel_NotificationOnIncidentEvent, 
           

	            Administration_ServiceLevel_IncidentCreated, 
           

	            Administration_ServiceLevel_IncidentPersonReassigned, 
           

	            Administration_ServiceLevel_IncidentGroupReassigned, 
           

	            Administration_ServiceLevel_IncidentUpdated, 
           

	            Administration_ServiceLevel_ServiceUser, 
           

	            Administration_ServiceLevel_CurrentAssignee, 
           

	            Administration_ServiceLevel_NewAssignee, 
           

	            Administration_ServiceLevel_OldAssignee, 
           

	            Administration_ServiceLevel_AllNewAssignedGroupMembers, 
           

	            Administration_ServiceLevel_AllOldAssignedGroupMembers, 
           

	            Administration_ServiceLevel_IncidentStatusChangedTo, 
           

	            Administration_ServiceLevel_PriorityEscalation, 
           

	            Administration_ServiceLevel_SLATimeLimit, 
           

	            Administration_ServiceLevel_NotifyIfSLAExceeded, 
           

	            Administration_ServiceLevel_Error_CannotBeDeleted, 
           

	            Administration_ServiceLevel_ToolTip_Create, 
           

	            Administration_SLA = 110000L, 
           

	            Administration_SLAs, 
           

	            Administration_SLA_Name, 
           

	            Administration_SLA_Description, 
           

	            Administration_SLA_SearchFor, 
           

	            Administration_SLA_TypeInformationAbout, 
           

	            Administration_SLA_AddToBusinessUnits, 
           

	            Administration_SLA_Error_ServiceLevelAlreadyDefined, 
           

	            Administration_SLA_ToolTip_Create, 
           

	            Administration_IncindetTemplate = 120000L, 
           

	            Administration_IncindetTemplates, 
           

	            Administration_IncindetTemplate_Name, 
           

	            Administration_IncindetTemplate_CopySettingsFromIncindentTemplate, 
           

	            Administration_IncindetTemplate_SearchFor, 
           

	            Administration_IncindentTemplate_TypeInformationAbout, 
           

	            Administration_WorkOrderTemplate = 130000L, 
           

	            Administration_WorkOrderTemplates, 
           

	            Administration_WorkOrderTemplate_Name, 
           

	            Administration_WorkOrderTemplate_CopySettingsFromWorkOrderTemplate, 
           

	            Administration_WorkOrderTemplate_SearchFor, 
           

	            Administration_WorkOrderTemplate_TypeInformationAbout, 
           

	            HelpDesk_Incident = 140000L, 
           

	            HelpDesk_Incidents, 
           

	            HelpDesk_Incident_Title, 
           

	            HelpDesk_Incident_Description, 
           

	            HelpDesk_Incident_Resolution, 
           

	            HelpDesk_Incident_Status, 
           

	            HelpDesk_Incident_Priority, 
           

	            HelpDesk_Incident_ServiceUser, 
           

	            HelpDesk_Incident_ToPerson, 
           

	            HelpDesk_Incident_ToGroup, 
           

	            HelpDesk_Incident_Attachments, 
           

	            HelpDesk_Incident_Attach, 
           

	            HelpDesk_Incident_ConversationHistory, 
           

	            HelpDesk_Incident_ModifiedOn, 
           

	            HelpDesk_Incident_ModifiedBy, 
           

	            HelpDesk_Incident_CreatedOn, 
           

	            HelpDesk_Incident_OnBehalfOf, 
           

	            HelpDesk_Incident_IncindetsByStatus, 
           

	            HelpDesk_Incident_IncindetsByCategory, 
           

	            HelpDesk_Incident_IncindetsByPriority, 
           

	            HelpDesk_Incident_IncindetsByGroup, 
           

	            HelpDesk_Incident_IncindetsByOrigin, 
           

	            HelpDesk_Incident_IncindetsByClosureClassification, 
           

	            HelpDesk_Incident_IncindetsByService, 
           

	            HelpDesk_Incident_MyIncidents, 
           

	            HelpDesk_Incident_IncidentList, 
           

	            HelpDesk_Incident_UserDependencyList, 
           

	            HelpDesk_Incident_IncidentTemplateDependencyListDescription, 
           

	            HelpDesk_Incident_DeleteSelectedItems, 
           

	            HelpDesk_Incident_SelectIncidentTemplate, 
           

	            HelpDesk_Incident_Note, 
           

	            HelpDesk_Incident_NotesHistory, 
           

	            HelpDesk_Incident_HistoryDetails, 
           

	            HelpDesk_Incident_History, 
           

	            HelpDesk_Incident_NotAvailable, 
           

	            HelpDesk_Incident_NoConversationHistoryForIncident, 
           

	            HelpDesk_Incident_AdvancedIncidentSearch, 
           

	            HelpDesk_Incident_LastUpdated, 
           

	            HelpDesk_Incident_SearchFor, 
           

	            HelpDesk_Incident_TypeInformationAbout, 
           

	            HelpDesk_Incident_ModificationTimeFilter_Today, 
           

	            HelpDesk_Incident_ModificationTimeFilter_Last2Days, 
           

	            HelpDesk_Incident_ModificationTimeFilter_ThisWeek, 
           

	            HelpDesk_Incident_ModificationTimeFilter_Last7Days, 
           

	            HelpDesk_Incident_ModificationTimeFilter_ThisMonth, 
           

	            HelpDesk_Incident_ModificationTimeFilter_Last30Days, 
           

	            HelpDesk_Incident_ModificationTimeFilter_AllTime, 
           

	            HelpDesk_Incident_AssignmentFilter_ToMyGroups, 
           

	            HelpDesk_Incident_AssignmentFilter_ToMe, 
           

	            HelpDesk_Incident_Error_IncidentTemplateInvalid, 
           

	            HelpDesk_Incident_Status_Closed, 
           

	            HelpDesk_Incident_Status_Completed, 
           

	            HelpDesk_Incident_Status_InProgress, 
           

	            HelpDesk_Incident_Status_New, 
           

	            HelpDesk_Incident_Status_Resolved, 
           

	            HelpDesk_Incident_Status_Waiting, 
           

	            HelpDesk_Incident_Priority_Critical, 
           

	            HelpDesk_Incident_Priority_High, 
           

	            HelpDesk_Incident_Priority_Low, 
           

	            HelpDesk_Incident_Priority_Medium, 
           

	            HelpDesk_Incident_Priority_Planning, 
           

	            HelpDesk_Incident_Status_Active, 
           

	            HelpDesk_Incident_Status_Inactive, 
           

	            HelpDesk_AssignedIncidents, 
           

	            HelpDesk_WorkOrder = 150000L, 
           

	            HelpDesk_WorkOrders, 
           

	            HelpDesk_WorkOrder_Title, 
           

	            HelpDesk_WorkOrder_Status, 
           

	            HelpDesk_WorkOrder_Priority, 
           

	            HelpDesk_WorkOrder_Assignment, 
           

	            HelpDesk_WorkOrder_ToGroup, 
           

	            HelpDesk_WorkOrder_ToPerson, 
           

	            HelpDesk_WorkOrder_Description, 
           

	            HelpDesk_WorkOrder_ModifiedOn, 
           

	            HelpDesk_WorkOrder_ModifiedBy, 
           

	            HelpDesk_WorkOrder_Deadline, 
           

	            HelpDesk_WorkOrder_RelatedToIncident, 
           

	            HelpDesk_WorkOrder_Note, 
           

	            HelpDesk_WorkOrder_NotesHistory, 
           

	            HelpDesk_WorkOrder_History_Details, 
           

	            HelpDesk_WorkOrder_SelectWorkOrderTemplate, 
           

	            HelpDesk_WorkOrder_SearchFor, 
           

	            HelpDesk_WorkOrder_TypeInformationAbout, 
           

	            HelpDesk_WorkOrder_ErrorValidation_TitleNotSpecified, 
           

	            HelpDesk_WorkOrder_ErrorValidation_TitleTooLong, 
           

	            HelpDesk_WorkOrder_ErrorValidation_StatusNotSpecified, 
           

	            HelpDesk_WorkOrder_ErrorValidation_AssigneeGroupNotSpecified, 
           

	            HelpDesk_WorkOrder_ErrorValidation_PriorityNotSpecified, 
           

	            HelpDesk_MyWorkOrders, 
           

	            HelpDesk_WorkOrdersFilter_WorkOrdersAssignedToMe, 
           

	            HelpDesk_WorkOrdersFilter_WorkOrdersCreatedByMe, 
           

	            HelpDesk_WorkOrder_Status_New, 
           

	            HelpDesk_Email = 160000L, 
           

	            HelpDesk_Emails, 
           

	            HelpDesk_Email_BlockSelectedSenders, 
           

	            HelpDesk_Email_BlockEmailAddress, 
           

	            HelpDesk_Email_BlockedEmailAddressesList, 
           

	            HelpDesk_Email_From, 
           

	            HelpDesk_Email_Subject, 
           

	            HelpDesk_Email_Received, 
           

	            HelpDesk_Email_SenderAddress, 
           

	            HelpDesk_Email_BlockAddressesDialogDescription, 
           

	            HelpDesk_Email_NoTitle, 
           

	            HelpDesk_Email_NoSender, 
           

	            HelpDesk_Email_PublishAsIncident, 
           

	            HelpDesk_Email_CreateIncidentBasedOnEmail, 
           

	            HelpDesk_Email_CreateIncidentBasedOnEmailDescription, 
           

	            HelpDesk_Email_CreateNewUser, 
           

	            HelpDesk_Email_CreateIncident, 
           

	            HelpDesk_Email_CreateAndOpenIncident, 
           

	            HelpDesk_Email_ApplicationTitle, 
           

	            HelpDesk_Email_ProfileNewTitle, 
           

	            HelpDesk_Email_ProfileNewBodyRegistered, 
           

	            HelpDesk_Email_ProfileNewBodyUsername, 
           

	            HelpDesk_Email_ProfileNewBodyPassword, 
           

	            HelpDesk_Email_ProfileNewBodyLoginDetailsSeparator, 
           

	            HelpDesk_Email_ProfileChangedTitlePassword, 
           

	            HelpDesk_Email_ProfileChangedBody, 
           

	            HelpDesk_Email_ProfileChangedBodyPasswordAndUsername, 
           

	            HelpDesk_Email_ProfileBodyNoReplay, 
           

	            HelpDesk_Email_ProfileBodyChangePasswordNextTime, 
           

	            HelpDesk_Email_ProfileBodyMessageSentAutomatically, 
           

	            HelpDesk_Email_IncidentTitleCreated, 
           

	            HelpDesk_Email_IncidentTitleAssignedGroupChanged, 
           

	            HelpDesk_Email_IncidentTitleAssigneePersonChanged, 
           

	            HelpDesk_Email_IncidentTitleIncidentUpdated, 
           

	            HelpDesk_Email_IncidentTitlePriorityChanged, 
           

	            HelpDesk_Email_IncidentTitleStatusChanged, 
           

	            HelpDesk_Email_IncidentBodyConversationHistorySeparator, 
           

	            HelpDesk_Email_IncidentBodyCreated, 
           

	            HelpDesk_Email_IncidentBodyAssignedGroupChanged, 
           

	            HelpDesk_Email_IncidentBodyAssigneePersonChanged, 
           

	            HelpDesk_Email_IncidentBodyIncidentUpdated, 
           

	            HelpDesk_Email_IncidentBodyPriorityChanged, 
           

	            HelpDesk_Email_IncidentBodyStatusChanged, 
           

	            HelpDesk_Email_IncidentBodyIncidentTitle, 
           

	            HelpDesk_Email_IncidentBodyPostedBy, 
           

	            HelpDesk_Email_IncidentBodyPostedOn, 
           

	            HelpDesk_Email_IncidentBodyPostedOnBehalfOf, 
           

	            HelpDesk_Email_IncidentBodyDescription, 
           

	            HelpDesk_Email_IncidentBodyResolution, 
           

	            HelpDesk_Email_IncidentBodyAttachments, 
           

	            HelpDesk_Email_ToolTip_AddToBlockedAddressesList, 
           

	            HelpDesk_Email_ToolTip_ViewBlockedAddresses, 
           

	            HelpDesk_Email_ToolTip_Delete, 
           

	            HelpDesk_Email_ToolTip_Refresh, 
           

	            HelpDesk_Email_ToolTip_DeleteSenders, 
           

	            /// <summary>
	            /// Knowledge base: 170000 to 170028.
	            /// </summary>
	            KnowledgeBase_Item = 170000L, 
           

	            KnowledgeBase_Item_Article, 
           

	            KnowledgeBase_Item_Folder, 
           

	            KnowledgeBase_Item_Title, 
           

	            KnowledgeBase_Item_Type, 
           

	            KnowledgeBase_Item_PlaceIn, 
           

	            KnowledgeBase_Item_Status, 
           

	            KnowledgeBase_Item_Attachments, 
           

	            KnowledgeBase_Item_Attach, 
           

	            KnowledgeBase_Item_Keywords, 
           

	            KnowledgeBase_Item_Body, 
           

	            KnowledgeBase_Item_DeleteFolder, 
           

	            KnowledgeBase_Item_DeleteArticle, 
           

	            KnowledgeBase_SearchAllTextInArticle, 
           

	            KnowledgeBase_SearchResults, 
           

	            KnowledgeBase_Item_SearchForFolder, 
           

	            KnowledgeBase_Item_TypeInformationAboutFolder, 
           

	            KnowledgeBase_Item_SelectFolder, 
           

	            KnowledgeBase_Item_SelectFolderToPlaceKBItem, 
           

	            KnowledgeBase_Item_ToolTip_PrintArticle, 
           

	            KnowledgeBase_Item_ToolTip_OpenArticleInNewWindow, 
           

	            KnowledgeBase_Item_ToolTip_AddNewArticle, 
           

	            KnowledgeBase_Item_ToolTip_AddNewFolder, 
           

	            KnowledgeBase_Item_ToolTip_EditArticleInNewWindow, 
           

	            KnowledgeBase_Item_ToolTip_DeleteArticle, 
           

	            KnowledgeBase_Item_ToolTip_DeleteFolder, 
           

	            KnowledgeBase_Item_Warning_PermanentFolderDelete, 
           

	            KnowledgeBase_Item_Warning_PermanentArticleDelete, 
           

	            KnowledgeBase_Item_Validate_Blank_Title, 
           

	            Report_ServiceAvailibilityReportGroup = 180000L, 
           

	            Report_HelpDeskPerformanceReportGroup, 
           

	            Report_SupportStaffPerformanceReportGroup, 
           

	            Report_PlanningPerformanceReportGroup, 
           

	            Report_RegisteredIncidentsOverTimeName, 
           

	            Report_RegisteredIncidentsOverTimeDescription, 
           

	            Report_OpenIncidentsName, 
           

	            Report_OpenIncidentsDescription, 
           

	            Report_NumberOfIncidentsInOpenStateOverTimeName, 
           

	            Report_NumberOfIncidentsInOpenStateOverTimeDescription, 
           

	            Report_ServicesByNumberOfRegisteredIncidentsName, 
           

	            Report_ServicesByNumberOfRegisteredIncidentsDescription, 
           

	            Report_BusinessUnitsByNumberOfRegisteredIncidentsName, 
           

	            Report_BusinessUnitsByNumberOfRegisteredIncidentsDescription, 
           

	            Report_ServiceUsersByNumberOfRegisteredIncidentsName, 
           

	            Report_ServiceUsersByNumberOfRegisteredIncidentsDescription, 
           

	            Report_IncidentsInOpenStateByDurationTimeName, 
           

	            Report_IncidentsInOpenStateByDurationTimeDescription, 
           

	            Report_ClosedIncidentsOverTimeName, 
           

	            Report_ClosedIncidentsOverTimeDescription, 
           

	            Report_IncidentsByNumberOfContactsName, 
           

	            Report_IncidentsByNumberOfContactsDescription, 
           

	            Report_IncidentCategoriesByNumberOfRegisteredIncidentsName, 
           

	            Report_IncidentCategoriesByNumberOfRegisteredIncidentsDescription, 
           

	            Report_GroupsByNumberOfIncidentsName, 
           

	            Report_GroupsByNumberOfIncidentsDescription, 
           

	            Report_GroupsByAverageTimeToStartWorkingOnAnIncidentName, 
           

	            Report_GroupsByAverageTimeToStartWorkingOnAnIncidentDescription, 
           

	            Report_GroupsByAverageIncidentCompletionTimeName, 
           

	            Report_GroupsByAverageIncidentCompletionTimeDescription, 
           

	            Report_GroupsByAverageTimeIncidentsSpentInInProgressStatusName, 
           

	            Report_GroupsByAverageTimeIncidentsSpentInInProgressStatusDescription, 
           

	            Report_SupportRepresentativesByNumberOfCompletedIncidentsName, 
           

	            Report_SupportRepresentativesByNumberOfCompletedIncidentsDescription, 
           

	            Report_ClosureClassificationsByNumberOfClosedIncidentsName, 
           

	            Report_ClosureClassificationsByNumberOfClosedIncidentsDescription, 
           

	            Report_IncidentOriginsByNumberOfRegisteredIncidentsName, 
           

	            Report_IncidentOriginsByNumberOfRegisteredIncidentsDescription, 
           

	            Report_TimeInterval, 
           

	            Report_Hours, 
           

	            Report_Minutes, 
           

	            Report_Total, 
           

	            Report_NoData, 
           

	            Report_NumberOfIncidents, 
           

	            Report_NumberOfContacts, 
           

	            Report_SupportRepresentative, 
           

	            Report_HundredPercent, 
           

	            Report_PercentageSymbol, 
           

	            LoginPage_Username = 190000L, 
           

	            LoginPage_Password, 
           

	            LoginPage_Login, 
           

	            LoginPage_ForgotYourPassword, 
           

	            LoginPage_Register, 
           

	            LoginPage_WelcomeMessage, 
           

	            LoginPage_Domain, 
           

	            LoginPage_DomainNone, 
           

	            /// <summary>
	            /// Shared wording used across screens: 200000 to 200066
	            /// (Common_Validate_Blank_Name = 200066).
	            /// </summary>
	            Common_General = 200000L, 
           

	            Common_Members, 
           

	            Common_Add, 
           

	            Common_Existing, 
           

	            Common_ID, 
           

	            Common_Delete, 
           

	            Common_Refresh, 
           

	            Common_Editing, 
           

	            Common_Status, 
           

	            Common_Creating, 
           

	            Common_Create, 
           

	            Common_Remove, 
           

	            Common_Save, 
           

	            Common_SaveClose, 
           

	            Common_SaveSendToKnowledgeBase, 
           

	            Common_New, 
           

	            Common_Actions, 
           

	            Common_Close, 
           

	            Common_Print, 
           

	            Common_Select, 
           

	            Common_PrintPreview, 
           

	            Common_NewWindow, 
           

	            Common_EditInNewWindow, 
           

	            Common_Register, 
           

	            Common_UploadFile, 
           

	            Common_UploadFiles, 
           

	            Common_PathOfFileToUpload, 
           

	            Common_SelectFileForUpload, 
           

	            Common_UploadedFiles, 
           

	            Common_Hour, 
           

	            Common_Minute, 
           

	            Common_Filter, 
           

	            Common_Available, 
           

	            Common_Selected, 
           

	            Common_Go, 
           

	            Common_OK, 
           

	            Common_Cancel, 
           

	            Common_Find, 
           

	            Common_SearchFor, 
           

	            Common_View, 
           

	            Common_Browse, 
           

	            Common_List, 
           

	            Common_Dependency, 
           

	            Common_Count, 
           

	            Common_ClearAll, 
           

	            Common_Accept, 
           

	            Common_File, 
           

	            Common_Files, 
           

	            Common_Help, 
           

	            Common_About, 
           

	            Common_UserGuide, 
           

	            Common_LogOut, 
           

	            Common_Tools, 
           

	            Common_AdministartionItems, 
           

	            Common_True, 
           

	            Common_False, 
           

	            Common_Error, 
           

	            Common_Warning, 
           

	            Common_PrintFailed, 
           

	            Common_ExportFailed, 
           

	            Common_OperationFailed, 
           

	            Common_OperationCompleted, 
           

	            Common_ToolTip_CloseWindow, 
           

	            Common_ToolTip_ClosePopup, 
           

	            Common_ToolTip_SendToKnowledgeBase, 
           

	            Common_Error_FailedToDownloadFile, 
           

	            Common_Validate_Blank_Name, 
           

	            /// <summary>
	            /// This value is set explicitly to 206000 rather than following the block at
	            /// 200067. It keeps its number no matter how many Common_* members are added above
	            /// it, provided fewer than 5934 are added, since the 5934th would reach 206000.
	            /// </summary>
	            Common_PageLoadingMessage = 206000L
}
}
