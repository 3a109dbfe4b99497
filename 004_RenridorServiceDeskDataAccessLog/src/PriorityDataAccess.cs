/*
 * Loads and saves priorities in the Priority table, carrying the data in a PriorityEntity dataset,
 * and treats deletion as marking rows inactive. Every read and the delete start from text that
 * already filters on Active=1. Generated ID or search clauses are therefore appended with the AND
 * keyword, and inactive priorities never come back from a lookup. Inserts and updates run one
 * parameterized statement per entity row, with values that GetParameters takes from columns 0 and
 * 1.
 */
#region NameSpaces
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.Utilities;
#endregion

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class PriorityDataAccess : IEntityManagerImplementation
	{
		#region Variable declarations
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Priority(PriorityName) VALUES(@PriorityName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// The built-in WHERE Active=1 hides soft-deleted rows and is the reason callers join their
		/// clauses with AND.
		/// </summary>
		private const string _SqlSelect = "SELECT PriorityID, PriorityName FROM Priority WHERE Active=1";
		/// <summary>
		/// Does not touch Active, so updating an inactive priority leaves it hidden from lookups.
		/// </summary>
		private const string _SqlUpdate = "UPDATE Priority SET PriorityName=@PriorityName WHERE PriorityID=@PriorityID;";
		/// <summary>
		/// Deletion is an UPDATE that clears Active, so the row stays in the table. Rows that are
		/// already inactive are left as they are.
		/// </summary>
		private const string _SqlDelete = "UPDATE Priority SET Active=0 WHERE Active=1";
		// parameters used in update method
		private const string _parameterPriorityID = "@PriorityID";
		private const string _parameterPriorityName = "@PriorityName";
		#endregion

		#region DataMapping
		/// <summary>
		/// Creates dataset (PriorityEntity) from DataRow
		/// </summary>
		/// <param name="objDataSet">The dataset which is to be type-casted to PriorityEntity</param>
		/// <returns>PriorityEntity</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			PriorityEntity prioEnt = new PriorityEntity();

			try
			{
				DataRow[] dataEnt = objDataSet.Tables[0].Select();

				foreach(DataRow drPriTemp in dataEnt)
				{
					// Rows are added through the typed Priority table. The id is read as Int64 and
					// the name as a string, with NULL becoming empty.
					prioEnt.Priority.AddPriorityRow(Convert.ToInt64(drPriTemp[0]), drPriTemp[1].ToString());
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return prioEnt;
		}
		/// <summary>
		/// Creates the parameters for update method
		/// </summary>
		/// <param name="objDataRow">dataRow from which the parameter values are to be taken</param>
		/// <param name="sqlCommand"> command at which parameter is associated</param>
		/// <returns>SqlParameters[]</returns>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			SqlParameter[] objSqlParams = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
	
			try
			{
				if(objSqlParams == null)
				{
					objSqlParams = new SqlParameter[] { new SqlParameter(_parameterPriorityID,SqlDbType.BigInt), new SqlParameter(_parameterPriorityName,SqlDbType.NVarChar,100)};


					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objSqlParams);
				}

				// Entity rows must hold the id in column 0 and the name in column 1, matching the
				// SELECT.
				objSqlParams[0].Value = objDataRow[0];
				objSqlParams[1].Value = objDataRow[1];
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return objSqlParams;
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Find entity
		/// </summary>
		/// <param name="entityIDs">entity ids</param>
		/// <returns>IEntity</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list skips the database and returns an empty PriorityEntity.
				if(entityIDs.Count!=0)
				{
					// AND is used because _SqlSelect already ends in WHERE Active=1; using WHERE
					// would put a second WHERE keyword into the statement.
					DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect+DataAccessUtility.GenerateWhereClause("PriorityID", enumWhereClauseConnectionKeyword.AND, entityIDs));
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}






		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// Column names and SQL types are parallel arrays, joined with AND for the same reason
			// as the ID lookup.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new string[] {"PriorityID", "PriorityName"}, 
				new SqlDbType[] { SqlDbType.BigInt, SqlDbType.NVarChar },
				objFindEntityData);

			try
			{
				string sqlStatement = _SqlSelect + whereClause;
				
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlStatement);
				
				return EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}




				/// <summary>
		/// CreateEmptyEntity
		/// </summary>
		/// <returns>IEntity</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new PriorityEntity();
		}

		/// <summary>
		/// Create Entity
		/// </summary>
		/// <param name="objEntity">IEntity</param>
		/// <returns>the id of created entity</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// Select with no filter returns every current row, and each one becomes its own
			// insert.
			DataRow[] drAllEntities = ((PriorityEntity)objEntity).Tables[0].Select();
			ArrayList arlCreated = new ArrayList();

			try
			{
				foreach (DataRow drPriTemp in drAllEntities)
				{
					// The result list gets one entry per row, in the order the rows were read.
					arlCreated.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(drPriTemp ,_SqlInsert), _SqlInsert));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return arlCreated;
		}

		/// <summary>
		/// Delete Entity
		/// </summary>
		/// <param name="entityIDs">Entity id</param>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// Only listed ids that are still active are cleared. For example, with ids 4 and 7
			// where 7 is already inactive, only row 4 changes.
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("PriorityID", enumWhereClauseConnectionKeyword.AND, entityIDs);

			try
			{		
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception ex)
			{
				throw ex;
			}
	
		}

		/// <summary>
		/// Update entity
		/// </summary>
		/// <param name="objEntity">IEntity</param>
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] drPriEntities = ((PriorityEntity)objEntity).Tables[0].Select();

			try
			{
				foreach (DataRow drPriTemp in drPriEntities)
				{
					// Each row is sent as its own UPDATE keyed on PriorityID, so the name changes
					// even for a priority already marked inactive.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, 
											GetParameters(drPriTemp, _SqlUpdate));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		#endregion
		
	}
}
