/*
 * Maps the ClosureClassification table to ClosureClassificationEntity through the
 * IEntityManagerImplementation overrides. Reads append a WHERE clause from DataAccessUtility to a
 * fixed SELECT, run it through SqlHelper.ExecuteDataset and copy the result rows into a new entity
 * with EntityDataMapping. Writes walk every row of the entity's first table, fill a parameter
 * array for that row with GetParameters and send one statement per row. A multi-row entity
 * therefore issues several separate commands. Deletes remove rows outright, unlike the soft delete
 * used for country regions.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class ClosureClassificationDataAccess : IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO ClosureClassification(ClosureClassificationName, Active) VALUES(@ClosureClassificationName, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// This query has no WHERE of its own, so every appended filter must begin with WHERE. Its
		/// column order is the order EntityDataMapping reads by index.
		/// </summary>
		private const string _SqlSelect = "SELECT ClosureClassificationID, ClosureClassificationName, Active FROM ClosureClassification";
		private const string _SqlUpdate = "UPDATE ClosureClassification SET ClosureClassificationName=@ClosureClassificationName, Active=@Active WHERE ClosureClassificationID=@ClosureClassificationID;";
		/// <summary>
		/// On its own this text has no filter. DeleteEntity appends a WHERE clause built from the
		/// IDs it is given.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM ClosureClassification";
		
		private const string _parameterClosureClassificationID = "@ClosureClassificationID";
		private const string _parameterClosureClassificationName = "@ClosureClassificationName";
		private const string _parameterActive = "@Active";

		/// <summary>
		/// Copies each row of the first result table into a fresh entity, reading column 0 as the
		/// ID, column 1 as the name and column 2 as Active. An empty result gives an empty entity.
		/// A DBNull in the ID or Active column makes Convert throw, while a DBNull name becomes an
		/// empty string.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ClosureClassificationEntity objEntity = new ClosureClassificationEntity();

			try
			{
				DataRow[] objDataRows = objDataSet.Tables[0].Select();

				foreach (DataRow objDataRow in objDataRows)
				{
					objEntity.ClosureClassification.AddClosureClassificationRow(
						Convert.ToInt64(objDataRow[0]),
						objDataRow[1].ToString(),
						Convert.ToBoolean(objDataRow[2])
					);
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return objEntity;
		}

		/// <summary>
		/// Reuses the parameter array cached for the command text, or builds one for the ID, the
		/// name (up to 100 characters) and Active. Values are overwritten from the row's first
		/// three columns on every call, so the row must hold ID, name and Active in that order.
		/// </summary>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			SqlParameter[] objSqlParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			
			try
			{
				if(objSqlParameters == null)
				{
					objSqlParameters = new SqlParameter[]
					{
						new SqlParameter(_parameterClosureClassificationID, SqlDbType.BigInt),
						new SqlParameter(_parameterClosureClassificationName, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterActive, SqlDbType.Bit)
					};
				
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objSqlParameters);
				}

				objSqlParameters[0].Value = objDataRow[0];
				objSqlParameters[1].Value = objDataRow[1];
				objSqlParameters[2].Value = objDataRow[2];
			}
			catch (Exception e)
			{
				throw e;
			}

			return objSqlParameters;
		}

		/// <summary>
		/// An empty ID list returns an empty entity without querying the database. Otherwise the
		/// IDs become a WHERE filter on ClosureClassificationID.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				if (entityIDs.Count != 0)
				{
					DataSet objDataSet = SqlHelper.ExecuteDataset(ClosureClassificationDataAccess._SqlSelect
						+ DataAccessUtility.GenerateWhereClause("ClosureClassificationID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));

					return EntityDataMapping(objDataSet);
				}
				else
					return CreateEmptyEntity();
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			enumWhereClauseConnectionKeyword whereClauseConnectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
			// The column names and SQL types are paired by position, so the two arrays must stay
			// aligned. WHERE is used because _SqlSelect has no clause of its own.
			string whereClauses =
				DataAccessUtility.GenerateWhereClause(
				whereClauseConnectionKeyword,
				new string[] 
				{
					"ClosureClassificationID",
					"ClosureClassificationName",
					"Active"
				},
				new SqlDbType[] 
				{
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.Bit
				},
            objFindEntityData);

			try
			{
				string fullSqlSELECT = _SqlSelect + whereClauses;

				DataSet objDataSet = SqlHelper.ExecuteDataset(fullSqlSELECT);

				return EntityDataMapping(objDataSet);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new ClosureClassificationEntity();
		}

		/// <summary>
		/// Inserts the rows one statement each, in row order, and collects what
		/// ExecuteSqlCommandOnEntity returns for each row in that same order.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows = ((ClosureClassificationEntity)objEntity).Tables[0].Select();

			ArrayList returnEntityIDArrayList = new ArrayList();

			try
			{
				foreach (DataRow objDataRow in objDataRows)
				{
					returnEntityIDArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert));
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return returnEntityIDArrayList;
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("ClosureClassificationID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Sends one UPDATE per row, matched on the row's first column as ClosureClassificationID.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows = ((ClosureClassificationEntity)objEntity).Tables[0].Select();

			try
			{
				foreach (DataRow objDataRow in objDataRows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow, _SqlUpdate));
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Returns the same SELECT text that FindEntity(ArrayList) would run, without executing it.
		/// Unlike that method, it does not treat an empty list as a special case.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				return ClosureClassificationDataAccess._SqlSelect + DataAccessUtility.GenerateWhereClause("ClosureClassificationID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
