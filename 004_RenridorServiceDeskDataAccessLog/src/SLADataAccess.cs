using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for SLADataAccess.
	/// </summary>
	public class SLADataAccess: IEntityManagerImplementation
	{
		//Database Table SLA
		//SLAID			BIGINT
		//SLAName		NVARCHAR(100)
		//ServiceLevelID BIGINT
		//ServiceID		BIGINT
		//GroupID		BIGINT
		//Description	NVARCHAR(3000)

		#region Sql statement string constants
		//Insert Statement for Table SLA
		private const string		_SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
			"INSERT INTO SLA (SLAName, ServiceLevelID, ServiceID, GroupID, Description) " +
			"VALUES (@SLAName, @ServiceLevelID, @ServiceID, @GroupID, @Description); " + 
			"SELECT @ID=@@IDENTITY;" + 
			"SELECT @ERR=@@ERROR;";

		//Select Statement for Table SLA with all related field
		private const string		_SqlSelect = "SELECT SLA.SLAID, SLA.SLAName, SLA.ServiceLevelID, ServiceLevel.ServiceLevelName, SLA.ServiceID, Service.ServiceName, SLA.GroupID, Groups.GroupName, SLA.Description " + 
			"FROM SLA INNER JOIN ServiceLevel ON SLA.ServiceLevelID = ServiceLevel.ServiceLevelID INNER JOIN Service ON SLA.ServiceID = Service.ServiceID LEFT OUTER JOIN Groups ON SLA.GroupID = Groups.GroupID";
		
		//Update Statement for Table SLA
		private const string		_SqlUpdate = "UPDATE SLA SET " +
			"SLAName=@SLAName, " +
			"ServiceLevelID=@ServiceLevelID, " +
			"ServiceID=@ServiceID, " +
			"GroupID=@GroupID, " +
			"Description=@Description " +
			"WHERE SLAID=@SLAID;";
		
		//Delete Statement for Table SLA
		private const string		_SqlDelete = "DELETE FROM SLA";
		
		#endregion
		#region Parameter Name string constants
		//Parameter Name for Table SLA
		private const string		_parameterSLAID = "@SLAID";
		/// <summary>
		/// These names must match the @ placeholders in _SqlInsert and _SqlUpdate. GetParameters
		/// fills them by array position 0 to 5, in this order.
		/// </summary>
		private const string		_parameterSLAName = "@SLAName";
		private const string		_parameterServiceLevelID = "@ServiceLevelID";
		private const string		_parameterServiceID = "@ServiceID";
		private const string		_parameterGroupID = "@GroupID";
		private const string		_parameterDescription = "@Description";
		
		#endregion
		#region Member variables

		//column names that are used to generate Where clause
		private string[] columnNames = new string[9] {"SLAID", "SLAName", "ServiceLevelID", "ServiceLevelName", "ServiceID", "ServiceName", "GroupID", "GroupName", "Description"};
		//Real columnnames
		private string[] realColumnNames = new string[9] {"SLA.SLAID", "SLA.SLAName", "SLA.ServiceLevelID", "ServiceLevel.ServiceLevelName", "SLA.ServiceID", "Service.ServiceName", "SLA.GroupID", "Groups.GroupName", "SLA.Description"};
		//column data types
		private SqlDbType[] columnSqlDbType = new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar};
		
		#endregion
		#region Constructor
		public SLADataAccess()
		{
		}

		#endregion
		#region Entity-DataSet Conversion
		/// <summary>
		/// Builds an SLAEntity from the first table of the result. Column positions follow
		/// _SqlSelect, so position 6 is GroupID and position 7 is GroupName. Business unit IDs are
		/// loaded as a child list only for the SLAID of the first row.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			SLAEntity objSLAEntity = new SLAEntity();

			try
			{
				// get column values from dataset
				DataRow [] foundRows = objDataSet.Tables[0].Select();	

				// The LEFT OUTER JOIN to Groups can return NULL for both group columns. A NULL
				// GroupID becomes 0 and a NULL GroupName becomes an empty string, so AddSLARow
				// always gets plain values.
				long	lngGroupID = 0;
				string	strGroupName = "";

				int count = 0;
				long lngSLAID = 0;
				foreach( DataRow sqlRow in foundRows )
				{
					// Only the first row's SLAID is kept. It decides which business units are
					// looked up below, and it stays 0 when no rows come back, which skips the
					// lookup.
					if(count == 0)
					{
						lngSLAID = Convert.ToInt64(sqlRow[0]);
					}

					//If group ID is null
					if(Convert.IsDBNull(sqlRow[6]))
						lngGroupID = 0;
					else
						lngGroupID = Convert.ToInt64(sqlRow[6]);

					//If group name is null
					if(Convert.IsDBNull(sqlRow[7]))
						strGroupName = "";
					else
						strGroupName = Convert.ToString(sqlRow[7]);

					// The argument order follows select columns 0 to 8. Reordering _SqlSelect
					// needs this call changed to match.
					objSLAEntity.SLA.AddSLARow(Convert.ToInt64(sqlRow[0]), Convert.ToString(sqlRow[1]), Convert.ToInt64(sqlRow[2]), 
						Convert.ToString(sqlRow[3]), Convert.ToInt64(sqlRow[4]), Convert.ToString(sqlRow[5]), lngGroupID, strGroupName, 
						Convert.ToString(sqlRow[8]));
				}

				//Child Entity BusinessUnitID
				if(lngSLAID != 0)
				{
					//Find the related BusinessUnitID
					ArrayList aryListChildEntity = objSLAEntity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
					SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();
					SLABusinessUnitEntity objSLABusinessUnitEntityCondition = new SLABusinessUnitEntity();
					SLABusinessUnitEntity objSLABusinessUnitEntityResult = new SLABusinessUnitEntity();
					// The third column of this row is SLAID, as in the rows CreateEntity writes.
					// Only that column is set in the condition.
					objSLABusinessUnitEntityCondition.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0, 0, lngSLAID);
					objSLABusinessUnitEntityResult.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0, 0, 1);
					FindEntityData objFindEntityData = new FindEntityData(objSLABusinessUnitEntityCondition, objSLABusinessUnitEntityResult);

					objSLABusinessUnitEntityCondition = (SLABusinessUnitEntity)objSLABusinessUnitDataAccess.FindEntity(objFindEntityData);
				
					// Each matching link row adds its BusinessUnitID to the child list of the same
					// entity. CreateEntity and UpdateEntity read that list back.
					for(int i=0; i<objSLABusinessUnitEntityCondition.SLA_BusinessUnit.Rows.Count; i++)
					{
						aryListChildEntity.Add(objSLABusinessUnitEntityCondition.SLA_BusinessUnit[i].BusinessUnitID);
					}
				}
			}
			catch(Exception exp)
			{
				throw exp;
			}

			return objSLAEntity;
		}
		#endregion
		#region Command Load
		/// <summary>
		/// Load parameters for the given SQL command
		/// </summary>
		private static SqlParameter[] GetParameters(SLADataSet.SLARow slaRow, string sqlCommand)
		{
			//Get parameters from cache
			SqlParameter[] objParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			
			try
			{
				if(objParameters==null)
				{
					// The values below are set by position, so this order must stay: SLAID,
					// SLAName, ServiceLevelID, ServiceID, GroupID, Description. The sizes 100 and
					// 3000 match the NVARCHAR widths of SLAName and Description.
					objParameters = new System.Data.SqlClient.SqlParameter[]
						{
							new System.Data.SqlClient.SqlParameter(_parameterSLAID, SqlDbType.BigInt),
							new System.Data.SqlClient.SqlParameter(_parameterSLAName, SqlDbType.NVarChar, 100),
							new System.Data.SqlClient.SqlParameter(_parameterServiceLevelID, SqlDbType.BigInt),
							new System.Data.SqlClient.SqlParameter(_parameterServiceID, SqlDbType.BigInt),
							new System.Data.SqlClient.SqlParameter(_parameterGroupID, SqlDbType.BigInt),
							new System.Data.SqlClient.SqlParameter(_parameterDescription, SqlDbType.NVarChar, 3000)
						};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objParameters);
				}
				
				//Load value
				objParameters[0].Value = slaRow.SLAID;
				objParameters[1].Value = slaRow.SLAName;
				objParameters[2].Value = slaRow.ServiceLevelID;
				objParameters[3].Value = slaRow.ServiceID;
				// A GroupID of 0 is written as SQL NULL. EntityDataMapping reads a NULL back as 0,
				// so an SLA without a group round-trips unchanged.
				if(slaRow.GroupID == 0)
					objParameters[4].Value = System.Data.SqlTypes.SqlInt64.Null;
				else
					objParameters[4].Value = slaRow.GroupID;
				objParameters[5].Value = slaRow.Description;
			}
			catch(Exception exp)
			{
				throw exp;
			}

			return objParameters;
		}
		#endregion
		#region Public functions
		#region FindEntity
		/// <summary>
		/// Find entities using Entity ID
		/// </summary>
		/// <param name="entityIDs">an ArrayList stores Entity IDs to find</param>
		/// <returns>an IEntity object</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				//Generate SQL query command
				string strCommand = GenerateSelectClause(entityIDs);
				
				//Find entities and load them into entity
				DataSet objDataSet = SqlHelper.ExecuteDataset(strCommand);
				//Load to Entity
				return EntityDataMapping(objDataSet);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}

		/// <summary>
		/// Find entities using FinfEntityData object
		/// </summary>
		/// <param name="objFindEntityData">FindEntityData object stores Find conditions</param>
		/// <returns>an IEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				//Generate SQL query command
				string strCommand = GenerateSelectClause(objFindEntityData);
				
				DataSet objSLADataSet = SqlHelper.ExecuteDataset(strCommand);
				//Load to Entity
				return EntityDataMapping(objSLADataSet);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}
		#endregion
		#region CreateEmptyEntity
		/// <summary>
		/// Provides the strong typed DataEntity
		/// </summary>
		/// <returns>an empty Entity</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new SLAEntity();
		}
		#endregion
		#region CreateEntity
		/// <summary>
		/// Create an Entity on a datasource
		/// </summary>
		/// <param name="objEntity">an IEntity contains data of entities to save</param>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			SLAEntity slaEntity = (SLAEntity)objEntity;
			ArrayList arySLAID = new ArrayList();

			// The child list holds the BusinessUnitIDs to link to the new SLA.
			ArrayList aryChildEntity = objEntity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
			//Save to database

			try
			{
				int i = 0;
				// Each insert adds one entry, in row order, holding whatever
				// ExecuteSqlCommandOnEntity returns for that row.
				foreach(SLADataSet.SLARow slaRow in slaEntity.SLA)
				{						
					//Insert SLA
					arySLAID.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(slaRow, _SqlInsert), _SqlInsert));
					i++;
				}

				if(arySLAID.Count > 0)
				{
					// Business units are linked only to the first inserted SLA. If that returned
					// ID is 0, no link rows are written.
					long lngLastSLAID = Convert.ToInt64(arySLAID[0]);
					if(lngLastSLAID != 0)
					{
						SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();
						SLABusinessUnitEntity objSLABusinessUnitEntity = new SLABusinessUnitEntity();
						foreach(long lngBusinessUnitID in aryChildEntity)
						{
							// The argument order is (0, BusinessUnitID, SLAID), the same layout as
							// the condition row in EntityDataMapping.
							objSLABusinessUnitEntity.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0, lngBusinessUnitID, lngLastSLAID);
						}
						
						objSLABusinessUnitDataAccess.CreateEntity(objSLABusinessUnitEntity);

					}
				}
				i++;

			}
			catch(Exception exp)
			{
				throw exp;
			}

			return arySLAID;
		}
		#endregion
		#region DeleteEntity
		/// <summary>
		/// Delete an Entity on a datasource
		/// </summary>
		/// <param name="entityIDs">an ArrayList stores Entity IDs to delele</param>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			string countWhereClause = _SqlDelete + DataAccessUtility.GenerateWhereClause("SLAID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(countWhereClause);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}
		#endregion

		#region UpdateEntity
		/// <summary>
		/// Update an Entity on a datasource
		/// </summary>
		/// <param name="objEntity">an IEntity contains data of entities to save</param>
		public override void UpdateEntity(IEntity objEntity)
		{
			SLAEntity slaEntity = (SLAEntity)objEntity;

			// The child list is read once, so every SLA row in the entity gets the same set of
			// business units.
			ArrayList aryChildEntity = objEntity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
			//Update Entity	and detail		
			SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();

			try
			{
				foreach(SLADataSet.SLARow slaRow in slaEntity.SLA)
				{					
						// The SLA row is updated first, then its links are replaced. All
						// SLA_BusinessUnit rows for this SLAID are deleted and the current child
						// list is inserted again. An empty child list leaves the SLA with no
						// links.
						DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(slaRow, _SqlUpdate));

						//Update SLA_BusinessUnit
						//Delete all related rows in SLA_BusinessUnit
						string strCommand = "DELETE FROM SLA_BusinessUnit WHERE SLAID=" + slaRow.SLAID;
						DataSet objSLADataSet = SqlHelper.ExecuteDataset(strCommand);
					
						//Insert into SLA_BusinessUnit
						if(aryChildEntity.Count > 0)
						{
							SLABusinessUnitEntity objSLABusinessUnitEntity = new SLABusinessUnitEntity();
							foreach(long lngBusinessUnitID in aryChildEntity)
							{
								objSLABusinessUnitEntity.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0, lngBusinessUnitID, slaRow.SLAID);
							}

							if(objSLABusinessUnitEntity.SLA_BusinessUnit.Rows.Count > 0)
								objSLABusinessUnitDataAccess.CreateEntity(objSLABusinessUnitEntity);
							else
							{
								//Delete all related rows in SLA_BusinessUnit
								strCommand = "DELETE FROM SLA_BusinessUnit WHERE SLAID=" + slaRow.SLAID;
								objSLADataSet = SqlHelper.ExecuteDataset(strCommand);
							}
						}
				}
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}
		#endregion

		#region ConvertFindEntityDataToSQLQuery
		/// <summary>
		/// Convert FindEntityData to SQL query strings
		/// </summary>
		/// <param name="objFindEntityData">FindEntityData object stores Find conditions</param>
		/// <returns>a string represents SQL query</returns>
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			return GenerateSelectClause(objFindEntityData);
		}

		/// <summary>
		/// Convert FindEntityData to SQL query strings
		/// </summary>
		/// <param name="entityIDs">an ArrayList stores Entity IDs to find</param>
		/// <returns>a string represents SQL query</returns>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			//Generate SQL query command
			try
			{
				// Returns the query text without running it.
				return _SqlSelect + DataAccessUtility.GenerateWhereClause("SLA.SLAID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}
		#endregion
		#endregion
		#region Private functions
		/// <summary>
		/// Create WHERE clause with find conditions
		/// </summary>
		/// <param name="findEntityData">FindEntityData object stores Find conditions</param>
		/// <returns>a string represents SQL query</returns>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			//Generate an SQL statement			
			string myWhereClause = "";

			//Find with find conditions
			myWhereClause = DataAccessUtility.GenerateWhereClause
				(
				enumWhereClauseConnectionKeyword.WHERE,
				columnNames,
				realColumnNames,
				columnSqlDbType,
				findEntityData);
			
			//Attach with select command
			string sqlCommand = _SqlSelect + myWhereClause;
			
			// The where clause pairs columnNames, realColumnNames and columnSqlDbType by index.
			// The three arrays must keep the same length and order.
			return sqlCommand;
		}

		/// <summary>
		/// Create WHERE clause with find conditions
		/// </summary>
		/// <param name="entityIDArrayList">an ArrayList stores Entity IDs to find</param>
		/// <returns>a string represents SQL query</returns>
		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			//Generate an SQL statement			
			string myWhereClause = DataAccessUtility.GenerateWhereClause("SLAID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
			
			//Attach with select command
			string strCommand = _SqlSelect + myWhereClause;

			return strCommand;
		}
		#endregion
	}
}
