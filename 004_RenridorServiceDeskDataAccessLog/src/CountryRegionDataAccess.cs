/*
 * Maps the CountryRegion table to CountryRegionEntity with the same read, insert and update flow
 * as the closure classification class, but with only ID and name columns. Every query is limited
 * to rows with Active=1. Deletion is a soft delete that sets Active to 0, so removed regions drop
 * out of reads while staying in the table. Because the base SELECT and DELETE text already contain
 * a WHERE, generated filters are joined with AND.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class CountryRegionDataAccess : IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO CountryRegion(CountryRegionName) VALUES(@CountryRegionName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// This query already filters to active rows, so appended clauses must start with AND. Its
		/// column order matches the indexes that EntityDataMapping reads.
		/// </summary>
		private const string _SqlSelect = "SELECT CountryRegionID, CountryRegionName FROM CountryRegion WHERE Active=1";
		private const string _SqlUpdate = "UPDATE CountryRegion SET CountryRegionName=@CountryRegionName WHERE CountryRegionID=@CountryRegionID;";
		/// <summary>
		/// Marks rows inactive instead of removing them, and only touches rows that are still
		/// active.
		/// </summary>
		private const string _SqlDelete = "UPDATE CountryRegion SET Active=0 WHERE Active=1";
		
		private const string _parameterCountryRegionID = "@CountryRegionID";
		private const string _parameterCountryRegionName = "@CountryRegionName";

		/// <summary>
		/// Reads column 0 as the ID and column 1 as the name. Active is not selected, because every
		/// row the base query returns is already active.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			CountryRegionEntity objEntity = new CountryRegionEntity();

			try
			{
				DataRow[] objDataRows = objDataSet.Tables[0].Select();

				foreach (DataRow objDataRow in objDataRows)
				{
					objEntity.CountryRegion.AddCountryRegionRow(
						Convert.ToInt64(objDataRow[0]),
						objDataRow[1].ToString()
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
		/// Builds or reuses a two-parameter array for the ID and the name (up to 100 characters)
		/// and fills it from the row's first two columns.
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
						new SqlParameter(_parameterCountryRegionID, SqlDbType.BigInt),
						new SqlParameter(_parameterCountryRegionName, SqlDbType.NVarChar, 100)
					};
				
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objSqlParameters);
				}

				objSqlParameters[0].Value = objDataRow[0];
				objSqlParameters[1].Value = objDataRow[1];
			}
			catch (Exception e)
			{
				throw e;
			}

			return objSqlParameters;
		}

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty list returns an empty entity with no query. Otherwise the IDs are ANDed
				// onto the Active=1 filter, so an inactive region is never found by its ID.
				if (entityIDs.Count != 0)
				{
					string fullSqlSELECT = 
							CountryRegionDataAccess._SqlSelect + DataAccessUtility.GenerateWhereClause("CountryRegionID", enumWhereClauseConnectionKeyword.AND, entityIDs);

					DataSet objDataSet = SqlHelper.ExecuteDataset(fullSqlSELECT);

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
			enumWhereClauseConnectionKeyword whereClauseConnectionKeyword = enumWhereClauseConnectionKeyword.AND;
			// Only the ID and name can be searched on. The two arrays pair each column with its
			// SQL type by position.
			string whereClauses =
				DataAccessUtility.GenerateWhereClause(
				whereClauseConnectionKeyword,
				new string[] 
				{
					"CountryRegionID",
					"CountryRegionName"
				},
				new SqlDbType[] 
				{
					SqlDbType.BigInt,
					SqlDbType.NVarChar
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
			return new CountryRegionEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows = ((CountryRegionEntity)objEntity).Tables[0].Select();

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
			// For IDs 3 and 5, only those two rows get Active set to 0, and only if they are still
			// active; both rows stay in the table.
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("CountryRegionID", enumWhereClauseConnectionKeyword.AND, entityIDs);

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
		/// Rewrites only the name and leaves the Active flag untouched, so an update cannot bring
		/// back a soft-deleted region.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows = ((CountryRegionEntity)objEntity).Tables[0].Select();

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
	}
}
