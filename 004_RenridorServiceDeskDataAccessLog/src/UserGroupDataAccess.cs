/*
 * Maps user-to-group links between the User_Group table and UserGroupEntity. Reads append a
 * generated WHERE clause to _SqlSelect, run it, and pass the result to EntityDataMapping, which
 * copies columns by position into the entity. Inserts and updates walk the entity's first table
 * and run one statement per row, with the parameters filled by GetParameters. Deletes append a
 * WHERE over UserGroupID to a DELETE that has no filter of its own.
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
	/// Data Access Class for the Class UserGroupDataAccess.
	/// </summary>
	public class UserGroupDataAccess : IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; " +
			"Declare @ERR int; " +
			"INSERT INTO User_Group(GroupID, UserID,Line) VALUES(@GroupID, @UserID, @Line); " +
			"SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// Inner joins return only links whose user and group both exist. The column order here is
        /// the order EntityDataMapping reads by index.
        /// </summary>
        private const string _SqlSelect = "SELECT User_Group.UserGroupID, "
            + "User_Group.GroupID, User_Group.UserID, User_Group.Line "
            + "FROM User_Group INNER JOIN Users ON "
            + "User_Group.UserID = Users.UserID INNER JOIN Groups ON "
            + "User_Group.GroupID = Groups.GroupID";

		private const string _SqlUpdate = "UPDATE User_Group SET " +
			"GroupID=@GroupID, UserID=@UserID, Line=@Line " +
			"WHERE UserGroupID=@UserGroupID;";

		/// <summary>
		/// DeleteEntity always appends a WHERE clause built from the IDs.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM User_Group ";
		
		private const string _parameterUserGroupID = "@UserGroupID";
		private const string _parameterUserID = "@UserID";
		private const string _parameterGroupID = "@GroupID";
		private const string _parameterLine = "@Line";
		#region  EntityDataMapping
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{
			UserGroupEntity userGroupEntity = new UserGroupEntity();

			try 
			{
				DataRow[] selectedRows;
				// Select() with no filter returns the table's current rows, so an empty result
				// gives an empty entity.
				selectedRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in selectedRows)
				{
					// Columns 0 to 3 are UserGroupID, GroupID, UserID and Line, matching
					// _SqlSelect. Line is read as Int32 and the others as Int64.
					userGroupEntity.User_Group.AddUser_GroupRow(Convert.ToInt64(objDataRow[0]), Convert.ToInt64(objDataRow[1]), Convert.ToInt64(objDataRow[2]), Convert.ToInt32(objDataRow[3]));
				}
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return userGroupEntity;
		}
		#endregion

		#region GetParameters
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand) 
		{
			SqlParameter[] parms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try 
			{
				if(parms == null) 
				{
					parms = new SqlParameter[] 
					{   
						new SqlParameter(_parameterUserGroupID, SqlDbType.BigInt),
						new SqlParameter(_parameterGroupID, SqlDbType.BigInt),
						new SqlParameter(_parameterUserID, SqlDbType.BigInt),
						new SqlParameter(_parameterLine, SqlDbType.Int)
					};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, parms);
				}
                // Values are copied by position, so each row must hold UserGroupID, GroupID,
                // UserID and Line in columns 0 to 3.
                parms[0].Value = objDataRow[0];
                parms[1].Value = objDataRow[1];
                parms[2].Value = objDataRow[2];
                parms[3].Value = objDataRow[3];
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return parms;
		}

		#endregion

		#region FindEntity (ArrayList)
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try 
			{
				// An empty ID list returns an empty entity without querying the database.
				if (entityIDs.Count > 0)
				{
					string sqlQuery = _SqlSelect + 
						DataAccessUtility.GenerateWhereClause("UserGroupID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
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
			// The three arrays are parallel. For example, index 1 maps the search field GroupID to
			// the column User_Group.GroupID with type BigInt. GroupID and UserID are qualified
			// because Groups and Users also have those columns in the join. UserGroupID and Line
			// are left unqualified.
			string sqlWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"UserGroupID", "GroupID", "UserID", "Line"},
				new string[] {"UserGroupID", "User_Group.GroupID", "User_Group.UserID", "Line"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.Int},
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
			UserGroupEntity userGroupEntity = (UserGroupEntity)EntityDataMapping(objDataSet);
			return userGroupEntity;	
		}
		#endregion

		#region CreateEmptyEntity
		public override IEntity CreateEmptyEntity() 
		{
			UserGroupEntity objUserGroupEntity = new UserGroupEntity();
			return objUserGroupEntity;
		}
		#endregion

		#region CreateEntity
		public override ArrayList CreateEntity(IEntity objEntity) 
		{
			DataRow[] selectedRows;
            // Each row is inserted on its own, and the returned list holds each insert's result in
            // row order.
            selectedRows = ((UserGroupEntity)objEntity).Tables[0].Select();
			ArrayList InsertId = new ArrayList();
			try
			{
				foreach(DataRow objDataRow in selectedRows)
				{
					InsertId.Add (DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert));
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
			// All IDs go into one WHERE on UserGroupID, so a single statement deletes every listed
			// link.
			string sqlQuery = _SqlDelete +
				DataAccessUtility.GenerateWhereClause("UserGroupID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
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
			DataRow[] selectedRows;
            // Each row is updated on its own, matched by the UserGroupID in column 0.
            selectedRows = ((UserGroupEntity)objEntity).Tables[0].Select();
			try 
			{
				foreach(DataRow objDataRow in selectedRows)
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
