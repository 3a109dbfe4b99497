/*
 * Reads, inserts, updates and deletes rows of the Service table as a ServiceEntity. When it reads
 * services, it also collects the IDs of their SLAs through SLADataAccess. Reads join ServiceType
 * and, optionally, Users for the manager's name, then copy result rows by position in
 * EntityDataMapping. That method turns NULL manager values into 0 and "", and it queries SLAs for
 * the first returned service. Writes fill a six-parameter array per row in GetParameters, which
 * turns manager ID 0 back into NULL, so an unset manager round-trips as 0 in the entity and NULL
 * in the table. ConvertFindEntityDataToSQLQuery returns the ID-filtered SELECT text without
 * running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class ServiceDataAccess : IEntityManagerImplementation
    {
        /// <summary>
        /// These three instance arrays are parallel: index i of columnNames, realColumnNames and
        /// columnTypes describe the same column. Only FindEntity(FindEntityData) uses them.
        /// </summary>
        private string[] columnNames = new string[8] {"ServiceID", 
                                                      "ServiceName", 
                                                      "ServiceTypeID", 
                                                      "ServiceTypeName", 
                                                      "ServiceManagerID",
                                                      "ServiceManagerName",
                                                      "Description",
                                                      "Active"};

        private string[] realColumnNames = new string[8] {"Service.ServiceID", 
                                                            "Service.ServiceName", 
                                                            "Service.ServiceTypeID", 
                                                            "ServiceType.ServiceTypeName", 
                                                            "Service.ServiceManagerID", 
                                                            "ServiceManagerName",
                                                            "Service.Description",
                                                            "Service.Active"};

        /// <summary>
        /// Column types in the same order as the two name arrays, so that, for example, index 7
        /// "Active" maps to Service.Active as Bit.
        /// </summary>
        private SqlDbType[] columnTypes = new SqlDbType[8] {SqlDbType.BigInt, 
                                                                 SqlDbType.NVarChar, 
                                                                 SqlDbType.BigInt, 
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.BigInt,
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.NVarChar,
                                                                 SqlDbType.Bit};

        #region SQL Statementss
        const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Service (ServiceName, ServiceTypeID, " +
                                    "ServiceManagerID, Description, Active) " +
                                    "VALUES (@ServiceName, @ServiceTypeID, @ServiceManagerID, @Description, @Active); " +
                                    "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The LEFT OUTER JOIN keeps services with no manager, and for them ServiceManagerName is
        /// NULL. Under SQL Server's default null handling, ServiceManagerName is also NULL if
        /// either name part is NULL. The INNER JOIN drops services whose ServiceTypeID matches no
        /// ServiceType row. There is no WHERE, so appended clauses start with WHERE.
        /// </summary>
        const string _SqlSelect = "SELECT Service.ServiceID, Service.ServiceName, Service.ServiceTypeID, " +
                                    "ServiceType.ServiceTypeName, Service.ServiceManagerID, " +
                                    "Users.FirstName + ' ' + Users.LastName AS ServiceManagerName, " +
                                    "Service.Description, Service.Active FROM Service INNER JOIN ServiceType ON " +
                                    "Service.ServiceTypeID = ServiceType.ServiceTypeID " +
                                    "LEFT OUTER JOIN Users ON Service.ServiceManagerID = Users.UserID";



        const string _SqlUpdate = "UPDATE Service SET ServiceName=@ServiceName, ServiceTypeID=@ServiceTypeID, " +
                                    "ServiceManagerID=@ServiceManagerID, Description=@Description, Active=@Active " +
                                    "WHERE ServiceID=@ServiceID;";

        const string _SqlDelete = "DELETE FROM Service";
        #endregion

        #region Parameter Constants

        const string _parameterServiceID = "@ServiceID";
        const string _parameterServiceName = "@ServiceName";
        const string _parameterServiceTypeID = "@ServiceTypeID";
        const string _parameterServiceManagerID = "@ServiceManagerID";
        const string _parameterDescription = "@Description";
        const string _parameterActive = "@Active";
        
        #endregion

        // Mapping dataset to entity

        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            ServiceEntity returnValue = new ServiceEntity();
            // These locals carry state across the row loop. managerID and ManagerName are reset
            // for each row; serviceID keeps the first row's ID for the SLA lookup afterwards.
            long managerID = 0;
            string ManagerName = "";
            long serviceID = 0;
            bool firstTime = true;

            try
            {
                DataRow[] rows = objDataSet.Tables[0].Select();

                foreach (DataRow row in rows)
                {
                    // Only the first row sets serviceID, so when several services are read, the
                    // SLA lookup below uses the first one's ID.
                    if (firstTime)
                    {
                        serviceID = Convert.ToInt64(row[0]);
                        firstTime = false;
                    }

                    // Positions 4 and 5 can be NULL because of the outer join and the nullable
                    // manager column. Mapping them to 0 and "" keeps Convert from throwing and
                    // matches GetParameters, which writes 0 back as NULL.
                    if (Convert.IsDBNull(row[4]))
                    {
                        managerID = 0;
                    }
                    else
                    {
                        managerID = Convert.ToInt64(row[4]);
                    }

                    if (Convert.IsDBNull(row[5]))
                    {
                        ManagerName = "";
                    }
                    else
                    {
                        ManagerName = Convert.ToString(row[5]);
                    }

                    // The other positions follow the _SqlSelect order. They are converted
                    // directly, so a NULL ID or Active value would make the conversion throw.
                    returnValue.Service.AddServiceRow(Convert.ToInt64(row[0]), Convert.ToString(row[1]),
                        Convert.ToInt64(row[2]), Convert.ToString(row[3]), managerID, ManagerName, Convert.ToString(row[6]),
                        Convert.ToBoolean(row[7]));

                }

                // Fill SLAIDs
                if (serviceID != 0)
                {
                    // When no rows were returned, serviceID stays 0 and this block is skipped, so
                    // an empty result triggers no SLA query. The IDs found are added to the list
                    // GetChildEntity returns for the SLA child.
                    ArrayList SlaIDs = returnValue.GetChildEntity(ChildEntityEnum.ServiceEntity_SLAEntity_SLA);
                    // Fill related SLAIDs
                    SLADataAccess dac = new SLADataAccess();
                    SLAEntity slaEnt = new SLAEntity();
                    SLAEntity slaEntSelect = new SLAEntity();

                    // slaEnt holds the search values, with serviceID in its fifth position.
                    // slaEntSelect has 1 in that same position and "False" strings elsewhere, and
                    // FindEntityData pairs the two for SLADataAccess.FindEntity.
                    slaEnt.SLA.AddSLARow(0, "", 0, "", serviceID, "",0, "", "");
                    slaEntSelect.SLA.AddSLARow(0, bool.FalseString, 0, bool.FalseString, 1,bool.FalseString, 0, bool.FalseString, bool.FalseString);
                    FindEntityData objFindEnt = new FindEntityData(slaEnt, slaEntSelect);
                    slaEnt = (SLAEntity)dac.FindEntity(objFindEnt);

                    // Each SLA row found adds its SLAID, in result order.
                    for (int i = 0; i < slaEnt.SLA.Rows.Count; i++)
                    {
                        SlaIDs.Add(slaEnt.SLA[i].SLAID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

            return returnValue;
        }

        private static SqlParameter[] GetParameters(ServiceDataSet.ServiceRow serviceRow, string sqlCommand)
        {
            // Both the lookup and the store use sqlCommand as the key, so each command text gets
            // its own cached array.
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (parameters == null)
                {

                    // The array always has these six parameters in this order, whatever command it
                    // is built for; name and description carry declared sizes of 100 and 3000.
                    parameters = new[]
							{
									new SqlParameter(_parameterServiceID, SqlDbType.BigInt),
									new SqlParameter(_parameterServiceName, SqlDbType.NVarChar, 100),
									new SqlParameter(_parameterServiceTypeID, SqlDbType.BigInt),
                                    new SqlParameter(_parameterServiceManagerID, SqlDbType.BigInt),
									new SqlParameter(_parameterDescription, SqlDbType.NVarChar, 3000),
									new SqlParameter(_parameterActive, SqlDbType.Bit)
							};

                    SqlHelperParameterCache.CacheParameters(sqlCommand, parameters);
                }

                parameters[0].Value = serviceRow.ServiceID;
                parameters[1].Value = serviceRow.ServiceName;
                parameters[2].Value = serviceRow.ServiceTypeID;
                // A manager ID of 0 means no manager and is sent as a typed SQL NULL. For example,
                // a row with ServiceManagerID 0 is stored as NULL and read back by
                // EntityDataMapping as 0 with an empty name.
                if (serviceRow.ServiceManagerID == 0)
                {
                    parameters[3].Value = System.Data.SqlTypes.SqlInt64.Null;
                }
                else
                {
                    parameters[3].Value = serviceRow.ServiceManagerID;
                }
                
                parameters[4].Value = serviceRow.Description;
                parameters[5].Value = serviceRow.Active;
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

                // An empty ID list returns an empty entity without a database call.
                if (entityIDs.Count > 0)
                {
                    // "@ServiceID".Substring(1) yields "ServiceID". WHERE is used because
                    // _SqlSelect has no condition.
                    string whereClause = DataAccessUtility.GenerateWhereClause(_parameterServiceID.Substring(1),
                                                                                enumWhereClauseConnectionKeyword.WHERE, entityIDs);

                    string sql = _SqlSelect + whereClause;

                    DataSet returnedDataSet = SqlHelper.ExecuteDataset(sql);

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
            // Generate Where CLause
            string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
                                                                         columnNames,
                                                                         realColumnNames,
                                                                         columnTypes,
                                                                         objFindEntityData);

            try
            {

                // The clause is built outside the try from the instance column arrays, so its
                // exceptions propagate directly rather than through the catch.
                string sql = _SqlSelect + whereClause;

                DataSet returnedDataSet = SqlHelper.ExecuteDataset(sql);

                // Mapping also runs the SLA lookup for the first service returned.
                return EntityDataMapping(returnedDataSet);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public override IEntity CreateEmptyEntity()
        {
            return new ServiceEntity();
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // The cast throws InvalidCastException if a different entity type is passed.
            ServiceEntity ServiceEntity = (ServiceEntity)objEntity;

            ArrayList EntityIDs = new ArrayList();

            try
            {
                // Insert all new records to database and generate new ID to table
                foreach (ServiceDataSet.ServiceRow serviceRow in ServiceEntity.Service.Rows)
                {
                    // GetParameters builds the same six-parameter array whatever key it is given,
                    // so the array stored under _SqlUpdate is what the insert runs with; the
                    // insert text uses five of those names. One call runs per row, and EntityIDs
                    // keeps the row order.
                    EntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(serviceRow, _SqlUpdate), _SqlInsert));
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

            // WHERE, because _SqlDelete has no condition. Unlike FindEntity, the ID count is not
            // checked first.
            string whereClause = DataAccessUtility.GenerateWhereClause(_parameterServiceID.Substring(1),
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
        public override void UpdateEntity(Renridor.ServiceDesk.BusinessEntities.IEntity objEntity)
        {
            // The cast throws InvalidCastException for another entity type; each row is then
            // updated by its own call, matched by ServiceID.
            ServiceEntity ServiceEntity = (ServiceEntity)objEntity;

            try
            {
                foreach (ServiceDataSet.ServiceRow serviceRow in ServiceEntity.Service.Rows)
                {
                    // Update all records to database
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(serviceRow, _SqlUpdate));
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Builds the same ID-filtered SELECT as FindEntity(ArrayList) but returns the text for the
        /// caller to run. Here the filter column is qualified as Service.ServiceID, and an empty
        /// list is passed to GenerateWhereClause without a check.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(System.Collections.ArrayList entityIDs)
        {
            try
            {
                string whereClause = DataAccessUtility.GenerateWhereClause("Service.ServiceID",
                                                                            enumWhereClauseConnectionKeyword.WHERE, entityIDs);
                return _SqlSelect + whereClause;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }
}
