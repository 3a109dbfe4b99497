/*
 * Reads and writes ServiceLevel_PriorityEscalationTime rows, each pairing a service level and a
 * priority with an optional user to notify and an hour and minute value. Finds join in the service
 * level, priority and user names, and EntityDataMapping copies each result row into a
 * ServiceLevelPriorityEscalationTimeEntity, storing a missing user as ID 0 with an empty name.
 * GetParameters reverses that step by sending an ID of 0 as SQL NULL, so a row that is read and
 * written back keeps its null user. Creates and updates read the entity's first table by column
 * position and run one statement per row. Deletes remove rows physically.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class ServiceLevelPriorityEscalationTimeDataAccess : IEntityManagerImplementation
    {
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO ServiceLevel_PriorityEscalationTime(ServiceLevelID, PriorityID, UserToNotifyID, HourValue, MinuteValue) VALUES(@ServiceLevelID, @PriorityID, @UserToNotifyID, @HourValue, @MinuteValue); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The LEFT OUTER JOIN keeps rows that have no UserToNotify and leaves columns 5 and 6 null
        /// for them. The inner joins leave out rows whose service level or priority is missing.
        /// EntityDataMapping and GetParameters both index by this column order, from 0 to 8.
        /// </summary>
        private const string _SqlSelect = "SELECT ServiceLevel_PriorityEscalationTime.ServiceLevelPriorityEscalationTimeID, "
                + "ServiceLevel.ServiceLevelID, ServiceLevel.ServiceLevelName, Priority.PriorityID, Priority.PriorityName, "
                + "UserToNotify.UserToNotifyID, UserToNotify.UserToNotifyName, ServiceLevel_PriorityEscalationTime.HourValue, ServiceLevel_PriorityEscalationTime.MinuteValue "
                + "FROM ServiceLevel_PriorityEscalationTime INNER JOIN ServiceLevel ON ServiceLevel_PriorityEscalationTime.ServiceLevelID = ServiceLevel.ServiceLevelID INNER JOIN Priority ON ServiceLevel_PriorityEscalationTime.PriorityID = Priority.PriorityID LEFT OUTER JOIN UserToNotify ON ServiceLevel_PriorityEscalationTime.UserToNotifyID = UserToNotify.UserToNotifyID";

        /// <summary>
        /// The row is matched on ServiceLevelPriorityEscalationTimeID. HourValue and MinuteValue
        /// are bound as smallint parameters.
        /// </summary>
        private const string _SqlUpdate = "UPDATE ServiceLevel_PriorityEscalationTime SET ServiceLevelID=@ServiceLevelID, PriorityID=@PriorityID, "
                                        + "UserToNotifyID=@UserToNotifyID, HourValue=@HourValue, MinuteValue=@MinuteValue "
                                        + "WHERE ServiceLevelPriorityEscalationTimeID=@ServiceLevelPriorityEscalationTimeID;";

        /// <summary>
        /// There is no condition here; DeleteEntity appends the clause built from the requested
        /// IDs, and matching rows are deleted physically.
        /// </summary>
        private const string _SqlDelete = "DELETE FROM ServiceLevel_PriorityEscalationTime";

        // Define parameter names
        private const string _parameterServiceLevelPriorityEscalationTimeID = "@ServiceLevelPriorityEscalationTimeID";
        private const string _parameterServiceLevelID = "@ServiceLevelID";
        private const string _parameterPriorityID = "@PriorityID";
        private const string _parameterUserToNotifyID = "@UserToNotifyID";
        private const string _parameterHourValue = "@HourValue";
        private const string _parameterMinuteValue = "@MinuteValue";

        // Mapping data into entity
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            Renridor.ServiceDesk.BusinessEntities.ServiceLevelPriorityEscalationTimeEntity objEntity = new ServiceLevelPriorityEscalationTimeEntity();
            

            // These hold the null-substituted user values for the current row and are reassigned
            // on every iteration.
            long lngUserToNotifyID;
            string strUserToNotifyName;

            try
            {
                DataRow[] dataRows = objDataSet.Tables[0].Select();
                foreach (DataRow dr in dataRows)
                {
                    // Example: a row with no user has dr[5] and dr[6] as DBNull and is stored with
                    // ID 0 and name "". When written back, GetParameters sends that 0 as NULL.
                    if (Convert.IsDBNull(dr[5]))
                        lngUserToNotifyID = 0;
                    else
                        lngUserToNotifyID = Convert.ToInt64(dr[5]);

                    if (Convert.IsDBNull(dr[6]))
                        strUserToNotifyName = "";
                    else
                        strUserToNotifyName = Convert.ToString(dr[6]);

                    // The argument order follows the select's columns, so the names at 2, 4 and 6
                    // are stored alongside the IDs. Convert.ToInt16 narrows the hour and minute to
                    // match the smallint parameters used on write.
                    objEntity.AddServiceLevel_PriorityEscalationTimeRow(
                        Convert.ToInt64(dr[0]),
                        Convert.ToInt64(dr[1]),
                        Convert.ToString(dr[2]),
                        Convert.ToInt64(dr[3]),
                        Convert.ToString(dr[4]),
                        lngUserToNotifyID,
                        strUserToNotifyName,
                        Convert.ToInt16(dr[7]),
                        Convert.ToInt16(dr[8]));


                }
            }
            catch(Exception exception)
            {
                throw exception;
            }

            return objEntity;

        }

        // Assign parameter for ServiceLevel_PriorityEscalationTime
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            SqlParameter[] cachedParms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (cachedParms == null)
                {
                    cachedParms = new SqlParameter[] {
                                new SqlParameter(_parameterServiceLevelPriorityEscalationTimeID, SqlDbType.BigInt),
                                new SqlParameter(_parameterServiceLevelID, SqlDbType.BigInt), 
                                new SqlParameter(_parameterPriorityID, SqlDbType.BigInt),
                                new SqlParameter(_parameterUserToNotifyID, SqlDbType.BigInt), 
                                new SqlParameter(_parameterHourValue, SqlDbType.SmallInt),
                                new SqlParameter(_parameterMinuteValue, SqlDbType.SmallInt)};

                                SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParms);
                }

                cachedParms[0].Value = objDataRow[0];
                cachedParms[1].Value = objDataRow[1];
                cachedParms[2].Value = objDataRow[3];

                // A user ID of 0 means no user and is sent as SqlInt64.Null, matching the 0 that
                // EntityDataMapping stores for a null UserToNotifyID. This column must hold a
                // number, because Convert.ToInt64 throws on DBNull.
                if (Convert.ToInt64(objDataRow[5]) == 0)
                    cachedParms[3].Value = System.Data.SqlTypes.SqlInt64.Null;
                else
                    cachedParms[3].Value = objDataRow[5];

                // Hour and minute are passed as stored in the row, into SmallInt parameters.
                cachedParms[4].Value = objDataRow[7];
                cachedParms[5].Value = objDataRow[8];
            }
            catch(Exception exception)
            {
                throw exception;
            }

            return cachedParms;
        }

        // Find by list
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                // An empty ID list returns an empty entity without querying the database.
                if (entityIDs.Count == 0)
                    return CreateEmptyEntity();

                // The WHERE keyword is used because _SqlSelect has no condition of its own.
                string strSelect = _SqlSelect +
                                   DataAccessUtility.GenerateWhereClause("ServiceLevelPriorityEscalationTimeID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

                DataSet dataSet = SqlHelper.ExecuteDataset(strSelect);

                return EntityDataMapping(dataSet);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Find by where clause
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            #region Initinalize variable
            enumWhereClauseConnectionKeyword connectionType = enumWhereClauseConnectionKeyword.WHERE;
          // Parallel arrays over all nine output columns, so callers can filter on name fields as
          // well as IDs. Index i in each array gives the caller-facing name, its table-qualified
          // column in the joined query and its SQL type.
          string[] fieldNameList = new string[] {"ServiceLevelPriorityEscalationTimeID", "ServiceLevelID", "ServiceLevelName", "PriorityID",
                                                    "PriorityName", "UserToNotifyID", "UserToNotifyName", "HourValue", "MinuteValue"};

            string[] fieldNameMappingList = new string[] {"ServiceLevel_PriorityEscalationTime.ServiceLevelPriorityEscalationTimeID", "ServiceLevel.ServiceLevelID", 
                                                             "ServiceLevel.ServiceLevelName", "Priority.PriorityID",
                                                             "Priority.PriorityName", "UserToNotify.UserToNotifyID",
                                                             "UserToNotify.UserToNotifyName", "ServiceLevel_PriorityEscalationTime.HourValue",
                                                             "ServiceLevel_PriorityEscalationTime.MinuteValue"};

            SqlDbType[] fieldTypeList = new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, 
                                                            SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.SmallInt, SqlDbType.SmallInt};
            #endregion

            // The WHERE connection is used because _SqlSelect has no condition.
            string whereClause = DataAccessUtility.GenerateWhereClause(connectionType, fieldNameList, fieldNameMappingList, fieldTypeList, objFindEntityData);
            try
            {
                string strSelect = _SqlSelect + whereClause;

                DataSet dataSet = SqlHelper.ExecuteDataset(strSelect);

                return EntityDataMapping(dataSet);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Create empty entity
        public override IEntity CreateEmptyEntity()
        {
            // FindEntity(ArrayList) returns this when it is given an empty ID list.
            return new ServiceLevelPriorityEscalationTimeEntity() as IEntity;
        }

        // Insert into ServiceLevel_PriorityEscalationTime table
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The as-cast yields null for any other entity type, and the Tables access then throws
            // NullReferenceException. Rows are read from the first table by position.
            DataRow[] dataRows = (objEntity as ServiceLevelPriorityEscalationTimeEntity).Tables[0].Select();

            ArrayList arrPrimaeKeyList = new ArrayList();

            try
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // Runs one insert per row in table order, so the returned keys line up with
                    // dataRows. The ID slot is filled, but the insert text does not reference it.
                    arrPrimaeKeyList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));

                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return arrPrimaeKeyList;

        }

        // Delete from ServiceLevel_PriorityEscalationTime
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // Matching rows are deleted outright; the clause starts with WHERE because _SqlDelete
            // has no condition.
            string strDelete = _SqlDelete +
                               DataAccessUtility.GenerateWhereClause("ServiceLevelPriorityEscalationTimeID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strDelete);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Update into ServiceLevel_PriorityEscalationTime
        public override void UpdateEntity(IEntity objEntity)
        {
            // The same as-cast as in CreateEntity, so a wrong entity type fails here before any
            // update runs.
            DataRow[] dataRows = (objEntity as ServiceLevelPriorityEscalationTimeEntity).Tables[0].Select();

            try
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // Sends one UPDATE per row, matched on column 0; an exception stops the loop
                    // at the failing row.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(dataRow, _SqlUpdate));
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

    }
}
