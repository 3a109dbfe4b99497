/*
 * Reads and writes rows of the SLA_BusinessUnit link table, which pairs a business unit with an
 * SLA by their IDs. Finds build a SELECT from _SqlSelect plus a WHERE clause generated by
 * DataAccessUtility and run it through SqlHelper. EntityDataMapping then copies every result row
 * into a new SLABusinessUnitEntity. Creates and updates walk the entity's typed SLA_BusinessUnit
 * rows; for each row they fill parameters through GetParameters and execute one statement, so an
 * entity with several rows means one round trip per row. Deletes physically remove the rows whose
 * IDs are passed in.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class SLABusinessUnitDataAccess : IEntityManagerImplementation
    {
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
                                          "INSERT INTO SLA_BusinessUnit(BusinessUnitID, SLAID) VALUES(@BusinessUnitID, @SLAID); " +
                                          "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The two inner joins leave out any link row whose SLAID or BusinessUnitID has no matching
        /// SLA or BusinessUnit row. EntityDataMapping reads the result by position (0 =
        /// SLABusinessUnitID, 1 = BusinessUnitID, 2 = SLAID), so reordering these columns means
        /// changing the mapping too. The trailing space keeps the appended WHERE clause apart from
        /// the last join.
        /// </summary>
        private const string _SqlSelect = "SELECT SLA_BusinessUnit.SLABusinessUnitID, SLA_BusinessUnit.BusinessUnitID, SLA_BusinessUnit.SLAID " +
                                          "FROM SLA_BusinessUnit INNER JOIN SLA ON SLA_BusinessUnit.SLAID = SLA.SLAID INNER JOIN BusinessUnit ON SLA_BusinessUnit.BusinessUnitID = BusinessUnit.BusinessUnitID ";

        /// <summary>
        /// Every column is bound by parameter name, so the statement does not depend on the order
        /// of the array that GetParameters returns.
        /// </summary>
        private const string _SqlUpdate = "UPDATE SLA_BusinessUnit SET " +
                                          "BusinessUnitID=@BusinessUnitID, SLAID=@SLAID " +
                                          "WHERE SLABusinessUnitID=@SLABusinessUnitID;";

        /// <summary>
        /// There is no condition here; DeleteEntity appends the clause built from the requested
        /// IDs.
        /// </summary>
        private const string _SqlDelete = @"DELETE FROM SLA_BusinessUnit ";

        // Define parameter names
        private const string _parameterSLABusinessUnitID = "@SLABusinessUnitID";
        private const string _parameterBusinessUnitID = "@BusinessUnitID";
        private const string _parameterSLAID = "@SLAID";

        // Mapping data into entity
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // A single entity collects all result rows, so an empty result gives an entity with no
            // rows rather than null.
            SLABusinessUnitEntity objEntity = new SLABusinessUnitEntity();

            try
            {
                // Select() with no filter returns every row of the first table. A DBNull in any of
                // the three columns would make Convert.ToInt64 throw.
                DataRow[] dataRows = objDataSet.Tables[0].Select();
                foreach (DataRow dr in dataRows)
                {
                    objEntity.SLA_BusinessUnit.AddSLA_BusinessUnitRow(Convert.ToInt64(dr[0]), Convert.ToInt64(dr[1]), Convert.ToInt64(dr[2]));
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return objEntity;

        }

        /// <summary>
        /// Returns the parameter array cached for sqlCommand, or builds a new one on first use, and
        /// then overwrites its values from the typed row. Slot order is fixed: 0 =
        /// SLABusinessUnitID, 1 = BusinessUnitID, 2 = SLAID, all BigInt. Each caller executes its
        /// statement before asking for the next row's parameters.
        /// </summary>
        private static SqlParameter[] GetParameters(SLABusinessUnitDataSet.SLA_BusinessUnitRow slaBusinessUnitRow, string sqlCommand)
        {
            SqlParameter[] cachedParms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (cachedParms == null)
                {
                    cachedParms = new SqlParameter[] {
                                new SqlParameter(_parameterSLABusinessUnitID, SqlDbType.BigInt),
                                new SqlParameter(_parameterBusinessUnitID, SqlDbType.BigInt),
                                new SqlParameter(_parameterSLAID, SqlDbType.BigInt)};

                    // The new array is cached under the _SqlUpdate text, which is also the key
                    // that both callers in this class pass.
                    SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParms);
                }

                // Values are taken from the typed row's properties rather than by column position.
                cachedParms[0].Value = slaBusinessUnitRow.SLABusinessUnitID;
                cachedParms[1].Value = slaBusinessUnitRow.BusinessUnitID;
                cachedParms[2].Value = slaBusinessUnitRow.SLAID;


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

                // The WHERE keyword is used because _SqlSelect carries no condition of its own.
                string strSelect =
                    _SqlSelect + DataAccessUtility.GenerateWhereClause("SLABusinessUnitID",
                        enumWhereClauseConnectionKeyword.WHERE, entityIDs);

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

            #region Declare variables
            DataSet dataSet = new DataSet();


            enumWhereClauseConnectionKeyword connectionType = enumWhereClauseConnectionKeyword.WHERE;

            // The three arrays are parallel: index i gives the caller-facing field name, the SQL
            // column it maps to and its type. SLAID and BusinessUnitID are qualified with
            // SLA_BusinessUnit because the joined SLA and BusinessUnit tables also have those
            // columns, and an unqualified name would be ambiguous.
            string[] fieldList = new string[] { "SLABusinessUnitID", "SLAID", "BusinessUnitID" };
            string[] fieldNameMappingList = new string[] {
                    "SLABusinessUnitID", "SLA_BusinessUnit.SLAID", "SLA_BusinessUnit.BusinessUnitID"};
            SqlDbType[] fieldTypeList = new SqlDbType[] { 
                    SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.BigInt };

            #endregion

            string whereClause = DataAccessUtility.GenerateWhereClause(connectionType, fieldList, fieldNameMappingList, fieldTypeList, objFindEntityData);
            try
            {
                string sqlSelect = _SqlSelect + whereClause;

                dataSet = SqlHelper.ExecuteDataset(sqlSelect);

            }
            catch (Exception exception)
            {
                throw exception;
            }
            // The cast holds because EntityDataMapping only ever builds an SLABusinessUnitEntity.
            SLABusinessUnitEntity slaBusinessUnit = (SLABusinessUnitEntity)EntityDataMapping(dataSet);

            return slaBusinessUnit;

        }

        // Create empty entity
        public override IEntity CreateEmptyEntity()
        {
            // FindEntity(ArrayList) returns this when it is given an empty ID list.
            return new SLABusinessUnitEntity() as IEntity;
        }

        // Insert into SLA_BusinessUnit table
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            SLABusinessUnitEntity slaBusinessUnit = (SLABusinessUnitEntity)objEntity;
            // Receives one returned key per inserted row, in the order of the entity's rows.
            ArrayList arrPrimaeKeyList = new ArrayList();

            try
            {
                foreach (SLABusinessUnitDataSet.SLA_BusinessUnitRow slaBusinessUnitRow in slaBusinessUnit.SLA_BusinessUnit.Rows)
                {
                    // Parameters are requested under _SqlUpdate here, as in UpdateEntity, so both
                    // methods share one cached layout. The insert reads only the business unit and
                    // SLA slots from it.
                    arrPrimaeKeyList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(slaBusinessUnitRow, _SqlUpdate), _SqlInsert));
                }

            }
            catch (Exception exception)
            {
                throw exception;
            }

            return arrPrimaeKeyList;

        }

        // Delete from SLA_BusinessUnit
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The clause starts with WHERE because _SqlDelete has no condition. Matching rows are
            // removed outright and are not deactivated.
            string strDelete = _SqlDelete +
                               DataAccessUtility.GenerateWhereClause("SLABusinessUnitID", enumWhereClauseConnectionKeyword.WHERE,
                                                                     entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strDelete);
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }

        // Update into SLA_BusinessUnit
        public override void UpdateEntity(IEntity objEntity)
        {
            // A direct cast, so passing any other entity type throws InvalidCastException before
            // any statement runs.
            SLABusinessUnitEntity slaBusinessUnit = (SLABusinessUnitEntity)objEntity;

            try
            {
                // Sends one UPDATE per row in row order, each matched on its SLABusinessUnitID. An
                // exception stops the loop at the failing row.
                foreach (SLABusinessUnitDataSet.SLA_BusinessUnitRow slaBusinessUnitRow in slaBusinessUnit.SLA_BusinessUnit.Rows)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(slaBusinessUnitRow, _SqlUpdate));
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

        }



    }
}
