/*
 * Reads and writes KnowledgeBaseItemType rows in SQL Server for the entity manager layer. Every
 * read starts from a SELECT that already filters on Active=1. A WHERE fragment built by
 * DataAccessUtility is appended to it, and the result table is mapped by column position into a
 * KnowledgeBaseItemTypeEntity. Inserts and updates go through the entity's first table row by row:
 * GetParameters builds a parameter array for each row and one command runs per row. Deletion is
 * soft, setting Active to 0 instead of removing rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class KnowledgeBaseItemTypeDataAccess : Renridor.ServiceDesk.DataAccessLogic.IEntityManagerImplementation
	{
		private const string _SqlInsert = "Declare @ID bigint; " +
										  "Declare @ERR int; " +
										  "INSERT INTO KnowledgeBaseItemType(KnowledgeBaseItemTypeName) VALUES(@KnowledgeBaseItemTypeName); " +
										  "SELECT @ID=@@IDENTITY;" +
										  "SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Ends in a space and already holds a WHERE condition, so every fragment appended to it
		/// must be joined with AND.
		/// </summary>
		private const string _SqlSelect = "SELECT KnowledgeBaseItemTypeID, KnowledgeBaseItemTypeName, Active FROM KnowledgeBaseItemType WHERE Active=1 ";
		private const string _SqlUpdate = "UPDATE KnowledgeBaseItemType SET KnowledgeBaseItemTypeName=@KnowledgeBaseItemTypeName WHERE KnowledgeBaseItemTypeID=@KnowledgeBaseItemTypeID;";
		/// <summary>
		/// Soft delete limited to rows that are still active; callers append the ID filter with
		/// AND.
		/// </summary>
		private const string _SqlDelete = "UPDATE KnowledgeBaseItemType SET Active=0 WHERE Active=1";
		
		//Parameters for the SQL Statements.
		private const string _parameterKnowledgeBaseItemTypeID = "@KnowledgeBaseItemTypeID";
		private const string _parameterKnowledgeBaseItemTypeName = "@KnowledgeBaseItemTypeName";
		

		/// <summary>
		/// Maps objDataSet To the Generic IEntity
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			KnowledgeBaseItemTypeEntity objKnowledgeBaseItemTypeEntity = new KnowledgeBaseItemTypeEntity();
			
			try
			{
				//Loop through Rows and insert into the KnowledgeBaseItemTypeEntity
				DataRow[] drKnowledgeBaseItemTypeRows = objDataSet.Tables[0].Select();
				foreach(DataRow row in drKnowledgeBaseItemTypeRows)
				{
					// Columns are read by position, so they must follow the _SqlSelect order: 0 is
					// the ID (Int64), 1 the name, 2 Active (bit to Boolean). A row with ID 5, name
					// "FAQ" and Active 1 becomes (5, "FAQ", true).
					objKnowledgeBaseItemTypeEntity.KnowledgeBaseItemType.AddKnowledgeBaseItemTypeRow(Convert.ToInt64(row[0]), row[1].ToString(), Convert.ToBoolean(row[2]));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return objKnowledgeBaseItemTypeEntity;
		}

		//Generate SqlParameter Array
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			// Parameter arrays are looked up by command text; on a miss, a new two-element array
			// of ID and name is built.
			SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (parameters == null)
				{
					parameters = new SqlParameter[]{new SqlParameter(_parameterKnowledgeBaseItemTypeID, SqlDbType.BigInt),
													new SqlParameter(_parameterKnowledgeBaseItemTypeName, SqlDbType.NVarChar, 100)};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, parameters);
				}
			
				// Slots 0 and 1 of the row are taken as ID and name, matching the entity's column
				// layout. Values are set on the returned array on every call, whether it came from
				// the cache or was just built.
				parameters[0].Value = objDataRow[0];
				parameters[1].Value = objDataRow[1];

			}
			catch(Exception ex)
			{
				throw ex;
			}
			return parameters;
		}

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without querying the database.
				if (entityIDs.Count > 0)
				{
					// AND is used because _SqlSelect already ends in the Active=1 condition.
					string strSQL = _SqlSelect + DataAccessUtility.GenerateWhereClause("KnowledgeBaseItemTypeID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(strSQL);
	
					return (EntityDataMapping(objDataSet));
				}
				else
				{
					return (CreateEmptyEntity());
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// The connector passed to GenerateWhereClause is this integer cast to
			// enumWhereClauseConnectionKeyword.
			int iSearchType = 1;
			string strWhereClause, strSql;
			DataSet objDataSet;
			IEntity objKnowledgeBaseItemTypeEntity;
			// Only ID and name are searchable; each column name pairs with the SqlDbType at the
			// same index in the next array.
			string[] strColumns = new string[]{"KnowledgeBaseItemTypeID", "KnowledgeBaseItemTypeName"};
            SqlDbType[] sqlDbType = new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar};

			// Built outside the try block, so exceptions from where-clause generation propagate
			// directly from here.
			strWhereClause = DataAccessUtility.GenerateWhereClause((enumWhereClauseConnectionKeyword) iSearchType, strColumns, sqlDbType, objFindEntityData);

			try
			{
				strSql = _SqlSelect + strWhereClause;

				objDataSet = SqlHelper.ExecuteDataset(strSql);
				objKnowledgeBaseItemTypeEntity = (IEntity) EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return objKnowledgeBaseItemTypeEntity;
		}

		public override IEntity CreateEmptyEntity()
		{
			return  (new KnowledgeBaseItemTypeEntity());
		}

		public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
		{
			// The cast throws InvalidCastException if another entity type is passed in.
			KnowledgeBaseItemTypeEntity objKnowledgeBaseItemTypeEntity = (KnowledgeBaseItemTypeEntity) objEntity;
			DataRow[] objDataRows = objKnowledgeBaseItemTypeEntity.Tables[0].Select();

			ArrayList objArrayList = new ArrayList();
			try
			{
				foreach(DataRow objDataRow in objDataRows)
				{
					// One insert runs per row. The list collects each call's result in row order,
					// so entry i belongs to row i.
					objArrayList.Add((DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert)));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
	
			return (objArrayList);
		}

	
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// The delete text already has WHERE Active=1, so the ID filter joins with AND and rows
			// that are already inactive are left untouched.
			string strSQL = _SqlDelete + DataAccessUtility.GenerateWhereClause("KnowledgeBaseItemTypeID", enumWhereClauseConnectionKeyword.AND, entityIDs);

			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(strSQL);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override void UpdateEntity(IEntity objEntity)
		{
			KnowledgeBaseItemTypeEntity objKnowledgeBaseItemTypeEntity = (KnowledgeBaseItemTypeEntity) objEntity;
			DataRow[] objDataRows = objKnowledgeBaseItemTypeEntity.Tables[0].Select();

			try{
				// Each row gets its own update. An exception on one row ends the loop, and the
				// rows before it have already been sent.
				foreach(DataRow row in objDataRows)
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(row, _SqlUpdate));
			}
			catch(Exception ex){
				throw ex;
			}
		}
	}
}
