/*
 * Reads, inserts, updates and deactivates UserToNotify rows in SQL Server, moving data between SQL
 * text and a UserToNotifyEntity data set. Lookups append a generated filter to a select that
 * already keeps only active rows, run it through SqlHelper and copy each result row into the
 * entity via EntityDataMapping. Writes walk the entity's first table row by row and bind each
 * row's first two columns to parameters that GetParameters builds or fetches. Deletion only clears
 * the Active flag, so deleted rows stop appearing in lookups but stay in the table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for UserToNotifyDataAccess.
	/// </summary>
	public class UserToNotifyDataAccess : IEntityManagerImplementation
	{
		#region Private Methods

		private const String _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO UserToNotify(UserToNotifyName) VALUES(@UserToNotifyName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Ends with an existing WHERE condition, so every filter appended to it must start with
		/// AND rather than WHERE.
		/// </summary>
		private const String _SqlSelect = "SELECT UserToNotifyID, UserToNotifyName FROM UserToNotify WHERE Active=1";
		private const String _SqlUpdate = "UPDATE UserToNotify SET UserToNotifyName=@UserToNotifyName WHERE UserToNotifyID=@UserToNotifyID;";
		/// <summary>
		/// Soft delete: callers append an ID filter starting with AND. It sets Active=0, and
		/// _SqlSelect keeps only Active=1, so deleted rows disappear from both FindEntity
		/// overloads.
		/// </summary>
		private const String _SqlDelete = "UPDATE UserToNotify SET Active=0 WHERE Active=1";

		private const String _parameterUserToNotifyID = "@UserToNotifyID";
		private const String _parameterUserToNotifyName = "@UserToNotifyName";

		/// <summary>
		/// Copies column 0 as a long ID and column 1 as the name string from every row of the first
		/// result table into a new entity; an empty result gives an entity with no rows.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			UserToNotifyEntity objUTNEntity = new UserToNotifyEntity();
			try
			{
				DataRow [] objDataRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in objDataRows)
				{
					objUTNEntity.UserToNotify.AddUserToNotifyRow(Convert.ToInt64(objDataRow[0]), objDataRow[1].ToString());
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return objUTNEntity;
		}

		private static SqlParameter [] GetParameters(DataRow objDataRow, String sqlCommand)
		{
			SqlParameter [] objParamArray = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			
			try
			{
				if (objParamArray == null)
				{
					objParamArray = new SqlParameter[]{
						new SqlParameter(_parameterUserToNotifyID, SqlDbType.BigInt),
						new SqlParameter(_parameterUserToNotifyName, SqlDbType.NVarChar, 100)};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objParamArray);
				}

				// The values are written onto the array itself, so each call replaces whatever the
				// previous row put there; callers run the command before asking for the next row.
				objParamArray[0].Value = objDataRow[0];
				objParamArray[1].Value = objDataRow[1];
			}
			catch(Exception e)
			{
				throw e;
			}

			return objParamArray;
		}


		#endregion

		#region public methods

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without touching the database.
				if(entityIDs.Count > 0)
				{
					String whereClause = _SqlSelect + DataAccessUtility.GenerateWhereClause("UserToNotifyID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(whereClause);
					return EntityDataMapping(objDataSet);
				}
				else 
					return this.CreateEmptyEntity();
			}
			catch(Exception e)
			{
				throw e;
			}
		}


		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// Filters on whichever of the two columns objFindEntityData supplies, joined with AND
			// because _SqlSelect already has a WHERE.
			String whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new String[]{"UserToNotifyID", "UserToNotifyName"}, new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar}, objFindEntityData);
			try
			{
				String sqlCommand = _SqlSelect + whereClause;
				DataSet entityDataSet = SqlHelper.ExecuteDataset(sqlCommand);
				return EntityDataMapping(entityDataSet);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new UserToNotifyEntity();
		}


		public override ArrayList CreateEntity(IEntity objEntity)
		{
			UserToNotifyEntity entity = (UserToNotifyEntity)objEntity;
			// Each row of the entity's first table is inserted separately, and the new keys are
			// returned in row order.
			DataRow [] objDataRows = entity.Tables[0].Select();
			ArrayList resultIds = new ArrayList();
			try
			{
				foreach(DataRow objDataRow in objDataRows)
				{
					long insertedKey = DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert);
					resultIds.Add(insertedKey);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return resultIds;
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{
			String whereClause = _SqlDelete + DataAccessUtility.GenerateWhereClause("UserToNotifyID", enumWhereClauseConnectionKeyword.AND, entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(whereClause);
			}
			catch(Exception e)
			{
				throw e;
			}
		}


		public override void UpdateEntity(IEntity objEntity)
		{
			UserToNotifyEntity entity = (UserToNotifyEntity)objEntity;
			DataRow [] objDataRows = entity.Tables[0].Select();

			try
			{
				// One update command per row, matched on the ID in column 0.
				foreach(DataRow objDataRow in objDataRows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow, _SqlUpdate));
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
