/*
 * Loads and saves role permissions on items, carrying the data in a PermissionEntity dataset.
 * Reads join Item to Permission and join Permission a second time as the parent, matched on the
 * item's parent item and the same role. Each result row therefore carries the item's Allow flags,
 * the role's Permission flags and the id of the parent item's permission for that role.
 * EntityDataMapping copies these thirteen columns into the entity by position. GetParameters reads
 * the ids and the four permission flags back from the same positions for insert and update.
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
    public class PermissionDataAccess : IEntityManagerImplementation
	{
		#region Variable declarations
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Permission(RoleID, ItemID, PermissionCreate, PermissionRead, PermissionUpdate, PermissionDelete) VALUES(@RoleID, @ItemID, @PermissionCreate, @PermissionRead, @PermissionUpdate, @PermissionDelete); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		
		/// <summary>
		/// The second Permission reference, aliased ParentPermission, is matched on
		/// Item.ParentItemID and the same RoleID. Because it is an outer join, it yields NULL when
		/// the item has no parent or the role has no permission on it. Column positions 0 to 12
		/// here are the indexes used by EntityDataMapping and GetParameters.
		/// </summary>
		private const string _SqlSelect = "SELECT Permission.PermissionID, Permission.RoleID, Item.ItemID, Item.ItemName, Item.AllowCreate, Item.AllowRead, Item.AllowUpdate, Item.AllowDelete, Permission.PermissionCreate, Permission.PermissionRead, Permission.PermissionUpdate, Permission.PermissionDelete, ParentPermission.PermissionID AS ParentPermissionID FROM Item INNER JOIN Permission ON Item.ItemID = Permission.ItemID LEFT OUTER JOIN Permission ParentPermission ON Item.ParentItemID = ParentPermission.ItemID AND Permission.RoleID = ParentPermission.RoleID";

		/// <summary>
		/// Rewrites every column except the key, so the values sent must be complete and not just
		/// the changed flags.
		/// </summary>
		private const string _SqlUpdate = "UPDATE Permission SET RoleID=@RoleID, ItemID=@ItemID, PermissionCreate=@PermissionCreate, PermissionRead=@PermissionRead, PermissionUpdate=@PermissionUpdate, PermissionDelete=@PermissionDelete WHERE PermissionID=@PermissionID;";
		
		private const string _SqlDelete = "DELETE FROM Permission";
		
		// parameters used in update method
		private const string _parameterPermissionID = "@PermissionID";
		private const string _parameterRoleID = "@RoleID";
		private const string _parameterItemID = "@ItemID";
		private const string _parameterPermissionCreate = "@PermissionCreate";
		private const string _parameterPermissionRead = "@PermissionRead";
		private const string _parameterPermissionUpdate = "@PermissionUpdate";
		private const string _parameterPermissionDelete = "@PermissionDelete";
		#endregion

		#region DataMapping
		/// <summary>
		/// Creates dataset (PermissionEntity) from DataRow
		/// </summary>
		/// <param name="objDataSet">The dataset which is to be type-casted to PermissionEntity</param>
		/// <returns>PermissionEntity</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			PermissionEntity permEnt = new PermissionEntity();
			try
			{
				DataRow[] dataEnt = objDataSet.Tables[0].Select();
				// Reassigned on every row, so one row's parent id never carries into the next.
				long parentPermission = 0;
				foreach (DataRow drPermTemp in dataEnt)
				{        
					// Column 12 is NULL whenever the outer join found no parent permission, and
					// that case is stored in the entity as 0.
					if (Convert.IsDBNull(drPermTemp[12]))
					{
						parentPermission = 0;
					}
					else
					{
						parentPermission = Convert.ToInt64(drPermTemp[12]);
					}

					// Columns 0 to 2 become Int64 ids, column 3 the item name and columns 4 to 11
					// booleans. A NULL in any of columns 4 to 11 makes Convert.ToBoolean throw
					// InvalidCastException, which is rethrown.
					permEnt.AddPermissionRow(Convert.ToInt64(drPermTemp[0]), Convert.ToInt64(drPermTemp[1]), Convert.ToInt64(drPermTemp[2]), Convert.ToString(drPermTemp[3]), Convert.ToBoolean(drPermTemp[4]), Convert.ToBoolean(drPermTemp[5]), Convert.ToBoolean(drPermTemp[6]), Convert.ToBoolean(drPermTemp[7]), Convert.ToBoolean(drPermTemp[8]), Convert.ToBoolean(drPermTemp[9]), Convert.ToBoolean(drPermTemp[10]), Convert.ToBoolean(drPermTemp[11]), parentPermission);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return permEnt;
		}
		/// <summary>
		/// Creates the parameters for update method
		/// </summary>
		/// <param name="objDataRow">dataRow from which the parameter values are to be taken</param>
		/// <param name="sqlCommand"> command at which parameter is associated</param>
		/// <returns>SqlParameters[]</returns>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			SqlParameter[] objSqlParams = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
	
			try
			{
				if(objSqlParams == null)
				{
					// Ids are BigInt and the four flags are Bit, in the same order the value
					// assignments below fill them.
					objSqlParams = new SqlParameter[] { new SqlParameter(_parameterPermissionID,SqlDbType.BigInt),
						new SqlParameter(_parameterRoleID,SqlDbType.BigInt), 
						new SqlParameter(_parameterItemID,SqlDbType.BigInt),
						new SqlParameter(_parameterPermissionCreate,SqlDbType.Bit),
						new SqlParameter(_parameterPermissionRead,SqlDbType.Bit),
						new SqlParameter(_parameterPermissionUpdate,SqlDbType.Bit),
						new SqlParameter(_parameterPermissionDelete,SqlDbType.Bit)};


					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objSqlParams);
				}

				// Entity columns 3 to 7, the item name and the item's Allow flags, are skipped
				// because they belong to the Item table. Columns 8 to 11 are the role's own flags.
				// For example, a true PermissionRead in column 9 sets parameter 4,
				// @PermissionRead.
				objSqlParams[0].Value = objDataRow[0];
				objSqlParams[1].Value = objDataRow[1];
				objSqlParams[2].Value = objDataRow[2];
				objSqlParams[3].Value = objDataRow[8];
				objSqlParams[4].Value = objDataRow[9];
				objSqlParams[5].Value = objDataRow[10];
				objSqlParams[6].Value = objDataRow[11];					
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
				// An empty ID list skips the database and returns an empty PermissionEntity.
				if(entityIDs.Count!=0)
				{
					// The id column is qualified because both Permission and its ParentPermission
					// alias return a PermissionID, which SQL Server would reject as ambiguous.
					DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect+DataAccessUtility.GenerateWhereClause("Permission.PermissionID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));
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
			// The first array holds the names the search data uses, the second the qualified
			// columns they map to and the third their SQL types; all three are parallel. ItemID
			// and PermissionID exist in more than one joined table, so the qualified form is
			// needed in the SQL.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
				new string[] {"PermissionID", "RoleID", "ItemID", "ItemName", "AllowCreate", "AllowRead", "AllowUpdate", "AllowDelete", "PermissionCreate", "PermissionRead", "PermissionUpdate", "PermissionDelete"}, 
				new string[] {"Permission.PermissionID", "Permission.RoleID", "Item.ItemID", "Item.ItemName", "Item.AllowCreate", "Item.AllowRead", "Item.AllowUpdate", "Item.AllowDelete", "Permission.PermissionCreate", "Permission.PermissionRead", "Permission.PermissionUpdate", "Permission.PermissionDelete"}, 
				new SqlDbType[] { SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit, SqlDbType.Bit },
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
			return new PermissionEntity();
		}

		/// <summary>
		/// Create Entity
		/// </summary>
		/// <param name="objEntity">IEntity</param>
		/// <returns>the id of created entity</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// Select with no filter returns every current row, and each one becomes its own
			// insert.
			DataRow[] drAllEntities = ((PermissionEntity)objEntity).Tables[0].Select();
			ArrayList arlCreated = new ArrayList();

			try
			{
				foreach (DataRow drPermTemp in drAllEntities)
				{
					// The result list gets one entry per row, in the order the rows were read.
					arlCreated.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(drPermTemp ,_SqlInsert), _SqlInsert));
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
			// The column is left unqualified here, which works because the DELETE names only the
			// Permission table.
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("PermissionID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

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
			DataRow[] drPermEntities = ((PermissionEntity)objEntity).Tables[0].Select();

			try
			{
				foreach (DataRow drPermTemp in drPermEntities)
				{
					// Each row is sent as its own UPDATE keyed on PermissionID. The item columns
					// in the row are not written.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, 
											GetParameters(drPermTemp, _SqlUpdate));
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
