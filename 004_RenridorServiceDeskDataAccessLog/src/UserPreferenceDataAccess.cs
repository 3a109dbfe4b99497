/*
 * Maps the UserPreference table to UserPreferenceEntity objects for the service desk's entity
 * manager. It reads preference rows joined with their user and preference type, and it inserts,
 * updates and deletes preference rows. Reads append a generated WHERE clause to _SqlSelect, run
 * the query through SqlHelper and copy each result row into the entity by column position in
 * EntityDataMapping. Writes walk the entity's UserPreference rows, bind each row's values into
 * SqlParameter arrays from GetParameters and pass the command to DataAccessUtility. Every catch
 * block rethrows the same exception object to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data Access Class for the Class UserPreferenceDataAccess.
	/// </summary>
	public class UserPreferenceDataAccess : IEntityManagerImplementation
	{
		/// <summary>
		/// Runs the insert and captures the new identity and the error code into local variables in
		/// the same batch; CreatedOn and UpdatedOn are not supplied by this statement.
		/// </summary>
		private const string _SqlInsert = "Declare @ID bigint; " +
			"Declare @ERR int; " +
			"INSERT INTO UserPreference " +
			"(UserID, UserPreferenceType, UserPreferenceValue) " +
			"VALUES (@UserID, @UserPreferenceType, @UserPreferenceValue) " +
			"SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// EntityDataMapping reads these columns by index 0 to 7, so any added or reordered column
		/// must be mirrored there; Name joins first and last name with one space between them.
		/// </summary>
		private const string _SqlSelect = "SELECT UserPreference.UserPreferenceID, Users.UserID, "
			+ "Users.FirstName + ' ' + Users.LastName AS Name, UserPreferenceType.UserPreferenceTypeID, "
			+ "UserPreferenceType.UserPreferenceTypeName, UserPreference.UserPreferenceValue, "
			+ "UserPreference.CreatedOn, UserPreference.UpdatedOn "
			+ "FROM UserPreferenceType INNER JOIN UserPreference ON "
			+ "UserPreferenceType.UserPreferenceTypeID = UserPreference.UserPreferenceType INNER JOIN "
			+ "Users ON UserPreference.UserID = Users.UserID";

		/// <summary>
		/// UpdatedOn comes from the database server's clock rather than from the row, and the
		/// target row is found by UserPreferenceID alone.
		/// </summary>
		private const string _SqlUpdate = "UPDATE UserPreference SET " +
			"UserID=@UserID, " +
			"UserPreferenceType=@UserPreferenceType, " +
			"UserPreferenceValue=@UserPreferenceValue, " +
			"UpdatedOn=(getdate()) " +
			"WHERE UserPreferenceID=@UserPreferenceID;";

		/// <summary>
		/// Has no WHERE clause of its own; DeleteEntity always appends one built from the ID list.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM UserPreference ";
		
		/// <summary>
		/// Shared by insert and update; the order in GetParameters (ID, user, type, value) fixes
		/// which array slot holds each value.
		/// </summary>
		private const string _parameterUserPreferenceID = "@UserPreferenceID";
		private const string _parameterUserID = "@UserID";
		private const string _parameterUserPreferenceType = "@UserPreferenceType";
		private const string _parameterUserPreferenceValue = "@UserPreferenceValue";
		
		#region  EntityDataMapping_____________________________
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{
			UserPreferenceEntity userPreferenceEntity = new UserPreferenceEntity();

			try 
			{
				DataRow[] selectedRows;
				// Select() with no filter returns every row of the first table, so an empty result
				// gives an entity with no rows.
				selectedRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in selectedRows)
				{
					// Indexes follow _SqlSelect: for example, index 2 is the joined Name and index
					// 4 is the type name.
					userPreferenceEntity.AddUserPreferenceRow(Convert.ToInt64(objDataRow[0]), 
						Convert.ToInt64(objDataRow[1]), 
						Convert.ToString(objDataRow[2]),
						Convert.ToInt64(objDataRow[3]),
						Convert.ToString(objDataRow[4]),
						Convert.ToString(objDataRow[5]),
						Convert.ToDateTime(objDataRow[6]),
						Convert.ToDateTime(objDataRow[7]));
				}
			} 
			catch(Exception ex) 
			{
				throw ex;
			}
			return userPreferenceEntity;
		}
		#endregion ______________________________________________
		#region  GetParameters_________________________________
		private static SqlParameter[] GetParameters(UserPreferenceDataSet.UserPreferenceRow userPreferenceRow, string sqlCommand) 
		{
			// Checks the parameter cache for this command text first and builds a new array only
			// on a miss.
			SqlParameter[] parms = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try 
			{
				if(parms == null) 
				{
					parms = new SqlParameter[] 
					{   
						new SqlParameter(_parameterUserPreferenceID, SqlDbType.BigInt),
						new SqlParameter(_parameterUserID, SqlDbType.BigInt),
						new SqlParameter(_parameterUserPreferenceType, SqlDbType.BigInt),
						new SqlParameter(_parameterUserPreferenceValue, SqlDbType.VarChar, 500)
					};
					// Stores the newly built array in the cache under the update command text.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, parms);
				}
				// Copies the row's ID, user ID, type ID and value into the slots in declaration
				// order.
				parms[0].Value = userPreferenceRow.UserPreferenceID;
				parms[1].Value = userPreferenceRow.UserID;
				parms[2].Value = userPreferenceRow.UserPreferenceTypeID;
				parms[3].Value = userPreferenceRow.UserPreferenceValue;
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
				// An empty ID list returns an empty entity without querying the database.
				if (entityIDs.Count > 0)
				{
					string sqlQuery = _SqlSelect + 
						DataAccessUtility.GenerateWhereClause("UserPreferenceID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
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
			// The three arrays pair each search field name with its SQL expression and type by
			// position, so they must stay the same length and order.
			string sqlWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"UserPreferenceID", "UserID", "Name",
								"UserPreferenceTypeID", "UserPreferenceName", "UserPreferenceValue",
								"CreatedOn", "UpdatedOn"},
				new string[] {"UserPreference.UserPreferenceID", "Users.UserID", "(Users.FirstName + ' ' + Users.LastName)", 
								 "UserPreferenceType.UserPreferenceTypeID", 
								 "UserPreferenceType.UserPreferenceTypeName", 
								 "UserPreference.UserPreferenceValue", "UserPreference.CreatedOn",
								 "UserPreference.UpdatedOn"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.VarChar, SqlDbType.VarChar,
								  SqlDbType.VarChar, SqlDbType.VarChar, SqlDbType.DateTime, SqlDbType.DateTime},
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
		#region CreateEmptyEntity
		public override IEntity CreateEmptyEntity() 
		{
			UserPreferenceEntity userPreferenceEntity = new UserPreferenceEntity();
			return userPreferenceEntity;
		}
		#endregion
		#region CreateEntity
		public override ArrayList CreateEntity(IEntity objEntity) 
		{
			// The cast throws InvalidCastException if the argument is any other IEntity type.
			UserPreferenceEntity userPreferenceEntity = (UserPreferenceEntity) objEntity;
			ArrayList InsertId = new ArrayList();
			try
			{
				// Each row is inserted by its own command, and results are added in row order so
				// the caller can match them back to the rows.
				foreach(UserPreferenceDataSet.UserPreferenceRow objDataRow in userPreferenceEntity.UserPreference)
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
		#region DeleteEntity
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// Turns the ID list into a WHERE clause on UserPreferenceID.
			string sqlQuery = _SqlDelete +
				DataAccessUtility.GenerateWhereClause("UserPreferenceID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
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
			UserPreferenceEntity userPreferenceEntity = (UserPreferenceEntity) objEntity;
			try 
			{
				foreach(UserPreferenceDataSet.UserPreferenceRow objDataRow in userPreferenceEntity.UserPreference)
				{
					// Each row is sent as a separate UPDATE keyed by its own UserPreferenceID.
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
