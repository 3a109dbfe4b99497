/*
 * Maps rows of the IncidentCategory table to IncidentCategoryEntity datasets and back. Reads
 * append a where clause from DataAccessUtility to the SELECT text, run it through
 * SqlHelper.ExecuteDataset, and EntityDataMapping copies each result row into the entity's
 * IncidentCategory table. Writes walk every row of the entity's first table. GetParameters binds
 * each row's first three columns by position, and the insert or update runs once per row. Delete
 * sends one DELETE whose where clause is built from the given IDs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class IncidentCategoryDataAccess:IEntityManagerImplementation
	{
		#region "Intialization of sqlcommands"
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentCategory(IncidentCategoryName, Active) VALUES(@IncidentCategoryName, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// EntityDataMapping reads result columns by position, so it depends on this column order
		/// (ID, name, active).
		/// </summary>
		private const string _SqlSelect	= "SELECT IncidentCategoryID, IncidentCategoryName, Active FROM IncidentCategory";
		private const string _SqlUpdate	= "UPDATE IncidentCategory SET IncidentCategoryName=@IncidentCategoryName, Active=@Active WHERE IncidentCategoryID=@IncidentCategoryID;";
		/// <summary>
		/// This text has no WHERE; DeleteEntity always appends a generated one.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM IncidentCategory";
		#endregion

		#region "Intialization of parameters"
		private const string _parameterIncidentCategoryID = "@IncidentCategoryID";
		private const string _parameterIncidentCategoryName = "@IncidentCategoryName";
		private const string _parameterActive = "@Active";
		#endregion

        /// <summary>
        /// Only the first table of the dataset is read. An empty result gives an entity with no
        /// rows, the same as CreateEmptyEntity.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            IncidentCategoryEntity objIncidentCategoryEntity = new IncidentCategoryEntity();
            try
            {
                // Select() with no filter returns every row of the table.
                DataRow[] dataRow = objDataSet.Tables[0].Select();
                foreach(DataRow objDataRow in dataRow)
                {
                    objIncidentCategoryEntity.IncidentCategory.AddIncidentCategoryRow(Convert.ToInt64(objDataRow[0]), objDataRow[1].ToString(), Convert.ToBoolean(objDataRow[2]));
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return objIncidentCategoryEntity;	
        }
        #region "Get parameter array"

		/// <summary>
		/// To get the sqlparameter array 
		/// </summary>
		/// <param name="objDataRow"></param>
		/// <param name="sqlCommand"></param>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			// The parameter array is looked up in SqlHelperParameterCache by command text. On a
			// miss a new three-element array is built.
			SqlParameter[] arParams = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(arParams == null)
				{
					arParams = new SqlParameter[]{new SqlParameter(_parameterIncidentCategoryID, SqlDbType.BigInt), 
													 new SqlParameter(_parameterIncidentCategoryName, SqlDbType.NVarChar, 200), 
													 new SqlParameter(_parameterActive, SqlDbType.Bit)};
					// The new array is stored under the update text whatever sqlCommand was, so
					// later lookups with the update text return this array.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, arParams);
				}

					// Binding is positional: column 0 goes to ID, column 1 to name and column 2 to
					// active. The entity table must keep that order, and a cached array gets fresh
					// values on every call.
					arParams[0].Value = objDataRow[0];
					arParams[1].Value = objDataRow[1];
					arParams[2].Value = objDataRow[2];
			}
			catch(Exception e)
			{
				throw e;
			}
			return arParams;
		}
		#endregion
        #region "CRUD operations"

        /// <summary>
		/// To find an Entity
		/// </summary>
		/// <param name="entityIDs"></param>
		/// <returns>IEntity</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list skips the database entirely.
				if(entityIDs.Count > 0)
				{
					string sqlCommand = _SqlSelect + DataAccessUtility.GenerateWhereClause("IncidentCategoryID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		///To find an Entity with custom criteria
		/// </summary>
		/// <param name="objFindEntityData"></param>
		/// <returns>IEntity</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// These arrays are parallel: the name and SQL type at the same index describe one
			// column for the where-clause generator.
			System.String[] arColumnNames	= new System.String[]{"IncidentCategoryID", "IncidentCategoryName", "Active"};
			System.Data.SqlDbType[] arType	= new System.Data.SqlDbType[]{System.Data.SqlDbType.BigInt, SqlDbType.NVarChar,SqlDbType.Bit};
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, arColumnNames, arType, objFindEntityData);
			try
			{
				string sqlCommand = _SqlSelect + whereClause;
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
				return EntityDataMapping(objDataSet);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// To create an empty entity
		/// </summary>
		/// <returns>IEntity</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new IncidentCategoryEntity();
		}

		/// <summary>
		/// To create an Entity
		/// </summary>
		/// <param name="objEntity"></param>
		/// <returns>ArrayList</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// The cast throws InvalidCastException if objEntity is not an IncidentCategoryEntity.
			IncidentCategoryEntity objIncidentCategoryEntity = (IncidentCategoryEntity)objEntity;
			DataRow[] dataRow = objIncidentCategoryEntity.Tables[0].Select();
			ArrayList arEntityID  = new ArrayList();
			try
			{
				foreach(DataRow objDataRow in dataRow)
				{
					// Each row is inserted by its own command. Results are added in row order, so
					// entry i of the returned list belongs to row i.
					arEntityID.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert));
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return arEntityID;
		}

		/// <summary>
		/// To delete an Entity
		/// </summary>
		/// <param name="entityIDs"></param>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// There is no empty-list check here; the IDs go straight to the where-clause
			// generator, outside the try.
			string sqlCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("IncidentCategoryID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// To update an Entity
		/// </summary>
		/// <param name="objEntity"></param>
		public override void UpdateEntity(IEntity objEntity)
		{
			IncidentCategoryEntity objIncidentCategoryEntity = (IncidentCategoryEntity)objEntity;
			DataRow[] dataRow = objIncidentCategoryEntity.Tables[0].Select();
			try
			{
				foreach(DataRow objDataRow in dataRow)
				{
					// Each row is updated separately, and its column 0 value selects the target
					// record through @IncidentCategoryID.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow, _SqlUpdate));
				}
			}
			catch(Exception e)
			{
				throw e;
			}	
		}

		#endregion

		/// <summary>
		/// To convert finentity data to a sql query.
		/// </summary>
		/// <param name="entityIDs"></param>
		/// <returns>string</returns>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				// Builds the same query text that FindEntity(ArrayList) runs, without executing
				// it.
				return _SqlSelect + DataAccessUtility.GenerateWhereClause("IncidentCategoryID", enumWhereClauseConnectionKeyword.WHERE, entityIDs); ;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		
    }
}
