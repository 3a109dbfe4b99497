/*
 * Reads and writes incident records in SQL Server. It turns the rows of one wide joined query into
 * IncidentEntity or IncidentInfoEntity objects, and turns IncidentEntity rows back into
 * parameterized INSERT and UPDATE commands. Every read, by a list of incident IDs or by a
 * FindEntityData filter, is built by a GenerateSelectClause overload as the shared SELECT list and
 * FROM clause plus a generated WHERE clause, run through SqlHelper.ExecuteDataset, and handed to a
 * mapping method. Writes go through GetParameters, which fills a SqlParameter array cached per
 * command text whose positions must match the order it is built in. After each insert or update
 * the incident is read back through FindEntity, its history rows are stamped with the stored ID
 * and dates and saved through IncidentHistoryDataAccess, and its work orders are relinked through
 * WorkOrderDataAccess.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using System.Data.SqlTypes;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Implements the IEntityManagerImplementation overrides for incidents. It has no instance
    /// fields, only constants, so every call builds its own SQL text and creates its own
    /// data-access objects for service levels, history and work orders.
    /// </summary>
    public class IncidentDataAccess : IEntityManagerImplementation
    {
        #region SQL Constants

        //insert into Incident (...) values (...)
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
            "INSERT INTO Incident(CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, ClosureClassificationID, IncidentCategoryID, IncidentOriginID, AssigneeID, BusinessUnitID, ServiceID, Description, Resolution, Note) " +
            "VALUES (@CreatedBy, @Title, @ServiceUserID, @IncidentStatusID, @PriorityID, @GroupID, @ClosureClassificationID, @IncidentCategoryID, @IncidentOriginID, @AssigneeID, @BusinessUnitID, @ServiceID, @Description, @Resolution, @Note);SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        //select * from Incident inner join...
        private const string _SqlSelect = @"SELECT Incident.IncidentID, Incident.CreatedBy, CreatedBy.FirstName + ' ' + CreatedBy.LastName AS CreatedByName, Incident.Title, Incident.ServiceUserID, Users.FirstName + '  ' + Users.LastName AS ServiceUser, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, Priority.PriorityID, Priority.PriorityName, Groups.GroupID, Groups.GroupName, Assignee.UserID AS AssigneeID, Assignee.FirstName + '  ' + Assignee.LastName AS Assignee, ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName, ServiceLevel.ServiceLevelID, ServiceLevel.ServiceLevelName, IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName, IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName, Incident.BusinessUnitID, BusinessUnit.BusinessUnitName, Service.ServiceID, Service.ServiceName, SLA.SLAID, SLA.SLAName, Incident.Description, Incident.Resolution, Incident.Note, Incident.CreatedOn, Incident.ModifiedOn";
        /// <summary>
        /// The nested joins read inside out. Incident is inner-joined to its service user, status,
        /// priority and group, so an incident lacking any of these is dropped. Service,
        /// BusinessUnit, the creator and the assignee are attached by RIGHT OUTER JOIN, so a NULL
        /// in those columns keeps the incident row. Origin, category and closure classification are
        /// left-joined. An SLA and its service level match only when the SLA covers both the
        /// incident's service and its business unit, so ServiceLevel and SLA columns can come back
        /// NULL.
        /// </summary>
        private const string _SqlSelectFrom = @" FROM Users Assignee RIGHT OUTER JOIN Users CreatedBy RIGHT OUTER JOIN BusinessUnit RIGHT OUTER JOIN Service INNER JOIN Incident INNER JOIN Users ON Incident.ServiceUserID = Users.UserID INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON Incident.PriorityID = Priority.PriorityID INNER JOIN Groups ON Incident.GroupID = Groups.GroupID ON Service.ServiceID = Incident.ServiceID ON BusinessUnit.BusinessUnitID = Incident.BusinessUnitID ON CreatedBy.UserID = Incident.CreatedBy ON Assignee.UserID = Incident.AssigneeID LEFT OUTER JOIN IncidentOrigin ON Incident.IncidentOriginID = IncidentOrigin.IncidentOriginID LEFT OUTER JOIN IncidentCategory ON Incident.IncidentCategoryID = IncidentCategory.IncidentCategoryID LEFT OUTER JOIN ClosureClassification ON Incident.ClosureClassificationID = ClosureClassification.ClosureClassificationID LEFT OUTER JOIN SLA INNER JOIN ServiceLevel ON SLA.ServiceLevelID = ServiceLevel.ServiceLevelID INNER JOIN SLA_BusinessUnit ON SLA.SLAID = SLA_BusinessUnit.SLAID ON Service.ServiceID = SLA.ServiceID AND BusinessUnit.BusinessUnitID = SLA_BusinessUnit.BusinessUnitID";

        //select * from Incident (as basic info view) inner join...
        private const string _SqlSelectInfoEntity = "SELECT Incident.IncidentID, Incident.Title, Users.FirstName + '  ' + Users.LastName AS ServiceUser, IncidentStatus.IncidentStatusName, Priority.PriorityName, ModifiedOn FROM Incident INNER JOIN Users ON Incident.ServiceUserID = Users.UserID INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON Incident.PriorityID = Priority.PriorityID";

        //update ...
        private const string _SqlUpdate = "UPDATE Incident SET CreatedBy=@CreatedBy, Title=@Title, ServiceUserID=@ServiceUserID, IncidentStatusID=@IncidentStatusID, PriorityID=@PriorityID, GroupID=@GroupID, ClosureClassificationID=@ClosureClassificationID, IncidentCategoryID=@IncidentCategoryID, IncidentOriginID=@IncidentOriginID, AssigneeID=@AssigneeID, BusinessUnitID=@BusinessUnitID, ServiceID=@ServiceID, Description=@Description, Resolution=@Resolution, Note=@Note, ModifiedOn=GETDATE() WHERE IncidentID=@IncidentID;";

        //Delete from Incident where ...
        private const string _SqlDelete = "DELETE FROM Incident";

        // Declares string variables for SqlParameter names to improve readability
        private const string _parameterIncidentID = "@IncidentID";
        private const string _parameterCreatedBy = "@CreatedBy";
        private const string _parameterTitle = "@Title";
        private const string _parameterServiceUserID = "@ServiceUserID";
        private const string _parameterIncidentStatusID = "@IncidentStatusID";
        private const string _parameterPriorityID = "@PriorityID";
        private const string _parameterGroupID = "@GroupID";
        private const string _parameterClosureClassificationID = "@ClosureClassificationID";
        private const string _parameterIncidentCategoryID = "@IncidentCategoryID";
        private const string _parameterIncidentOriginID = "@IncidentOriginID";
        private const string _parameterAssigneeID = "@AssigneeID";
        private const string _parameterBusinessUnitID = "@BusinessUnitID";
        private const string _parameterServiceID = "@ServiceID";
        private const string _parameterDescription = "@Description";
        private const string _parameterResolution = "@Resolution";
        private const string _parameterNote = "@Note";

        #endregion

        #region EntityDataMapping
        /// <summary>
        /// Maps the data to the incident entity
        /// </summary>
        /// <param name="objDataSet">the data set containing the data that needs to be mapped</param>
        /// <returns>an incident entity</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // Holders for the columns that outer joins can leave NULL; each is reassigned for
            // every row before the row is added, so no value carries over from the previous row.
            Int64 closureClassificationID, createdBy, serviceLevelID, assigneeID, incidentCategoryID, incidentOriginID, businessUnitID, serviceID,slaID;
            String closureClassificationName, createdByName, serviceLevelName, assignee, incidentCategoryName, incidentOriginName, businessUnitName, serviceName, slaName;
            DateTime modifiedOn;
            //Getting Service Name and ID
            Int64 defaultServiceLevelID = 0;
            // A default service level is read before any mapping: an incident whose SLA join finds
            // no match gets the first row of this lookup instead of an empty value.
            String defaultServiceLevelName = "";
            ServiceLevelDataAccess objServiceLevelDA = new ServiceLevelDataAccess();
            ServiceLevelEntity objFindServiceLevelEntity = new ServiceLevelEntity();
            ServiceLevelEntity objLocFindServiceLevelEntity = new ServiceLevelEntity();
            objFindServiceLevelEntity.AddServiceLevelRow(0, "", true, 0, "", ""); //Set to get all
            objLocFindServiceLevelEntity.AddServiceLevelRow(0, "", true, 0, "", "");
            // This ServiceLevelDataAccess query runs on every mapping call, even when the incident
            // data set turns out to be empty.
            FindEntityData objFindEntityData = new FindEntityData(objFindServiceLevelEntity, objLocFindServiceLevelEntity);
            objFindServiceLevelEntity = (ServiceLevelEntity)objServiceLevelDA.FindEntity(objFindEntityData);
            // If no service level exists at all, the defaults stay 0 and an empty string, the same
            // placeholders used below for other missing IDs and names.
            if (objFindServiceLevelEntity.ServiceLevel.Rows.Count > 0)
            {
                defaultServiceLevelID = objFindServiceLevelEntity.ServiceLevel[0].ServiceLevelID;
                defaultServiceLevelName = objFindServiceLevelEntity.ServiceLevel[0].ServiceLevelName;
            }
            //End of Getting Service Name and ID
            IncidentEntity dataFilled = new IncidentEntity();
            try
            {
                // Select() with no filter expression returns every row of the first table, and the
                // loop adds one IncidentEntity row per result row.
                DataRow[] rows = objDataSet.Tables[0].Select();
                int i = 0;
                Int64 id = 0;
                foreach (DataRow row in rows)
                {
                    #region Data filling

                    // Only the first row's ID is kept, and it alone drives the child lookups
                    // below; row[0] is IncidentID because it is the first column of _SqlSelect.
                    // When a filter matches several incidents, only the first one gets its history
                    // and work-order IDs filled.
                    if (i == 0)
                    {
                        id = Convert.ToInt64(row[0]);
                    }

                    // Each nullable column is mapped the same way: DBNull becomes 0 for an ID or
                    // an empty string for a name, and 0 is the value GetParameters turns back into
                    // SQL NULL on write.
                    if (Convert.IsDBNull(row["CreatedBy"])) { createdBy = 0; }
                    else { createdBy = Convert.ToInt64(row["CreatedBy"]); }

                    if (Convert.IsDBNull(row["CreatedByName"])) { createdByName = ""; }
                    else { createdByName = Convert.ToString(row["CreatedByName"]); }

                    if (Convert.IsDBNull(row["ClosureClassificationID"])) { closureClassificationID = 0; }
                    else { closureClassificationID = Convert.ToInt64(row["ClosureClassificationID"]); }

                    if (Convert.IsDBNull(row["ClosureClassificationName"])) { closureClassificationName = ""; }
                    else { closureClassificationName = Convert.ToString(row["ClosureClassificationName"]); }

                    // Unlike the other IDs, a missing service level falls back to the default read
                    // at the top. An incident with no matching SLA gets the first service level's
                    // ID and name rather than 0 and an empty string.
                    if (Convert.IsDBNull(row["ServiceLevelID"])) { serviceLevelID = defaultServiceLevelID; }
                    else { serviceLevelID = Convert.ToInt64(row["ServiceLevelID"]); }

                    if (Convert.IsDBNull(row["ServiceLevelName"])) { serviceLevelName = defaultServiceLevelName; }
                    else { serviceLevelName = Convert.ToString(row["ServiceLevelName"]); }

                    if (Convert.IsDBNull(row["AssigneeID"])) { assigneeID = 0; }
                    else { assigneeID = Convert.ToInt64(row["AssigneeID"]); }

                    if (Convert.IsDBNull(row["Assignee"])) { assignee = ""; }
                    else { assignee = Convert.ToString(row["Assignee"]); }

                    if (Convert.IsDBNull(row["IncidentCategoryID"])) { incidentCategoryID = 0; }
                    else { incidentCategoryID = Convert.ToInt64(row["IncidentCategoryID"]); }

                    if (Convert.IsDBNull(row["IncidentCategoryName"])) { incidentCategoryName = ""; }
                    else { incidentCategoryName = Convert.ToString(row["IncidentCategoryName"]); }

                    if (Convert.IsDBNull(row["IncidentOriginID"])) { incidentOriginID = 0; }
                    else { incidentOriginID = Convert.ToInt64(row["IncidentOriginID"]); }

                    if (Convert.IsDBNull(row["IncidentOriginName"])) { incidentOriginName = ""; }
                    else { incidentOriginName = Convert.ToString(row["IncidentOriginName"]); }

                    if (Convert.IsDBNull(row["BusinessUnitID"])) { businessUnitID = 0; }
                    else { businessUnitID = Convert.ToInt64(row["BusinessUnitID"]); }

                    if (Convert.IsDBNull(row["BusinessUnitName"])) { businessUnitName = ""; }
                    else { businessUnitName = Convert.ToString(row["BusinessUnitName"]); }

                    if (Convert.IsDBNull(row["ServiceID"])) { serviceID = 0; }
                    else { serviceID = Convert.ToInt64(row["ServiceID"]); }

                    if (Convert.IsDBNull(row["ServiceName"])) { serviceName = ""; }
                    else { serviceName = Convert.ToString(row["ServiceName"]); }

                    if (Convert.IsDBNull(row["SLAID"])) { slaID = 0; }
                    else { slaID = Convert.ToInt64(row["SLAID"]); }

                    if (Convert.IsDBNull(row["SLAName"])) { slaName = ""; }
                    else { slaName = Convert.ToString(row["SLAName"]); }

                    // Convert.ToDateTime(null) yields DateTime.MinValue, which marks a missing
                    // modification date.
                    if (Convert.IsDBNull(row["ModifiedOn"])) { modifiedOn = Convert.ToDateTime(null); }
                    else { modifiedOn = Convert.ToDateTime(row["ModifiedOn"]); }

                    // IncidentID, Title, the service user, status, priority and group come from
                    // inner joins and are converted without a DBNull check. Convert.ToString turns
                    // a NULL Description, Resolution or Note into an empty string. The argument
                    // order must follow AddIncidentRow's parameter list exactly.
                    dataFilled.AddIncidentRow(
                        Convert.ToInt64(row["IncidentID"]),
                        createdBy,
                        createdByName,
                        Convert.ToString(row["Title"]),
                        Convert.ToInt64(row["ServiceUserID"]),
                        Convert.ToString(row["ServiceUser"]),
                        Convert.ToInt64(row["IncidentStatusID"]),
                        Convert.ToString(row["IncidentStatusName"]),
                        Convert.ToInt64(row["PriorityID"]),
                        Convert.ToString(row["PriorityName"]),
                        Convert.ToInt64(row["GroupID"]),
                        Convert.ToString(row["GroupName"]),
                        assigneeID,
                        assignee,
                        closureClassificationID,
                        closureClassificationName,
                        serviceLevelID,
                        serviceLevelName,
                        incidentCategoryID,
                        incidentCategoryName,
                        incidentOriginID,
                        incidentOriginName,
                        businessUnitID,
                        businessUnitName,
                        serviceID,
                        serviceName,
                        slaID,
                        slaName,
                        Convert.ToString(row["Description"]),
                        Convert.ToString(row["Resolution"]),
                        Convert.ToString(row["Note"]),
                        Convert.ToDateTime(row["CreatedOn"]),
                        modifiedOn);

                    #endregion

                    // The counter only tells the first row apart, for the ID capture above.
                    i = i + 1;
                }

                // Child IDs are loaded only when the first row's ID is non-zero. An empty result
                // returns an incident entity with no rows and makes no child queries.
                if (id != 0)
                {
                    #region Get IncidentHistory Child Entities

                    // History IDs are appended to the ArrayList that GetChildEntity returns for
                    // the history child kind of the entity being built.
                    ArrayList IncidentHistoryIDArrayList = dataFilled.GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory);
                    IncidentHistoryDataAccess IncidentHistoryDA = new IncidentHistoryDataAccess();
                    IncidentHistoryEntity IncidentHistoryEnt = new IncidentHistoryEntity();
                    IncidentHistoryEntity locFindIncidentHistoryEntity = new IncidentHistoryEntity(); //LocFind means is local find entity.
                    IncidentHistoryEnt.AddIncidentHistoryRow(id);
                    // The search entity carries the incident ID and the local find entity carries
                    // 1 in the same position; both go into one FindEntityData for
                    // IncidentHistoryDataAccess.
                    locFindIncidentHistoryEntity.AddIncidentHistoryRow(1);
                    FindEntityData findEntityDataOfIncidentHistory = new FindEntityData(IncidentHistoryEnt, locFindIncidentHistoryEntity);
                    // in the order they were made, as the callers take them (the first entry is the incident's creation)
                    Hashtable orderByIncidentHistory = new Hashtable();
                    orderByIncidentHistory.Add("IncidentHistoryID", enumOrderBy.Asc);
                    // Order filters are stored under enumFindEntity.OrderBy as a Hashtable of
                    // column name to direction, here IncidentHistoryID ascending.
                    findEntityDataOfIncidentHistory.FindFilter.Add(enumFindEntity.OrderBy, orderByIncidentHistory);
                    IncidentHistoryEnt = (IncidentHistoryEntity)IncidentHistoryDA.FindEntity(findEntityDataOfIncidentHistory);
                    // Only the IDs are copied into the child list, not the history rows
                    // themselves.
                    for (int j = 0; j < IncidentHistoryEnt.IncidentHistory.Rows.Count; j++)
                    {
                        IncidentHistoryIDArrayList.Add(IncidentHistoryEnt.IncidentHistory[j].IncidentHistoryID);
                    }
                    #endregion
                    #region Get WorkOrder Child Entities

                    // Work-order IDs are gathered the same way, but no OrderBy filter is added for
                    // them.
                    ArrayList WorkOrderIDArrayList = dataFilled.GetChildEntity(ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder);
                    WorkOrderDataAccess WorkOrderDA = new WorkOrderDataAccess();
                    WorkOrderEntity WorkOrderEnt = new WorkOrderEntity();
                    WorkOrderEntity locFindWorkOrderEnt = new WorkOrderEntity(); //LocFind means is local find entity.
                    // The incident ID is the ninth argument of the search row, and 1 is at the
                    // same position in the local find row; the other arguments are zeros, empty
                    // strings and DateTime.MinValue.
                    WorkOrderEnt.AddWorkOrderRow(0, 0, "", 0, 0, System.Convert.ToDateTime(null), 0, 0, id, "", "", System.Convert.ToDateTime(null), System.Convert.ToDateTime(null));
                    locFindWorkOrderEnt.AddWorkOrderRow(0, 0, "", 0, 0, System.Convert.ToDateTime(null), 0, 0, 1, "", "", System.Convert.ToDateTime(null), System.Convert.ToDateTime(null));
                    // The FindEntityData variable from the history lookup is reused for the
                    // work-order search.
                    findEntityDataOfIncidentHistory = new FindEntityData(WorkOrderEnt, locFindWorkOrderEnt);
                    WorkOrderEnt = (WorkOrderEntity)WorkOrderDA.FindEntity(findEntityDataOfIncidentHistory);
                    for (int j = 0; j < WorkOrderEnt.WorkOrder.Rows.Count; j++)
                    {
                        // Only each work order's ID is kept; the loaded work-order rows are not
                        // attached to the incident.
                        WorkOrderIDArrayList.Add(WorkOrderEnt.WorkOrder[j].WorkOrderID);
                    }
                    #endregion
                }

            }
            catch (Exception err)
            {
                // Any failure in the lookups or column conversions propagates to the caller, so no
                // partly filled entity is returned.
                throw err;
            }

            // The entity holds one incident row per result row, and no rows when the result was
            // empty.
            return (dataFilled);
        }

        /// <summary>
        /// Maps the data to the info entity
        /// </summary>
        /// <param name="objDataSet">the data set containing the data that needs to be mapped to the info entity</param>
        /// <returns>basic info about any entity</returns>
        private IInfoEntity InfoEntityDataMapping(DataSet objDataSet)
        {
            IInfoEntity ent;
            IncidentInfoEntity dataFilled = new IncidentInfoEntity();
            try
            {
                // No service-level or child lookups happen here, so an info search costs a single
                // query, unlike a full entity search.
                DataRow[] rows = objDataSet.Tables[0].Select();
                foreach (DataRow row in rows)
                {

                    #region Data filling
                    dataFilled.IncidentInfo.AddIncidentInfoRow(
                        //Note: to cast this object to string for null values 
                        //      must cast it 1st to the string. no automatic casting.
                        //      http://msdn.microsoft.com/en-us/library/ms228362.aspx
                        //      the rows come from the full incident select, so the columns go by name
                        Convert.ToInt64(row["IncidentID"]),
                        Convert.ToString(row["Title"]),
                        Convert.ToString(row["ServiceUser"]),
                        Convert.ToString(row["IncidentStatusName"]),
                        Convert.ToString(row["PriorityName"]),
                        Convert.ToDateTime(row["ModifiedOn"]));
                    #endregion
                }
                // ent is assigned only after every row has been added.
                ent = dataFilled;
            }
            catch (Exception err)
            {
                throw err;
            }
            return (ent);
        }
        #endregion

        #region Parameter Mapping
        /// <summary>
        /// Map parameters
        /// </summary>
        /// <param name="incidentRow">the data source for the parameter values</param>
        /// <param name="sqlCommand">the sql statement to associate the parameters with</param>
        /// <returns>a sql parameter array</returns>		
        private static SqlParameter[] GetParameters(IncidentDataSet.IncidentRow incidentRow, string sqlCommand)
        {
            // First we use the parameter cache technique
            SqlParameter[] sqlParameterArray = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            // The cache is keyed by the SQL text, so _SqlInsert and _SqlUpdate each get their own
            // array, built on first use and looked up by later calls with the same text.
            try
            {
                if (sqlParameterArray == null)
                {
                    // These positions fix the indexes used below: 0 IncidentID, 1 Title, 2 to 11
                    // the BigInt foreign keys, 12 CreatedBy, 13 and 14 the NText fields, 15 Note.
                    // Reordering this list means changing every index assignment that follows.
                    sqlParameterArray = new SqlParameter[]{
							new SqlParameter(_parameterIncidentID, SqlDbType.BigInt),
							new SqlParameter(_parameterTitle,SqlDbType.VarChar,255),
							new SqlParameter(_parameterServiceUserID,SqlDbType.BigInt),
							new SqlParameter(_parameterIncidentStatusID,SqlDbType.BigInt),
							new SqlParameter(_parameterPriorityID,SqlDbType.BigInt),
							new SqlParameter(_parameterGroupID, SqlDbType.BigInt),
                            new SqlParameter(_parameterClosureClassificationID, SqlDbType.BigInt),
                            new SqlParameter(_parameterIncidentCategoryID, SqlDbType.BigInt),
                            new SqlParameter(_parameterIncidentOriginID, SqlDbType.BigInt),
                            new SqlParameter(_parameterAssigneeID, SqlDbType.BigInt),
                            new SqlParameter(_parameterBusinessUnitID, SqlDbType.BigInt),
                            new SqlParameter(_parameterServiceID, SqlDbType.BigInt),
                            new SqlParameter(_parameterCreatedBy, SqlDbType.BigInt),
                            new SqlParameter(_parameterDescription, SqlDbType.NText),
                            new SqlParameter(_parameterResolution, SqlDbType.NText),
                            new SqlParameter(_parameterNote, SqlDbType.VarChar,2000)};

                    // The array is cached before any values are set, so the cache holds the
                    // parameter definitions, and values are assigned on every call.
                    SqlHelperParameterCache.CacheParameters(sqlCommand, sqlParameterArray);
                }

                // Values are written by position on every call, replacing whatever an earlier call
                // set.
                sqlParameterArray[0].Value = incidentRow.IncidentID;
                sqlParameterArray[1].Value = incidentRow.Title;
                sqlParameterArray[2].Value = incidentRow.ServiceUserID;
                sqlParameterArray[3].Value = incidentRow.IncidentStatusID;
                sqlParameterArray[4].Value = incidentRow.PriorityID;
                sqlParameterArray[5].Value = incidentRow.GroupID;
                // Optional foreign keys use 0 for none, and 0 is sent as SqlInt64.Null. A row with
                // ClosureClassificationID 0 stores NULL, while 7 stores 7, which mirrors how
                // EntityDataMapping reads NULL back as 0.
                if(incidentRow.ClosureClassificationID==0)
                {
                    sqlParameterArray[6].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[6].Value = incidentRow.ClosureClassificationID;
                }
                
                // The same 0-to-NULL rule applies to category, origin, assignee, business unit and
                // service; service user, status, priority and group above are sent as given, even
                // when 0.
                if(incidentRow.IncidentCategoryID == 0)
                {
                    sqlParameterArray[7].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[7].Value = incidentRow.IncidentCategoryID;
                }
                
                if(incidentRow.IncidentOriginID == 0)
                {
                    sqlParameterArray[8].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[8].Value = incidentRow.IncidentOriginID;
                }
                if (incidentRow.AssigneeID == 0)
                {
                    sqlParameterArray[9].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[9].Value = incidentRow.AssigneeID;
                }
                if(incidentRow.BusinessUnitID == 0)
                {
                    sqlParameterArray[10].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[10].Value = incidentRow.BusinessUnitID;
                }
                if(incidentRow.ServiceID == 0)
                {
                    sqlParameterArray[11].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    sqlParameterArray[11].Value = incidentRow.ServiceID;
                }
                
                // The CreatedBy parameter takes the row's CreatedByUserID property.
                sqlParameterArray[12].Value = incidentRow.CreatedByUserID;
                // Description and Resolution are bound as NText, while Title is VarChar(255) and
                // Note is VarChar(2000).
                sqlParameterArray[13].Value = incidentRow.Description;
                sqlParameterArray[14].Value = incidentRow.Resolution;
                sqlParameterArray[15].Value = incidentRow.Note;

                // All the parameters are IN for the method, so we don't specify it
            }
            catch (Exception er)
            {
                throw er;
            }

            return (sqlParameterArray);
        }

        #endregion

        /// <summary>
        /// Find an entity
        /// </summary>
        /// <param name="entityIDs">holds the IDs of the table used in the where clause</param>
        /// <returns></returns>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            String sql;
            DataSet objDataSet;
            try
            {
                // An empty ID list returns a blank IncidentEntity without touching the database.
                // Otherwise the full SELECT runs with a WHERE on the given IDs and is mapped,
                // child IDs included.
                if (entityIDs.Count > 0)
                {
                    sql = GenerateSelectClause(entityIDs);
                    objDataSet = SqlHelper.ExecuteDataset(sql);
                    return (EntityDataMapping(objDataSet));
                }
                else
                {
                    return (CreateEmptyEntity());
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Find an entity
        /// </summary>
        /// <param name="objFindEntityData">Entity consisting of data to base search on</param>
        /// <returns></returns>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            String sqlCommand;
            DataSet objDataSet;
            try
            {
                // The whole filter becomes one SQL string, and the result is mapped with child
                // lookups for its first incident.
                sqlCommand = GenerateSelectClause(objFindEntityData);
                objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
                return (EntityDataMapping(objDataSet));
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Find entities that have basic concepts(for use in grids for example)
        /// </summary>
        /// <param name="objFindEntityData">Entity consisting of data to base search on</param>
        /// <returns></returns>
        public override IInfoEntity FindInfoEntity(FindEntityData objFindEntityData)
        {
            String sqlCommand;
            DataSet objDataSet;
            try
            {
                // Runs the same full joined select as FindEntity, and the mapping keeps only the
                // six info columns from it.
                sqlCommand = GenerateSelectClause(objFindEntityData);
                objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
                return (InfoEntityDataMapping(objDataSet));
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Find info entities (for use in grids for example)
        /// </summary>
        /// <param name="entityIDs">holds the IDs of the table used in the where clause</param>
        /// <returns></returns>
        public override IInfoEntity FindInfoEntity(ArrayList entityIDs)
        {
            String sql;
            DataSet objDataSet;
            try
            {
                // Uses the same empty-list shortcut as FindEntity, returning an IncidentInfoEntity
                // with no rows.
                if (entityIDs.Count > 0)
                {
                    sql = GenerateSelectClause(entityIDs);
                    objDataSet = SqlHelper.ExecuteDataset(sql);
                    return (InfoEntityDataMapping(objDataSet));
                }
                else
                {
                    return (new IncidentInfoEntity());
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Function to create an empty entity
        /// </summary>
        /// <returns></returns>
        public override IEntity CreateEmptyEntity()
        {
            //returns a blank incident entity
            return (new IncidentEntity());
        }

        /// <summary>
        /// Create the incident entity
        /// </summary>
        /// <param name="objEntity">incident entity</param>
        /// <returns></returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The cast throws InvalidCastException if any other entity type is passed.
            IncidentEntity incidentEntity = ((IncidentEntity)objEntity);
            ArrayList createEntityResult = new ArrayList();
            try
            {
                // Each incident row is inserted, and its history and work orders are linked to the
                // new ID before the next row is processed.
                foreach (IncidentDataSet.IncidentRow incidentRow in
                   incidentEntity.Incident.Rows)
                {
                    // The value ExecuteSqlCommandOnEntity returns for the insert is added to the
                    // result list and read below as the new incident ID.
                    createEntityResult.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(
                        GetParameters(incidentRow, _SqlInsert), _SqlInsert));
                    // The last item in the list is the value for the row just inserted.
                    if (createEntityResult.Count > 0)
                    {
                        //full fill the child entity id (IncidentHistory)
                        Int64 auxIncidentID = Convert.ToInt64(createEntityResult[createEntityResult.Count - 1]);
                        #region UpdateIncidentHistory
                        ArrayList incidentIDArrayList = new ArrayList();
                        incidentIDArrayList.Add(auxIncidentID);
                        // The new incident is read back so the history rows can take the CreatedOn
                        // and ModifiedOn the database stored, because the INSERT text does not set
                        // those columns.
                        IncidentEntity incidentEnt = (IncidentEntity)FindEntity(incidentIDArrayList);
                        // The history child is taken from the whole input entity, not from the
                        // current incident row.
                        IncidentHistoryEntity incidentHistoryEnt =
                            (IncidentHistoryEntity)(objEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory));
                        IncidentHistoryDataAccess incidentHistoryDA = new IncidentHistoryDataAccess();

                        //for each incident history in the set, update the incident hiry ID
                        for (int i = 0; i < incidentHistoryEnt.IncidentHistory.Rows.Count; i++)
                        {

                            // Every history row gets the new incident's ID and dates from the
                            // read-back row Incident[0].
                            incidentHistoryEnt.IncidentHistory[i].IncidentID = incidentEnt.Incident[0].IncidentID;
                            incidentHistoryEnt.IncidentHistory[i].CreatedOn = incidentEnt.Incident[0].CreatedOn;
                            incidentHistoryEnt.IncidentHistory[i].ModifiedOn = incidentEnt.Incident[0].ModifiedOn;
                        }
                        // History rows are saved only after stamping, because they need the new
                        // incident's ID.
                        incidentHistoryDA.CreateEntity(incidentHistoryEnt);
                        #endregion
                        #region UpdateWorkOrder
                        // The work-order IDs come from the input entity's child list. Those work
                        // orders are loaded and relinked to the new incident by updating their
                        // IncidentID.
                        ArrayList workOrderIDArrayList = incidentEntity.GetChildEntity(ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder);
                        WorkOrderDataAccess workOrderDA = new WorkOrderDataAccess();
                        WorkOrderEntity workOrderEnt = new WorkOrderEntity();
                        workOrderEnt = (WorkOrderEntity)(workOrderDA.FindEntity(workOrderIDArrayList));
                        for (int i = 0; i < workOrderEnt.WorkOrder.Rows.Count; i++)
                        {

                            // auxIncidentID is the insert's returned value, while the history rows
                            // took the ID from the read-back row.
                            workOrderEnt.WorkOrder[i].IncidentID = auxIncidentID;
                        }
                        workOrderDA.UpdateEntity(workOrderEnt);
                        #endregion
                        
                    }
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            // Returns one insert result per incident row, in row order.
            return (createEntityResult);
        }

        /// <summary>
        /// Delete an incident
        /// </summary>
        /// <param name="entityIDs">incident ids</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            //generate the where clause to pass to the delete command
            String sqlCommand = _SqlDelete +
            DataAccessUtility.GenerateWhereClause("IncidentID",
            enumWhereClauseConnectionKeyword.WHERE, entityIDs);

            // Removes every incident whose IncidentID is in the list, through a WHERE clause
            // generated from the IDs.
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Updates an incident
        /// </summary>
        /// <param name="objEntity">the incident entity</param>
        public override void UpdateEntity(IEntity objEntity)
        {
            IncidentEntity incidentEntity = ((IncidentEntity)objEntity);
            IncidentEntity oldIncidentEntity = new IncidentEntity();
            // The ID list and oldIncidentEntity are reused for each row, and the list is cleared
            // before each read-back.
            ArrayList incidentIDArrayList = new ArrayList();
            try
            {
                foreach (IncidentDataSet.IncidentRow incidentRow in
                    incidentEntity.Incident.Rows)
                {
                    // The UPDATE sets ModifiedOn with GETDATE() and leaves CreatedOn unchanged.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,
                        GetParameters(incidentRow, _SqlUpdate));
                    #region UpdateIncidentHistory
                    incidentIDArrayList.Clear();
                    incidentIDArrayList.Add(incidentRow.IncidentID);
                    // The incident is read back after the UPDATE. This gives the stored values,
                    // including the new ModifiedOn, and the work-order IDs currently in the
                    // database, which act as the old list below.
                    oldIncidentEntity = (IncidentEntity)(FindEntity(incidentIDArrayList));
                    IncidentHistoryEntity incidentHistoryEnt =
                        (IncidentHistoryEntity)(objEntity.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory));
                    IncidentHistoryDataAccess incidentHistoryDA = new IncidentHistoryDataAccess();

                    //for each incident history in the set, update the incident hiry ID
                    for (int i = 0; i < incidentHistoryEnt.IncidentHistory.Rows.Count; i++)
                    {

                        // Every history row in the input is stamped with this incident's ID and
                        // its stored dates.
                        incidentHistoryEnt.IncidentHistory[i].IncidentID = oldIncidentEntity.Incident[0].IncidentID;
                        incidentHistoryEnt.IncidentHistory[i].CreatedOn = oldIncidentEntity.Incident[0].CreatedOn;
                        incidentHistoryEnt.IncidentHistory[i].ModifiedOn = oldIncidentEntity.Incident[0].ModifiedOn;
                    }
                    // The history rows are passed to CreateEntity rather than UpdateEntity, so
                    // each update of an incident adds the input's history rows as new records.
                    incidentHistoryDA.CreateEntity(incidentHistoryEnt);
                    #endregion
                    #region UpdateWorkOrder
                    ArrayList newWorkOrderIDArrayList = incidentEntity.GetChildEntity(ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder);
                    ArrayList oldWorkOrderIDArrayList = oldIncidentEntity.GetChildEntity(ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder);
                    
                    //using function to Compare the new array list and the old array list
                    ArrayList addEntityIDArrayList = new ArrayList();
                    ArrayList deleteEntityIDArrayList = new ArrayList();
                    // CompareArrayLists receives the new and old work-order ID lists and fills the
                    // two empty lists passed after them.
                    DataAccessUtility.CompareArrayLists(newWorkOrderIDArrayList, oldWorkOrderIDArrayList, addEntityIDArrayList, deleteEntityIDArrayList);
                    //Create the WorkOrder in the addEntityIDArrayList
                    WorkOrderDataAccess workOrderDA = new WorkOrderDataAccess();
                    WorkOrderEntity workOrderEnt = new WorkOrderEntity();
                    // Work orders in the add list are loaded, pointed at this incident and written
                    // back.
                    workOrderEnt = (WorkOrderEntity)(workOrderDA.FindEntity(addEntityIDArrayList));
                    for (int i = 0; i < workOrderEnt.WorkOrder.Rows.Count; i++)
                    {

                        workOrderEnt.WorkOrder[i].IncidentID = incidentRow.IncidentID;
                    }
                    workOrderDA.UpdateEntity(workOrderEnt);
                    //update the WorkOrder in the deleteEntityIDArrayList 
                    workOrderEnt = (WorkOrderEntity)(workOrderDA.FindEntity(deleteEntityIDArrayList));
                    for (int i = 0; i < workOrderEnt.WorkOrder.Rows.Count; i++)
                    {

                        workOrderEnt.WorkOrder[0].IncidentID = incidentRow.IncidentID;
                    }
                    // The work orders in the delete list are loaded and written back through
                    // UpdateEntity as well.
                    workOrderDA.UpdateEntity(workOrderEnt);
                    #endregion
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        #region Generate select clause methods

        /// <summary>
        /// Generates a select clause based on a  object based on a search date range
        /// </summary>
        /// <param name="findEntityData"></param>
        /// <returns></returns>
        private String GenerateSelectClause(FindEntityData findEntityData)
        {
            // Starts empty; each fragment below is appended with a leading space, and the SELECT
            // and FROM text is put in front at the end.
            String sqlCommand = "";

            // Holds the keyword the next fragment must start with: WHERE until a fragment has been
            // added, then AND. It is also passed on to GenerateWhereClause for the field filters.
            enumWhereClauseConnectionKeyword enumWhereClauseConnectionKeywordtemp = enumWhereClauseConnectionKeyword.WHERE;

            #region BusinessUnitIDList

            // An ArrayList of business-unit IDs under IncidentsOfMyBusinessUnits restricts the
            // result; any value that is not an ArrayList, or an empty list, skips this filter.
            object BusinessUnitIDListObj = findEntityData.FindFilter[enumFindEntity.IncidentsOfMyBusinessUnits];
            //Null value 
            if (BusinessUnitIDListObj is ArrayList)
            {
                ArrayList BusinessUnitIDList = (ArrayList)BusinessUnitIDListObj;
                if (BusinessUnitIDList.Count > 0)
                {
                    String BusinessUnitIDClause = "";
                    BusinessUnitIDClause = "(";
                    for (int i = 0; i < BusinessUnitIDList.Count; i++)
                    {
                        if (i == 0)
                        {
                            // Each ID goes through Convert.ToInt64 before it is written into the
                            // SQL text, so IDs [3, 5] give (3, 5).
                            BusinessUnitIDClause = BusinessUnitIDClause + Convert.ToInt64(BusinessUnitIDList[i]);
                        }
                        else
                        {
                            BusinessUnitIDClause = BusinessUnitIDClause + ", " + Convert.ToInt64(BusinessUnitIDList[i]);
                        }
                    }
                    BusinessUnitIDClause += ")";
                    // This is the first possible fragment, so it starts with WHERE directly,
                    // giving for example " WHERE BusinessUnit.BusinessUnitID IN (3, 5)".
                    sqlCommand = sqlCommand + " " + enumWhereClauseConnectionKeyword.WHERE +
                        " BusinessUnit.BusinessUnitID IN " + BusinessUnitIDClause;
                    enumWhereClauseConnectionKeywordtemp = enumWhereClauseConnectionKeyword.AND;
                }
            }
            #endregion

            #region the GroupIDList

            // The group filter follows the same pattern but uses the current keyword. With
            // business units [3, 5] and groups [2] the text grows by " AND Incident.GroupID IN
            // (2)", and without the business-unit filter the same fragment starts with WHERE.
            object GroupIDListObj = findEntityData.FindFilter[enumFindEntity.IncidentsOfMyGroups];
            //Null value 
            if (GroupIDListObj is ArrayList)
            {
                ArrayList GroupIDList = (ArrayList)GroupIDListObj;
                if (GroupIDList.Count > 0)
                {
                    String GroupIDClause = "";
                    GroupIDClause = "(";
                    for (int i = 0; i < GroupIDList.Count; i++)
                    {
                        if (i == 0)
                        {
                            GroupIDClause = GroupIDClause + Convert.ToInt64(GroupIDList[i]);
                        }
                        else
                        {
                            GroupIDClause = GroupIDClause + ", " + Convert.ToInt64(GroupIDList[i]);
                        }
                    }
                    GroupIDClause += ")";
                    sqlCommand = sqlCommand + " " + enumWhereClauseConnectionKeywordtemp +
                        " Incident.GroupID IN " + GroupIDClause;
                    enumWhereClauseConnectionKeywordtemp = enumWhereClauseConnectionKeyword.AND;
                }

            }
            #endregion

            #region Key words for title,description and resolution search

            // A string under IncidentDesktopSearch searches words in IncidentHistory, not in the
            // incident row, and an incident matches when any of its history entries does.
            object searhStringObj = findEntityData.FindFilter[enumFindEntity.IncidentDesktopSearch];
            //Null value 
            if (searhStringObj is String)
            {
                String searhString = searhStringObj.ToString();
                // Splitting on single spaces keeps empty pieces, so doubled spaces or an empty
                // search string produce an empty keyword, which becomes LIKE '%%'.
                String[] keyWords = searhString.Split(' ');
                String keyWordsQuery ="";
                for (int i = 0; i < keyWords.Length; i++)
                {
                    // Each keyword must appear in the Title, Description or Resolution of the same
                    // history row, and all keywords are ANDed. The search "disk full" gives (Title
                    // LIKE '%disk%' OR ...) AND (Title LIKE '%full%' OR ...), with every keyword
                    // passed through DataAccessUtility.FixString first.
                    if (i == 0)
                    {
                        //first key word has no AND in front
                        keyWordsQuery = "(Title LIKE '%" + DataAccessUtility.FixString(keyWords[i]) +
                            "%' OR Description LIKE '%" + DataAccessUtility.FixString(keyWords[i]) +
                            "%' OR Resolution LIKE '%" + DataAccessUtility.FixString(keyWords[i]) + "%')";
                    }
                    else
                    {
                        //keyWords have AND between
                        keyWordsQuery = keyWordsQuery + " AND (Title LIKE '%" + DataAccessUtility.FixString(keyWords[i]) +
                            "%' OR Description LIKE '%" + DataAccessUtility.FixString(keyWords[i]) +
                            "%' OR Resolution LIKE '%" + DataAccessUtility.FixString(keyWords[i]) + "%')";
                    }
                }
                if (keyWordsQuery != "")
                {
                    // The keyword conditions become a subquery of the distinct IncidentIDs found
                    // in IncidentHistory.
                    sqlCommand = sqlCommand + " " + enumWhereClauseConnectionKeywordtemp +
                        " IncidentID IN (SELECT DISTINCT IncidentID FROM IncidentHistory WHERE (" + keyWordsQuery + "))";

                }

                // Switches to AND whenever a search string was given, since Split always returns
                // at least one piece and the keyword fragment is therefore never empty.
                enumWhereClauseConnectionKeywordtemp = enumWhereClauseConnectionKeyword.AND;
            }
            #endregion
            // Record Filtering
            sqlCommand = sqlCommand + DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeywordtemp, new string[] 
            {
                IncidentEntity.IncidentDataTable.IncidentID_FIELD,
                IncidentEntity.IncidentDataTable.CREATEDBYUSERID_FIELD,
                IncidentEntity.IncidentDataTable.CREATEDBYUSER_FIELD,	
                IncidentEntity.IncidentDataTable.TITLE_FIELD,	
                IncidentEntity.IncidentDataTable.SERVICEUSERID_FIELD,	
                IncidentEntity.IncidentDataTable.SERVICEUSER_FIELD,	
                IncidentEntity.IncidentDataTable.INCIDENTSTATUSID_FIELD,   
                IncidentEntity.IncidentDataTable.INCIDENTSTATUSNAME_FIELD,	
                IncidentEntity.IncidentDataTable.PRIORITYID_FIELD,	
                IncidentEntity.IncidentDataTable.PRIORITYNAME_FIELD,	
                IncidentEntity.IncidentDataTable.GROUPID_FIELD,
                IncidentEntity.IncidentDataTable.GROUPNAME_FIELD,
                IncidentEntity.IncidentDataTable.ASSIGNEEID_FIELD,
                IncidentEntity.IncidentDataTable.ASSIGNEE_FIELD,    
                IncidentEntity.IncidentDataTable.CLOSURECLASSIFICATIONID_FIELD,    
                IncidentEntity.IncidentDataTable.CLOSURECLASSIFICATIONNAME_FIELD,
                IncidentEntity.IncidentDataTable.SERVICELEVELID_FIELD,
                IncidentEntity.IncidentDataTable.SERVICELEVELNAME_FIELD,
                IncidentEntity.IncidentDataTable.INCIDENTCATEGORYID_FIELD,	
                IncidentEntity.IncidentDataTable.INCIDENTCATEGORYNAME_FIELD,
                IncidentEntity.IncidentDataTable.INCIDENTORIGINID_FIELD,
                IncidentEntity.IncidentDataTable.INCIDENTORIGINNAME_FIELD,	
                IncidentEntity.IncidentDataTable.BUSINESSUNITID_FIELD,
                IncidentEntity.IncidentDataTable.BUSINESSUNITNAME_FIELD,
                IncidentEntity.IncidentDataTable.SERVICEID_FIELD,	
                IncidentEntity.IncidentDataTable.SERVICENAME_FIELD,
                IncidentEntity.IncidentDataTable.SLAID_FIELD,
                IncidentEntity.IncidentDataTable.SLANAME_FIELD,
                IncidentEntity.IncidentDataTable.DESCRIPTION_FIELD,	
                IncidentEntity.IncidentDataTable.RESOLUTION_FIELD,	
                IncidentEntity.IncidentDataTable.NOTE_FIELD,
                IncidentEntity.IncidentDataTable.CREATEDON_FIELD, 
                IncidentEntity.IncidentDataTable.MODIFIEDON_FIELD},
                new string[]
            {
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.IncidentID_FIELD,
                "CreatedBy",
                "CreatedByName",	
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.TITLE_FIELD,	
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.SERVICEUSERID_FIELD,
                IncidentEntity.IncidentDataTable.SERVICEUSER_FIELD, //not table field, hence no need for table prefix.
                IncidentStatusEntity.IncidentStatusDataTable.TABLE_NAME+"."+IncidentStatusEntity.IncidentStatusDataTable.INCIDENTSTATUSID_FIELD,   
                IncidentStatusEntity.IncidentStatusDataTable.TABLE_NAME+"."+IncidentStatusEntity.IncidentStatusDataTable.NAME_FIELD,
                Renridor.ServiceDesk.BusinessEntities.PriorityEntity.PriorityDataTable.TABLE_NAME+"."+Renridor.ServiceDesk.BusinessEntities.PriorityEntity.PriorityDataTable.PRIORITYID_FIELD,	
                Renridor.ServiceDesk.BusinessEntities.PriorityEntity.PriorityDataTable.TABLE_NAME+"."+Renridor.ServiceDesk.BusinessEntities.PriorityEntity.PriorityDataTable.NAME_FIELD,	
                GroupEntity.GroupsDataTable.TABLE_NAME+"."+GroupEntity.GroupsDataTable.GROUPID_FIELD,
                GroupEntity.GroupsDataTable.TABLE_NAME+"."+GroupEntity.GroupsDataTable.NAME_FIELD,
                "AssigneeID", //not table field, hence no need for table prefix.
                IncidentEntity.IncidentDataTable.ASSIGNEE_FIELD, //not table field, hence no need for table prefix.
                ClosureClassificationEntity.ClosureClassificationDataTable.TABLE_NAME+"."+ClosureClassificationEntity.ClosureClassificationDataTable.CLOSURECLASSIFICATIONID_FIELD,
                ClosureClassificationEntity.ClosureClassificationDataTable.TABLE_NAME+"."+ClosureClassificationEntity.ClosureClassificationDataTable.NAME_FIELD,
                ServiceLevelEntity.ServiceLevelDataTable.TABLE_NAME+"."+ServiceLevelEntity.ServiceLevelDataTable.SERVICELEVELID_FIELD,
                ServiceLevelEntity.ServiceLevelDataTable.TABLE_NAME+"."+ServiceLevelEntity.ServiceLevelDataTable.NAME_FIELD,
                IncidentCategoryEntity.IncidentCategoryDataTable.TABLE_NAME+"."+IncidentCategoryEntity.IncidentCategoryDataTable.INCIDENTCATEGORYID_FIELD,	
                IncidentCategoryEntity.IncidentCategoryDataTable.TABLE_NAME+"."+IncidentCategoryEntity.IncidentCategoryDataTable.NAME_FIELD,
                IncidentOriginEntity.IncidentOriginDataTable.TABLE_NAME+"."+IncidentOriginEntity.IncidentOriginDataTable.INCIDENTORIGINID_FIELD,
                IncidentOriginEntity.IncidentOriginDataTable.TABLE_NAME+"."+IncidentOriginEntity.IncidentOriginDataTable.NAME_FIELD,	
                BusinessUnitEntity.BusinessUnitDataTable.TABLE_NAME+"."+BusinessUnitEntity.BusinessUnitDataTable.BUSINESSUNITID_FIELD,
                BusinessUnitEntity.BusinessUnitDataTable.TABLE_NAME+"."+BusinessUnitEntity.BusinessUnitDataTable.NAME_FIELD,
                ServiceEntity.ServiceDataTable.TABLE_NAME+"."+ServiceEntity.ServiceDataTable.SERVICEID_FIELD,	
                ServiceEntity.ServiceDataTable.TABLE_NAME+"."+ServiceEntity.ServiceDataTable.NAME_FIELD,
                SLAEntity.SLADataTable.TABLE_NAME+"."+SLAEntity.SLADataTable.SLAID_FIELD,	
                SLAEntity.SLADataTable.TABLE_NAME+"."+SLAEntity.SLADataTable.NAME_FIELD,
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.DESCRIPTION_FIELD,	
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.RESOLUTION_FIELD,
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.NOTE_FIELD,
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.CREATEDON_FIELD, 
                IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.MODIFIEDON_FIELD},
                new SqlDbType[]
                {
                    SqlDbType.BigInt,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,	
                    SqlDbType.VarChar,	
                    SqlDbType.BigInt,	
                    SqlDbType.VarChar,	
                    SqlDbType.BigInt,   
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,	
                    SqlDbType.VarChar,	
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar, 
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.BigInt,
                    SqlDbType.VarChar,
                    SqlDbType.VarChar,	//Description
                    SqlDbType.VarChar,	//Resolution
                    SqlDbType.VarChar,	//Note
                    SqlDbType.DateTime, 
                    SqlDbType.DateTime},
                findEntityData);


            // The three arrays passed to GenerateWhereClause above are parallel: position n pairs
            // an entity field name with the SQL expression it filters on and that expression's
            // SqlDbType. Adding a field therefore means adding one entry to each array at the same
            // index. Only at this point are the SELECT list and FROM clause put in front of the
            // accumulated WHERE text.
            sqlCommand = _SqlSelect + _SqlSelectFrom + sqlCommand;
            return (sqlCommand);
        }

        /// <summary>
        /// Generates a select clause based on incident id
        /// </summary>
        /// <param name="entityIDArrayList">IncidentIDs</param>
        /// <returns>String consisting of select clause</returns>
        private String GenerateSelectClause(ArrayList entityIDArrayList)
        {

            // Select all
            String sqlCommand = _SqlSelect + _SqlSelectFrom +
                 DataAccessUtility.GenerateWhereClause(IncidentEntity.IncidentDataTable.TABLE_NAME+"."+IncidentEntity.IncidentDataTable.IncidentID_FIELD,
                enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);


            // The ID column is qualified as Incident.IncidentID to match the joined query, and the
            // IDs are handed to GenerateWhereClause with the WHERE keyword.
            return (sqlCommand);
        }
        #endregion
        /// <summary>
        /// Converts Find entity data to an sql query
        /// </summary>
        /// <param name="objFindEntityData"></param>
        /// <returns></returns>
        public override String ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {

            // Returns the same text that FindEntity and FindInfoEntity would run for this filter,
            // without executing it.
            string selectSqlCommand = GenerateSelectClause(objFindEntityData);
            return (selectSqlCommand);
        }

        /// <summary>
        /// Converts entity IDs to an sql query
        /// </summary>
        /// <param name="entityIDs"></param>
        /// <returns></returns>
        public override String ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {

                // Unlike FindEntity, there is no empty-list shortcut here; the text comes straight
                // from GenerateSelectClause(ArrayList).
                string selectSqlCommand = GenerateSelectClause(entityIDs);
                return (selectSqlCommand);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

    }
}
