/*
 * Reads and writes work-order history records in SQL Server through the shared SqlHelper and
 * DataAccessUtility helpers. For reads, a fixed join query is combined with a WHERE clause built
 * either from a list of history IDs or from a FindEntityData filter. The query runs, and each
 * result row is copied by column position into a WorkOrderHistoryEntity. For writes, the class
 * walks the entity's rows, fills a cached parameter array from each row, and runs the insert batch
 * once per row, collecting what each run returns. The select list order, the mapping indices and
 * the three parallel column arrays must stay aligned.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Data access for the WorkOrderHistory table, used through the overridden
    /// IEntityManagerImplementation members; it holds no per-call state, only constant SQL and
    /// column arrays.
    /// </summary>
    public class WorkOrderHistoryDataAccess : IEntityManagerImplementation
    {
        #region query
        const string _SqlInsert = @"Declare @ID bigint; Declare @ERR int; INSERT INTO WorkOrderHistory (WorkOrderID, CreatedBy, WorkOrderTitle, WorkOrderStatusID, PriorityID, Deadline, AssigeeGroupID, AssigneeID, IncidentID, Description, Note, CreatedOn, ModifiedOn) VALUES (@WorkOrderID, @CreatedBy, @WorkOrderTitle, @WorkOrderStatusID, @PriorityID, @Deadline, @AssigeeGroupID, @AssigneeID, @IncidentID, @Description, @Note, @CreatedOn, @ModifiedOn); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
        /// <summary>
        /// The select list has 20 columns whose order EntityDataMapping reads by index: 0 is the
        /// history ID, 9 the deadline, 12 and 13 the assignee ID and name, 14 and 15 the incident
        /// ID and title, 18 and 19 description and note. Users, status, priority and group are
        /// inner joins, so a history row lacking any of them is not returned. Incident and assignee
        /// are outer joins, so their columns may be NULL.
        /// </summary>
        const string _SqlSelect = @"SELECT WorkOrderHistory.WorkOrderHistoryID, WorkOrderHistory.WorkOrderID, WorkOrderHistory.CreatedBy AS CreatedByUserID, CreateByUser.FirstName + ' ' + CreateByUser.LastName AS CreatedByName, WorkOrderHistory.WorkOrderTitle, WorkOrderHistory.WorkOrderStatusID, WorkOrderStatus.WorkOrderStatusName, WorkOrderHistory.PriorityID, Priority.PriorityName, WorkOrderHistory.Deadline, WorkOrderHistory.AssigeeGroupID, Groups.GroupName, WorkOrderHistory.AssigneeID, Assignee.FirstName + ' ' + Assignee.LastName AS AssigneName, WorkOrderHistory.IncidentID, Incident.Title AS IncidentTitle, WorkOrderHistory.CreatedOn, WorkOrderHistory.ModifiedOn, WorkOrderHistory.Description, WorkOrderHistory.Note FROM WorkOrderHistory INNER JOIN Users CreateByUser ON WorkOrderHistory.CreatedBy = CreateByUser.UserID INNER JOIN WorkOrderStatus ON WorkOrderHistory.WorkOrderStatusID = WorkOrderStatus.WorkOrderStatusID INNER JOIN Priority ON WorkOrderHistory.PriorityID = Priority.PriorityID INNER JOIN Groups ON WorkOrderHistory.AssigeeGroupID = Groups.GroupID LEFT OUTER JOIN Incident ON WorkOrderHistory.IncidentID = Incident.IncidentID LEFT OUTER JOIN Users Assignee ON WorkOrderHistory.AssigneeID = Assignee.UserID";
        #endregion query

        #region parameter
        /// <summary>
        /// These names must match the placeholders in _SqlInsert; GetParameters builds its array in
        /// this same order.
        /// </summary>
        const string _parameterWorkOrderHistoryID = "@WorkOrderHistoryID";
        const string _parameterWorkOrderID = "@WorkOrderID";
        const string _parameterCreatedBy = "@CreatedBy";
        const string _parameterWorkOrderTitle = "@WorkOrderTitle";
        const string _parameterWorkOrderStatusID = "@WorkOrderStatusID";
        const string _parameterPriorityID = "@PriorityID";
        const string _parameterDeadline = "@Deadline";
        const string _parameterAssigeeGroupID = "@AssigeeGroupID";
        const string _parameterAssigneeID = "@AssigneeID";
        const string _parameterIncidentID = "@IncidentID";
        const string _parameterDescription = "@Description";
        const string _parameterNote = "@Note";
        const string _parameterCreatedOn = "@CreatedOn";
        const string _parameterModifiedOn = "@ModifiedOn";
        #endregion parameter

        /// <summary>
        /// Names a FindEntityData filter may refer to. Entry i of columnNames maps to entry i of
        /// realColumnNames and of columnSqlDbType, all 20 long. For example, index 3
        /// "CreatedByName" becomes the first-plus-last-name expression, typed NVarChar.
        /// </summary>
        private string[] columnNames = { "WorkOrderHistoryID", "WorkOrderID", "CreatedBy", "CreatedByName", "WorkOrderTitle", "WorkOrderStatusID", "WorkOrderStatusName", "PriorityID", "PriorityName", "Deadline", "AssigeeGroupID", "GroupName", "AssigneeID", "AssigneName", "WorkOrderHistoryIncidentID", "IncidentTitle", "CreatedOn", "ModifiedOn", "Description", "Note" };
        /// <summary>
        /// SQL expressions substituted into the WHERE clause. Computed names must be repeated as
        /// expressions here because a column alias cannot be used in WHERE.
        /// </summary>
        private string[] realColumnNames = { "WorkOrderHistory.WorkOrderHistoryID", "WorkOrderHistory.WorkOrderID", "CreatedBy", "CreateByUser.FirstName + ' ' + CreateByUser.LastName", "WorkOrderHistory.WorkOrderTitle", "WorkOrderHistory.WorkOrderStatusID", "WorkOrderStatus.WorkOrderStatusName", "WorkOrderHistory.PriorityID", "Priority.PriorityName", "WorkOrderHistory.Deadline", "WorkOrderHistory.AssigeeGroupID", "Groups.GroupName", "WorkOrderHistory.AssigneeID", "Assignee.FirstName + ' ' + Assignee.LastName", "WorkOrderHistory.IncidentID", "Incident.Title", "WorkOrderHistory.CreatedOn", "WorkOrderHistory.ModifiedOn", "WorkOrderHistory.Description", "WorkOrderHistory.Note" };
        /// <summary>
        /// Parameter type used for each filter column, by the same index.
        /// </summary>
        private SqlDbType[] columnSqlDbType = { SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.DateTime, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.DateTime, SqlDbType.DateTime, SqlDbType.NText, SqlDbType.NText };

        public WorkOrderHistoryDataAccess()
        {
        }

        /// <summary>
        /// Converting Dataset to WorkOrderHistoryEntity
        /// </summary>
        /// <param name="objDataSet">System.Data.Dataset</param>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // Created before the try block, so a query returning no rows yields an entity whose
            // table is empty rather than null.
            WorkOrderHistoryEntity objWorkOrderHistoryEntity = new WorkOrderHistoryEntity();

            try
            {
                // Select with no filter returns every row of the first result table, in table
                // order.
                DataRow[] objDataRows = objDataSet.Tables[0].Select();
                // These locals are reassigned on both branches for every row, so no value carries
                // over from a previous row.
                long lngAssigneeID = 0;
                long lngIncidentID = 0;
                string strIncidentTitle = "";
                string strAssignee = "";
                DateTime dtDeadline;

                foreach (DataRow objDataRow in objDataRows)
                {
                    // A NULL deadline becomes Convert.ToDateTime(null), which is
                    // DateTime.MinValue. GetParameters tests for that same value to write NULL
                    // back, so MinValue is the in-memory marker for "no deadline".
                    if(Convert.IsDBNull(objDataRow[9]))
                        dtDeadline = Convert.ToDateTime(null);
                    else
                        dtDeadline = Convert.ToDateTime(objDataRow[9]);

                    // A NULL assignee, from the outer join, is held as 0. GetParameters turns 0
                    // back into NULL, so a round trip keeps it NULL.
                    if(Convert.IsDBNull(objDataRow[12]))
                        lngAssigneeID = 0;
                    else
                        lngAssigneeID = Convert.ToInt64(objDataRow[12]);

                    // An assignee name found by the outer join is held as an empty string when
                    // there is none.
                    if(Convert.IsDBNull(objDataRow[13]))
                        strAssignee = "";
                    else
                        strAssignee = Convert.ToString(objDataRow[13]);

                    // IncidentID uses the same 0-for-NULL convention as the assignee.
                    if(Convert.IsDBNull(objDataRow[14]))
                        lngIncidentID = 0;
                    else
                        lngIncidentID = Convert.ToInt64(objDataRow[14]);

                    if (Convert.IsDBNull(objDataRow[15]))
                        strIncidentTitle = "";
                    else
                        strIncidentTitle = Convert.ToString(objDataRow[15]);

                    // Arguments follow the select list index by index. The columns not checked
                    // above are converted directly, and Convert throws InvalidCastException if any
                    // of them is DBNull.
                    objWorkOrderHistoryEntity.WorkOrderHistory.AddWorkOrderHistoryRow(
                        Convert.ToInt64(objDataRow[0]),
                        Convert.ToInt64(objDataRow[1]),
                        Convert.ToInt64(objDataRow[2]),
                        Convert.ToString(objDataRow[3]),
                        Convert.ToString(objDataRow[4]),
                        Convert.ToInt64(objDataRow[5]),
                        Convert.ToString(objDataRow[6]),
                        Convert.ToInt64(objDataRow[7]),
                        Convert.ToString(objDataRow[8]),
                        dtDeadline,
                        Convert.ToInt64(objDataRow[10]),
                        Convert.ToString(objDataRow[11]),
                        lngAssigneeID,
                        strAssignee,
                        lngIncidentID,
                        strIncidentTitle,
                        Convert.ToDateTime(objDataRow[16]),
                        Convert.ToDateTime(objDataRow[17]),
                        Convert.ToString(objDataRow[18]),
                        Convert.ToString(objDataRow[19])
                        );
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return objWorkOrderHistoryEntity;
        }

        /// <summary>
        /// Looks up a parameter array cached under the command text and builds it only on the first
        /// call for that text. The same array is then filled with this row's values, so its order
        /// must match the index assignments below.
        /// </summary>
        private static SqlParameter[] GetParameters(WorkOrderHistoryDataSet.WorkOrderHistoryRow workOrderHistoryRow, string sqlCommand)
        {
            SqlParameter[] insertParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (insertParameters == null)
                {
                    // The fourteen parameters follow the order of the constants above; the title
                    // is declared as NVarChar(255).
                    insertParameters = new SqlParameter[] {
                                                              new SqlParameter(_parameterWorkOrderHistoryID, SqlDbType.BigInt),
                                                              new SqlParameter(_parameterWorkOrderID, SqlDbType.BigInt),
														      new SqlParameter(_parameterCreatedBy, SqlDbType.BigInt),
														      new SqlParameter(_parameterWorkOrderTitle, SqlDbType.NVarChar, 255),
														      new SqlParameter(_parameterWorkOrderStatusID, SqlDbType.BigInt),
														      new SqlParameter(_parameterPriorityID, SqlDbType.BigInt),
														      new SqlParameter(_parameterDeadline, SqlDbType.DateTime),
														      new SqlParameter(_parameterAssigeeGroupID, SqlDbType.BigInt),
														      new SqlParameter(_parameterAssigneeID, SqlDbType.BigInt),
														      new SqlParameter(_parameterIncidentID, SqlDbType.BigInt),
														      new SqlParameter(_parameterDescription, SqlDbType.NText),
														      new SqlParameter(_parameterNote, SqlDbType.NText),
														      new SqlParameter(_parameterCreatedOn, SqlDbType.DateTime),
														      new SqlParameter(_parameterModifiedOn, SqlDbType.DateTime)};
                    SqlHelperParameterCache.CacheParameters(sqlCommand, insertParameters);
                }

                // Index 0 carries the history ID even though the insert text does not use it.
                insertParameters[0].Value = workOrderHistoryRow.WorkOrderHistoryID;
                insertParameters[1].Value = workOrderHistoryRow.WorkOrderID;
                insertParameters[2].Value = workOrderHistoryRow.CreatedByUserID;
                insertParameters[3].Value = workOrderHistoryRow.WorkOrderTitle;
                insertParameters[4].Value = workOrderHistoryRow.WorkOrderStatusID;
                insertParameters[5].Value = workOrderHistoryRow.PriorityID;

                // For example, a row mapped from a NULL deadline holds DateTime.MinValue and is
                // sent as SQL NULL. Any other date is sent as is.
                if (workOrderHistoryRow.Deadline == Convert.ToDateTime(null))
                    insertParameters[6].Value = SqlDateTime.Null;
                else
                    insertParameters[6].Value = workOrderHistoryRow.Deadline;
                
                insertParameters[7].Value = workOrderHistoryRow.AssigeeGroupID;

                // An assignee of 0 is sent as NULL, matching how EntityDataMapping reads a NULL
                // assignee as 0.
                if (workOrderHistoryRow.AssigneeID == 0)
                    insertParameters[8].Value = SqlInt64.Null;
                else
                    insertParameters[8].Value = workOrderHistoryRow.AssigneeID;

                // Incident ID 0 means no incident and is stored as NULL.
                if (workOrderHistoryRow.IncidentID == 0)
                    insertParameters[9].Value = SqlInt64.Null;
                else
                    insertParameters[9].Value = workOrderHistoryRow.IncidentID;

                insertParameters[10].Value = workOrderHistoryRow.Description;
                insertParameters[11].Value = workOrderHistoryRow.Note;
                insertParameters[12].Value = workOrderHistoryRow.CreatedOn;
                insertParameters[13].Value = workOrderHistoryRow.ModifiedOn;
            }
            catch (Exception e)
            {
                throw e;
            }
            return insertParameters;
        }

        /// <summary>
        /// Selects the history rows whose WorkOrderHistoryID is in the list, runs the query and
        /// maps the result into a new entity.
        /// </summary>
        public override IEntity FindEntity(System.Collections.ArrayList entityIDs)
        {
            try
            {
                string sqlSelect = this.GenerateSelectClause(entityIDs);
                DataSet objDataSet = SqlHelper.ExecuteDataset(sqlSelect);
                return EntityDataMapping(objDataSet);
            }
            catch (Exception e)
            {
                throw e;
            }
            
        }

        /// <summary>
        /// Same path as the ID overload, but the WHERE clause comes from the filter and the aligned
        /// column arrays.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                string sqlSelect = this.GenerateSelectClause(objFindEntityData);
                DataSet objDataSet = SqlHelper.ExecuteDataset(sqlSelect);
                return EntityDataMapping(objDataSet);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Gives callers an empty entity to fill with rows before passing it to CreateEntity.
        /// </summary>
        public override IEntity CreateEmptyEntity()
        {
            return new WorkOrderHistoryEntity();
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other entity type. The returned list holds
        /// one result per row, in row order; an entity with no rows gives an empty list.
        /// </summary>
        public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
        {
            WorkOrderHistoryEntity workOrderHistoryEntity = (WorkOrderHistoryEntity)objEntity;
            System.Collections.ArrayList IDList = new System.Collections.ArrayList();
            try
            {
                foreach (WorkOrderHistoryDataSet.WorkOrderHistoryRow workOrderHistoryRow in workOrderHistoryEntity.WorkOrderHistory.Rows)
                {
                    // The insert text serves both as the parameter cache key and as the command
                    // run, so every row reuses the same cached array.
                    IDList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(WorkOrderHistoryDataAccess.GetParameters(workOrderHistoryRow, _SqlInsert), _SqlInsert));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return IDList;
        }

        /// <summary>
        /// Returns the SQL that FindEntity would run for this filter, without executing it.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            return GenerateSelectClause(objFindEntityData);
        }

        /// <summary>
        /// Builds the same text as the ID-list GenerateSelectClause, filtering on
        /// WorkOrderHistoryID with a WHERE keyword.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(System.Collections.ArrayList entityIDs)
        {
            try
            {
                return WorkOrderHistoryDataAccess._SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderHistoryID", enumWhereClauseConnectionKeyword.WHERE,
                                                                                                     entityIDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Appends a WHERE clause generated from the filter. The clause is built by translating
        /// filter column names through the three index-aligned arrays.
        /// </summary>
        private string GenerateSelectClause(FindEntityData findEntityData)
        {
            string strParaClause = "";

            strParaClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, this.columnNames, this.realColumnNames, this.columnSqlDbType, findEntityData);

            string sqlSelect = _SqlSelect + strParaClause;

            return sqlSelect;
        }

        /// <summary>
        /// Appends a WHERE clause that restricts WorkOrderHistoryID to the given IDs.
        /// </summary>
        private string GenerateSelectClause(System.Collections.ArrayList entityIDArrayList)
        {
            return _SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderHistoryID", enumWhereClauseConnectionKeyword.WHERE,
                                                                      entityIDArrayList);
        }

    }
}
