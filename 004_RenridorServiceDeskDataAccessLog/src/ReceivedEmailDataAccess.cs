/*
 * Maps the ReceivedEmail table to and from a ReceivedEmailEntity data set. Reads run one fixed
 * joined SELECT and add a WHERE clause that DataAccessUtility builds from either a list of IDs or
 * a FindEntityData filter. The query runs through SqlHelper, and EntityDataMapping copies each
 * result row into the entity by column position. Writes go through every row of the entity, fill a
 * parameter array that is cached per command text, and run one command per row. In the entity, an
 * incident or service user ID of zero means "none": it is written to the database as NULL, and
 * NULLs read back become zero again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using System.Collections;
using System.Security.Cryptography;

using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Implements the entity manager contract for received emails. Its only fields are the constant
    /// column tables, so nothing changes between calls.
    /// </summary>
    public class ReceivedEmailDataAccess : IEntityManagerImplementation
    {
        #region SQL command

        /// <summary>
        /// Inserts one row per execution. CreatedOn and ModifiedOn are not set by this statement.
        /// </summary>
        private const string _SqlInsert = "Declare @ID bigint; " +
                                    "Declare @ERR int; " +
                                    "INSERT INTO ReceivedEmail(MessageID, EmailStatusID, IncidentID, ServiceUserID) " +
                                    "VALUES(@MessageID, @EmailStatusID, @IncidentID, @ServiceUserID); " +
                                    "SELECT @ID=@@IDENTITY;" +
                                    "SELECT @ERR=@@ERROR;";

		/// <summary>
		/// EntityDataMapping reads the result by index 0 to 10 in exactly this column order, so
		/// reordering or inserting a column shifts every later read. EmailStatus is an inner join,
		/// so an email whose status ID has no EmailStatus row is not returned. The other three
		/// tables are outer joins and give NULL names and titles when no row matches.
		/// </summary>
		private const string _SqlSelect = "SELECT ReceivedEmail.ReceivedEmailID, ReceivedEmail.MessageID, Email.Title, " +
                                            "ReceivedEmail.EmailStatusID, EmailStatus.EmailStatusName, " +
                                            "ReceivedEmail.IncidentID, Incident.Title AS IncidentTitle, " +
                                            "ReceivedEmail.ServiceUserID, Users.FirstName + ' ' + Users.LastName AS ServiceUserName, " +
                                            "ReceivedEmail.CreatedOn, ReceivedEmail.ModifiedOn " +
                                            "FROM ReceivedEmail INNER JOIN EmailStatus " +
                                            "ON ReceivedEmail.EmailStatusID = EmailStatus.EmailStatusID " +
                                            "LEFT OUTER JOIN Users ON ReceivedEmail.ServiceUserID = Users.UserID " +
                                            "LEFT OUTER JOIN Incident ON ReceivedEmail.IncidentID = Incident.IncidentID " +
                                            "LEFT OUTER JOIN Email ON ReceivedEmail.MessageID = Email.MessageID";

		/// <summary>
		/// Sets ModifiedOn from the server clock on every update and leaves CreatedOn unchanged.
		/// </summary>
		private const string _SqlUpdate = "UPDATE ReceivedEmail SET " +
                                    "MessageID=@MessageID, EmailStatusID=@EmailStatusID, IncidentID=@IncidentID, ServiceUserID=@ServiceUserID, " +
                                    "ModifiedOn=getdate() " +
                                    "WHERE ReceivedEmailID=@ReceivedEmailID;";

        /// <summary>
        /// Has no WHERE of its own; DeleteEntity appends the clause built from its ID list.
        /// </summary>
        private const string _SqlDelete = "DELETE FROM ReceivedEmail";

        #region SqlParameter constant

        /// <summary>
        /// GetParameters creates these parameters in this order and fills them by index 0 to 4, so
        /// the order there must follow this list.
        /// </summary>
        private const string _parameterReceivedEmailID = "@ReceivedEmailID";
        private const string _parameterMessageID = "@MessageID";
        private const string _parameterEmailStatusID = "@EmailStatusID";
        private const string _parameterIncidentID = "@IncidentID";
        private const string _parameterServiceUserID = "@ServiceUserID";

        #endregion

        #endregion

        #region Column Names

        /// <summary>
        /// The three arrays are parallel and are passed together to GenerateWhereClause: index i
        /// gives the result column a filter names, the expression for it, and its SQL type. All
        /// three must keep eleven entries in the same order. For example, index 6 pairs the alias
        /// IncidentTitle with Incident.Title, because a WHERE clause cannot refer to a SELECT
        /// alias.
        /// </summary>
        private string[] columnNames = new string[] { "ReceivedEmailID",
                                                    "MessageID", "Title",
                                                    "EmailStatusID", "EmailStatusName",
                                                    "IncidentID", "IncidentTitle",
                                                    "ServiceUserID", "ServiceUserName",
                                                    "CreatedOn", "ModifiedOn" };

        /// <summary>
        /// EmailStatus.EmailStatusID equals ReceivedEmail.EmailStatusID under the inner join
        /// condition, so filtering on either returns the same rows.
        /// </summary>
        private string[] realColumnNames = new string[] { "ReceivedEmailID", 
                                                    "ReceivedEmail.MessageID", "Email.Title",
                                                    "EmailStatus.EmailStatusID", "EmailStatusName",
                                                    "ReceivedEmail.IncidentID", "Incident.Title", 
                                                    "ReceivedEmail.ServiceUserID", "ServiceUserName",
                                                    "CreatedOn", "ModifiedOn" };

        /// <summary>
        /// BigInt entries match the columns that EntityDataMapping reads with Convert.ToInt64.
        /// </summary>
        private SqlDbType[] columnSqlDbType = new SqlDbType[] { SqlDbType.BigInt,
                                                            SqlDbType.NVarChar, SqlDbType.NVarChar,
                                                            SqlDbType.BigInt, SqlDbType.NVarChar,
                                                            SqlDbType.BigInt, SqlDbType.NVarChar,
                                                            SqlDbType.BigInt, SqlDbType.NVarChar,
                                                            SqlDbType.DateTime, SqlDbType.DateTime};
        #endregion
        
        #region EntityDataMapping

        /// <summary>
        /// Mapping between DataSet and Entity.
        /// </summary>
        /// <param name="objDataSet">DataSet that contain the data.</param>
		/// <returns>IEntity that represent DataSet</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // These locals hold the values of the nullable joined columns. Each one is reassigned
            // on every row, so a NULL in one row never keeps the previous row's value.
            long _intIncidentID = 0;
            long _intServiceUserID = 0;
            string _strTitle;
            string _strIncidentTitle = "";
            string _strServiceUserName = "";

            // Every result row is added to this single entity. An empty result gives an entity
            // with an empty ReceivedEmail table, not null.
            ReceivedEmailEntity _emailStatusHistory = new ReceivedEmailEntity();

            try
            {
                DataRow[] _drResult = objDataSet.Tables[0].Select();

                // Makes the ID check below run only once, on the first row.
                Boolean _firstRow = true;
                foreach (DataRow dr in _drResult)
                {
                    // Firstly, check that ID is valid.
                    if (_firstRow)
                    {
                        // The converted value is thrown away. The call exists to throw, for
                        // example on DBNull, if the first row's ID cannot be converted to long.
                        Convert.ToInt64(dr["ReceivedEmailID"]);
                        _firstRow = false;
                    }

                    // Title comes from the outer-joined Email table. A MessageID with no Email row
                    // reads as NULL and is stored as an empty string.
                    if (Convert.IsDBNull(dr[2]))
                        _strTitle = "";
                    else
                        _strTitle = Convert.ToString(dr[2]);                    

                    // A NULL IncidentID becomes 0, the same marker GetParameters turns back into
                    // SQL NULL. Reading a row and updating it unchanged therefore keeps the column
                    // NULL.
                    if (Convert.IsDBNull(dr[5]))
                        _intIncidentID = 0;
                    else
                        _intIncidentID = Convert.ToInt64(dr[5]);

                    if (Convert.IsDBNull(dr[6]))
                        _strIncidentTitle = "";
                    else
                        _strIncidentTitle = Convert.ToString(dr[6]);

                    // The service user ID follows the same rule as the incident ID: NULL becomes
                    // 0.
                    if (Convert.IsDBNull(dr[7]))
                        _intServiceUserID = 0;
                    else
                        _intServiceUserID = Convert.ToInt64(dr[7]);

                    if (Convert.IsDBNull(dr[8]))
                        _strServiceUserName = "";
                    else
                        _strServiceUserName = Convert.ToString(dr[8]);                    

                    // The columns not checked for DBNull are converted directly: the ID,
                    // MessageID, status ID and name, and both dates. A NULL date makes
                    // Convert.ToDateTime throw, which ends the whole mapping.
                    _emailStatusHistory.ReceivedEmail.AddReceivedEmailRow(Convert.ToInt64(dr[0]), Convert.ToString(dr[1]), _strTitle,
                                                                    Convert.ToInt64( dr[3]), Convert.ToString(dr[4]),
                                                                    _intIncidentID, _strIncidentTitle,
                                                                    _intServiceUserID, _strServiceUserName, 
                                                                    Convert.ToDateTime(dr[9]), Convert.ToDateTime(dr[10]));
                }
            }
            catch (Exception e)
            {
                // Rethrows the same exception object, so callers receive the original exception
                // type.
                throw (e);
            }

            return _emailStatusHistory;
        }

        #endregion

        #region GetParameters

        /// <summary>
        /// Get the SqlParameter for a given Entity Row.
        /// If nescesary, create the SqlParameter into the Cache object.
        /// </summary>
        /// <param name="receivedEmailRow">Entity row that contain the SqlParameter values.</param>
        /// <param name="sqlCommand">SQl Command used to generate the SqlParameters.</param>
        /// <returns>The corresponding SqlParameters</returns>
        private static SqlParameter[] GetParameters(ReceivedEmailDataSet.ReceivedEmailRow receivedEmailRow, string sqlCommand)
        {
            //Get the cached sqlParameter
            SqlParameter[] sqlParam = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                //If not cached, create the parameter
                if (sqlParam == null)
                {
                    // Created in the order the index assignments below expect: 0 ReceivedEmailID,
                    // 1 MessageID (up to 400 characters), 2 status, 3 incident, 4 service user.
                    sqlParam = new SqlParameter[]
                    {
                        new SqlParameter(_parameterReceivedEmailID, SqlDbType.BigInt),
                        new SqlParameter(_parameterMessageID, SqlDbType.NVarChar, 400),
                        new SqlParameter(_parameterEmailStatusID, SqlDbType.BigInt),
                        new SqlParameter(_parameterIncidentID, SqlDbType.BigInt),
                        new SqlParameter(_parameterServiceUserID, SqlDbType.BigInt)
                    };
                    // Stored under the same command text that GetCachedParameters is asked for, so
                    // the insert and the update each have their own array.
                    SqlHelperParameterCache.CacheParameters(sqlCommand, sqlParam);
                }

                // ReceivedEmailID is filled for both commands, but only the update text refers to
                // it.
                sqlParam[0].Value = receivedEmailRow.ReceivedEmailID;
                sqlParam[1].Value = receivedEmailRow.MessageID;                
                sqlParam[2].Value = receivedEmailRow.EmailStatusID;

                // An IncidentID of 0 means no incident and is sent as SqlInt64.Null. For example,
                // 0 is stored as NULL and 42 is stored as 42.
                if (receivedEmailRow.IncidentID == 0)
                    sqlParam[3].Value = SqlInt64.Null;
                else
                    sqlParam[3].Value = receivedEmailRow.IncidentID;

                // A ServiceUserID of 0 is likewise sent as NULL.
                if (receivedEmailRow.ServiceUserID == 0)
                    sqlParam[4].Value = SqlInt64.Null;
                else
                    sqlParam[4].Value = receivedEmailRow.ServiceUserID;
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return sqlParam;
        }

        #endregion

        #region Public methods

        #region FindEntity
        /// <summary>
        /// Finds received emails by their ReceivedEmailID values and maps every matching row into
        /// one entity.
        /// </summary>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                string strSqlQuery = GenerateSelectClause(entityIDs);

                DataSet objDataset = SqlHelper.ExecuteDataset(strSqlQuery);
                return EntityDataMapping(objDataset);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Finds received emails by a filter, which is turned into a WHERE clause using the
        /// parallel column arrays.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                string strSqlQuery = GenerateSelectClause(objFindEntityData);

                DataSet objDataset = SqlHelper.ExecuteDataset(strSqlQuery);
                return EntityDataMapping(objDataset);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region CreateEmptyEntity
        /// <summary>
        /// Create Empty Entity.
        /// </summary>
        /// <returns>IEntity object</returns>
        public override IEntity CreateEmptyEntity()
        {
            // Returns an entity with no rows, ready for rows to be added before it is passed to
            // CreateEntity or UpdateEntity.
            IEntity entity = new ReceivedEmailEntity();

            return entity;
        }

        #endregion

        #region CreateEntity
        /// <summary>
        /// Create ReceivedEmail Entity
        /// </summary>
        /// <param name="objEntity">ReceivedEmail Entity</param>
        /// <returns>It will return arraylist with the result of the insert for each row</returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // Convert the objEntity to out strong type
            ReceivedEmailEntity emailStatusHistoryEntity = (ReceivedEmailEntity)objEntity;

            // Define an arrylist to store the return result
            ArrayList entityCreatedKeyPairs = new ArrayList();

            try
            {
                foreach (ReceivedEmailDataSet.ReceivedEmailRow dr in emailStatusHistoryEntity.ReceivedEmail.Rows)
                {
                    // Runs one insert per row. The list gets one result per row, in the same order
                    // as the entity's rows.
                    entityCreatedKeyPairs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dr, _SqlInsert), _SqlInsert));
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            // Return the arraylist that contain the return result
            return entityCreatedKeyPairs;
        }

        #endregion

        #region DeleteEntity
        /// <summary>
        /// Delete received emails based on the arrylist of EntityIDs
        /// </summary>
        /// <param name="entityIDs">ArrayList of EntityIDs</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // Concatnate the Sql Delete string with pass in entity_id
            string strSqlQuery = _SqlDelete + DataAccessUtility.GenerateWhereClause("ReceivedEmailID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

            try
            {
                // Deletes all listed IDs with a single statement.
                DataAccessUtility.ExecuteSqlUpdateCommnad(strSqlQuery);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region UpdateEntity
        /// <summary>
        /// Update received email entity
        /// </summary>
        /// <param name="objEntity">ReceivedEmail entity</param>
		public override void UpdateEntity(IEntity objEntity)
        {
            // Convert the objEntity to out strong type
            ReceivedEmailEntity emailStatusHistoryEntity = (ReceivedEmailEntity)objEntity;

            try
            {
                foreach (ReceivedEmailDataSet.ReceivedEmailRow dr in emailStatusHistoryEntity.ReceivedEmail.Rows)
                {
                    // Each row is updated by its ReceivedEmailID, and all columns in the SET list
                    // are overwritten from the row. If no record has that ID, the statement
                    // changes nothing.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(dr, _SqlUpdate));
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region ConvertFindEntityDataToSQLQuery
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            // Returns the same SELECT text that FindEntity would run, without running it.
            return GenerateSelectClause(objFindEntityData);
        }

        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                return GenerateSelectClause(entityIDs);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #endregion

        #region Private section

        #region GenerateSelectClause
        /// <summary>
        /// Generate the SQL Statment Select Clause
        /// </summary>
        /// <param name="findEntityData"></param>
        /// <returns>Select Statement</returns>
        private string GenerateSelectClause(FindEntityData findEntityData)
        {
            // If find all entity than we do nothing, else we will have where clause in the clause
            string _strSqlQuery = "";
            // The filter adds only the WHERE part. _SqlSelect ends after its last join, so the
            // clause is appended directly.
            _strSqlQuery = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, realColumnNames, columnSqlDbType, findEntityData);

            // concanated both _SqlSelect and _strSqlQuery into select statement
            _strSqlQuery = _SqlSelect + _strSqlQuery;
            return _strSqlQuery;
        }

        /// <summary>
        /// Generate the SQL Statment Select Clause
        /// </summary>
        /// <param name="entityIDArrayList"></param>
        /// <returns>Select Statement</returns>
        private string GenerateSelectClause(ArrayList entityIDArrayList)
        {
            // Uses the same ReceivedEmailID clause that DeleteEntity builds, so a find and a
            // delete with the same list target the same rows.
            return _SqlSelect + DataAccessUtility.GenerateWhereClause("ReceivedEmailID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
        }

        #endregion

        #endregion
    }
}
