/*
 * Maintains the KnowledgeBaseItemStatus lookup table: it reads active statuses into a
 * KnowledgeBaseItemStatusEntity, inserts and renames statuses row by row, and deletes them by
 * setting Active to 0. Reads append a generated WHERE fragment to the fixed SELECT and pass the
 * DataSet to EntityDataMapping. Inserts and updates walk the rows of the entity's first table. For
 * each row they build a two-element parameter array with GetParameters and execute it right away.
 * Deletes build the whole statement as text from the ID list.
 */
using System;
using System.Collections;
using System.Data;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using System.Data.SqlClient;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class KnowledgeBaseItemStatusDataAccess : IEntityManagerImplementation
    {
        #region private members and constants

        /// <summary>
        /// These names must match the placeholders used in _SqlInsert and _SqlUpdate.
        /// </summary>
        private const string _parameterKnowledgeBaseItemStatusID = "@KnowledgeBaseItemStatusID";
        private const string _parameterKnowledgeBaseItemStatusName = "@KnowledgeBaseItemStatusName";

        private const string _SqlInsert =
            "Declare @ID bigint; Declare @ERR int; " +
            "INSERT INTO KnowledgeBaseItemStatus(KnowledgeBaseItemStatusName) " +
            "VALUES(@KnowledgeBaseItemStatusName); " +
            "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        private const string _SqlSelect =
            "SELECT KnowledgeBaseItemStatusID, KnowledgeBaseItemStatusName, Active " +
            "FROM KnowledgeBaseItemStatus WHERE Active=1 ";

        private const string _SqlUpdate =
            "UPDATE KnowledgeBaseItemStatus SET KnowledgeBaseItemStatusName=@KnowledgeBaseItemStatusName " +
            "WHERE KnowledgeBaseItemStatusID=@KnowledgeBaseItemStatusID;";

        /// <summary>
        /// No row is removed; statuses are soft-deleted by clearing Active, which the Active=1
        /// filter in _SqlSelect then hides, and the ID condition is appended after Active=1.
        /// </summary>
        private const string _SqlDelete = "UPDATE KnowledgeBaseItemStatus SET Active=0 WHERE Active=1";

        #endregion

        #region public methods

        #region EntityDataMapping

        /// <summary>
        /// returns an entity that was fetched from the DataAccessLayer Database
        /// </summary>
        /// <param name="objDataSet">the DataSet that holds data from the database</param>
        /// <returns>KnowledgeBaseItemStatusEntity</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            KnowledgeBaseItemStatusEntity knowledgeBaseItemStatusEntity = new KnowledgeBaseItemStatusEntity();
            try
            {
                // Row indexes follow the column order of _SqlSelect: 0 is the ID, 1 the name, 2
                // Active; since the query filters on Active=1, Active is true for every row read
                // here.
                DataRow[] rows = objDataSet.Tables[0].Select();
                foreach (DataRow row in rows)
                {
                    knowledgeBaseItemStatusEntity.KnowledgeBaseItemStatus.AddKnowledgeBaseItemStatusRow(
                        Convert.ToInt64(row[0]), //ID
                        row[1].ToString(), //Name
                        Convert.ToBoolean(row[2])//Active
                        );
                }//end of foreach for having filled the knowledgebase Status row
            }//end of try
            catch (Exception e)
            {
                throw e;
            }

            return knowledgeBaseItemStatusEntity;
        }

        #endregion

        #region GetParameters
        /// <summary>
        /// Looks up parameters cached for the command and, when none exist, builds an ID (BigInt)
        /// and name (NVarChar, 100) pair and caches it. It then copies the row's first two columns
        /// into them, so the entity's table must hold the ID at index 0 and the name at index 1.
        /// </summary>
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            //used for optimization, reusing Cached parameters

            SqlParameter[] cachedParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (cachedParameters == null)
                {
                    //UPDATE parameters

                    cachedParameters = new SqlParameter[]
                                           {
                                               new SqlParameter(_parameterKnowledgeBaseItemStatusID,SqlDbType.BigInt),
                                               new SqlParameter(_parameterKnowledgeBaseItemStatusName,SqlDbType.NVarChar,
                                                                100)
                                           };

                    SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParameters);
                }
                //Update
                cachedParameters[0].Value = objDataRow[0]; //ID
                cachedParameters[1].Value = objDataRow[1]; //Name 
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch

            return cachedParameters;
        }
        #endregion

        #region FindEntity

        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                // An empty ID list returns an empty entity without querying the database.
                if (entityIDs.Count > 0)
                {
                    string sqlSelect = _SqlSelect + DataAccessUtility.GenerateWhereClause("KnowledgeBaseItemStatusID",
                                                                                          enumWhereClauseConnectionKeyword.AND
                                                                                          , entityIDs);

                    DataSet ds = SqlHelper.ExecuteDataset(sqlSelect);

                    return EntityDataMapping(ds);
                }
                else
                {
                    return CreateEmptyEntity();
                }
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of FindEntity array

        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            const enumWhereClauseConnectionKeyword defaultWhereKeyword
                = enumWhereClauseConnectionKeyword.AND;

            string[] columnNames = new string[2];
            columnNames[0] = "KnowledgeBaseItemStatusID";
            columnNames[1] = "KnowledgeBaseItemStatusName";

            SqlDbType[] columnSqlDbType = new SqlDbType[2];
            // Index 0 stays at the enum default, SqlDbType.BigInt, matching the bigint ID column;
            // only the name needs NVarChar.
            columnSqlDbType[1] = SqlDbType.NVarChar;


            string whereClause = DataAccessUtility.GenerateWhereClause(defaultWhereKeyword, columnNames,
                                                                       columnSqlDbType, objFindEntityData);

            try
            {
                string sqlSelect = _SqlSelect + whereClause;

                DataSet ds = SqlHelper.ExecuteDataset(sqlSelect);

                return EntityDataMapping(ds);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of FindEntity by fields

        #endregion

        #region CreateEmptyEntity
        public override IEntity CreateEmptyEntity()
        {
            return new KnowledgeBaseItemStatusEntity();
        }
        #endregion

        #region CreateEntity
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The cast means any other entity type throws InvalidCastException before a single
            // insert runs.
            DataRow[] rows = ((KnowledgeBaseItemStatusEntity) objEntity).Tables[0].Select();

            ArrayList returnValues = new ArrayList();

            try
            {
                foreach (DataRow row in rows)
                {
                    // One result is added per row, in row order, so the returned list lines up
                    // with the entity's rows; an empty table gives an empty list.
                    returnValues.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(row, _SqlInsert),
                                                                                 _SqlInsert));
                }//end of foreach (DataRow row) loop

            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch

            return returnValues;
        }//end of create entity
        #endregion

        #region DeleteEntity

        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The ID list becomes a WHERE fragment joined with AND to the Active=1 condition, so
            // only active statuses with listed IDs are flagged and rows already inactive are left
            // untouched.
            string deleteSql = _SqlDelete +
                               DataAccessUtility.GenerateWhereClause("KnowledgeBaseItemStatusID",
                                                                     enumWhereClauseConnectionKeyword.AND, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(deleteSql);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of delete entity
        #endregion

        #region UpdateEntity
        public override void UpdateEntity(IEntity objEntity)
        {
            // As in CreateEntity, a different entity type throws at this cast before any update
            // runs.
            DataRow[] rows = ((KnowledgeBaseItemStatusEntity) objEntity).Tables[0].Select();

            try
            {
                foreach (DataRow row in rows)
                {
                    // Each row renames the status whose ID is in column 0; an ID with no matching
                    // record changes nothing. _SqlUpdate has no Active filter, so inactive
                    // statuses can be renamed too. Parameters are filled and executed one row at a
                    // time, in row order.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(row, _SqlUpdate));
                }//end of foreach (DataRow row) loop
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of update entity

        #endregion

        #endregion
    }//end of class
}//end of namespace
