using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class UserLoginLogDataAccess : IEntityManagerImplementation
	{
		/// <summary>
		/// Only UserID is inserted. LoginDate is not supplied by this statement.
		/// </summary>
		private const string _SqlInsert = "Declare @ID bigint; " +
			"Declare @ERR int; " +
			"INSERT INTO UserLoginLog(UserID) VALUES(@UserID); " +
			"SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// Joining through User_Group returns one row per group membership. A user in two groups
		/// gives two rows with the same UserLoginLogID, and a user in no group gives none.
		/// </summary>
		private const string _SqlSelect = "SELECT UserLoginLog.UserLoginLogID, Users.UserID, "
			+ "Users.UserName, Users.FirstName, Users.LastName, Groups.GroupID, Groups.GroupName, UserLoginLog.LoginDate "
			+ "FROM UserLoginLog INNER JOIN Users ON "
			+ "UserLoginLog.UserID = Users.UserID INNER JOIN User_Group ON "
			+ "User_Group.UserID = Users.UserID INNER JOIN "
			+ "Groups ON User_Group.GroupID = Groups.GroupID";
		
		private const string _parameterUserID = "@UserID";
		
		#region  EntityDataMapping_____________________________
		/// <summary>
		/// Reads columns by name, so the select's column order may change but the names must stay.
		/// A NULL name becomes an empty string, while a NULL LoginDate or id throws
		/// InvalidCastException.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{
			UserLoginLogEntity userLoginLogEntity = new UserLoginLogEntity();

			try 
			{
				DataRow[] selectedRows;
				selectedRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in selectedRows)
				{
					userLoginLogEntity.AddUserLoginLogRow(Convert.ToInt64(objDataRow["UserLoginLogID"]),
						Convert.ToInt64(objDataRow["UserID"]), 
						Convert.ToString(objDataRow["UserName"]),
						Convert.ToString(objDataRow["FirstName"]),
						Convert.ToString(objDataRow["LastName"]),
						Convert.ToInt64(objDataRow["GroupID"]),
						Convert.ToString(objDataRow["GroupName"]),
						Convert.ToDateTime(objDataRow["LoginDate"]));
				}
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return userLoginLogEntity;
		}
		#endregion ______________________________________________
		
		#region  GetParameters
		private static SqlParameter[] GetParameters(UserLoginLogDataSet.UserLoginLogRow userLoginLogRow, string sqlCommand) 
		{
			SqlParameter[] parms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try 
			{
				if(parms == null) 
				{
					parms = new SqlParameter[] 
					{   
						new SqlParameter(_parameterUserID, SqlDbType.BigInt)
					};
					SqlHelperParameterCache.CacheParameters(sqlCommand, parms);
				}
				parms[0].Value = userLoginLogRow.UserID;
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return parms;
		}
		#endregion _____________________________________________________
		

		/// <summary>
		/// Find method that will return an entity containing all of the entities that match the IDs given in the injected ArrayList. The IDs given should be in a one-dimensional ArrayList.
		/// </summary>
		#region FindEntity (ArrayList)
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try 
			{
				string sqlQuery = _SqlSelect + 
					DataAccessUtility.GenerateWhereClause("UserLoginLogID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlQuery);
				return EntityDataMapping(objDataSet);
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		#endregion
		
		/// <summary>
		/// Find method that will return an entity containing the entities found based on the criteria given in the injected FindEntityData.
		///</summary>
		#region FindEntity (FindEntityData)
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// UserID is prefixed with Users and GroupID with Groups because UserLoginLog and
			// User_Group in the join also have these columns. The three arrays must stay matched
			// by position.
			string sqlWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"UserLoginLogID", "UserID", "UserName", "FirstName",
							 "LastName", "GroupID", "GroupName", "LoginDate"},
				new string[] {"UserLoginLog.UserLoginLogID", "Users.UserID", 
							 "Users.UserName", "Users.FirstName",
							 "Users.LastName", "Groups.GroupID", "Groups.GroupName", "UserLoginLog.LoginDate"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.VarChar, SqlDbType.VarChar,
									SqlDbType.VarChar, SqlDbType.BigInt, SqlDbType.VarChar, SqlDbType.DateTime},
				objFindEntityData);

			try 
			{
				string sqlQuery = _SqlSelect + sqlWhereClause;

				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlQuery);

				return  EntityDataMapping(objDataSet);

			}
			catch(Exception ex) 
			{
				throw ex;
			}

		}
		#endregion
		
		/// <summary>
		/// CreateEmptyEntity:  Method that will return an empty entity as according to the entity type of the data access class. 
		/// </summary>
		#region CreateEmptyEntity
		public override IEntity CreateEmptyEntity() 
		{
			UserLoginLogEntity userLoginLogEntity = new UserLoginLogEntity();
			return userLoginLogEntity;
		}
		#endregion
		
		/// <summary>
		/// CreateEntity:  Method that will insert a row of informations for each row of the injected entity. An ArrayList, containing the Identity values, is returned.
		/// </summary>
		#region CreateEntity
		public override ArrayList CreateEntity(IEntity objEntity) 
		{
			UserLoginLogEntity userLoginLogEntity = (UserLoginLogEntity) objEntity;
			ArrayList InsertId = new ArrayList();
			try
			{
				// Enumerating the typed table visits every row whatever its RowState. Each
				// inserted row adds one entry to the returned list, in order.
				foreach(UserLoginLogDataSet.UserLoginLogRow objDataRow in userLoginLogEntity.UserLoginLog)
				{
					InsertId.Add
						(DataAccessUtility.ExecuteSqlCommandOnEntity
						(GetParameters(objDataRow, _SqlInsert), 
						_SqlInsert));
				}
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return InsertId;
		}
		#endregion
		
	}
}
