namespace Renridor.ServiceDesk.DataAccessLogic
{
    #region (.NET) Package Definitions
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections;
    #endregion
    #region (ServiceDesk) Package Definitions
    using Renridor.ServiceDesk.DataAccessHelper;
    using Renridor.ServiceDesk.BusinessEntities;
    #endregion

    /// <summary>
    /// Class File for NotificationRuleDataAccess Entity, manages incoming data from 
    /// domain layer component
    /// </summary>
    public class NotificationRuleDataAccess : IEntityManagerImplementation
    {
        #region Private properties

        /// <summary>
        /// This property is an entity map of the NotificationRule entity with the underlying database NotificationRule and Notification table columns
        /// </summary>
        private const string _SqlSelect = "SELECT NotificationRule.NotificationRuleID, NotificationRule.NotificationRuleName, Notification.NotificationID, Notification.NotificationTitle FROM NotificationRule INNER JOIN Notification ON NotificationRule.NotificationID = Notification.NotificationID WHERE NotificationRule.Active=1";

        /// <summary>
        /// This property defines the insert command for the NotificationRule table entity
        /// </summary>
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO NotificationRule(NotificationRuleName, NotificationID) VALUES(@NotificationRuleName, @NotificationID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// This property defines the update command for the NotificationRule table entity
        /// </summary>
        private const string _SqlUpdate = "UPDATE NotificationRule SET NotificationRuleName=@NotificationRuleName, NotificationID=@NotificationID WHERE NotificationRuleID=@NotificationRuleID;";

        /// <summary>
        /// This property defines the delete command for the NotificationRule table entity
        /// </summary>
        private const string _SqlDelete = "UPDATE NotificationRule SET Active=0 WHERE Active=1";

        /// <summary>
        /// This property holds the parameter name for the NotificationRule NotificationRuleID field
        /// </summary>
        private const string _parameterNotificationRuleID = "@NotificationRuleID";
        /// <summary>
        /// This property holds the parameter name for the NotificationRule NotificationRuleName field
        /// </summary>
        private const string _parameterNotificationRuleName = "@NotificationRuleName";
        /// <summary>
        /// This property holds the parameter name for the NotificationRule NotificationID field
        /// </summary>
        private const string _parameterNotificationID = "@NotificationID";

        #endregion


        #region Private Methods

        /// <summary>
        /// This method return a filled up entity class from the supplied DataSet
        /// </summary>
        /// <param name="objDataSet">DataSet containing NotificationRule records</param>
        /// <returns>IEntity object with all NotificationRule records populated</returns>	
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // An empty result set yields an empty NotificationRuleEntity rather than null.
            NotificationRuleEntity objNotificationRule = new NotificationRuleEntity();
            try
            {
                // Columns are read by position in the order of _SqlSelect: rule ID, rule name,
                // notification ID, notification title.
                foreach (System.Data.DataRow objDataRow in objDataSet.Tables[0].Select())
                {
                    // IDs pass through Convert.ToInt32 before widening to long, so any ID above
                    // 2147483647 throws OverflowException.
                    objNotificationRule.NotificationRule.AddNotificationRuleRow((long)Convert.ToInt32(objDataRow[0])
                        , Convert.ToString(objDataRow[1])
                        , (long) Convert.ToInt32(objDataRow[2])
                        , Convert.ToString(objDataRow[3]));
                }
            }
            catch (System.Exception exp)
            {
                // Rethrowing with "throw exp" resets the stack trace to this method.
                throw exp;
            }

            return objNotificationRule;
        }

        /// <summary>
        /// This method construncts param values from the NotificationRule row
        /// </summary>
        /// <param name="objDataRow">NotificationRule row containing published data</param>
        /// <returns></returns>
        private static SqlParameter[] GetParameters(
            System.Data.DataRow objDataRow, string sqlCommand)
        {
            // Looked up by the passed command text.
            SqlParameter[] sqlParams =
                SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                if (sqlParams == null)
                {
                    // Both IDs are sent as Int, so the values must fit in 32 bits; the name is
                    // limited to 50 characters.
                    sqlParams = new SqlParameter[] {
							new SqlParameter(_parameterNotificationRuleID, SqlDbType.Int),
							new SqlParameter(_parameterNotificationRuleName, SqlDbType.NVarChar, 50),
							new SqlParameter(_parameterNotificationID, SqlDbType.Int)
							};
                    // The array is always cached under _SqlUpdate whatever sqlCommand is, so for
                    // the insert text the lookup above misses every call and a fresh array is
                    // built each time.
                    SqlHelperParameterCache.CacheParameters(_SqlUpdate, sqlParams);
                }

                // Values are copied by column position, so the entity table's first three columns
                // must be rule ID, rule name and notification ID.
                sqlParams[0].Value = objDataRow[0];
                sqlParams[1].Value = objDataRow[1];
                sqlParams[2].Value = objDataRow[2];
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return sqlParams;
        }

        #endregion

        #region Misc methods

        /// <summary>
        /// This method accepts an arraylist of keys and retruns matching records from database
        /// </summary>
        /// <param name="entityIDs">Arraylist of keys</param>
        /// <returns>NotificationRuleEntity object</returns>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                if (entityIDs.Count != 0)
                {
                    // _SqlSelect already ends with WHERE NotificationRule.Active=1, so key
                    // conditions are joined with AND.
                    string _sqlQueryWhere = _SqlSelect + DataAccessUtility.GenerateWhereClause("NotificationRuleID", enumWhereClauseConnectionKeyword.AND, entityIDs);

                    DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryWhere);

                    //entity object mapped
                    return EntityDataMapping(objDataSet);
                }
                else
                    return CreateEmptyEntity();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// This method accepts search criteria and retruns matching records from database
        /// </summary>
        /// <param name="objFindEntityData">Search criteria</param>
        /// <returns>NotificationRuleEntity object</returns>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {

            // AND follows the existing WHERE; the first list holds the entity's field names, the second
            // the columns written: NotificationID is qualified because both joined tables carry it, and
            // the other field names, each found in one table only, are passed unqualified.
            string _sqlQueryWhere = DataAccessUtility.GenerateWhereClause(
                                                    enumWhereClauseConnectionKeyword.AND
                                                    , new string[]
                                                    {
                                                        "NotificationRuleID"
                                                        , "NotificationRuleName"
                                                        , "NotificationID"
                                                        , "NotificationTitle"
                                                    }
                                                    , new string[]
                                                    {
                                                        "NotificationRuleID"
                                                        , "NotificationRuleName"
                                                        , "Notification.NotificationID"
                                                        , "NotificationTitle"
                                                    }
                                                    , new SqlDbType[]
                                                    {
                                                        SqlDbType.BigInt
                                                        , SqlDbType.NVarChar
                                                        , SqlDbType.Int
                                                        , SqlDbType.NVarChar
                                                    }
                                                    , objFindEntityData);
            try
            {
                string _sqlQueryText = _SqlSelect + _sqlQueryWhere;
                DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryText);
                //entity object mapped
                return EntityDataMapping(objDataSet);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Create an empty NotificationRule entity
        /// </summary>
        /// <returns>IEntity refering to a new NotificationRuleEntity class</returns>	
        public override IEntity CreateEmptyEntity()
        {
            // Returned when no keys are given so callers never receive null.
            return new NotificationRuleEntity();
        }

        /// <summary>
        /// This method create one or more new records in the NotificationRule Table
        /// </summary>
        /// <param name="objEntity">object of NotificationRuleEntity which has NotificationRule recorrds</param>
        /// <returns>ArrayList containing primary keys for inserted rows</returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // Select() leaves out rows marked deleted.
            DataRow[] objDataRowCollection = ((NotificationRuleEntity)objEntity).Tables[0].Select();
            ArrayList objArrayList = new ArrayList();
            try
            {
                foreach (System.Data.DataRow objDataRow in objDataRowCollection)
                {
                    // One insert per row; the returned keys follow row order.
                    objArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(
                                                GetParameters(objDataRow
                                                        , _SqlInsert), _SqlInsert));
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return objArrayList;
        }

        /// <summary>
        /// This method delets one or more record from the NotificationRule table using the supplied arraylist
        /// of primary keys
        /// </summary>
        /// <param name="entityIDs">Arraylist of key values</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // A soft delete that clears Active; the rule then drops out of every select here,
            // which filters on Active=1.
            string _sqlQueryWhere = _SqlDelete + DataAccessUtility.GenerateWhereClause("NotificationRuleID"
                                                    , enumWhereClauseConnectionKeyword.AND
                                                    , entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(_sqlQueryWhere);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Updates each non-deleted rule row by its ID; rows are sent one at a time, so a failure
        /// part-way leaves the earlier rows updated.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
        {
            DataRow[] objDataRowCollection = ((NotificationRuleEntity)objEntity).Tables[0].Select();

            try
            {
                foreach (DataRow objDataRow in objDataRowCollection)
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow
                        , _SqlUpdate));
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        #endregion

    }
} // end of root namespace
