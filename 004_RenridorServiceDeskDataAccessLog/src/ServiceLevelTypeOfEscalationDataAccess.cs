/*
 * Manages the ServiceLevelTypeOfEscalation lookup list of ID and name pairs and uses an Active
 * flag so that only active rows are visible. The select text already ends in WHERE Active=1, so
 * the clauses built by DataAccessUtility are joined with AND. Deleting marks matching active rows
 * inactive instead of removing them, and those rows then drop out of every find. Finds map each
 * result row into a ServiceLevelTypeOfEscalationEntity. Creates and updates run one statement per
 * row of the entity's first table, using parameters from GetParameters.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class ServiceLevelTypeOfEscalationDataAccess : IEntityManagerImplementation
    {
        /// <summary>
        /// Only the name is supplied and the ID comes from the identity column. The key returned
        /// for each row comes from ExecuteSqlCommandOnEntity.
        /// </summary>
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
                                          "INSERT INTO ServiceLevelTypeOfEscalation(ServiceLevelTypeOfEscalationName)" +
                                          " VALUES(@ServiceLevelTypeOfEscalationName); " +
                                          "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The text already ends in a condition, so any appended clause must connect with AND;
        /// without one, the query returns every active row.
        /// </summary>
        private const string _SqlSelect = "SELECT ServiceLevelTypeOfEscalationID, ServiceLevelTypeOfEscalationName FROM ServiceLevelTypeOfEscalation WHERE Active=1";

        /// <summary>
        /// The update matches on the ID alone and does not check Active, so the name of a
        /// deactivated row can still be changed.
        /// </summary>
        private const string _SqlUpdate = "UPDATE ServiceLevelTypeOfEscalation" +
                                          " SET ServiceLevelTypeOfEscalationName=@ServiceLevelTypeOfEscalationName WHERE ServiceLevelTypeOfEscalationID=@ServiceLevelTypeOfEscalationID;";

        /// <summary>
        /// This is a soft delete. Active=1 in the condition limits the update to rows that are
        /// still active, and DeleteEntity appends an AND clause on the IDs. Example: deleting ID 5
        /// sets Active=0 on that row, and a later FindEntity for 5 returns an entity with no rows
        /// because the select filters on Active=1.
        /// </summary>
        private const string _SqlDelete = "UPDATE ServiceLevelTypeOfEscalation SET Active=0 WHERE Active=1";

        private const string _SqlFind = "SELECT ServiceLevelTypeOfEscalationID, ServiceLevelTypeOfEscalationName FROM ServiceLevelTypeOfEscalation WHERE Active=1 ";

        // Define parameter names
        private const string _parameterServiceLevelTypeOfEscalationID = "@ServiceLevelTypeOfEscalationID";
        private const string _parameterServiceLevelTypeOfEscalationName = "@ServiceLevelTypeOfEscalationName";

        // Mapping data into entity
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            Renridor.ServiceDesk.BusinessEntities.ServiceLevelTypeOfEscalationEntity objEntity = new ServiceLevelTypeOfEscalationEntity();

            try
            {
                DataRow[] dataRows = objDataSet.Tables[0].Select();
                foreach (DataRow dr in dataRows)
                {

                    // Column 0 is the ID and column 1 the name. ToString turns a DBNull name into
                    // an empty string.
                    objEntity.ServiceLevelTypeOfEscalation.AddServiceLevelTypeOfEscalationRow(Convert.ToInt64(dr[0]), dr[1].ToString());


                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return objEntity;

        }

        // Assign parameter for ServiceLevelTypeOfEscalation
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            SqlParameter[] cachedParms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (cachedParms == null)
                {
                    cachedParms = new SqlParameter[] {
                                new SqlParameter(_parameterServiceLevelTypeOfEscalationID, SqlDbType.BigInt),
                                new SqlParameter(_parameterServiceLevelTypeOfEscalationName, SqlDbType.NVarChar, 100)};

                    SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParms);
                }

                cachedParms[0].Value = objDataRow[0];
                cachedParms[1].Value = objDataRow[1];
            }
            catch (Exception exception)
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

                // AND is used because _SqlSelect already has WHERE Active=1.
                string strSelect = _SqlSelect +
                                   DataAccessUtility.GenerateWhereClause("ServiceLevelTypeOfEscalationID", enumWhereClauseConnectionKeyword.AND, entityIDs);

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
            enumWhereClauseConnectionKeyword connectionType = enumWhereClauseConnectionKeyword.AND;
            // The arrays are parallel, so index i gives a column name and its type. No mapping
            // list is needed because only one table is selected and the names need no table
            // prefix.
            String[] fieldNameList = new String[] { "ServiceLevelTypeOfEscalationID", "ServiceLevelTypeOfEscalationName" };
            SqlDbType[] fieldTypeList = new SqlDbType[] { SqlDbType.BigInt, SqlDbType.NVarChar };
            #endregion

            // This overload takes no mapping list and uses the field names directly as columns.
            string whereClause = DataAccessUtility.GenerateWhereClause(connectionType, fieldNameList, fieldTypeList, objFindEntityData);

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
            return new ServiceLevelTypeOfEscalationEntity() as IEntity;
        }

        // Insert into ServiceLevelTypeOfEscalation table
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The as-cast yields null for any other entity type, and the Tables access then
            // throws.
            DataRow[] dataRows = (objEntity as ServiceLevelTypeOfEscalationEntity).Tables[0].Select();

            ArrayList arrPrimaeKeyList = new ArrayList();

            try
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // Runs one insert per row in table order, so the keys line up with dataRows.
                    // The ID slot is filled, but the insert only reads the name.
                    arrPrimaeKeyList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));

                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return arrPrimaeKeyList;

        }

        // Delete from ServiceLevelTypeOfEscalation
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The AND connection attaches the ID condition to the Active=1 filter already present
            // in _SqlDelete.
            string strDelete = _SqlDelete +
                               DataAccessUtility.GenerateWhereClause("ServiceLevelTypeOfEscalationID", enumWhereClauseConnectionKeyword.AND, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strDelete);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Update into ServiceLevelTypeOfEscalation
        public override void UpdateEntity(IEntity objEntity)
        {
            DataRow[] dataRows = (objEntity as ServiceLevelTypeOfEscalationEntity).Tables[0].Select();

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
