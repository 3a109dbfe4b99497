/*
 * Runs one of many fixed SQL report queries for a date range and turns the result rows into a
 * ReportContainerEntity whose rows each carry an id, a label, a quantity and a percentage of the
 * total. FindEntity reads the start date, end date and report kind from the filter and picks the
 * SQL text. For the over-time kinds it first calls SetReportPeriod, which picks an hourly or a
 * daily query. It then gets a @StartDate/@EndDate parameter pair from GetParameters, using an end
 * date one day later, runs the query, and passes the DataSet to EntityDataMapping. The instance
 * field _reportPeriodTypeEnum links these steps: FindEntity resets it, SetReportPeriod may set it,
 * and EntityDataMapping reads it to choose how to format each label, so within one call those
 * three must happen in that order.
 */
using System;
using Renridor.ServiceDesk.BusinessEntities;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;



namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Handles lookups of ReportContainerEntity for the entity manager; FindEntity is the only
    /// entry point that touches the database, and every query it can run takes the same two date
    /// parameters and returns three leading columns (id or placeholder, label, number) that
    /// EntityDataMapping depends on.
    /// </summary>
    public class ReportContainerDataAccess : IEntityManagerImplementation
    {
        #region sql statements
        /// <summary>
        /// Lists every status whose name is neither 'Closed' nor 'Completed', with a correlated
        /// subquery counting that status's incidents; a status with no incidents makes the grouped
        /// subquery return no row, so ItemCount is NULL and EntityDataMapping records it as 0. The
        /// query has no date placeholders, so the dates FindEntity passes have no effect on it.
        /// </summary>
        private const string _SqlOpenIncidents = @"SELECT IncidentStatusID, IncidentStatusName, 
                                                                        (SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN IncidentStatus
                                                                                                                                        ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID 
                                                                         WHERE IncidentStatus.IncidentStatusID = TopIncidentStatus.IncidentStatusID 
                                                                         GROUP BY IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName) AS ItemCount
                                                                         FROM IncidentStatus TopIncidentStatus WHERE IncidentStatusName <> 'Closed' AND IncidentStatusName <> 'Completed' ORDER BY IncidentStatusID";

        /// <summary>
        /// Takes the 15 oldest incidents whose status ID is neither 5 nor 6, measured from
        /// CreatedOn to the server's current time, and reports their age in hours; Minutes is an
        /// integer, so Minutes/60 divides as integers before ROUND, e.g. 150 minutes gives 2, ROUND
        /// keeps 2 and the cast yields 2.0. The date parameters are not referenced.
        /// </summary>
        private const string _SqlIncidentsInOpenStateByDurationTime = @"SELECT IncidentID, Title, CAST(ROUND(Minutes/60, 0) AS float) 
                                                                        AS Hours
                                                                        FROM (SELECT TOP 15 DATEDIFF(mi, CreatedOn, GETDATE()) AS Minutes, IncidentID, Title
                                                                                 FROM Incident WHERE (IncidentStatusID <> 5) AND (IncidentStatusID <> 6)
                                                                                 ORDER BY Minutes DESC) DERIVEDTBL";
        
        private const string _SqlNumberOfIncidentsInOpenStateOverTimeByDay = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE IncidentHistory.IncidentStatusID
                                                                         WHEN 1 THEN 1 WHEN 2 THEN 1 WHEN 3 THEN 1 WHEN 4 THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM (SELECT DATEADD(dd, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20 UNION ALL SELECT 30) AS Tens) Sequnce
                                                                         WHERE DATEADD(dd, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN IncidentHistory
                                                                         ON DATEDIFF(dd, IncidentHistory.ModifiedOn, SequenceTable.DateValue) >= 0
                                                                            AND SequenceTable.DateValue < GETDATE()
                                                                            AND (IncidentHistory.IncidentHistoryID IN (SELECT MAX(IncidentHistoryID) 
                                                                                                                            FROM IncidentHistory WHERE DATEDIFF(dd, ModifiedOn, SequenceTable.DateValue) >= 0 GROUP BY IncidentID))) AS ReportView
                                                                         GROUP BY DateValue ORDER BY DateValue";

        private const string _SqlNumberOfIncidentsInOpenStateOverTimeByHour = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE IncidentHistory.IncidentStatusID
                                                                         WHEN 1 THEN 1 WHEN 2 THEN 1 WHEN 3 THEN 1 WHEN 4 THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM (SELECT DATEADD(hh, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20) AS Tens) Sequnce
                                                                         WHERE DATEADD(hh, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN IncidentHistory
                                                                         ON SequenceTable.DateValue >= IncidentHistory.ModifiedOn
                                                                            AND SequenceTable.DateValue <= GETDATE()
                                                                            AND (IncidentHistory.IncidentHistoryID IN (SELECT MAX(IncidentHistoryID) 
                                                                                                                            FROM IncidentHistory WHERE ModifiedOn <= SequenceTable.DateValue GROUP BY IncidentID))) AS ReportView
                                                                        GROUP BY DateValue ORDER BY DateValue";

        private const string _SqlServicesByNumberOfRegisteredIncidents = @"SELECT ServiceID, ServiceName, 
                                                                        (SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Service
                                                                                ON Incident.ServiceID = Service.ServiceID WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate AND Service.ServiceID = TopService.ServiceID 
                                                                                GROUP BY Service.ServiceID, Service.ServiceName) AS ItemCount
                                                                                    FROM Service TopService
                                                                                    ORDER BY ItemCount DESC";

        /// <summary>
        /// Same correlated-count shape as the services query, applied to business units; each
        /// business unit appears once whether or not it has incidents in the range.
        /// </summary>
        private const string _SqlBusinessUnitsByNumberOfRegisteredIncidents = @"SELECT BusinessUnitID, BusinessUnitName, 
                                                                        (SELECT COUNT(Incident.IncidentID)  FROM Incident INNER JOIN BusinessUnit
                                                                                ON Incident.BusinessUnitID = BusinessUnit.BusinessUnitID WHERE Incident.CreatedOn>=@StartDate 
                                                                                 AND Incident.CreatedOn<=@EndDate AND BusinessUnit.BusinessUnitID = TopBusinessUnit.BusinessUnitID 
                                                                                 GROUP BY BusinessUnit.BusinessUnitID, BusinessUnit.BusinessUnitName) AS ItemCount
                                                                                    FROM BusinessUnit TopBusinessUnit
                                                                                    ORDER BY ItemCount DESC";

        /// <summary>
        /// Counts incidents per service user created in the range and keeps the 15 highest, leaving
        /// out ServiceUserID 1; because of the inner join and GROUP BY, users with no incidents in
        /// the range do not appear at all. The label is first and last name joined by one space.
        /// </summary>
        private const string _SqlServiceUsersByNumberOfRegisteredIncidents = @"SELECT TOP 15 Incident.ServiceUserID, Users.FirstName + ' ' + Users.LastName AS UserName,
                                                                                  COUNT(*) AS ItemCount 
                                                                                 FROM Incident INNER JOIN Users ON Incident.ServiceUserID = Users.UserID WHERE (CreatedOn >= @StartDate)
                                                                                 AND (CreatedOn <= @EndDate)AND (Incident.ServiceUserID <> 1) 
                                                                                 GROUP BY Incident.ServiceUserID, Users.FirstName, Users.LastName
                                                                                 ORDER BY ItemCount DESC";

        /// <summary>
        /// Uses the same 0 to 39 daily slot sequence and left-joins incidents with status ID 6
        /// whose ModifiedOn falls on the slot's calendar date (year, month and day all equal). Each
        /// joined incident's day always matches the slot's day, so it adds 1; an unmatched slot's
        /// CASE sees NULL and adds 0, so every slot in the range is listed.
        /// </summary>
        private const string _SqlClosedIncidentsOverTimeByDay = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE DAY(Incident.ModifiedOn)
                                                                         WHEN DAY(SequenceTable.DateValue) THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM (SELECT DATEADD(dd, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20 UNION ALL SELECT 30) AS Tens) Sequnce
                                                                         WHERE DATEADD(dd, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN Incident
                                                                         ON YEAR(SequenceTable.DateValue) = YEAR(Incident.ModifiedOn) 
                                                                            AND MONTH(SequenceTable.DateValue) = MONTH(Incident. ModifiedOn)
                                                                            AND DAY(SequenceTable.DateValue) = DAY(Incident. ModifiedOn) 
                                                                            AND Incident.IncidentStatusID = 6) AS ReportView
                                                                         GROUP BY DateValue ORDER BY DateValue";

        /// <summary>
        /// Hourly slots (at most 30) joined to status-6 incidents modified on the same calendar
        /// date; the CASE then adds 1 only when the incident's ModifiedOn hour equals the slot's
        /// hour. Example: an incident modified at 14:25 joins all slots of that day but is counted
        /// only in the 14:00 slot.
        /// </summary>
        private const string _SqlClosedIncidentsOverTimeByHour = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE DATEPART(hh, Incident.ModifiedOn)
                                                                         WHEN DATEPART(hh, SequenceTable.DateValue) THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM  (SELECT  DATEADD(hh, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20) AS Tens) Sequnce
                                                                         WHERE DATEADD(hh, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN Incident
                                                                         ON YEAR(SequenceTable.DateValue) = YEAR(Incident.ModifiedOn) 
                                                                            AND MONTH(SequenceTable.DateValue) = MONTH(Incident.ModifiedOn)
                                                                            AND DAY(SequenceTable.DateValue) = DAY(Incident.ModifiedOn) 
                                                                            AND Incident.IncidentStatusID = 6) AS ReportView
                                                                         GROUP BY DateValue ORDER BY DateValue";

        /// <summary>
        /// Top 15 incident categories by the number of incidents created in the inclusive range;
        /// categories without incidents in the range are absent because of the inner join.
        /// </summary>
        private const string _SqlIncidentCategoriesByNumberOfRegisteredIncidents = @"SELECT TOP 15 Incident.IncidentCategoryID, IncidentCategory.IncidentCategoryName,
                                                                                  COUNT(*) AS ItemCount 
                                                                                 FROM Incident INNER JOIN IncidentCategory
                                                                                ON Incident.IncidentCategoryID = IncidentCategory.IncidentCategoryID WHERE (Incident.CreatedOn >= @StartDate)
                                                                                 AND (Incident.CreatedOn <= @EndDate) 
                                                                                 GROUP BY Incident.IncidentCategoryID, IncidentCategory.IncidentCategoryName 
                                                                                 ORDER BY ItemCount DESC";

        /// <summary>
        /// Lists every group except GroupID 1 and 2 with a correlated count of incidents created in
        /// the range; groups with none get NULL, sorted last by the descending order and mapped to
        /// 0.
        /// </summary>
        private const string _SqlGroupsByNumberOfIncidents = @"SELECT GroupID, GroupName, 
                                                                        (SELECT COUNT(Incident.IncidentID) 
                                                                        FROM Incident INNER JOIN Groups
                                                                            ON Incident.GroupID = Groups.GroupID
                                                                        WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate 
                                                                        AND Groups.GroupID = TopGroups.GroupID GROUP BY Groups.GroupID,Groups.GroupName) AS ItemCount
                                                                        FROM Groups TopGroups WHERE TopGroups.GroupID <> 1 AND TopGroups.GroupID <> 2 ORDER BY ItemCount DESC";

        private const string _SqlGroupsByAverageTimeToStartWorkingOnAnIncident = @"SELECT Groups.GroupID, Groups.GroupName, AVG(DATEDIFF(mi, DERIVEDTBL.CreatedOn, DERIVEDTBL.ModifiedOn)) 
                                                                                 AS AverageTimeToStratWorkingOnAnIncident 
                                                                        FROM          
                                                                                (SELECT IncidentID, CreatedOn, ModifiedOn, GroupID  
                                                                                 FROM IncidentHistory WHERE         
                                                                                 (IncidentHistoryID IN (SELECT MIN(IncidentHistoryID)
                                                                                                            FROM IncidentHistory WHERE
                                                                                                            (CreatedOn >= @StartDate) AND (ModifiedOn <= @EndDate)
                                                                                                            AND (IncidentStatusID <> 1) GROUP BY IncidentID))) DERIVEDTBL
                                                                                                            INNER JOIN Groups
                                                                                                            ON DERIVEDTBL.GroupID = Groups.GroupID 
                                                                        GROUP BY Groups.GroupID, Groups.GroupName
                                                                        ORDER BY AverageTimeToStratWorkingOnAnIncident DESC";

        /// <summary>
        /// Same shape as the previous query but picks each incident's highest IncidentHistoryID
        /// among rows with status ID 5 or 6 inside the range, then averages per group the minutes
        /// between that row's CreatedOn and ModifiedOn, as an integer.
        /// </summary>
        private const string _SqlGroupsByAverageIncidentCompletionTime = @"SELECT Groups.GroupID, Groups.GroupName, AVG(DATEDIFF(mi, DERIVEDTBL.CreatedOn, DERIVEDTBL.ModifiedOn)) 
                                                                                 AS AverageIncidentCompletionTime 
                                                                        FROM          
                                                                                (SELECT IncidentID, CreatedOn, ModifiedOn, GroupID  
                                                                                 FROM IncidentHistory WHERE         
                                                                                 (IncidentHistoryID IN (SELECT MAX(IncidentHistoryID)
                                                                                                            FROM IncidentHistory WHERE
                                                                                                            (CreatedOn >= @StartDate) AND (ModifiedOn <= @EndDate)
                                                                                                            AND ((IncidentStatusID = 6) OR (IncidentStatusID = 5)) GROUP BY IncidentID))) DERIVEDTBL
                                                                                                            INNER JOIN Groups
                                                                                                            ON DERIVEDTBL.GroupID = Groups.GroupID 
                                                                        GROUP BY Groups.GroupID, Groups.GroupName
                                                                        ORDER BY AverageIncidentCompletionTime DESC";

        private const string _SqlSupportRepresentativesByNumberOfCompletedIncidents = @"SELECT Incident.AssigneeID, Users.FirstName + ' ' + Users.LastName 
                                                                                        AS AssigneeName, COUNT(Incident.AssigneeID) AS NumberOfIncidents FROM Incident INNER JOIN Users
                                                                                        ON Users.UserID = Incident.AssigneeID WHERE (Incident.IncidentStatusID = 5 OR Incident.IncidentStatusID = 6)
                                                                                        AND (Incident.ModifiedOn > @StartDate) AND (Incident.ModifiedOn < @EndDate) GROUP BY Incident.AssigneeID, Users.FirstName,
                                                                                        Users.LastName ORDER BY NumberOfIncidents DESC";

        /// <summary>
        /// Lists every closure classification with a correlated count of incidents created in the
        /// range whose status is '6'; SQL Server converts the quoted literal to compare with the
        /// integer column, and classifications with no such incidents get NULL, mapped to 0.
        /// </summary>
        private const string _SqlClosureClassificationsByNumberOfClosedIncidents = @"SELECT ClosureClassificationID, ClosureClassificationName, 
                                                                        (SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN ClosureClassification
                                                                                ON Incident.ClosureClassificationID = ClosureClassification.ClosureClassificationID WHERE Incident.CreatedOn>=@StartDate 
                                                                                    AND Incident.IncidentStatusID = '6'
                                                                                    AND Incident.CreatedOn<=@EndDate AND ClosureClassification.ClosureClassificationID = TopClosureClassification.ClosureClassificationID 
                                                                                GROUP BY ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName) AS ItemCount
                                                                                    FROM ClosureClassification TopClosureClassification
                                                                                    ORDER BY ItemCount DESC";

        /// <summary>
        /// Same correlated-count shape for incident origins: every origin is listed, with the
        /// number of incidents created in the inclusive range.
        /// </summary>
        private const string _SqlIncidentOriginsByNumberOfRegisteredIncidents = @"SELECT IncidentOriginID, IncidentOriginName, 
                                                                        (SELECT COUNT(Incident.IncidentID)  FROM Incident INNER JOIN IncidentOrigin
                                                                                ON Incident.IncidentOriginID = IncidentOrigin.IncidentOriginID WHERE Incident.CreatedOn>=@StartDate 
                                                                                AND Incident.CreatedOn<=@EndDate AND IncidentOrigin.IncidentOriginID = TopIncidentOrigin.IncidentOriginID 
                                                                                GROUP BY IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName) AS ItemCount
                                                                        FROM IncidentOrigin TopIncidentOrigin
                                                                        ORDER BY ItemCount DESC";

        /// <summary>
        /// Daily slots (at most 40) left-joined to every incident created on the slot's calendar
        /// date, with no status filter; each joined incident's day matches the slot's, adding 1,
        /// and empty slots sum to 0.
        /// </summary>
        private const string _SqlRegisteredIncidentsOverTimeByDay = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE DAY(Incident.CreatedOn)
                                                                         WHEN DAY(SequenceTable.DateValue) THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM (SELECT DATEADD(dd, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20 UNION ALL SELECT 30) AS Tens) Sequnce
                                                                         WHERE DATEADD(dd, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN Incident
                                                                         ON YEAR(SequenceTable.DateValue) = YEAR(Incident.CreatedOn) 
                                                                            AND MONTH(SequenceTable.DateValue) = MONTH(Incident.CreatedOn)
                                                                            AND DAY(SequenceTable.DateValue) = DAY(Incident.CreatedOn)) AS ReportView
                                                                         GROUP BY DateValue ORDER BY DateValue";

        /// <summary>
        /// Hourly slots (at most 30) joined to incidents created on the same calendar date; an
        /// incident adds 1 only to the slot whose hour equals its CreatedOn hour, so one created at
        /// 09:40 counts in the 09:00 slot.
        /// </summary>
        private const string _SqlRegisteredIncidentsOverTimeByHour = @"SELECT 0, DateValue, (SUM(QuantityFlag)) AS COUNT FROM
                                                                        (SELECT SequenceTable.DateValue, (CASE DATEPART(hh, Incident.CreatedOn)
                                                                         WHEN DATEPART(hh, SequenceTable.DateValue) THEN 1 ELSE 0 END) AS QuantityFlag
                                                                        FROM  (SELECT  DATEADD(hh, DateAddValue, @StartDate) AS DateValue FROM
                                                                        (SELECT (Ones.One + Tens.Ten) DateAddValue FROM 
                                                                        (SELECT 0 One UNION ALL SELECT 1 UNION ALL SELECT 2 UNION ALL SELECT 3 UNION ALL SELECT 4 UNION ALL SELECT 5 UNION ALL SELECT 6 UNION ALL SELECT 7 UNION ALL SELECT 8 UNION ALL SELECT 9) AS Ones
                                                                        CROSS JOIN (SELECT 0 Ten UNION ALL SELECT 10 UNION ALL SELECT 20) AS Tens) Sequnce
                                                                         WHERE DATEADD(hh, DateAddValue, @StartDate) < @EndDate) AS SequenceTable LEFT OUTER JOIN Incident
                                                                         ON YEAR(SequenceTable.DateValue) = YEAR(Incident.CreatedOn) 
                                                                            AND MONTH(SequenceTable.DateValue) = MONTH(Incident.CreatedOn)
                                                                            AND DAY(SequenceTable.DateValue) = DAY(Incident.CreatedOn)) AS ReportView
                                                                         GROUP BY DateValue ORDER BY DateValue";

        private const string _SqlGroupsByAverageTimeSpentInProgressStatus = @"SELECT GroupsInfo.GroupID, GroupsInfo.GroupName, AVG(DATEDIFF(mi, DERIVEDTBL.InProgressStatusStartTime, 
                                                                              DERIVEDTBL.MinimumInProgressStatusHistoryRecord)) AS AverageInProgressTime 
                                                                        FROM (SELECT IncidentID, InProgressStatusHistoryRecordModifiedOn AS InProgressStatusStartTime, 
                                                                                     MIN(NextStatusHistoryRecordModifiedOn) AS MinimumInProgressStatusHistoryRecord FROM
                                                                             (SELECT InProgressIncidentRecords.IncidentHistoryID AS InProgressRecord, NextStatusIncidentRecords.IncidentHistoryID 
                                                                              AS NextStatusRecord, InProgressIncidentRecords.IncidentID AS IncidentID, 
                                                                              InProgressIncidentRecords.ModifiedOn AS InProgressStatusHistoryRecordModifiedOn, NextStatusIncidentRecords.ModifiedOn 
                                                                              AS NextStatusHistoryRecordModifiedOn FROM IncidentHistory InProgressIncidentRecords 
                                                                              INNER JOIN IncidentHistory NextStatusIncidentRecords ON NextStatusIncidentRecords.IncidentID = InProgressIncidentRecords.IncidentID AND NextStatusIncidentRecords.IncidentStatusID <> 2 
                                                                              AND InProgressIncidentRecords.IncidentStatusID = 2 AND NextStatusIncidentRecords.IncidentHistoryID > InProgressIncidentRecords.IncidentHistoryID)
                                                                              DERIVEDTBL GROUP BY InProgressStatusHistoryRecordModifiedOn, IncidentID) DERIVEDTBL 
                                                                              INNER JOIN Incident IncidentInfo ON IncidentInfo.IncidentID = DERIVEDTBL.IncidentID 
                                                                              INNER JOIN Groups GroupsInfo ON IncidentInfo.GroupID = GroupsInfo.GroupID
                                                                              WHERE (IncidentInfo.CreatedOn > @StartDate) AND (IncidentInfo.ModifiedOn < @EndDate)
                                                                              GROUP BY GroupsInfo.GroupID, GroupsInfo.GroupName";

        /// <summary>
        /// Counts, per incident, the history rows created strictly inside the range whose CreatedBy
        /// equals the row's ServiceUserID, and returns the incident title as the label and the
        /// count as the number. The fourth column with the user's name is not read by
        /// EntityDataMapping, which uses only the first three.
        /// </summary>
        private const string _SqlIncidentByNumberOfContacts = @"SELECT IncidentHistory.IncidentID, Incident.Title, COUNT(IncidentHistory.IncidentID) AS NumberOfContacts,
                                                                        Users.FirstName + ' ' + Users.LastName AS UserName
                                                                       FROM IncidentHistory INNER JOIN Incident ON IncidentHistory.IncidentID = Incident.IncidentID 
                                                                       INNER JOIN Users ON Incident.ServiceUserID = Users.UserID
                                                                        WHERE (IncidentHistory.CreatedOn > @StartDate) AND (IncidentHistory.CreatedOn < @EndDate) 
                                                                        AND (IncidentHistory.CreatedBy = IncidentHistory.ServiceUserID) 
                                                                        GROUP BY IncidentHistory.IncidentID, Incident.Title, Users.FirstName, Users.LastName ORDER BY NumberOfContacts DESC";
        /// <summary>
        /// The report tree's and the report page's kinds: incidents registered in the range, counted
        /// per status, per day of the week or per hour of the day, and per service user or group
        /// with their status, day of the week or hour.
        /// </summary>
        private const string _SqlIncidentsByStatus = @"SELECT IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName ORDER BY IncidentStatus.IncidentStatusID";

        /// <summary>
        /// Column 1 is the weekday name and column 0 is the placeholder 0; DATENAME depends on the
        /// session's language and the DATEPART ordering on its DATEFIRST setting, and only weekdays
        /// with incidents appear.
        /// </summary>
        private const string _SqlIncidentsByDayOfWeek = @"SELECT 0, DATENAME(dw, CreatedOn) AS DayOfWeekName, COUNT(IncidentID) AS ItemCount FROM Incident
                                                                        WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate
                                                                        GROUP BY DATEPART(dw, CreatedOn), DATENAME(dw, CreatedOn) ORDER BY DATEPART(dw, CreatedOn)";

        /// <summary>
        /// Column 1 is the hour as an integer from 0 to 23, which reaches EntityDataMapping's
        /// default branch and becomes its string form, e.g. "9"; hours without incidents are
        /// absent.
        /// </summary>
        private const string _SqlIncidentsByHour = @"SELECT 0, DATEPART(hh, CreatedOn) AS HourValue, COUNT(IncidentID) AS ItemCount FROM Incident
                                                                        WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate
                                                                        GROUP BY DATEPART(hh, CreatedOn) ORDER BY DATEPART(hh, CreatedOn)";

        /// <summary>
        /// One row per service user and status present in the range, labelled like "First Last -
        /// StatusName"; rows are sorted by name and then by status ID, so one user's statuses stay
        /// together.
        /// </summary>
        private const string _SqlServiceUsersByStatus = @"SELECT Incident.ServiceUserID, Users.FirstName + ' ' + Users.LastName + ' - ' + IncidentStatus.IncidentStatusName AS ItemName,
                                                                        COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN Users ON Incident.ServiceUserID = Users.UserID
                                                                        INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY Incident.ServiceUserID, Users.FirstName, Users.LastName, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName
                                                                        ORDER BY Users.FirstName, Users.LastName, IncidentStatus.IncidentStatusID";

        /// <summary>
        /// DATENAME for the hour yields text such as "9", so the label reads "First Last - 9:00";
        /// ordering uses DATEPART so hours sort numerically, keeping 9 before 10, which text
        /// sorting would reverse.
        /// </summary>
        private const string _SqlServiceUsersByHour = @"SELECT Incident.ServiceUserID, Users.FirstName + ' ' + Users.LastName + ' - ' + DATENAME(hh, Incident.CreatedOn) + ':00' AS ItemName,
                                                                        COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN Users ON Incident.ServiceUserID = Users.UserID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY Incident.ServiceUserID, Users.FirstName, Users.LastName, DATEPART(hh, Incident.CreatedOn), DATENAME(hh, Incident.CreatedOn)
                                                                        ORDER BY Users.FirstName, Users.LastName, DATEPART(hh, Incident.CreatedOn)";

        /// <summary>
        /// One row per group and status with incidents created in the range, labelled "GroupName -
        /// StatusName" and sorted by group name, then status ID.
        /// </summary>
        private const string _SqlGroupsByStatus = @"SELECT Groups.GroupID, Groups.GroupName + ' - ' + IncidentStatus.IncidentStatusName AS ItemName, COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN Groups ON Incident.GroupID = Groups.GroupID
                                                                        INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY Groups.GroupID, Groups.GroupName, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName
                                                                        ORDER BY Groups.GroupName, IncidentStatus.IncidentStatusID";

        /// <summary>
        /// One row per group and weekday with incidents, labelled "GroupName - Weekday"; within a
        /// group the weekdays follow DATEPART order, which depends on the session's DATEFIRST
        /// setting.
        /// </summary>
        private const string _SqlGroupsByDayOfWeek = @"SELECT Groups.GroupID, Groups.GroupName + ' - ' + DATENAME(dw, Incident.CreatedOn) AS ItemName, COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN Groups ON Incident.GroupID = Groups.GroupID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY Groups.GroupID, Groups.GroupName, DATEPART(dw, Incident.CreatedOn), DATENAME(dw, Incident.CreatedOn)
                                                                        ORDER BY Groups.GroupName, DATEPART(dw, Incident.CreatedOn)";

        /// <summary>
        /// One row per group and hour with incidents, labelled like "GroupName - 14:00" and sorted
        /// by group name and then numeric hour.
        /// </summary>
        private const string _SqlGroupsByHour = @"SELECT Groups.GroupID, Groups.GroupName + ' - ' + DATENAME(hh, Incident.CreatedOn) + ':00' AS ItemName, COUNT(Incident.IncidentID) AS ItemCount
                                                                        FROM Incident INNER JOIN Groups ON Incident.GroupID = Groups.GroupID
                                                                        WHERE Incident.CreatedOn>=@StartDate AND Incident.CreatedOn<=@EndDate
                                                                        GROUP BY Groups.GroupID, Groups.GroupName, DATEPART(hh, Incident.CreatedOn), DATENAME(hh, Incident.CreatedOn)
                                                                        ORDER BY Groups.GroupName, DATEPART(hh, Incident.CreatedOn)";

        /// <summary>
        /// Each incident registered in the range with the day of the week (1 is Sunday) or the month
        /// it was registered in.
        /// </summary>
        private const string _SqlOpenedIncidentsByDayOfWeek = @"SELECT IncidentID, Title, DATEPART(dw, CreatedOn) AS DayOfWeekValue FROM Incident
                                                                        WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate ORDER BY CreatedOn";

        /// <summary>
        /// Returns one row per incident with its month number from 1 to 12; as with the weekday
        /// query above, EntityDataMapping reads column 2 as the row's quantity, so the stored and
        /// summed value is the month number.
        /// </summary>
        private const string _SqlOpenedIncidentsByMonth = @"SELECT IncidentID, Title, DATEPART(mm, CreatedOn) AS MonthValue FROM Incident
                                                                        WHERE CreatedOn>=@StartDate AND CreatedOn<=@EndDate ORDER BY CreatedOn";
        #endregion

        private const string _startDate = "@StartDate";
        private const string _endDate = "@EndDate";
        /// <summary>
        /// Per-instance state set during FindEntity and read by EntityDataMapping; it stays None
        /// for every report kind that does not call SetReportPeriod.
        /// </summary>
        private ReportPeriodsEnum _reportPeriodTypeEnum = ReportPeriodsEnum.None;

        #region Methods


        /// <summary>
        /// Every query must return the id or placeholder in column 0 (convertible to Int64), a
        /// label or date in column 1 and a number in column 2; the label format depends on the
        /// period FindEntity set for this call (None unless it called SetReportPeriod).
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet, ReportContainerEnum ReportContainerType)
        {
            // A fresh entity is built and returned; FindEntity replaces the entity it received
            // from the filter with this one.
            ReportContainerEntity objReportContainerEntity = new ReportContainerEntity();

            try
            {
                // Select() with no filter returns every row of the first table in its stored
                // order, so rows keep the query's ORDER BY; an empty table gives an entity with no
                // rows, and the percentage step is skipped because the total stays 0.
                DataRow[] arrDataRows = objDataSet.Tables[0].Select();
                DateTime dtValue;
                float value = 0;
                float totalValue = 0;
                        
                foreach (DataRow datarow in arrDataRows)
                {
                    // NULL counts from the correlated-subquery reports become 0 and the row is
                    // still added, so every listed service, group or slot appears even with
                    // nothing to count.
                    if (Convert.IsDBNull(datarow[2]))
                    {
                        value = 0;
                    }
                    else
                    {
                        value = Convert.ToSingle(datarow[2]);
                    }

                    // The running total is kept in float alongside each row's value and becomes
                    // the denominator for the percentages below.
                    totalValue += value;

                    // For Week and Month, column 1 must hold a date; the non-time reports
                    // reach the else branch because FindEntity resets the period field to None.
                    if (_reportPeriodTypeEnum == ReportPeriodsEnum.Week)
                    {
                        // Convert.ToDateTime throws if column 1 is not a date, which is why only
                        // the over-time queries may run with a non-None period;
                        // DayOfWeek.ToString() gives the English enum name such as "Monday"
                        // whatever the culture.
                        dtValue = Convert.ToDateTime(datarow[1]);
                        objReportContainerEntity.AddReportContainerRow
                        (Convert.ToInt64(datarow[0]), dtValue.DayOfWeek.ToString(), value, 0);
                    }
                    else if (_reportPeriodTypeEnum == ReportPeriodsEnum.Month)
                    {
                        // ToShortDateString follows the current thread culture, so the same slot
                        // can be labelled differently on differently configured servers.
                        dtValue = Convert.ToDateTime(datarow[1]);

                        objReportContainerEntity.AddReportContainerRow
                        (Convert.ToInt64(datarow[0]), dtValue.Date.ToShortDateString(), value, 0);
                    }
                    else if (_reportPeriodTypeEnum == ReportPeriodsEnum.Day)
                    {
                        // TimeOfDay.ToString() uses the invariant "hh:mm:ss" form, so the label
                        // carries no date part.
                        dtValue = Convert.ToDateTime(datarow[1]);

                        // In the Day case the label is the time of day, e.g. "13:00:00" for the
                        // hourly slot.
                        objReportContainerEntity.AddReportContainerRow
                        (Convert.ToInt64(datarow[0]), dtValue.TimeOfDay.ToString(), value, 0);
                    }
                    else
                    {
                        // For the non-time reports column 1 is a name or number; Convert.ToString
                        // turns a number such as an hour of 14 into "14" and DBNull into an empty
                        // string.
                        objReportContainerEntity.AddReportContainerRow
                        (Convert.ToInt64(datarow[0]), Convert.ToString(datarow[1]), value, 0);
                    }
                }

                // Guards the division below: if all quantities are 0, or there are no rows,
                // percentages are left as they were set when the rows were added.
                if (totalValue != 0)
                {
                    for (int intCounter = 0; intCounter < objReportContainerEntity.ReportContainer.Rows.Count; intCounter++)
                    {
                            // Each row's share of the total, rounded to two decimals; quantities 3
                            // and 1 give a total of 4 and percentages 75 and 25, and 1 of 3 gives
                            // 33.33. The rounded shares need not add up to exactly 100.
                            objReportContainerEntity.ReportContainer[intCounter].Percentage = 
                            ((float)Math.Round((double)(objReportContainerEntity.ReportContainer[intCounter].Quantity/ totalValue * 100), 2));
                    }
                 }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objReportContainerEntity;
        }

        private static SqlParameter[] GetParameters(DateTime StartDate, DateTime EndDate, string sqlCommand)
        {
            SqlParameter[] arrSqlParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                // A null result means this SQL text has not been cached yet; the array is built
                // once here and handed to the cache under the same text as its key.
                if (arrSqlParameters == null)
                {
                    arrSqlParameters = new SqlParameter[]
                    {
                        new SqlParameter(_startDate, SqlDbType.DateTime),
                        new SqlParameter(_endDate, SqlDbType.DateTime),
                    };

                    SqlHelperParameterCache.CacheParameters(sqlCommand, arrSqlParameters);
                }

                // Values are assigned on every call, after the array is obtained from the cache or
                // newly built, so the dates always come from the current call.
                arrSqlParameters[0].Value = StartDate;
                arrSqlParameters[1].Value = EndDate;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return arrSqlParameters;
        }

        /// <summary>
        /// Chooses Day, Week or Month from the length of the inclusive date range and stores it in
        /// _reportPeriodTypeEnum; FindEntity calls this only for the three over-time report kinds,
        /// and it never leaves the field at None.
        /// </summary>
        private void SetReportPeriod(DateTime startDate, DateTime endDate)
        {
            TimeSpan timeFringe = new TimeSpan();
            // TimeSpan.Days counts whole days only, dropping the time of day: a start at 10:00 and
            // an end at 09:00 the next day give 0 days, so 1 after the +1 and the Day period. An
            // end before the start gives a negative count, which the switch sends to Week.
            timeFringe = endDate - startDate;

            // The +1 counts both ends of the range, so a start and end on the same date gives 1
            // and selects Day, and a seven-day week (e.g. Monday to Sunday, 6 days apart) gives
            // 7.
            int daysDifference = timeFringe.Days + 1;

            // Only spans of exactly 1, 7 and 28 to 31 days have their own period; every other
            // length falls back to Week, which labels rows by weekday name even when the span is
            // longer than a week.
            switch (daysDifference)
            {
                case 1: { _reportPeriodTypeEnum = ReportPeriodsEnum.Day; break; }
                case 7: { _reportPeriodTypeEnum = ReportPeriodsEnum.Week; break; }
                case 28: { _reportPeriodTypeEnum = ReportPeriodsEnum.Month; break; }
                case 29: { _reportPeriodTypeEnum = ReportPeriodsEnum.Month; break; }
                case 30: { _reportPeriodTypeEnum = ReportPeriodsEnum.Month; break; }
                case 31: { _reportPeriodTypeEnum = ReportPeriodsEnum.Month; break; }
                default: { _reportPeriodTypeEnum = ReportPeriodsEnum.Week; break; }
            }
        }

        #endregion

        #region IEntityManagerImplementation Members

        /// <summary>
        /// Returns a new, empty ReportContainerEntity with no rows; it does not touch the database
        /// or the period field.
        /// </summary>
        public override IEntity CreateEmptyEntity()
        {
            ReportContainerEntity otherReportContainerEntity = new ReportContainerEntity();
            return otherReportContainerEntity;
        }

        //Data Access Methods
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                // The filter must hold a ReportContainerEntity, two boxed DateTime values and a
                // ReportContainerEnum under these keys; if the types differ, the casts throw
                // InvalidCastException, which is rethrown by the catch below. The entity read here
                // is not filled; the mapped result replaces it.
                ReportContainerEntity objReportContainerEntity = (ReportContainerEntity)objFindEntityData.Entity;
                DateTime startDate = (DateTime)objFindEntityData.FindFilter[enumFindEntity.ReportContainerStartDate];
                DateTime endDate = (DateTime)objFindEntityData.FindFilter[enumFindEntity.ReportContainerEndDate];
                ReportContainerEnum reportContainerType = (ReportContainerEnum)objFindEntityData.FindFilter[enumFindEntity.ReportContainerType];
                string sqlCommand = "";
                // The reset keeps a period left over from an earlier over-time call off this
                // call's labels; without it, a non-time report could be formatted as dates, and
                // Convert.ToDateTime would throw on names such as a group or status name.
                _reportPeriodTypeEnum = ReportPeriodsEnum.None;

                switch (reportContainerType)
                {
                    case ReportContainerEnum.RegisteredIncidentsOverTime:
                        {
                            // The over-time reports pick an hourly query for a one-day range and a
                            // daily query for week and month ranges; None never results from
                            // SetReportPeriod, so those branches always assign a command.
                            SetReportPeriod(startDate, endDate);

                            if (_reportPeriodTypeEnum == ReportPeriodsEnum.Day)
                            {
                                sqlCommand = _SqlRegisteredIncidentsOverTimeByHour;
                            }
                            else if (_reportPeriodTypeEnum == ReportPeriodsEnum.Month || _reportPeriodTypeEnum == ReportPeriodsEnum.Week)
                            {
                                sqlCommand = _SqlRegisteredIncidentsOverTimeByDay;
                            }
                            break;
                        }
                    case ReportContainerEnum.OpenIncidents: { sqlCommand = _SqlOpenIncidents; break; }
                    // Same period choice as above for the open-state counts: a one-day range gives
                    // hourly slots and any longer range gives daily slots, with at most 30 and 40
                    // slots respectively.
                    case ReportContainerEnum.NumberOfIncidentsInOpenStateOverTime:
                        {
                            SetReportPeriod(startDate, endDate);

                            if (_reportPeriodTypeEnum == ReportPeriodsEnum.Day)
                            {
                                sqlCommand = _SqlNumberOfIncidentsInOpenStateOverTimeByHour;
                            }
                            else if (_reportPeriodTypeEnum == ReportPeriodsEnum.Month || _reportPeriodTypeEnum == ReportPeriodsEnum.Week)
                            {
                                sqlCommand = _SqlNumberOfIncidentsInOpenStateOverTimeByDay;
                            }
                            break;
                        }
                    case ReportContainerEnum.ServicesByNumberOfRegisteredIncidents: { sqlCommand = _SqlServicesByNumberOfRegisteredIncidents; break; }
                    case ReportContainerEnum.BusinessUnitsByNumberOfRegisteredIncidents: { sqlCommand = _SqlBusinessUnitsByNumberOfRegisteredIncidents; break; }
                    case ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents: { sqlCommand = _SqlServiceUsersByNumberOfRegisteredIncidents; break; }
                    case ReportContainerEnum.IncidentsInOpenStateByDurationTime: { sqlCommand = _SqlIncidentsInOpenStateByDurationTime; break; }

                    // Same period choice for closed incidents: a one-day range selects the hourly
                    // query and every other length the daily one.
                    case ReportContainerEnum.ClosedIncidentsOverTime:
                        {
                            SetReportPeriod(startDate, endDate);

                            if (_reportPeriodTypeEnum == ReportPeriodsEnum.Day)
                            {
                                sqlCommand = _SqlClosedIncidentsOverTimeByHour;
                            }
                            else if (_reportPeriodTypeEnum == ReportPeriodsEnum.Month || _reportPeriodTypeEnum == ReportPeriodsEnum.Week)
                            {
                                sqlCommand = sqlCommand = _SqlClosedIncidentsOverTimeByDay;
                            }
                            break;
                        }
                    // The kinds below do not call SetReportPeriod, so their rows are mapped with
                    // the period still None and their labels copied as text.
                    case ReportContainerEnum.GroupsByAverageTimeSpentInProgressStatus: { sqlCommand = _SqlGroupsByAverageTimeSpentInProgressStatus; break; }
                    case ReportContainerEnum.IncidentCategoriesByNumberOfRegisteredIncidents: { sqlCommand = _SqlIncidentCategoriesByNumberOfRegisteredIncidents; break; }
                    case ReportContainerEnum.GroupsByNumberOfIncidents: { sqlCommand = _SqlGroupsByNumberOfIncidents; break; }
                    case ReportContainerEnum.GroupsByAverageTimeToStartWorkingOnAnIncident: { sqlCommand = _SqlGroupsByAverageTimeToStartWorkingOnAnIncident; break; }
                    case ReportContainerEnum.GroupsByAverageIncidentCompletionTime: { sqlCommand = _SqlGroupsByAverageIncidentCompletionTime; break; }
                    case ReportContainerEnum.SupportRepresentativesByNumberOfCompletedIncidents: { sqlCommand = _SqlSupportRepresentativesByNumberOfCompletedIncidents; break; }
                    case ReportContainerEnum.ClosureClassificationsByNumberOfClosedIncidents: { sqlCommand = _SqlClosureClassificationsByNumberOfClosedIncidents; break; }
                    case ReportContainerEnum.IncidentOriginsByNumberOfRegisteredIncidents: { sqlCommand = _SqlIncidentOriginsByNumberOfRegisteredIncidents; break; }
                    case ReportContainerEnum.IncidentByNumberOfContacts: { sqlCommand = _SqlIncidentByNumberOfContacts; break; }
                    // These kinds cover the report tree and report page queries and the
                    // per-incident weekday and month lists; none of them changes the period.
                    case ReportContainerEnum.INQU_Request_Status: { sqlCommand = _SqlIncidentsByStatus; break; }
                    case ReportContainerEnum.DayOfWeekCalendarDate: { sqlCommand = _SqlIncidentsByDayOfWeek; break; }
                    case ReportContainerEnum.HourPartCalendarDate: { sqlCommand = _SqlIncidentsByHour; break; }
                    case ReportContainerEnum.INQU_Employee_Status: { sqlCommand = _SqlServiceUsersByStatus; break; }
                    case ReportContainerEnum.UserForHourParts: { sqlCommand = _SqlServiceUsersByHour; break; }
                    case ReportContainerEnum.INQU_Group_Status: { sqlCommand = _SqlGroupsByStatus; break; }
                    case ReportContainerEnum.GroupForDaysOfWeek: { sqlCommand = _SqlGroupsByDayOfWeek; break; }
                    case ReportContainerEnum.GroupForHourParts: { sqlCommand = _SqlGroupsByHour; break; }
                    case ReportContainerEnum.OpenedIncidentsForWeeklyTicket: { sqlCommand = _SqlOpenedIncidentsByDayOfWeek; break; }
                    case ReportContainerEnum.OpenedIncidentsForMonthlyTicket: { sqlCommand = _SqlOpenedIncidentsByMonth; break; }
                    default: { sqlCommand = ""; break; }
                }

                // The end date is moved one day later before binding, so a range given as whole
                // dates includes its last day: Monday to Sunday becomes @EndDate the next Monday
                // at midnight, giving seven daily slots, and start equal to end gives 24 hourly
                // slots. The period was already chosen from the unshifted dates.
                SqlParameter[] arrSqlParameters = GetParameters(startDate, endDate.AddDays(1), sqlCommand);

                // The query runs as command text with the two parameters; EntityDataMapping reads
                // only the first table of the returned DataSet.
                DataSet objDataSet = DataAccessUtility.ExecuteDataSet(sqlCommand, arrSqlParameters);

                // Mapping reads _reportPeriodTypeEnum, which now holds the value set for this
                // call, to decide how column 1 becomes each row's label.
                objReportContainerEntity = (ReportContainerEntity)EntityDataMapping(objDataSet, reportContainerType);

                return objReportContainerEntity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }


}
