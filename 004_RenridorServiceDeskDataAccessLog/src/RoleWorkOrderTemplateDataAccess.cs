/*
 * Reads, inserts and deletes rows of the Role_WorkOrderTemplate link table, which pairs a role
 * with a work order template, and exposes them as a RoleWorkOrderTemplateEntity. Reads append a
 * generated filter to _SqlSelect, run it through SqlHelper.ExecuteDataset and copy each result row
 * into the entity by column position in EntityDataMapping. Inserts go row by row through
 * GetParameters, which fetches a parameter array from SqlHelperParameterCache or builds and caches
 * one, then fills it from the row before DataAccessUtility.ExecuteSqlCommandOnEntity runs the
 * insert. Deletes build a filter over the link IDs and run a bare DELETE. Each catch block
 * rethrows the exception it caught.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic.Entities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class RoleWorkOrderTemplateDataAccess : IEntityManagerImplementation
    {

        #region SQL Statementss
        const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; "
                                    + "INSERT INTO Role_WorkOrderTemplate(RoleID, WorkOrderTemplateID) "
                                    + "VALUES(@RoleID, @WorkOrderTemplateID); "
                                    + "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// Columns come back as RoleWorkOrderTemplateID, RoleID, RoleName, WorkOrderTemplateID,
        /// WorkOrderTemplateName, the positions EntityDataMapping and GetParameters read by index.
        /// Links whose role is not active are never returned. The statement already ends in a
        /// WHERE, so any appended clause has to start with AND.
        /// </summary>
        const string _SqlSelect = "SELECT Role_WorkOrderTemplate.RoleWorkOrderTemplateID, "
                                + "Role.RoleID, "
                                + "Role.RoleName, "
                                + "WorkOrderTemplate.WorkOrderTemplateID, "
                                + "WorkOrderTemplate.WorkOrderTemplateName "
                                + "FROM Role_WorkOrderTemplate INNER JOIN "
                                + "Role ON Role_WorkOrderTemplate.RoleID = Role.RoleID INNER JOIN "
                                + "WorkOrderTemplate ON "
                                + "Role_WorkOrderTemplate.WorkOrderTemplateID = WorkOrderTemplate.WorkOrderTemplateID "
                                + "WHERE (Role.Active = 1)";



        /// <summary>
        /// The trailing space keeps the table name apart from the clause DeleteEntity appends.
        /// </summary>
        const string _SqlDelete = "DELETE FROM Role_WorkOrderTemplate ";
        #endregion

        #region Parameter Constants

        /// <summary>
        /// Besides naming the parameter, this text without its leading '@' is used as the column
        /// name in ID filters.
        /// </summary>
        const string _parameterRoleWorkOrderTemplateID = "@RoleWorkOrderTemplateID";
        const string _parameterRoleID = "@RoleID";
        const string _parameterWorkOrderTemplateID = "@WorkOrderTemplateID";

        #endregion

        // Mapping dataset to entity

        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            RoleWorkOrderTemplateEntity returnValue = new RoleWorkOrderTemplateEntity();

            try
            {
                // Select() with no filter expression returns every current row of the first table.
                DataRow[] rows = objDataSet.Tables[0].Select();

                foreach (DataRow row in rows)
                {
                    // Positions 0 to 4 follow the _SqlSelect column order. A NULL in an ID column
                    // makes Convert.ToInt64 throw, while a NULL name becomes an empty string.
                    returnValue.Role_WorkOrderTemplate.AddRole_WorkOrderTemplateRow(Convert.ToInt64(row[0]), 
                                                                                    Convert.ToInt64(row[1]),
                                                                                    Convert.ToString(row[2]),
                                                                                    Convert.ToInt64(row[3]),
                                                                                    Convert.ToString(row[4]));

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return returnValue;
        }

        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
        {
            // The cache is keyed by command text; a null result means no array has been stored for
            // that key yet.
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (parameters == null)
                {

                    parameters = new[]
							{
									new SqlParameter(_parameterRoleWorkOrderTemplateID, SqlDbType.BigInt),
									new SqlParameter(_parameterRoleID, SqlDbType.BigInt),
									new SqlParameter(_parameterWorkOrderTemplateID, SqlDbType.BigInt)									
							};

                    SqlHelperParameterCache.CacheParameters(_SqlInsert, parameters);
                   
                }

                // Values are assigned from the row on every call, whether the array was just built
                // or came from the cache.
                parameters[0].Value = objDataRow[0];
                parameters[1].Value = objDataRow[1];
                // Row position 2 holds RoleName, which no parameter takes, so the third parameter
                // reads WorkOrderTemplateID from position 3.
                parameters[2].Value = objDataRow[3];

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
                    // "@RoleWorkOrderTemplateID".Substring(1) yields the column name
                    // "RoleWorkOrderTemplateID". AND is used because _SqlSelect already carries a
                    // WHERE on Role.Active.
                    string whereClause = DataAccessUtility.GenerateWhereClause(_parameterRoleWorkOrderTemplateID.Substring(1),
                                                                                enumWhereClauseConnectionKeyword.AND, entityIDs);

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

            // AND for the same reason: the active-role WHERE is already part of _SqlSelect.
            enumWhereClauseConnectionKeyword connectionKeyword = enumWhereClauseConnectionKeyword.AND;

            // The three arrays are parallel: index i of columnNames (entity column),
            // realColumnNames (table-qualified SQL column) and columnTypes describe the same
            // column, so order and length must stay aligned.
            string[] columnNames = new string[5] {"RoleWorkOrderTemplateID", 
                                                                 "RoleID",
                                                                 "RoleName",
                                                                 "WorkOrderTemplateID", 
                                                                 "WorkOrderTemplateName"};

            string[] realColumnNames = new string[5] {"Role_WorkOrderTemplate.RoleWorkOrderTemplateID",
                                                                 "Role.RoleID",
                                                                 "Role.RoleName",
                                                                 "WorkOrderTemplate.WorkOrderTemplateID", 
                                                                 "WorkOrderTemplate.WorkOrderTemplateName"};

            SqlDbType[] columnTypes = new SqlDbType[5] {SqlDbType.BigInt, 
                                                                 SqlDbType.BigInt, 
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.BigInt,
                                                                 SqlDbType.NVarChar};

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

            // The cast to the concrete type holds because EntityDataMapping always builds a
            // RoleWorkOrderTemplateEntity.
            RoleWorkOrderTemplateEntity returnedEntity = (RoleWorkOrderTemplateEntity)this.EntityDataMapping(returnedDataSet);

            return returnedEntity;
        }

        public override IEntity CreateEmptyEntity()
        {
            return new RoleWorkOrderTemplateEntity();
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The cast throws InvalidCastException for any other entity type. Select() returns
            // current rows only, so rows marked deleted are not inserted.
            DataRow[] Rows = ((RoleWorkOrderTemplateEntity)objEntity).Tables[0].Select();

            ArrayList EntityIDs = new ArrayList();

            try
            {
                // Insert all new records to database and generate new ID to table
                foreach (DataRow row in Rows)
                {
                    // Each row is inserted by its own call, and the value returned is appended, so
                    // EntityIDs[i] belongs to Rows[i]. Rows inserted before a failing row are not
                    // undone here.
                    EntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(row, _SqlInsert), _SqlInsert));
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

            // WHERE is used because _SqlDelete has no condition of its own. Unlike FindEntity, the
            // ID count is not checked before the clause is built.
            string whereClause = DataAccessUtility.GenerateWhereClause(_parameterRoleWorkOrderTemplateID.Substring(1),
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
    }
}
