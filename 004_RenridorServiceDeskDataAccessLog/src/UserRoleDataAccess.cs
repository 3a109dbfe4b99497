/*
 * Maps user-to-role links between the User_Role table and UserRoleEntity. Reads append a generated
 * WHERE clause to _SqlSelect, run it, and copy each result row by position into the entity through
 * EntityDataMapping. Inserts and updates walk the typed User_Role rows and run one statement per
 * row. GetParameters fills the three-parameter array from each row's properties. Deletes append a
 * WHERE over UserRoleID to a DELETE that has no filter of its own.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data Access Class for the Class UserRoleDataAccess.
	/// </summary>
	public class UserRoleDataAccess : IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; " +
			"Declare @ERR int; " +
			"INSERT INTO User_Role(RoleID, UserID) VALUES(@RoleID, @UserID); " +
			"SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// Inner joins keep only links whose user and role both exist. Columns come back as
        /// UserRoleID, RoleID and UserID, which is the order EntityDataMapping reads.
        /// </summary>
        private const string _SqlSelect = "SELECT User_Role.UserRoleID, User_Role.RoleID, User_Role.UserID FROM "
            + "User_Role INNER JOIN Users ON "
            + "User_Role.UserID = Users.UserID INNER JOIN Role ON User_Role.RoleID = Role.RoleID";

		private const string _SqlUpdate = "UPDATE User_Role SET " +
			"RoleID=@RoleID, UserID=@UserID " +
			"WHERE UserRoleID=@UserRoleID;";

		/// <summary>
		/// DeleteEntity always completes this statement with a WHERE clause over the given IDs.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM User_Role ";
		
		private const string _parameterUserRoleID = "@UserRoleID";
		private const string _parameterRoleID = "@RoleID";
		private const string _parameterUserID = "@UserID";
		
		#region  EntityDataMapping_____________________________
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{
			UserRoleEntity userRoleEntity = new UserRoleEntity();

			try 
			{
				DataRow[] selectedRows;
				selectedRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in selectedRows)
				{
					// Positions 0, 1 and 2 hold UserRoleID, RoleID and UserID, and each is
					// converted to Int64.
					userRoleEntity.User_Role.AddUser_RoleRow(Convert.ToInt64(objDataRow[0]), Convert.ToInt64(objDataRow[1]), Convert.ToInt64(objDataRow[2]));
				}
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return userRoleEntity;
		}
		#endregion ______________________________________________
		#region  GetParameters_________________________________
		private static SqlParameter[] GetParameters(UserRoleDataSet.User_RoleRow userRoleRow, string sqlCommand) 
		{
			SqlParameter[] parms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try 
			{
				if(parms == null) 
				{
					parms = new SqlParameter[] 
					{   
						new SqlParameter(_parameterUserRoleID, SqlDbType.BigInt),
						new SqlParameter(_parameterRoleID, SqlDbType.BigInt),
						new SqlParameter(_parameterUserID, SqlDbType.BigInt)
					};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, parms);
				}
                // Values come from the typed row's properties rather than column positions. They
                // go into the fixed order UserRoleID, RoleID, UserID set when the array was built.
                parms[0].Value = userRoleRow.UserRoleID;
                parms[1].Value = userRoleRow.RoleID;
                parms[2].Value = userRoleRow.UserID;
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return parms;
		}
		#endregion _____________________________________________________
		#region FindEntity (ArrayList)
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try 
			{
				// With no IDs, an empty entity is returned and no query runs.
				if (entityIDs.Count > 0)
				{
					string sqlQuery = _SqlSelect + 
						DataAccessUtility.GenerateWhereClause("UserRoleID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(sqlQuery);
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
		#endregion
		#region FindEntity (FindEntityData)

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			DataSet objDataSet = new DataSet();
			// The three arrays are parallel. For example, the search field UserID maps to the
			// column User_Role.UserID with type BigInt. UserID and RoleID are qualified because
			// Users and Role have the same names in the join. The order here need not follow the
			// SELECT columns; it only has to match across the three arrays.
			string sqlWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"UserRoleID", "UserID", "RoleID"},
				new string[] {"UserRoleID", "User_Role.UserID", "User_Role.RoleID"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.BigInt},
				objFindEntityData);
			try 
			{
				string sqlQuery = _SqlSelect + sqlWhereClause;
				objDataSet = SqlHelper.ExecuteDataset(sqlQuery);

			}
			catch(Exception ex) 
			{
				throw ex;
			}
			UserRoleEntity userRoleEntity = (UserRoleEntity)EntityDataMapping(objDataSet);
			return userRoleEntity;	
		}
		#endregion

		#region CreateEmptyEntity
		public override IEntity CreateEmptyEntity() 
		{
			UserRoleEntity userRoleEntity = new UserRoleEntity();
			return userRoleEntity;
		}
		#endregion
		#region CreateEntity
		public override ArrayList CreateEntity(IEntity objEntity) 
		{
			UserRoleEntity userRoleEntity = (UserRoleEntity) objEntity;
			ArrayList InsertId = new ArrayList();
			try
			{
				// Each typed User_Role row becomes one insert, and the results are collected in
				// row order.
				foreach(UserRoleDataSet.User_RoleRow objDataRow in userRoleEntity.User_Role)
				{
					InsertId.Add
						(DataAccessUtility.ExecuteSqlCommandOnEntity
						(GetParameters(objDataRow, _SqlUpdate), 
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
		#region DeleteEntity
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// All IDs go into one WHERE on UserRoleID, so a single statement removes every listed
			// link.
			string sqlQuery = _SqlDelete +
				DataAccessUtility.GenerateWhereClause("UserRoleID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			try 
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlQuery);
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		#endregion
		#region UpdateEntity
		public override void UpdateEntity(IEntity objEntity)
		{
			UserRoleEntity userRoleEntity = (UserRoleEntity) objEntity;
			try 
			{
				// One UPDATE runs per row, matched on that row's UserRoleID.
				foreach(UserRoleDataSet.User_RoleRow objDataRow in userRoleEntity.User_Role)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow, _SqlUpdate));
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
