/*
 * Reads and writes IncidentStatus rows, each tied to an IncidentStatusCategory. Finds run a SELECT
 * that joins each status to its category and keeps only active statuses. EntityDataMapping then
 * copies the status ID and name, along with the category ID and name, into a new
 * IncidentStatusEntity. Inserts and updates send one statement per entity row, with GetParameters
 * copying the first three row columns into three parameters. Delete sets Active to 0 on the listed
 * statuses rather than removing them.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
//implement IEntityManagerImplementation 
namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class IncidentStatusDataAccess:IEntityManagerImplementation  
	{
		#region Const Variables
			private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentStatus(IncidentStatusName, IncidentStatusCategoryID) VALUES(@IncidentStatusName, @IncidentStatusCategoryID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
			/// <summary>
			/// The INNER JOIN drops any status whose category ID matches no category row. Only
			/// IncidentStatus.Active is tested, so a status under an inactive category is still
			/// returned. Because the text ends in WHERE, added clauses start with AND.
			/// </summary>
			private const string _SqlSelect = "SELECT IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, IncidentStatusCategory.IncidentStatusCategoryID, IncidentStatusCategory.IncidentStatusCategoryName FROM IncidentStatus INNER JOIN IncidentStatusCategory ON IncidentStatus.IncidentStatusCategoryID = IncidentStatusCategory.IncidentStatusCategoryID WHERE (IncidentStatus.Active = 1)";
			private const string _SqlUpdate = "UPDATE IncidentStatus SET IncidentStatusName=@IncidentStatusName, IncidentStatusCategoryID=@IncidentStatusCategoryID WHERE IncidentStatusID=@IncidentStatusID;";
			/// <summary>
			/// Soft delete of active statuses. The ID filter is added by DeleteEntity with AND.
			/// </summary>
			private const string _SqlDelete = "UPDATE IncidentStatus SET Active=0 WHERE Active=1";
			private const string _parameterIncidentStatusID = "@IncidentStatusID";
			private const string _parameterIncidentStatusName = "@IncidentStatusName";
			private const string _parameterIncidentStatusCategoryID = "@IncidentStatusCategoryID";
		#endregion

		#region Private Members
		/// <summary>
		/// Maps each result row by position: columns 0 and 2 become the Int64 status and category
		/// IDs, and columns 1 and 3 become strings. Rows are added through the entity's own
		/// AddIncidentStatusRow. For example, a row (4, "Open", 1, "New") becomes status 4 named
		/// Open in category 1 named New.
		/// </summary>
		private IEntity  EntityDataMapping(DataSet objDataSet)
		{
			IncidentStatusEntity childobjIncidentStatusEntity = new IncidentStatusEntity();
			try
			{
				DataRow[] objDataRowCollection = objDataSet.Tables[0].Select(); //get all row from the table 
				foreach(DataRow objDataRow in objDataRowCollection) //generate entity from the rows from the table 
					childobjIncidentStatusEntity.AddIncidentStatusRow(Convert.ToInt64(objDataRow[0]),
						objDataRow[1].ToString(),Convert.ToInt64(objDataRow[2]),objDataRow[3].ToString());
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return childobjIncidentStatusEntity;
		}

		private static SqlParameter[] GetParameters(DataRow objDataRow,string sqlCommand)
		{
			//if parameters exist in the cache return them,otherwise intialize parameters and save them in the cache
			SqlParameter[] storedParameters=SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(storedParameters==null)
				{
					SqlParameter[] arrayOfCashedParameters ={new SqlParameter(_parameterIncidentStatusID,SqlDbType.BigInt),
															   new SqlParameter(_parameterIncidentStatusName,SqlDbType.NVarChar,100),
															   new SqlParameter(_parameterIncidentStatusCategoryID,SqlDbType.BigInt)};
					storedParameters=arrayOfCashedParameters;
					SqlHelperParameterCache.CacheParameters(_SqlUpdate,storedParameters);
				}
				storedParameters[0].Value=objDataRow[0];
				storedParameters[1].Value=objDataRow[1];
				storedParameters[2].Value=objDataRow[2];
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return storedParameters;
		}
		#endregion

		#region IEntityManagerImplementation
		#region Find,Create,Delete and Update from the DataBase 
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without querying.
				if(entityIDs.Count>0)
				{
					string strSql=_SqlSelect+ DataAccessUtility.GenerateWhereClause("IncidentStatusID",enumWhereClauseConnectionKeyword.AND,entityIDs);
					DataSet objDataSet=SqlHelper.ExecuteDataset(strSql);
					return EntityDataMapping(objDataSet);
				}
			
				else
					return CreateEmptyEntity();
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Builds an AND clause over status ID, status name and category ID, with names and
		/// SqlDbTypes paired by position.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new String[] {"IncidentStatusID","IncidentStatusName", "IncidentStatusCategoryID"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar,SqlDbType.BigInt}, 
				objFindEntityData);
				
			try
			{
				string strSqlCommand = _SqlSelect+strWhereClause;
				DataSet objDataSet=SqlHelper.ExecuteDataset(strSqlCommand);
				return EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new IncidentStatusEntity();
		}

		/// <summary>
		/// Inserts each current row's name and category ID, and gathers the value returned for each
		/// row in row order. A failure is rethrown after earlier rows have already been sent.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows=((IncidentStatusEntity)objEntity).Tables[0].Select(); //get all rows in the table
			ArrayList newId =new ArrayList();
			try
			{
				foreach(DataRow  objDataRow in objDataRows)
					newId.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow,_SqlInsert),_SqlInsert));
				return newId;
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		public override void  DeleteEntity(ArrayList entityIDs)
		{
			// Adds the ID filter with AND to the soft-delete UPDATE, so only listed, still-active
			// statuses change.
			string sqlCommand=_SqlDelete +DataAccessUtility.GenerateWhereClause("IncidentStatusID",enumWhereClauseConnectionKeyword.AND,entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Rewrites the name and category of each status, matched on column 0. The category name in
		/// column 3 is never written.
		/// </summary>
		public override void  UpdateEntity(IEntity objEntity)
		{
			DataRow[] objDataRows=((IncidentStatusEntity)objEntity).Tables[0].Select(); //get all rows in the table
			try
			{
				foreach(DataRow objDataRow in objDataRows)
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,GetParameters(objDataRow,_SqlUpdate)); //execute update for each row in the table
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Returns the ID-filtered SELECT text without running it and without the empty-list check
		/// FindEntity makes.
		/// </summary>
		public override string  ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				return _SqlSelect+DataAccessUtility.GenerateWhereClause("IncidentStatusID",enumWhereClauseConnectionKeyword.AND,entityIDs);
			}
			catch(Exception exception)
			{
				throw exception;
			}
		}
		#endregion
		#endregion
	}
}
