/*
 * Keeps the links between users and business units, each link having its own ID plus a business
 * unit ID and a user ID. Finds run a select that joins the link table to Users and BusinessUnit,
 * with a filter that starts with WHERE, and EntityDataMapping turns the result into a new
 * UserBusinessUnitEntity. Inserts and updates loop over the typed rows of the entity's
 * User_BusinessUnit table, and GetParameters fills three BigInt parameters from each row before
 * the command runs. Deletion removes matching link rows outright rather than flagging them.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo.ExceptionManagement;
using Renridor.ServiceDesk.DataAccessLogic.Entities;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class UserBusinessUnitDataAccess:IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO User_BusinessUnit(BusinessUnitID, UserID) VALUES(@BusinessUnitID, @UserID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// The inner joins return only links whose user and business unit both exist; the statement
		/// has no WHERE of its own, so appended filters must open with the WHERE keyword.
		/// </summary>
		private const string _SqlSelect = "SELECT User_BusinessUnit.UserBusinessUnitID, User_BusinessUnit.BusinessUnitID, User_BusinessUnit.UserID FROM User_BusinessUnit INNER JOIN Users ON User_BusinessUnit.UserID = Users.UserID INNER JOIN BusinessUnit ON User_BusinessUnit.BusinessUnitID = BusinessUnit.BusinessUnitID "; 
		private const string _SqlUpdate = "UPDATE User_BusinessUnit SET BusinessUnitID=@BusinessUnitID, UserID=@UserID WHERE UserBusinessUnitID=@UserBusinessUnitID;";
		/// <summary>
		/// Hard delete: every row matching the appended ID filter is removed from the link table.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM User_BusinessUnit ";
		private const string _parameterUserBusinessUnitID = "@UserBusinessUnitID";
		private const string _parameterBusinessUnitID = "@BusinessUnitID";
		private const string _parameterUserID = "@UserID";
		
		/// <summary>
		/// Reads the first three columns of each result row as Int64 values in select order (link
		/// ID, business unit ID, user ID) and adds them as rows of a new entity's User_BusinessUnit
		/// table.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			UserBusinessUnitEntity objUserBusinessUnitEntity = new UserBusinessUnitEntity();
			try
			{
				DataRow[] objDataRow = objDataSet.Tables[0].Select();
				foreach (DataRow objRow in objDataRow)
				{
					objUserBusinessUnitEntity.User_BusinessUnit.AddUser_BusinessUnitRow(Convert.ToInt64(objRow[0]),Convert.ToInt64(objRow[1]),Convert.ToInt64(objRow[2]));
				}
			}
			catch(Exception objException)
			{
				throw objException;
			}
			return objUserBusinessUnitEntity;
		}

		/// <summary>
		/// Reuses a cached array when one is found, otherwise builds three BigInt parameters; slot
		/// 0 takes the link ID, slot 1 the business unit ID and slot 2 the user ID, read from the
		/// typed row's properties.
		/// </summary>
		private static SqlParameter[] GetParameters(UserBusinessUnitDataSet.User_BusinessUnitRow userBusinessUnitRow, string sqlCommand)
		{
			SqlParameter[] arrayParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (arrayParameters == null) 
				{	
					arrayParameters = new SqlParameter[]{new SqlParameter(_parameterUserBusinessUnitID,SqlDbType.BigInt),
															new SqlParameter(_parameterBusinessUnitID,SqlDbType.BigInt),	
															new SqlParameter(_parameterUserID,SqlDbType.BigInt)};	
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, arrayParameters);
				}
				arrayParameters[0].Value = userBusinessUnitRow.UserBusinessUnitID;
				arrayParameters[1].Value = userBusinessUnitRow.BusinessUnitID;
				arrayParameters[2].Value = userBusinessUnitRow.UserID;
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
					sqlQuery =_SqlSelect+DataAccessUtility.GenerateWhereClause("UserBusinessUnitID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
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
			DataSet objDataSet = new DataSet();
			// The first array names the filter fields and the second the SQL columns they are
			// compared against, position by position; UserID and BusinessUnitID are qualified with
			// the link table because the joined Users and BusinessUnit tables carry columns of the
			// same names, which the server would reject as ambiguous.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
				new string[]{"UserBusinessUnitID","UserID","BusinessUnitID"},
				new string[]{"UserBusinessUnitID","User_BusinessUnit.UserID","User_BusinessUnit.BusinessUnitID"},new System.Data.SqlDbType[]{System.Data.SqlDbType.BigInt,
				System.Data.SqlDbType.BigInt,System.Data.SqlDbType.BigInt},
				objFindEntityData);
			try
			{
				string sqlQuery = _SqlSelect+whereClause;
				objDataSet = SqlHelper.ExecuteDataset(sqlQuery);
				
			}
			catch(Exception exception)
			{
				throw exception;
			}
			// Mapping runs only after the query succeeds, since a failed query rethrows before
			// reaching this line.
			UserBusinessUnitEntity objUserEntity= (UserBusinessUnitEntity)EntityDataMapping(objDataSet);
			return objUserEntity;
		}
		
		public override IEntity CreateEmptyEntity()
		{
			return new UserBusinessUnitEntity();
		}
		
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			UserBusinessUnitEntity objUserBusinessUnitEntity = ((UserBusinessUnitEntity)objEntity);
			ArrayList createdEntityIDs = new ArrayList();
			try
			{
				foreach (Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitDataSet.User_BusinessUnitRow objRow in objUserBusinessUnitEntity.User_BusinessUnit)
				{
					// Each row is inserted by its own command, and the helper's result for that
					// row is collected in row order.
					createdEntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objRow, _SqlUpdate),_SqlInsert));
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
			// The WHERE keyword is used here because the delete statement carries no condition of
			// its own.
			string sqlCommand = _SqlDelete+DataAccessUtility.GenerateWhereClause("UserBusinessUnitID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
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
			UserBusinessUnitEntity userBusinessUnitEntity = ((UserBusinessUnitEntity)objEntity);
			try
			{
				// Each row sends one update that rewrites the business unit and user of the link
				// whose UserBusinessUnitID matches the row's link ID.
				foreach (Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitDataSet.User_BusinessUnitRow objRow in userBusinessUnitEntity.User_BusinessUnit)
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
