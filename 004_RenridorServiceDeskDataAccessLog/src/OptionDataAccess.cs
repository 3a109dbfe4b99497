/*
 * Reads and writes rows of the Options table, carrying the data in an OptionsEntity dataset.
 * Lookups build a SELECT text with a generated WHERE clause and run it through SqlHelper.
 * EntityDataMapping then copies each result row into the entity by column position. Inserts and
 * updates walk the rows of a supplied entity and run one parameterized statement per row, taking
 * the values from GetParameters. Deletes append a generated WHERE clause to a plain DELETE.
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
    public class OptionDataAccess : IEntityManagerImplementation
	{
		#region Variable declarations
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Options(OptionName, OptionValue) VALUES(@OptionName, @OptionValue); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Has no WHERE of its own, so lookups append their clause with the WHERE keyword. The
		/// column order here is the order EntityDataMapping reads by index.
		/// </summary>
		private const string _SqlSelect = "SELECT OptionID, OptionName, OptionValue FROM Options";
		private const string _SqlUpdate = "UPDATE Options SET OptionName=@OptionName, OptionValue=@OptionValue WHERE OptionID=@OptionID;";
		private const string _SqlDelete = "DELETE FROM Options";
		// parameters used in update method
		private const string _parameterOptionID = "@OptionID";
		private const string _parameterOptionName = "@OptionName";
		private const string _parameterOptionValue = "@OptionValue";
		#endregion

		#region DataMapping
		/// <summary>
		/// Creates dataset (OptionEntity) from DataRow
		/// </summary>
		/// <param name="objDataSet">The dataset which is to be type-casted to OptionEntity</param>
		/// <returns>OptionEntity</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			// Starts empty, so a result with no rows gives an entity with no rows rather than
			// null.
			OptionsEntity optEnt = new OptionsEntity();

			try
			{
				DataRow[] dataEnt = objDataSet.Tables[0].Select();

				foreach (DataRow drOptTemp in dataEnt)
				{
					// Column 0 goes through Convert.ToInt32, so a NULL id throws and a value
					// beyond Int32 range throws OverflowException. Columns 1 and 2 become strings,
					// and a NULL becomes an empty string through DBNull.ToString.
					optEnt.AddOptionsRow(Convert.ToInt32(drOptTemp[0]), drOptTemp[1].ToString(), drOptTemp[2].ToString());
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return optEnt;
		}
		/// <summary>
		/// Creates the parameters for update method
		/// </summary>
		/// <param name="objDataRow">dataRow from which the parameter values are to be taken</param>
		/// <param name="sqlCommand"> command at which parameter is associated</param>
		/// <returns>SqlParameters[]</returns>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			// Looks up parameters cached for the given command text. When none are found, a fresh
			// array is built and stored in the cache under the update statement's text, whichever
			// command was passed in.
			SqlParameter[] objSqlParams = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
	
			try
			{
				if(objSqlParams == null)
				{
					objSqlParams = new SqlParameter[] { new SqlParameter(_parameterOptionID,SqlDbType.Int),
						new SqlParameter(_parameterOptionName,SqlDbType.NVarChar,100),
						new SqlParameter(_parameterOptionValue,SqlDbType.NText)};


					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objSqlParams);
				}

				// Values are copied by position, so the entity row must hold id, name and value in
				// columns 0, 1 and 2, the same order as the SELECT.
				objSqlParams[0].Value = objDataRow[0];
				objSqlParams[1].Value = objDataRow[1];
				objSqlParams[2].Value = objDataRow[2];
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
				// An empty ID list skips the database and returns an empty OptionsEntity.
				if(entityIDs.Count!=0)
				{
					DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect+DataAccessUtility.GenerateWhereClause("OptionID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));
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
			// The column names and SQL types are parallel arrays: entry i of one describes entry i
			// of the other. Adding a searchable column means adding to both at the same index.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"OptionID", "OptionName", "OptionValue"}, 
				new SqlDbType[] { SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar }, 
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
			return new OptionsEntity();
		}

		/// <summary>
		/// Create Entity
		/// </summary>
		/// <param name="objEntity">IEntity</param>
		/// <returns>the id of created entity</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// Select with no filter returns every current row of the first table, and each one
			// becomes its own insert.
			DataRow[] drAllEntities = ((OptionsEntity)objEntity).Tables[0].Select();
			ArrayList arlCreated = new ArrayList();

			try
			{
				foreach (DataRow drOptTemp in drAllEntities)
				{
					// The result list gets one entry per row, in the order the rows were read.
					arlCreated.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(drOptTemp ,_SqlInsert), _SqlInsert));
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
			// The ID list becomes a WHERE clause on OptionID, appended to the bare DELETE.
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("OptionID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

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
			DataRow[] drOptEntities = ((OptionsEntity)objEntity).Tables[0].Select();

			try
			{
				foreach (DataRow drOptTemp in drOptEntities)
				{
					// Each row is sent as its own UPDATE keyed on OptionID, so a row whose id
					// matches nothing changes no data.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, 
											GetParameters(drOptTemp, _SqlUpdate));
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
