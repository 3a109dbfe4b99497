/*
 * Maps WorkOrderStatus rows between SQL Server and WorkOrderStatusEntity data sets for create,
 * find, update and soft-delete. Finds build SQL by appending a generated WHERE fragment to the
 * active-only select, run it through SqlHelper, and copy each result row into a new entity.
 * Inserts and updates take every row of the entity's first table, bind its first three columns
 * positionally into SqlParameter arrays, and run one command per row. Deletes set Active to 0
 * instead of removing rows, so the select never returns them again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// WorkOrderStatus entity manager
    /// </summary>
    public class WorkOrderStatusDataAccess:IEntityManagerImplementation
    {
         #region Query

        /// <summary>
        /// Inserts one status and stores the new identity and the error code in local variables
        /// within the same batch.
        /// </summary>
        const string _SqlInsert=
            @"Declare @ID bigint;
                Declare @ERR int;
                INSERT INTO WorkOrderStatus(WorkOrderStatusName, StatusCategoryID) VALUES(@WorkOrderStatusName, @StatusCategoryID);
                SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The select already ends in a WHERE clause that keeps only active rows. Generated
        /// fragments are appended with AND, so they narrow this filter and do not start a new one.
        /// Column order matters because EntityDataMapping reads the columns by index.
        /// </summary>
        const string _SqlSelect =
            @"SELECT WorkOrderStatus.WorkOrderStatusID, WorkOrderStatus.WorkOrderStatusName, 
                    IncidentStatusCategory.IncidentStatusCategoryID AS StatusCategoryID, IncidentStatusCategory.IncidentStatusCategoryName
                FROM WorkOrderStatus INNER JOIN
                    IncidentStatusCategory ON WorkOrderStatus.StatusCategoryID = IncidentStatusCategory.IncidentStatusCategoryID
                WHERE (WorkOrderStatus.Active = 1)";

        /// <summary>
        /// Matches rows by WorkOrderStatusID and rewrites only the name and the category.
        /// </summary>
        const string _SqlUpdate=
            @"UPDATE WorkOrderStatus SET WorkOrderStatusName=@WorkOrderStatusName, StatusCategoryID=@StatusCategoryID
                WHERE WorkOrderStatusID=@WorkOrderStatusID;";

        /// <summary>
        /// Without a fragment appended, this would deactivate every active status, so callers
        /// always add an ID filter.
        /// </summary>
        const string _SqlDelete =
            @"UPDATE WorkOrderStatus SET Active=0 WHERE Active=1";
        #endregion

        #region Parameter
        /// <summary>
        /// Parameter order here must match the order in which GetParameters fills the values.
        /// </summary>
        const string _parameterWorkOrderStatusID = "@WorkOrderStatusID";
        const string _parameterWorkOrderStatusName = "@WorkOrderStatusName";
        const string _parameterStatusCategoryID = "@StatusCategoryID";
        #endregion

        /// <summary>
        /// Builds a fresh entity from the first table of the result. An empty result gives an empty
        /// entity rather than null.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            WorkOrderStatusEntity workOrderStatusEntity = new WorkOrderStatusEntity();
            try
            {
                DataRow[] drs = objDataSet.Tables[0].Select();
                foreach (DataRow dr in drs)
                {
                    // Reads by position: 0 status ID, 1 name, 2 category ID, 3 category name. Both
                    // IDs must convert to Int64.
                    workOrderStatusEntity.AddWorkOrderStatusRow(Convert.ToInt64(dr[0]), dr[1].ToString(),
                                                                Convert.ToInt64(dr[2]), dr[3].ToString());
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return workOrderStatusEntity;
        }

        /// <summary>
        /// Parameter arrays are cached under the SQL text, so insert and update each keep their own
        /// entry. The same three parameters are used for both commands.
        /// </summary>
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            // On the first call for a given command text the cache has nothing yet, so the array
            // is built below.
            SqlParameter[] insertParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (insertParameters == null)
                {
                    insertParameters = new SqlParameter[] {
                                   new SqlParameter(_parameterWorkOrderStatusID, SqlDbType.BigInt),
                                   new SqlParameter(_parameterWorkOrderStatusName, SqlDbType.NVarChar, 100),
                                   new SqlParameter(_parameterStatusCategoryID,SqlDbType.BigInt)}; 
                    SqlHelperParameterCache.CacheParameters(sqlCommand, insertParameters);
                }

                // Values are bound by column position. For example, a row (5, "Open", 2) sets
                // WorkOrderStatusID=5, name="Open" and StatusCategoryID=2. The insert uses only
                // the last two of these.
                insertParameters[0].Value = objDataRow[0];
                insertParameters[1].Value = objDataRow[1];
                insertParameters[2].Value = objDataRow[2];
            }
            catch (Exception e)
            {
                throw e;
            }

            return insertParameters;
        }

        /// <summary>
        /// Looks up statuses by a list of IDs, combined through the generated WHERE fragment.
        /// </summary>
        public override IEntity FindEntity(System.Collections.ArrayList entityIDs)
        {
            try
            {
                // An empty ID list skips the database entirely and returns an empty entity.
                if (entityIDs.Count > 0)
                {
                    string sqlSelect = _SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderStatusID",
                                                                                                 enumWhereClauseConnectionKeyword.AND,
                                                                                                 entityIDs);
                    DataSet objDataSet = SqlHelper.ExecuteDataset(sqlSelect);
                    return EntityDataMapping(objDataSet);
                }
                return CreateEmptyEntity();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            // The three names and the three SQL types are matched by index, so their order must
            // stay aligned.
            string strParaClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, new string[]
                                    {
                                        "WorkOrderStatusID", "WorkOrderStatusName", "StatusCategoryID" },
                                     new SqlDbType[]
                                        {SqlDbType.BigInt,SqlDbType.NVarChar,SqlDbType.BigInt}, objFindEntityData);
            try
            {
                string sqlSelect = _SqlSelect + strParaClause;
                DataSet objDataSet = SqlHelper.ExecuteDataset(sqlSelect);
                return EntityDataMapping(objDataSet);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override IEntity CreateEmptyEntity()
        {
            return new WorkOrderStatusEntity();
        }

        /// <summary>
        /// Inserts every row of the entity, one command per row. The list it returns holds whatever
        /// ExecuteSqlCommandOnEntity returns for each row, in row order.
        /// </summary>
        public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
        {
            WorkOrderStatusEntity workOrderStatusEntity = (WorkOrderStatusEntity)objEntity;
            DataRow[] drs = workOrderStatusEntity.Tables[0].Select();
            System.Collections.ArrayList IDList = new System.Collections.ArrayList();
            try
            {
                foreach (DataRow dr in drs)
                {
                    // Each row is inserted separately, so a failure part way through leaves the
                    // earlier rows already inserted.
                    IDList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(WorkOrderStatusDataAccess.GetParameters(dr, _SqlInsert), _SqlInsert));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return IDList;
        }

        public override void DeleteEntity(System.Collections.ArrayList entityIDs)
        {
            // Adds the ID filter to the built-in Active=1 condition, so only those active rows are
            // deactivated.
            string deleteString = _SqlDelete +
                            DataAccessUtility.GenerateWhereClause("WorkOrderStatusID", enumWhereClauseConnectionKeyword.AND,
                                                                  entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(deleteString);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs the update once for each row, keyed by the ID in that row's first column.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
        {
            WorkOrderStatusEntity entity = (WorkOrderStatusEntity) objEntity;
            DataRow [] drs = entity.Tables[0].Select();

            try
            {
                foreach (DataRow dr in drs)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,
                                                              WorkOrderStatusDataAccess.GetParameters(dr,_SqlUpdate));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns the SQL that FindEntity(ArrayList) would run, without executing it. Unlike that
        /// method, it does not return early when the list is empty.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(System.Collections.ArrayList entityIDs)
        {
            try
            {
                return WorkOrderStatusDataAccess._SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderStatusID", enumWhereClauseConnectionKeyword.AND,
                                                                                                     entityIDs);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public WorkOrderStatusDataAccess()
        {
        }

    }
}
