/*
 * Carries installer progress to listeners: a delegate type defines the handler shape, an
 * event-args class holds one message and percentage, and an enum names the individual install and
 * uninstall steps. The args object is filled once through its constructor and then only read, so a
 * handler sees exactly what the sender supplied. The enum does not appear in the args class, so
 * message text and step names travel separately.
 */
using System.Diagnostics.Contracts;
using System;

namespace Renridor.ServiceDesk.Installer
{
    /// <summary>
    /// Follows the sender-plus-args pattern of EventHandler, with each call delivering one progress
    /// notification.
    /// </summary>
    public delegate void InstallerProgressEventHandler(object sender, InstallerProgressEventArgs e);

    /// <summary>
    /// One progress notification: the step's text and the share of the run done, 0 to 100.
    /// </summary>
    public class InstallerProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are assigned only in the constructor and have no setters, so an instance
        /// never changes after creation.
        /// </summary>
        private string _progressMessage;
        private int _progressPercent;

        /// <summary>
        /// Stores both arguments unchanged; the percentage is not clamped to the documented 0 to
        /// 100 range, and a null message stays null.
        /// </summary>
        public InstallerProgressEventArgs(string progressMessage, int progressPercent)
        {
            _progressMessage = progressMessage;
            _progressPercent = progressPercent;
        }

        public string ProgressMessage
        {
            get { return _progressMessage; }
        }

        public int ProgressPercent
        {
            get { return _progressPercent; }
        }
    }

    /// <summary>
    /// Many members come as a start-and-finish pair, though the two halves are not always adjacent.
    /// For example, InstallingReports is followed by ReportsInstalled several members later, and
    /// ExportDataSourcePublished comes before PublishingExportDataSource. Values are implicit from
    /// zero, so any insertion shifts the numbers of all later members.
    /// </summary>
    public enum ProgressTypeEnum
    {
        UpgradingDatabase,
        DatabaseUpgraded,
        InstallingDatabase,
        DatabaseInstalled,
        CreatingDatabaseObjects,
        DatabaseObjectsCreated,
        InitializingDatabase,
        DatabaseInitialized,
        UpdatingLicenseKey,
        LicenseKeyUpdated,
        AddingDatabaseUser,
        DatabaseUserAdded,
        AddingBrowserUser,
        BrowserUserAdded,
        CreatingStoredProcedures,
        StoredProceduresCreated,
        CreatingViews,
        ViewsCreated,
        AllowingDatabaseOwnershipChaining,
        DatabaseOwnershipChainingAllowed,
        InstallingReports,
        InstallingWebApplication,
        GivingUserPermissionsToReports,
        ExportDataSourcePublished,
        SummaryDataSourcePublished,
        WebApplicationContentCreated,
        ReportsInstalled,
        DestroyingReportsIfExist,
        ReportsDestroyedIfExisted,
        CollectingReportSources,
        ReportSourcesCollected,
        CreatingReportFoldersOnReportServer,
        ReportFoldersOnReportServerCreated,
        PublishingExportDataSource,
        PublishingSummaryDataSource,
        PublishingExportReports,
        UserPermissionsToReportsGived,
        RegisterNewServiceDeskToScheduler,
        NewServiceDeskToSchedulerRegistered,
        WebApplicationInstalled,
        DestroyingWebApplicationIfExisting,
        WebApplicationDestroyedIfExisted,
        CreatingWebControls,
        WebControlsCreated,
        CreatingWebApplicationContent,
        CreatingWebApplicationVirtualDirectory,
        WebApplicationVirtualDirectoryCreated,
        SettingHttpHeadersContentExpiration,
        HttpHeadersContentExpirationSet,
        InitializingWebApplicationConfigSettings,
        WebApplicationConfigSettingsInitialized,
        InitializingPermissionsToWriteFiles,
        PermissionsToWriteFilesInitialized,
        ExportReportsPublished,
        PublishingSummaryReports,
        SummaryReportsPublished,
        /// <summary>
        /// The uninstall steps close the list, with one start-and-finish pair each for the
        /// database, reports, web application and scheduler.
        /// </summary>
        UninstallingDatabase,
        DatabaseUninstalled,
        UninstallingReports,
        ReportsUninstalled,
        UninstallingWebApplication,
        WebApplicationUninstalled,
        UnregisterServiceDeskFromScheduler,
        ServiceDeskUnregisteredFromScheduler
    }
}
