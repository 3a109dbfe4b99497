/*
 * Manages the ServiceType lookup list of IDs and names, with an Active flag deciding which rows
 * are visible. The select and delete texts already carry WHERE Active=1, so generated filters are
 * joined with AND. Deleting sets Active=0 on matching active rows instead of removing them. Finds
 * map each result row into a ServiceTypeEntity. Creates and updates read the entity's first table
 * by position and run one statement per row through DataAccessUtility.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;


namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class ServiceTypeDataAccess : IEntityManagerImplementation
    {
        /// <summary>
        /// Only the name is supplied and the ID comes from the identity column. The value returned
        /// from ExecuteSqlCommandOnEntity becomes the key listed for each row.
        /// </summary>
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
                                          "INSERT INTO ServiceType(ServiceTypeName) VALUES(@ServiceTypeName); " +
                                          "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The text ends in a condition, so appended clauses connect with AND; with no extra
        /// clause, the query returns every active service type.
        /// </summary>
        private const string _SqlSelect = "SELECT ServiceTypeID, ServiceTypeName FROM ServiceType WHERE Active=1";

        /// <summary>
        /// The update matches on the ID alone and does not check Active, so it also renames
        /// deactivated rows.
        /// </summary>
        private const string _SqlUpdate = "UPDATE ServiceType SET ServiceTypeName=@ServiceTypeName WHERE ServiceTypeID=@ServiceTypeID;";

        /// <summary>
        /// This is a soft delete that only touches rows still active. Example: deleting ID 2 sets
        /// Active=0 on it, and a later FindEntity for 2 returns an entity with no rows.
        /// </summary>
        private const string _SqlDelete = "UPDATE ServiceType SET Active=0 WHERE Active=1";

        // Define parameter names
        private const string _parameterServiceTypeID = "@ServiceTypeID";
        private const string _parameterServiceTypeName = "@ServiceTypeName";
        
        // Mapping data into entity
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            ServiceTypeEntity objEntity = new ServiceTypeEntity();

            try
            {
                DataRow[] dataRows = objDataSet.Tables[0].Select();
                foreach (DataRow dr in dataRows)
                {

                    // Column 0 is the ID and column 1 the name, and ToString turns a DBNull name
                    // into an empty string. Every row is added with a constant true as its third
                    // value.
                    objEntity.ServiceType.AddServiceTypeRow(Convert.ToInt64(dr[0]), dr[1].ToString(), true);


                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return objEntity;
        }

        // Assign parameter for ServiceType
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            SqlParameter[] cachedParms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (cachedParms == null)
                {
                    cachedParms = new SqlParameter[] {
                                new SqlParameter(_parameterServiceTypeID, SqlDbType.BigInt),
                                new SqlParameter(_parameterServiceTypeName, SqlDbType.NVarChar, 100)};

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
                                   DataAccessUtility.GenerateWhereClause("ServiceTypeID", enumWhereClauseConnectionKeyword.AND, entityIDs);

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
            // The arrays are parallel, giving each column name and its type. The names need no
            // table prefix because only ServiceType is selected.
            String[] fieldNameList = new String[] { "ServiceTypeID", "ServiceTypeName" };
            SqlDbType[] fieldTypeList = new SqlDbType[] { SqlDbType.BigInt, SqlDbType.NVarChar };
            #endregion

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
            return new ServiceTypeEntity() as IEntity;
        }

        // Insert into ServiceType table
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The as-cast yields null for any other entity type, and the Tables access then
            // throws.
            DataRow[] dataRows = (objEntity as ServiceTypeEntity).Tables[0].Select();

            ArrayList arrPrimaeKeyList = new ArrayList();

            try
            {
                foreach (DataRow dataRow in dataRows)
                {
                    // Runs one insert per row in table order, so the keys line up with dataRows.
                    // The ID slot is filled, but the insert reads only the name.
                    arrPrimaeKeyList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));

                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return arrPrimaeKeyList;

        }

        // Delete from ServiceType
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The AND connection attaches the ID condition to the Active=1 filter in _SqlDelete.
            string strDelete = _SqlDelete +
                               DataAccessUtility.GenerateWhereClause("ServiceTypeID", enumWhereClauseConnectionKeyword.AND, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strDelete);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Update into ServiceType
        public override void UpdateEntity(IEntity objEntity)
        {
            DataRow[] dataRows = (objEntity as ServiceTypeEntity).Tables[0].Select();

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
