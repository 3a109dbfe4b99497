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
    /// Class File for NamedUserDataAccess Entity, manages incoming data from 
    /// domain layer component
    /// </summary>
    public class NamedUserDataAccess : IEntityManagerImplementation
    {
        #region Private properties

        /// <summary>
        /// This property is an entity map of the NamedUser entity with the underlying database NamedUser, Users table columns
        /// </summary>
        private const string _SqlSelect = "SELECT NamedUser.NamedUserID, Users.UserID, Users.FirstName + ' ' + Users.LastName AS Name, NamedUser.CreatedOn FROM NamedUser INNER JOIN Users ON NamedUser.UserID = Users.UserID";

        /// <summary>
        /// This property defines the insert command for the NamedUser table entity
        /// </summary>
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO NamedUser (UserID) VALUES (@UserID) SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// This property defines the delete command for the NamedUser table entity
        /// </summary>
        private const string _SqlDelete = "DELETE FROM NamedUser";
        /// <summary>
        /// This property holds the parameter name for the NamedUser UserID field
        /// </summary>
        private const string _parameterUserID = "@UserID";

        #endregion

        #region Constructors definition

        /// <summary>
        /// This constructor calls base class constructor first
        /// </summary>
        public NamedUserDataAccess() { }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method return a filled up entity class from the supplied DataSet
        /// </summary>
        /// <param name="objDataSet">DataSet containing NamedUser records</param>
        /// <returns>IEntity object with all NamedUser records populated</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // An empty result set yields an empty NamedUserEntity rather than null.
            NamedUserEntity objNamedUser = new NamedUserEntity();
            try
            {
                // Columns are read by position and must follow _SqlSelect: NamedUserID, UserID,
                // the concatenated Name, CreatedOn.
                foreach (System.Data.DataRow objDataRow in objDataSet.Tables[0].Select())
                {
                    // Name is FirstName + ' ' + LastName in SQL; if either part is NULL the whole
                    // Name is NULL under the default setting, and Convert.ToString turns DBNull
                    // into an empty string.
                    objNamedUser.AddNamedUserRow(Convert.ToInt64(objDataRow[0])
                        , Convert.ToInt64(objDataRow[1])
                        , Convert.ToString(objDataRow[2])
                        , Convert.ToDateTime(objDataRow[3]));

                }
            }
            catch (System.Exception exp)
            {
                // Rethrowing with "throw exp" resets the stack trace to this method.
                throw exp;
            }

            return objNamedUser;
        }

        /// <summary>
        /// This method construncts param values from the NamedUser row
        /// </summary>
        /// <param name="namedUserRow">NamedUserRow containing published data</param>
        /// <returns></returns>
        private static SqlParameter[] GetParameters(
            NamedUserDataSet.NamedUserRow namedUserRow
            , string sqlCommand)
        {
            // Parameters are cached by command text, so one SqlParameter instance is reused for
            // every insert with this text.
            SqlParameter[] sqlParams =
                SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                if (sqlParams == null)
                {
                    // A single BigInt parameter bound to @UserID in the insert text.
                    sqlParams = new SqlParameter[] {
            new SqlParameter(_parameterUserID, SqlDbType.BigInt)
                    };
                    // Stored under sqlCommand so the next call finds it and skips construction.
                    SqlHelperParameterCache.CacheParameters(sqlCommand, sqlParams);
                }

                // Only UserID is sent; NamedUserID and CreatedOn are not passed, so any values for
                // them come from the database.
                sqlParams[0].Value = namedUserRow.UserID;
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
            return sqlParams;
        }

        #endregion

        #region Misc methods

        /// <summary>
        /// Create an empty NamedUser entity
        /// </summary>
        /// <returns>IEntity refering to a new NamedUserEntity class</returns>
        public override IEntity CreateEmptyEntity()
        {
            // Returned when no keys are given so callers never receive null.
            return new NamedUserEntity();
        }

        /// <summary>
        /// This method create one or more new records in the NamedUser Table
        /// </summary>
        /// <param name="objEntity">object of NamedUserEntity which has NamedUser recorrds</param>
        /// <returns>ArrayList containing primary keys for inserted rows</returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // Throws InvalidCastException for any entity type other than NamedUserEntity.
            NamedUserEntity objNamedUser = (NamedUserEntity)objEntity;
            ArrayList objArrayList = new ArrayList();
            try
            {
                // Iterates Rows directly, so rows marked deleted are still included here, unlike
                // the Select() used by the notification classes.
                foreach (System.Data.DataRow objDataRow in objNamedUser.NamedUser.Rows)
                {
                    // One insert per row; the returned key for each is collected in row order, so
                    // the result list lines up with the input rows.
                    objArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(
                                            GetParameters((NamedUserDataSet.NamedUserRow)objDataRow
                                                        , _SqlInsert), _SqlInsert));
                }
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
            return objArrayList;
        }

        /// <summary>
        /// This method accepts an arraylist of keys and retruns matching records from database
        /// </summary>
        /// <param name="entityIDs">Arraylist of keys</param>
        /// <returns>NamedUserEntity object</returns>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                // An empty key list skips the query and returns an empty entity.
                if (entityIDs.Count != 0)
                {
                    string _sqlQueryWhere = _SqlSelect + DataAccessUtility.GenerateWhereClause(
                                                            "NamedUserID"
                                                            , enumWhereClauseConnectionKeyword.WHERE
                                                            , entityIDs);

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
        /// <returns>NamedUserEntity object</returns>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {

            // The first array holds search field names and the second the qualified SQL column
            // each maps to; Name maps to the computed alias. All three arrays must stay aligned by
            // position.
            string _sqlQueryWhere = DataAccessUtility.GenerateWhereClause(
                                                enumWhereClauseConnectionKeyword.WHERE
                                                , new string []
                                                {
                                                    "NamedUserID"
                                                    , "UserID"
                                                    , "Name"
                                                    , "CreatedOn"
                                                }
                                                , new string[]{
                                                    "NamedUser.NamedUserID"
                                                    , "Users.UserID"
                                                    , "Name"
                                                    , "NamedUser.CreatedOn"
                                                }
                                                , new System.Data.SqlDbType[]
                                                {
                                                    SqlDbType.BigInt
                                                    , SqlDbType.BigInt
                                                    , SqlDbType.NVarChar
                                                    , SqlDbType.DateTime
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
        /// This method delets one or more record from the NamedUser table using the supplied arraylist
        /// of primary keys
        /// </summary>
        /// <param name="entityIDs">Arraylist of key values</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // Unlike FindEntity, there is no check for an empty key list here, so the result
            // depends on what GenerateWhereClause returns for no keys.
            string _sqlQueryWhere = _SqlDelete + DataAccessUtility.GenerateWhereClause("NamedUserID"
                                                        , enumWhereClauseConnectionKeyword.WHERE
                                                        , entityIDs);
            try
            {
                // This is a hard delete; NamedUser rows are removed, not flagged.
                DataAccessUtility.ExecuteSqlUpdateCommnad(_sqlQueryWhere);
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        #endregion

    }
} // end of root namespace
