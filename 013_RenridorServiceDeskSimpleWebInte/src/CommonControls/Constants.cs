/*
 * Declares the enums and delegate types that the web interface's menus, toolbars, grids, tree
 * views, filters, export popups, desktops and popup pages use to name their variants and wire
 * their events. It holds no logic or state; its members are read elsewhere by name or by value.
 * The file spans two namespaces, so the general types after the CommonControls block sit one
 * namespace level higher. Code inside the CommonControls namespace can still use them without a
 * using directive, because C# name lookup searches enclosing namespaces.
 */
using System;



namespace Renridor.ServiceDesk.SimpleWebInterface.CommonControls
{
    /// <summary>
    /// No member has an explicit value, so they number from 0 in declaration order:
    /// AdminGenericEditPopup is 0 and ReportPreview is 25. Inserting or reordering members shifts
    /// every later number, which matters wherever a value is stored or compared as an integer.
    /// </summary>
    public enum GeneralMenuType
    {
        AdminGenericEditPopup,
        AdminGeneralEditPopup,
        AdminLicenSingEditPopup,
        AdminGroupEditPopup,
        AdminUserImportEditPopup,
        AdminRoleEditPopup,
        AdminIncidentCategoryEditPopup,
        AdminIncidentOriginEditPopup,
        AdminIncidentClousureClasificationEditPopup,
        AdminSLAEditPopup,
        IncidentTemplateEditPopup,
        WorkOrderTemplateEditPopup,
        AdminTemplateUserEditPopup,
        IncidentEditPopup,
        ArticleEditPopup,
        WorkOrderEditPopup,
        IncidentHistoryEditPopup,
        BusinessUnitEditPopup,
        ServiceLevelEditPopup,
        UserEditPopup,
        SLAEditPopup,
        RegisterUserPopup,
        StandardAdminEditPopup,
        MainMenu,
        PrintPreview,
        ReportPreview
    }

    /// <summary>
    /// Several names repeat those in GeneralMenuType, but the numbers differ: RegisterUserPopup is
    /// 1 here and 21 there. Converting between the two enums by integer cast would therefore pair
    /// unrelated members; convert by name if needed.
    /// </summary>
    public enum GeneralToolbarType
    {
        GenericPopup,
        RegisterUserPopup,
        StandardAdminEditPopup,
        AdminUsersEditPopup,
        AdminGroupEditPopup,
        AdminRoleEditPopup,
        AdminUserImportEditPopup,
        IncidentEditPopup,
        IncidentHistoryEditPopup,
        PrintPreview,
        ReportPreview,
        ServiceLevelEditPopup,
        SLAEditPopup,
        KBContent,
        KBContentEdit,
        PrintPreviewPopup,
        ArticleEditPopup,
        WorkOrderPopup
    }

    /// <summary>
    /// Members appear to be grouped by desktop, then by popups and report desktops, and number 0
    /// through 45 in that order.
    /// </summary>
    public enum GeneralGridToolbarEnum
    {
        IncidentDesktop, 
        IncidentDesktop_IncidentsByStatus,
        IncidentDesktop_WorkOrdersByStatus,
        BusinessUnitsDesktop,
        GroupDesktop,
        EmailWaitingListDesktop,
        EmailBlockedSendersPopup,
        LanguageManagementPopUp,
        GroupMembersPopUp,
        BuyssinessUnitMembersPopUp,
        UserGroupsPopUp,
        UserRolesPopUp,
        UserDesktop,
        UserLoginLogDesktop,
        RoleDesktop,
        ReportDesktop,
        ServiceMembersSLAPopUp,
        SLAMembersBusinessUnitsPopUp,
        SLADesktop,
        TemplateCategoryDesktop,
        TemplatesIncidentDesktop,
        WorkOrderDesktop,
        WorkOrderTemplateDesktop,
        TemplatesUserDesktop,
        RoleMembersPopUp,
        RoleIncidentTemplatesPopUp,
        RoleWorkOrderTemplatesPopUp,
        WorkingOrderPopup,
        BusinessUnitSLAsPopup,
        BusinessUnitChildrenPopup,
        UserBusinessUnitsPopup,
        LicenseNamedUsersPopUp,
        ServicesDesktop,
        ServiceLevelsDesktop,
        ServiceLevelAgreementsDesktop,
        IncidentStatus,
        IncidentCategory,
        IncidentOrigin,
        IncidentClosureClassification,
        IncidentHistory,
        AllIncidentsByUser,
        ReportDesktopIncidents,
        ReportDesktopSU,
        ReportDesktopSR,
        ReportDesktopSLA,
        GenericDesktop
    }

    /// <summary>
    /// Two choices only: AssignedToAllMyGroups is 0, which is also the value a default-initialised
    /// field of this type takes.
    /// </summary>
    public enum AssignedViewFilterEnum
    {
        AssignedToAllMyGroups,
        AssignedToMe
    }

    /// <summary>
    /// Ordered from the narrowest window to the widest: Today is 0, Last30Day is 5 and AllTime is
    /// 6. The semicolon after the closing brace is allowed by C# and changes nothing.
    /// </summary>
    public enum TimeViewFilterEnum
    {
        Today,  
        Last2Day,  
        ThisWeek,
        Last7Day,  
        ThisMonth,
        Last30Day,  
        AllTime
    };
    
    public enum GeneralTreeViewEnum
    {
        Reports,
        Home,
        ServiceDeskIncidents,
        ServiceDeskUsers,
        IncidentByStatus,
        IncidentByService,
        IncidentByCategory,
        IncidentByPriority,
        IncidentByGroup,
        IncidentByOrigin,
        IncidentByClosureClassification
    }

    /// <summary>
    /// Each name joins a desktop and its section with underscores. Because enum ToString returns
    /// exactly this text, renaming a member changes any string built from it.
    /// </summary>
    public enum ExportPopupNamesEnum
    {
        AdministrationDesktop_UserEdit,
        AdministrationDesktop_UserEdit_Members,
        AdministrationDesktop_GroupEdit,
        AdministrationDesktop_RoleEdit,
        AdministrationDesktop_SLAEdit,
        AdministrationDesktop_SLAEdit_Members,
        AdministrationDesktop_ReportEdit,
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
        AdministrationDesktop_SLAs,
        AdministrationDesktop_IncidentData,
        AdministrationDesktop_IncidentData_IncidentStatus,
        AdministrationDesktop_IncidentData_IncidentCategory,
        AdministrationDesktop_IncidentData_IncidentOrigin,
        AdministrationDesktop_IncidentData_IncidentClosureClassification,
        AdministrationDesktop_Reports,
        AdministrationDesktop_IncidentTemplates,
        AdministrationDesktop_WorkOrderDesktop,
        AdministrationDesktop_WorkOrderTemplate,
        AdministrationDesktop_BusinessUnits,
        AdministrationDesktop_BUEdit_BUMembers,
        AdministrationDesktop_Services,
        AdministrationDesktop_ServiceLevels,
        AdministrationDesktop_ServiceLevelAgreements,
        ServiceDeskDesktop_Incidents_New,
        ServiceDeskDesktop_Incidents_WaitingResponse,
        ServiceDeskDesktop_Incidents_Critical,
        ServiceDeskDesktop_Incidents_Personal,
        ReportDesktop_Incidents,
        ReportDesktop_SU,
        ReportDesktop_SR,
        ReportDesktop_SLA,
        IncidentManagementDesktop_IncidentsByStatus,
        IncidentManagementDesktop_Incidents,
        IncidentManagementDesktop_WorkOrders,
        IncidentManagementDesktop_IncidentDetails_IncidentHistory,
        IncidentManagementDesktop_IncidentDetails_WorkOrders
    }
	
	// Events

    public delegate void DesktopGeneralDataGridFilterEventHandler(object sender, Renridor.ServiceDesk.BusinessEntities.FindEntityData findEntityData);
    /// <summary>
    /// This delegate and GeneralTreeViewDataGridEventHandler have the same signature, as do
    /// GridToolbarEventHandler and ToolbarEventHandler. They are still distinct types: one method
    /// can be attached to either, but an instance of one cannot be assigned to a variable of the
    /// other.
    /// </summary>
    public delegate void DesktopGeneralDataGridEventHandler(object sender, EventArgs args);
    public delegate void GridToolbarEventHandler(Microsoft.Web.UI.WebControls.Toolbar toolbar);
    public delegate void ToolbarEventHandler(Microsoft.Web.UI.WebControls.Toolbar toolbar);
    public delegate void MenuEventHandler(skmMenu.Menu menu);
    /// <summary>
    /// Handlers receive the FindTextBoxEventArgs instance rather than plain EventArgs.
    /// </summary>
    public delegate void GeneralDataGridEventHandler(object sender, FindTextBoxEventArgs e);
    public delegate void GeneralTreeViewDataGridEventHandler(object sender, EventArgs args);
    /// <summary>
    /// Takes no arguments and returns nothing, so subscribers learn only that the event happened.
    /// </summary>
    public delegate void UserControlEventHandler();
}

namespace Renridor.ServiceDesk.SimpleWebInterface
{
    /// <summary>
    /// The handler receives one string argument.
    /// </summary>
    public delegate void GlobalRefreshEventHandler(string strParam);

    public enum GeneralControlsEnum
    {
        MainToolbar, MainMenu
    }

    /// <summary>
    /// UserPreferences persists these member names through ToString and reads them back by exact
    /// string comparison. Renaming a member therefore makes previously stored values stop matching.
    /// </summary>
    public enum DesktopEnum
    {
        HDD,
        KBD,
        RD,
        AD
    }

    /// <summary>
    /// Three page kinds; NormalWindow is 0 and ModalPopup is 2.
    /// </summary>
    public enum PageTypeEnum
    {
        NormalWindow,
        StandradPopup,
        ModalPopup
    }

    public delegate void PopupBaseEventHandler(object sender, EventArgs e);
    /// <summary>
    /// The handler receives the ID of the saved entity as a long.
    /// </summary>
    public delegate void PopupBaseSaveCompletedEventHandler(long lEntityID);
}
