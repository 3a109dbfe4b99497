/*
 * Reads, adds, renames and soft-deletes urgency records by sending SQL text built from fixed
 * statements plus filter clauses from DataAccessUtility. Every read starts from a select limited
 * to active rows, and EntityDataMapping copies the returned rows into a new UrgencyEntity. Inserts
 * and updates walk the rows of the passed entity's Urgency table, and GetParameters fills a
 * two-slot parameter array from each row. Deletion only clears the Active flag, so deleted
 * urgencies stop appearing in later finds but stay in the table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo.ExceptionManagement;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class UrgencyDataAccess:IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Urgency(UrgencyName) VALUES(@UrgencyName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// The select already ends in a WHERE condition, so any filter appended to it must be
		/// joined with AND.
		/// </summary>
		private const string _SqlSelect = "SELECT UrgencyID, UrgencyName FROM Urgency WHERE Active=1"; 
		private const string _SqlUpdate = "UPDATE Urgency SET UrgencyName=@UrgencyName WHERE UrgencyID=@UrgencyID;";
		/// <summary>
		/// Soft delete: the caller's ID filter is appended with AND, and rows that are already
		/// inactive are left alone.
		/// </summary>
		private const string _SqlDelete = "UPDATE Urgency SET Active=0 WHERE Active=1";
		private const string _parameterUrgencyID = "@UrgencyID";
		private const string _parameterUrgencyName = "@UrgencyName";
		
		/// <summary>
		/// Takes column 0 of each row in the first result table as an Int64 ID and column 1 as the
		/// name text, so the select must keep that column order; an empty result yields an empty
		/// entity.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
            UrgencyEntity objUrgencyEntity = new UrgencyEntity();
			try
			{
                DataRow[] objDataRow = objDataSet.Tables[0].Select();
			    foreach (DataRow objRow in objDataRow)
			    {
					objUrgencyEntity.Urgency.AddUrgencyRow(Convert.ToInt64(objRow[0]),objRow[1].ToString());
			    }
			}
			catch(Exception objException)
			{
				throw objException;
			}
			return objUrgencyEntity;
		}

		/// <summary>
		/// Reuses a cached parameter array when one is found, otherwise builds one with the ID as
		/// BigInt and the name as NVarChar(200); slot 0 takes the row's first column and slot 1 its
		/// second, so rows must hold the ID before the name.
		/// </summary>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			SqlParameter[] arrayParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (arrayParameters == null) 
				{	
					arrayParameters = new SqlParameter[]{new SqlParameter(_parameterUrgencyID,SqlDbType.BigInt),
															new SqlParameter(_parameterUrgencyName,SqlDbType.NVarChar,200)};	
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, arrayParameters);
				}
				arrayParameters[0].Value = objDataRow[0];
				arrayParameters[1].Value = objDataRow[1];
			}
			catch(Exception exception)
			{
				throw exception;
			}
			return arrayParameters;
		}			
		
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without querying the database.
				if(entityIDs.Count >0)
				{
					string sqlQuery;
					sqlQuery =_SqlSelect+DataAccessUtility.GenerateWhereClause("UrgencyID",enumWhereClauseConnectionKeyword.AND,entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(sqlQuery);
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		public override IEntity FindEntity(Renridor.ServiceDesk.BusinessEntities.FindEntityData objFindEntityData)
		{
			// Field names and SQL types are paired by position, so UrgencyID is matched as BigInt
			// and UrgencyName as NVarChar.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND,
				new string[]{"UrgencyID","UrgencyName"},new System.Data.SqlDbType[]{System.Data.SqlDbType.BigInt,System.Data.SqlDbType.NVarChar},
				objFindEntityData);
			IEntity objUrgencyEntity;
			try
			{
				string sqlQuery = _SqlSelect+whereClause;
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlQuery);
				objUrgencyEntity = EntityDataMapping(objDataSet);
			}
			catch(Exception exception)
			{
				throw exception;
			}
			return objUrgencyEntity;
		}

		public override IEntity CreateEmptyEntity()
		{
			return new UrgencyEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
            DataRow[] objDataRow = ((UrgencyEntity)objEntity).Urgency.Select();
			 ArrayList createdEntityIDs = new ArrayList();
			try
			{
                foreach (DataRow objRow in objDataRow)
				{
					// Each row is inserted by its own command, and the helper's result for that
					// row is added to the list in row order.
					createdEntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objRow, _SqlInsert),_SqlInsert));
				}
			}
			catch(Exception exception)
			{
				throw exception;
			}
			return createdEntityIDs;
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{
			// Joining with AND relies on the WHERE Active=1 already present in the delete
			// statement.
			string sqlCommand = _SqlDelete+DataAccessUtility.GenerateWhereClause("UrgencyID",enumWhereClauseConnectionKeyword.AND,entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		public override void UpdateEntity(IEntity objEntity)
		{
            DataRow[] objDataRow = ((UrgencyEntity)objEntity).Urgency.Select();
			try
			{
				// Each row sends one update that sets the name of the urgency whose ID equals the
				// row's first column.
				foreach (DataRow objRow in objDataRow)
				{					
					//Execute Sql Command Helper Method defined in Data Access Utility class
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objRow, _SqlUpdate));
				}
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}
	}
}
