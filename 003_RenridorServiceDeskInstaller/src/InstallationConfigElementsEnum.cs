/*
 * Names the elements of an installation configuration, grouped by the inline comments into
 * top-level, instance, web application, reports, database and web report sections.
 */
namespace Renridor.ServiceDesk.Installer
{
    /// <summary>
    /// Values are implicit from zero in declaration order, so inserting a member renumbers every
    /// later one.
    /// </summary>
    internal enum InstallationConfigElementsEnum
    {
        //Top
        installedServiceDeskInstances,

        //Instance-specific
        instance,
        instanceId,

        //WebApplication-specific
        webApplication,
        webSite,
        virtualDirectoryName,
        virtualDirectoryPhysicalPath,

        //Reports-specific
        reports,
        reportServerUrl,
        reportsPathOnReportServer,

        //Database-specific
        database,
        sqlServer,
        databaseName,

        //Web Report-specific
        summaryReports, exportReports, report
    }
}
