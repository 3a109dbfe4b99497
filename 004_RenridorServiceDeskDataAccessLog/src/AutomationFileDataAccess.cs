/*
 * Reads, inserts and updates AutomationFile rows, moving them between SQL Server and
 * AutomationFileEntity typed data sets. Lookups append a DataAccessUtility WHERE clause to
 * _SqlSelect, run it through SqlHelper.ExecuteDataset and copy each row by position into a new
 * entity. An empty ID list returns an empty entity without running a query. Inserts and updates
 * send one statement per row of the entity's AutomationFile table, using a four-parameter array
 * that GetParameters caches per command text. DeleteEntity is left to the base class, whose
 * version does nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class AutomationFileDataAccess : IEntityManagerImplementation
    {
        #region Sql Constants
        private const string _SqlInsert =
            "Declare @ID bigint; Declare @ERR int; INSERT INTO AutomationFile (AutomationFileName, IncidentID, UpdatedOn) " +
            "VALUES (@AutomationFileName, @IncidentID, @UpdatedOn); " +
            "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// This column order fixes EntityDataMapping's positions: 0 AutomationFileID, 1
        /// AutomationFileName, 2 IncidentID, 3 UpdatedOn.
        /// </summary>
        private const string _SqlSelect =
            "SELECT AutomationFileID, AutomationFileName, IncidentID, UpdatedOn FROM AutomationFile";

        /// <summary>
        /// Overwrites every column of the row matched by AutomationFileID, so UpdatedOn is whatever
        /// the caller set on the row rather than the server's clock.
        /// </summary>
        private const string _SqlUpdate =
            "UPDATE AutomationFile SET AutomationFileName=@AutomationFileName, IncidentID=@IncidentID, UpdatedOn=@UpdatedOn " +
			"WHERE AutomationFileID=@AutomationFileID";

        #endregion

        #region Parameter Constants
        private const string _parameterAutomationFileID = "@AutomationFileID";
        private const string _parameterAutomationFileName = "@AutomationFileName";
        private const string _parameterIncidentID = "@IncidentID";
        private const string _parameterUpdatedOn = "@UpdatedOn";
        #endregion

        #region Constructor
        public AutomationFileDataAccess()
        {
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Builds one AutomationFileRow per row of the first result table, reading columns by index
        /// in _SqlSelect order; no rows gives an empty entity.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            AutomationFileEntity objAutomationFile = new AutomationFileEntity();
            try
            {
                DataRow[] foundRows;
                foundRows = objDataSet.Tables[0].Select();
                foreach (DataRow objDataRow in foundRows)
                {
                    ((AutomationFileDataSet)objAutomationFile).AutomationFile.AddAutomationFileRow(
                            Convert.ToInt64(objDataRow[0]),
                            Convert.ToString(objDataRow[1]),
                            Convert.ToInt64(objDataRow[2]),
                            Convert.ToDateTime(objDataRow[3])
                      );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objAutomationFile;
        }

        private static SqlParameter[] GetParameters(AutomationFileDataSet.AutomationFileRow automationFileRow, string sqlCommand)
        {
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                if (parameters == null)
                {
                    parameters = new SqlParameter[]{
										new SqlParameter(_parameterAutomationFileID, SqlDbType.BigInt),
										new SqlParameter(_parameterAutomationFileName, SqlDbType.NVarChar, 255),
										new SqlParameter(_parameterIncidentID, SqlDbType.BigInt),
										new SqlParameter(_parameterUpdatedOn, SqlDbType.DateTime)
												   };
                    SqlHelperParameterCache.CacheParameters(sqlCommand,
                                                                parameters);
                }

                // These indexes must match the construction order above: 0 ID, 1 name, 2
                // IncidentID, 3 UpdatedOn.
                parameters[0].Value = automationFileRow.AutomationFileID;
                parameters[1].Value = automationFileRow.AutomationFileName;
                parameters[2].Value = automationFileRow.IncidentID;
                parameters[3].Value = automationFileRow.UpdatedOn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parameters;

        }
        #endregion Private Methods

        #region Overrides
		public override IEntity CreateEmptyEntity()
		{
			return new AutomationFileEntity();
		}

		/// <summary>
		/// Inserts each row as its own batch and returns the ExecuteSqlCommandOnEntity results in
		/// row order; an entity with no rows returns an empty list.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			AutomationFileEntity objAnnouncement = (AutomationFileEntity)objEntity;
			ArrayList arrArrayList = new ArrayList();
			try
			{
				foreach (AutomationFileDataSet.AutomationFileRow automationFileRow in objAnnouncement.AutomationFile)
				{
					arrArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(automationFileRow,
																								_SqlInsert),
																				_SqlInsert));
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return arrArrayList;
		}

        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
				// An empty list returns CreateEmptyEntity() without calling the database; a null
				// list throws at Count.
				if (entityIDs.Count != 0)
				{
					string sqlQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("AutomationFileID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
					System.Data.DataSet ds;
					ds = SqlHelper.ExecuteDataset(sqlQuery);

					return this.EntityDataMapping(ds);
				}
				else
					return this.CreateEmptyEntity();
			}
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The column and type arrays are rebuilt on each call and passed to the
        /// GenerateWhereClause overload that takes a single name array. Entry i of each array
        /// describes the same column; for example, index 3 is UpdatedOn as DateTime.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            enumWhereClauseConnectionKeyword connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
            string[] columnNames = new string[] { "AutomationFileID", "AutomationFileName", "IncidentID", "UpdatedOn" };
            SqlDbType[] columnSqlDbType = new SqlDbType[] { SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, 
                                                                SqlDbType.DateTime };

            string sqlWhereClause = DataAccessUtility.GenerateWhereClause(connectionKeyword
                                                                          , columnNames
                                                                          , columnSqlDbType
                                                                          , objFindEntityData);

            string sqlQuery = "";
            DataSet ds;
            IEntity objEntityData;
            try
            {
                sqlQuery = _SqlSelect + sqlWhereClause;
                ds = SqlHelper.ExecuteDataset(sqlQuery);

                objEntityData = this.EntityDataMapping(ds);
            }
            catch (Exception e)
            {
                throw e;
            }

            return objEntityData;
        }

        /// <summary>
        /// Sends one UPDATE per row, keyed by that row's AutomationFileID. An entity with no rows
        /// sends nothing, and a failing row stops the loop after earlier updates were sent.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
		{
			AutomationFileEntity objAutomationFile;
			objAutomationFile = (AutomationFileEntity)objEntity;
			try
			{
				foreach (AutomationFileDataSet.AutomationFileRow automationFileRow in objAutomationFile.AutomationFile)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,
																GetParameters(automationFileRow, _SqlUpdate)
																);
				}

			}
			catch(Exception e)
			{
				throw e;
			}
		}

        #endregion

    }
}
