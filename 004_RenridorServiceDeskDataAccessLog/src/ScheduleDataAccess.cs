/*
 * Reads, inserts, updates and deletes rows of the Schedule table as a ScheduleEntity; each
 * schedule joins a command, an entity type, a target entity ID and a scheduled time. Reads append
 * a generated WHERE clause to a three-table join and copy each result row into the entity by
 * column position. Inserts and updates loop over the entity's rows and fill a five-parameter array
 * from each typed row through GetParameters, which caches arrays in SqlHelperParameterCache by
 * command text. Deletes build an ID filter and run a bare DELETE. Each catch block rethrows the
 * exception it caught.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class ScheduleDataAccess : IEntityManagerImplementation
    {

        #region SQL Statementss
        const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Schedule (ScheduleCommandID, " +
                                    "ScheduleEntityTypeID, ScheduleEntityID, ScheduledOn) " +
                                    "VALUES (@ScheduleCommandID, @ScheduleEntityTypeID, @ScheduleEntityID, @ScheduledOn); " +
                                    "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// Columns come back in the order ScheduleID, ScheduleCommandID, ScheduleCommandName,
        /// ScheduleEntityTypeID, ScheduleEntityTypeName, ScheduleEntityID, ScheduledOn, CreatedOn,
        /// which EntityDataMapping reads by position. The inner joins drop schedules whose command
        /// or entity type has no matching row. There is no WHERE here, so appended clauses must
        /// start with WHERE.
        /// </summary>
        const string _SqlSelect = "SELECT Schedule.ScheduleID, ScheduleCommand.ScheduleCommandID, " +
                                    "ScheduleCommand.ScheduleCommandName, ScheduleEntityType.ScheduleEntityTypeID, " +
                                    "ScheduleEntityType.ScheduleEntityTypeName, Schedule.ScheduleEntityID, " +
                                    "Schedule.ScheduledOn, Schedule.CreatedOn " +
                                    "FROM Schedule INNER JOIN ScheduleCommand ON " +
                                    "Schedule.ScheduleCommandID = ScheduleCommand.ScheduleCommandID INNER JOIN " +
                                    "ScheduleEntityType ON Schedule.ScheduleEntityTypeID = ScheduleEntityType.ScheduleEntityTypeID";

        const string _SqlUpdate = "UPDATE Schedule SET ScheduleCommandID=@ScheduleCommandID, " +
                                   "ScheduleEntityTypeID=@ScheduleEntityTypeID, ScheduleEntityID=@ScheduleEntityID, " +
                                   "ScheduledOn=@ScheduledOn " +
                                   "WHERE ScheduleID=@ScheduleID;";


        const string _SqlDelete = "DELETE FROM Schedule";
        #endregion

        #region Parameter Constants

        /// <summary>
        /// Besides naming the parameter, this text without its leading '@' is the column name used
        /// in ID filters.
        /// </summary>
        const string _parameterScheduleID = "@ScheduleID";
        const string _parameterScheduleCommandID = "@ScheduleCommandID";
        const string _parameterScheduleEntityTypeID = "@ScheduleEntityTypeID";
        const string _parameterScheduleEntityID = "@ScheduleEntityID";
        const string _parameterScheduledOn = "@ScheduledOn";


        #endregion

        // Mapping dataset to entity

        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            ScheduleEntity returnValue = new ScheduleEntity();

            try
            {
                // Select() with no filter expression returns every current row of the first table.
                DataRow[] rows = objDataSet.Tables[0].Select();

                foreach (DataRow row in rows)
                {
                    // Positions 0 to 7 follow the _SqlSelect column order. Convert.ToInt64 and
                    // Convert.ToDateTime throw on NULL, so every column read here must be
                    // non-null; only the two name columns would turn NULL into an empty string.
                    returnValue.AddScheduleRow(Convert.ToInt64(row[0]), Convert.ToInt64(row[1]), Convert.ToString(row[2]),
                        Convert.ToInt64(row[3]), Convert.ToString(row[4]), Convert.ToInt64(row[5]), Convert.ToDateTime(row[6]),
                        Convert.ToDateTime(row[7]));

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return returnValue;
        }

        private static SqlParameter[] GetParameters(ScheduleDataSet.ScheduleRow scheduleRow, string sqlCommand)
        {
            // Both the lookup and the store use sqlCommand as the key, so each command text gets
            // its own cached array.
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (parameters == null)
                {

                    // The array always has the same five parameters in this order, whatever
                    // command it is built for; @ScheduleID is the one the update uses in its
                    // WHERE.
                    parameters = new[]
							{
									new SqlParameter(_parameterScheduleID, SqlDbType.BigInt),
									new SqlParameter(_parameterScheduleCommandID, SqlDbType.BigInt),
									new SqlParameter(_parameterScheduleEntityTypeID, SqlDbType.BigInt),									
									new SqlParameter(_parameterScheduleEntityID, SqlDbType.BigInt),
									new SqlParameter(_parameterScheduledOn, SqlDbType.DateTime)
							};

                    SqlHelperParameterCache.CacheParameters(sqlCommand, parameters);
                }

                // Values are assigned from the row on every call, whether the array was just built
                // or fetched from the cache.
                parameters[0].Value = scheduleRow.ScheduleID;
                parameters[1].Value = scheduleRow.ScheduleCommandID;
                parameters[2].Value = scheduleRow.ScheduleEntityTypeID;
                parameters[3].Value = scheduleRow.ScheduleEntityID;
                parameters[4].Value = scheduleRow.ScheduledOn;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return parameters;
        }

        public override Renridor.ServiceDesk.BusinessEntities.IEntity FindEntity(System.Collections.ArrayList entityIDs)
        {
            try
            {
                DataSet returnedDataSet = new DataSet();

                // An empty ID list returns an empty entity without a database call.
                if (entityIDs.Count > 0)
                {
                    // "@ScheduleID".Substring(1) yields "ScheduleID". WHERE is used because
                    // _SqlSelect has no condition.
                    string whereClause = DataAccessUtility.GenerateWhereClause(_parameterScheduleID.Substring(1),
                                                                                enumWhereClauseConnectionKeyword.WHERE, entityIDs);

                    string sql = _SqlSelect + whereClause;

                    returnedDataSet = SqlHelper.ExecuteDataset(sql);

                    return EntityDataMapping(returnedDataSet);
                }
                else
                {
                    return CreateEmptyEntity();
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }


        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            DataSet returnedDataSet = new DataSet();

            // WHERE, because _SqlSelect has no condition for the clause to extend.
            enumWhereClauseConnectionKeyword connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;

            // The three arrays are parallel: index i of columnNames, realColumnNames and
            // columnTypes describe the same column. For example, index 6 ties "ScheduledOn" to
            // Schedule.ScheduledOn as DateTime. Order and length must stay aligned across all
            // three.
            string[] columnNames = new string[8] {"ScheduleID", 
                                                                 "ScheduleCommandID",
                                                                 "ScheduleCommandName",
                                                                 "ScheduleEntityTypeID",
                                                                 "ScheduleEntityTypeName",
                                                                 "ScheduleEntityID",
                                                                 "ScheduledOn",
                                                                 "CreatedOn"};

            string[] realColumnNames = new string[8] {"Schedule.ScheduleID",
                                                                 "ScheduleCommand.ScheduleCommandID",
                                                                 "ScheduleCommand.ScheduleCommandName",
                                                                 "ScheduleEntityType.ScheduleEntityTypeID", 
                                                                 "ScheduleEntityType.ScheduleEntityTypeName", 
                                                                 "Schedule.ScheduleEntityID", 
                                                                 "Schedule.ScheduledOn",
                                                                 "Schedule.CreatedOn"};

            SqlDbType[] columnTypes = new SqlDbType[8] {SqlDbType.BigInt, 
                                                                 SqlDbType.BigInt,
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.BigInt,
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.BigInt,
                                                                 SqlDbType.DateTime,
                                                                 SqlDbType.DateTime};

            string whereClause = DataAccessUtility.GenerateWhereClause(connectionKeyword, columnNames,
                                                                        realColumnNames, columnTypes, objFindEntityData);

            try
            {

                string sql = _SqlSelect + whereClause;

                returnedDataSet = SqlHelper.ExecuteDataset(sql);

            }
            catch (Exception ex)
            {
                throw (ex);
            }

            // EntityDataMapping builds a fresh ScheduleEntity from whatever rows the query
            // returned; no rows gives an empty entity.
            IEntity returnedEntity = this.EntityDataMapping(returnedDataSet);

            return returnedEntity;
        }

        public override IEntity CreateEmptyEntity()
        {
            return new ScheduleEntity();
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The cast throws InvalidCastException if a different entity type is passed.
            ScheduleEntity ScheduleEntity = (ScheduleEntity)objEntity;

            ArrayList EntityIDs = new ArrayList();

            try
            {
                // Insert all new records to database and generate new ID to table
                foreach (ScheduleDataSet.ScheduleRow scheduleRow in ScheduleEntity.Schedule.Rows)
                {
                    // GetParameters builds the same five-parameter array whatever key it is given,
                    // so the array stored under _SqlUpdate is also what the insert runs with; the
                    // insert text uses four of those names. One call runs per row, and EntityIDs
                    // keeps the row order.
                    EntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(scheduleRow, _SqlUpdate), _SqlInsert));
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return EntityIDs;
        }

        public override void DeleteEntity(System.Collections.ArrayList entityIDs)
        {

            // WHERE, because _SqlDelete has no condition. Unlike FindEntity, the ID count is not
            // checked first.
            string whereClause = DataAccessUtility.GenerateWhereClause(_parameterScheduleID.Substring(1),
                                                                        enumWhereClauseConnectionKeyword.WHERE, entityIDs);

            string sql = _SqlDelete + whereClause;
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(sql);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Runs one UPDATE per row, matched by ScheduleID; a row whose ScheduleID exists in no
        /// table row changes nothing. Rows already updated before a failing row are not rolled back
        /// here.
        /// </summary>
        public override void UpdateEntity(Renridor.ServiceDesk.BusinessEntities.IEntity objEntity)
        {
            ScheduleEntity ScheduleEntity = (ScheduleEntity)objEntity;

            try
            {
                foreach (ScheduleDataSet.ScheduleRow scheduleRow in ScheduleEntity.Schedule.Rows)
                {
                    // Update all records to database
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(scheduleRow, _SqlUpdate));
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }
}
