/*
 * Reads and writes IncidentOrigin rows in SQL Server, converting between plain SQL text and the
 * IncidentOriginEntity typed dataset. Finds add a generated WHERE clause to a SELECT, run it
 * through SqlHelper and hand the DataSet to EntityDataMapping, which copies each row into a new
 * entity. Creates and updates go the other way: GetParameters turns each row of the caller's
 * entity into parameters, and one statement runs per row. Delete removes rows outright rather than
 * clearing the Active flag.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
//implement IEntityManagerImplementation 
namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class IncidentOriginDataAccess:IEntityManagerImplementation  
	{
		#region Const Variables
			private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentOrigin(IncidentOriginName, Active) VALUES(@IncidentOriginName, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
			/// <summary>
			/// Has no WHERE of its own and does not filter on Active, so inactive origins are
			/// returned along with active ones.
			/// </summary>
			private const string _SqlSelect = "SELECT IncidentOriginID, IncidentOriginName, Active FROM IncidentOrigin";
			private const string _SqlUpdate = "UPDATE IncidentOrigin SET IncidentOriginName=@IncidentOriginName, Active=@Active WHERE IncidentOriginID=@IncidentOriginID;";
			/// <summary>
			/// The ID filter is appended by DeleteEntity; run on its own, this text would empty the
			/// table.
			/// </summary>
			private const string _SqlDelete = "DELETE FROM IncidentOrigin";
			private const string _parameterIncidentOriginID = "@IncidentOriginID";
			private const string _parameterIncidentOriginName = "@IncidentOriginName";
			private const string _parameterActive = "@Active";
		#endregion

		#region Private Members
		/// <summary>
		/// Copies every row of the first result table into a new entity by position: column 0 as
		/// the Int64 ID, 1 as the name, 2 as the Active flag. The SELECT must keep that column
		/// order. A DBNull ID or flag makes Convert throw, and the exception is rethrown. An empty
		/// result gives an empty entity.
		/// </summary>
		private IEntity  EntityDataMapping(DataSet objDataSet)
		{
			IncidentOriginEntity childobjIncidentOriginEntity = new IncidentOriginEntity();
			try
			{
				DataRow[] objDataRowCollection = objDataSet.Tables[0].Select(); //get all row from the table 
				foreach(DataRow objDataRow in objDataRowCollection) //generate entity from the rows from the table 
					childobjIncidentOriginEntity.IncidentOrigin.AddIncidentOriginRow(Convert.ToInt64(objDataRow[0]),
						objDataRow[1].ToString(),Convert.ToBoolean(objDataRow[2]));
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return childobjIncidentOriginEntity;
		}

		private static SqlParameter[] GetParameters(DataRow objDataRow,string sqlCommand)
		{
			//if parameters exist in the cache return them,otherwise intialize parameters and save them in the cache
			SqlParameter[] storedParameters=SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(storedParameters==null)
				{
					SqlParameter[] arrayOfCashedParameters ={new SqlParameter(_parameterIncidentOriginID,SqlDbType.BigInt),
															   new SqlParameter(_parameterIncidentOriginName,SqlDbType.NVarChar,200),
															   new SqlParameter(_parameterActive,SqlDbType.Bit)};
					storedParameters=arrayOfCashedParameters;
					// The new array is stored under the update text, whatever sqlCommand was
					// passed.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate,storedParameters);
				}
				// Values are written into whichever array came back, replacing any values it
				// already held.
				storedParameters[0].Value=objDataRow[0];
				storedParameters[1].Value=objDataRow[1];
				storedParameters[2].Value=objDataRow[2];
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return storedParameters;
		}
		#endregion

		#region IEntityManagerImplementation
		#region Find,Create,Delete and Update from the DataBase 
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list skips the database and returns an empty entity.
				if(entityIDs.Count>0)
				{
					// WHERE is the connector because _SqlSelect has no WHERE clause of its own.
					string strSql=_SqlSelect+ DataAccessUtility.GenerateWhereClause("IncidentOriginID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
					DataSet objDataSet=SqlHelper.ExecuteDataset(strSql);
					return EntityDataMapping(objDataSet);
				}
			
				else
					return CreateEmptyEntity();
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Filters on any of ID, name and Active as given in objFindEntityData. The column names
		/// and SqlDbTypes are paired by position, so the two arrays must change together.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new String[] {"IncidentOriginID","IncidentOriginName", "Active"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.Bit}, 
				objFindEntityData);
				
			try
			{
				string strSqlCommand = _SqlSelect+strWhereClause;
				DataSet objDataSet=SqlHelper.ExecuteDataset(strSqlCommand);
				return EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new IncidentOriginEntity();
		}

		/// <summary>
		/// Runs one insert per current row and returns, in row order, the value
		/// ExecuteSqlCommandOnEntity gives for each. Select() leaves out rows marked deleted. If
		/// one insert fails, the exception is rethrown after the earlier rows have already been
		/// sent.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows=((IncidentOriginEntity)objEntity).Tables[0].Select(); //get all rows in the table
			ArrayList newId =new ArrayList();
			try
			{
				foreach(DataRow  objDataRow in objDataRows)
					newId.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow,_SqlInsert),_SqlInsert));
				return newId;
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		public override void  DeleteEntity(ArrayList entityIDs)
		{
			// Adds a WHERE clause listing the IDs to the bare DELETE.
			string sqlCommand=_SqlDelete +DataAccessUtility.GenerateWhereClause("IncidentOriginID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Sends one UPDATE per current row, matched on column 0, and overwrites both name and
		/// Active from the row.
		/// </summary>
		public override void  UpdateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows=((IncidentOriginEntity)objEntity).Tables[0].Select(); //get all rows in the table
			try
			{
				foreach(DataRow objDataRow in objDataRows)
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,GetParameters(objDataRow,_SqlUpdate)); //execute update for each row in the table
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Returns the SELECT that FindEntity(FindEntityData) runs, without executing it. Its
		/// column and type arrays must stay in step with that method.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			return _SqlSelect + DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new String[] {"IncidentOriginID","IncidentOriginName", "Active"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.Bit}, 
				objFindEntityData);
		}

		/// <summary>
		/// Returns the SQL that FindEntity(ArrayList) runs, but without its empty-list check.
		/// </summary>
		public override string  ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				return _SqlSelect+DataAccessUtility.GenerateWhereClause("IncidentOriginID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}
		#endregion
		#endregion
	}
}
