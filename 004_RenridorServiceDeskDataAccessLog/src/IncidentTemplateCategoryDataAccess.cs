/*
 * Reads and writes IncidentTemplateCategory rows, which link to a parent through ParentCategoryID.
 * Finds add a generated AND filter to a SELECT of active rows and map the result into an
 * IncidentTemplateCategoryEntity, turning a null parent into 0. Inserts and updates walk the
 * caller's entity row by row, with GetParameters filling ID, name and parent parameters from each
 * row. Delete clears the Active flag on the listed categories.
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
	public class IncidentTemplateCategoryDataAccess:IEntityManagerImplementation  
	{
		#region Const Variables
			/// <summary>
			/// Sets name and parent only, so the ID parameter is filled but not referenced by this
			/// statement.
			/// </summary>
			private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentTemplateCategory(IncidentTemplateCategoryName, ParentCategoryID) VALUES(@IncidentTemplateCategoryName, @ParentCategoryID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
			/// <summary>
			/// Only the row's own Active flag is tested, so a child whose parent was soft-deleted
			/// still comes back carrying that parent's ID.
			/// </summary>
			private const string _SqlSelect = "SELECT IncidentTemplateCategory.IncidentTemplateCategoryID, IncidentTemplateCategory.IncidentTemplateCategoryName, IncidentTemplateCategory.ParentCategoryID FROM IncidentTemplateCategory WHERE IncidentTemplateCategory.Active=1";
			private const string _SqlUpdate = "UPDATE IncidentTemplateCategory SET IncidentTemplateCategoryName=@IncidentTemplateCategoryName, ParentCategoryID=@ParentCategoryID WHERE IncidentTemplateCategoryID=@IncidentTemplateCategoryID";
			private const string _SqlDelete = "UPDATE IncidentTemplateCategory SET Active=0 WHERE Active=1";
			private const string _parameterCategoryID = "@IncidentTemplateCategoryID";
			private const string _parameterCategoryName = "@IncidentTemplateCategoryName";
			private const string _parameterParentCategoryID = "@ParentCategoryID";
		#endregion

		#region Private Members
		/// <summary>
		/// Copies the ID, name and parent of each active result row into a new entity. An empty
		/// result gives an empty entity, and a conversion failure is rethrown.
		/// </summary>
		private IEntity  EntityDataMapping(DataSet objDataSet)
		{
            IncidentTemplateCategoryEntity childobjIncidentTemplateCategoryEntity = new IncidentTemplateCategoryEntity();
			try
			{
				DataRow[] objDataRowCollection = objDataSet.Tables[0].Select(); //get all row from the table 
				long ParentCatId = 0;
				foreach(DataRow objDataRow in objDataRowCollection) //generate entity from the rows from the table 
				{
					// A null parent in the database is stored as 0 in the entity. For example,
					// rows (5, "Hardware", null) and (7, "Printers", 5) get parents 0 and 5.
					if (objDataRow[2].GetType() != Type.GetType("System.DBNull")) 
						ParentCatId = Convert.ToInt64(objDataRow[2]); 
					else
						ParentCatId = 0;

                    // Convert.ToString turns a DBNull name into an empty string instead of
                    // throwing.
                    childobjIncidentTemplateCategoryEntity.IncidentTemplateCategory.AddIncidentTemplateCategoryRow(Convert.ToInt64(objDataRow[0]), Convert.ToString(objDataRow[1]), ParentCatId); 
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
            return childobjIncidentTemplateCategoryEntity;
		}

		/// <summary>
		/// Puts row columns 0, 1 and 2 into the category ID, name (NVarChar 100) and parent
		/// parameters. When the lookup for sqlCommand finds nothing, the new array is cached under
		/// the update text.
		/// </summary>
		private static SqlParameter[] GetParameters(DataRow objDataRow,string sqlCommand)
		{
			//if parameters exist in the cache return them,otherwise intialize parameters and save them in the cache
			SqlParameter[] storedParameters=SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(storedParameters==null)
				{
					SqlParameter[] arrayOfCashedParameters ={new SqlParameter(_parameterCategoryID,SqlDbType.BigInt),
															   new SqlParameter(_parameterCategoryName,SqlDbType.NVarChar,100), 
															   new SqlParameter(_parameterParentCategoryID,SqlDbType.BigInt)};
					storedParameters=arrayOfCashedParameters;
					SqlHelperParameterCache.CacheParameters(_SqlUpdate,storedParameters);
				}
				storedParameters[0].Value=objDataRow[0];
				storedParameters[1].Value=objDataRow[1];
				// The parent is sent as it stands in the row, so a 0 produced from a null parent
				// is written back as 0.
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
					string strSql=_SqlSelect+ DataAccessUtility.GenerateWhereClause("IncidentTemplateCategoryID",enumWhereClauseConnectionKeyword.AND,entityIDs);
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
		/// Filters on ID, name and parent with AND. Column names and SqlDbTypes are paired by
		/// position.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new String[] {"IncidentTemplateCategoryID","IncidentTemplateCategoryName","ParentCategoryID"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar,SqlDbType.BigInt}, 
				objFindEntityData);
				
			try
			{
				string strSqlCommand = _SqlSelect+strWhereClause;
				DataSet objDataSet=SqlHelper.ExecuteDataset(strSqlCommand);
				// The cast checks that the mapped result is an IncidentTemplateCategoryEntity
				// before it is returned as IEntity.
				return (IncidentTemplateCategoryEntity)EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
            return new IncidentTemplateCategoryEntity();
		}

		/// <summary>
		/// Inserts each current row and returns the values produced per row, in row order. A
		/// failure is rethrown after earlier rows have already been sent.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
            DataRow[] objDataRows = ((IncidentTemplateCategoryEntity)objEntity).Tables[0].Select(); //get all rows in the table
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
			// Adds the ID filter with AND to the soft-delete UPDATE.
			string sqlCommand=_SqlDelete +DataAccessUtility.GenerateWhereClause("IncidentTemplateCategoryID",enumWhereClauseConnectionKeyword.AND,entityIDs);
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
		/// Updates name and parent of each row, matched on column 0. Active is left unchanged.
		/// </summary>
		public override void  UpdateEntity(IEntity objEntity)
		{
            DataRow[] objDataRows = ((IncidentTemplateCategoryEntity)objEntity).Tables[0].Select(); //get all rows in the table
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

		#endregion
		#endregion
	}
}
