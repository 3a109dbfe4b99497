/*
 * Maps the Languages table, joined to LanguageType for the type name, to and from LanguageEntity.
 * Reads take a SELECT with no WHERE of its own, append a clause from DataAccessUtility using the
 * WHERE keyword, and copy each result row into the entity's Language table by column position.
 * Inserts and updates go through the entity's typed Language rows, filling a six-slot parameter
 * array per row via GetParameters and issuing one command per row. Deletes remove rows outright.
 * The ConvertFindEntityDataToSQLQuery overloads return SELECT text without running it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
                                    
namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class LanguageDataAccess : Renridor.ServiceDesk.DataAccessLogic.IEntityManagerImplementation
	{
		/// <summary>
		/// Inserts name, type, description, code and Active. The identity and error values are then
		/// captured into locals within the same batch.
		/// </summary>
		private const string _SqlInsert = "Declare @ID bigint; " +
			                              "Declare @ERR int; " +
										  "INSERT INTO Languages(LanguageName, LanguageTypeID, LanguageDescription, LanguageCode, Active) " +
										  "VALUES(@LanguageName, @LanguageTypeID, @LanguageDescription, @LanguageCode, @Active); " +
										  "SELECT @ID=@@IDENTITY;" +
										  "SELECT @ERR=@@ERROR;";

		/// <summary>
		/// EntityDataMapping relies on this column order: ID, name, type ID, type name,
		/// description, code, Active. There is no WHERE here, so appended clauses start with WHERE.
		/// </summary>
		private const string _SqlSelect = "SELECT Languages.LanguageID, Languages.LanguageName, LanguageType.LanguageTypeID, LanguageType.LanguageTypeName, Languages.LanguageDescription, Languages.LanguageCode, Languages.Active FROM Languages INNER JOIN LanguageType ON Languages.LanguageTypeID = LanguageType.LanguageTypeID";

		private const string _SqlUpdate = "UPDATE Languages SET LanguageName=@LanguageName, LanguageTypeID=@LanguageTypeID, LanguageDescription=@LanguageDescription, LanguageCode=@LanguageCode, Active=@Active WHERE LanguageID=@LanguageID;";

		/// <summary>
		/// Hard delete with no condition of its own; DeleteEntity appends the ID filter built from
		/// entityIDs.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM Languages";

		//Parameters for the SQL Statements.
		private const string _parameterLanguageID = "@LanguageID";
		private const string _parameterLanguageName = "@LanguageName";
		private const string _parameterLanguageTypeID = "@LanguageTypeID";
		private const string _parameterLanguageDescription = "@LanguageDescription";
		private const string _parameterLanguageCode = "@LanguageCode";
		private const string _parameterActive = "@Active";

		/// <summary>
		/// Logical column names a search can refer to, index-aligned with columnSqlDbType; for
		/// example, slot 0 LanguageID is BigInt and slot 6 Active is Bit.
		/// </summary>
		private string[] columnNames = new string[]{"LanguageID", "LanguageName", "LanguageTypeID", "LanguageTypeName", "LanguageDescription", "LanguageCode", "Active"};
		private string[] realColumnNames = new string[]{"LanguageID", "LanguageName", "Languages.LanguageTypeID", "LanguageType.LanguageTypeName", "LanguageDescription", "LanguageCode", "Active"};
		private System.Data.SqlDbType[] columnSqlDbType = new System.Data.SqlDbType[]{System.Data.SqlDbType.BigInt, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.BigInt, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.Bit};


		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			LanguageEntity objLanguageEntity = new LanguageEntity();
			
			try
			{
				//Loop through Rows and insert into the LanguageEntity.
				DataRow[] dr = objDataSet.Tables[0].Select();
				
				foreach(DataRow row in dr)
				{
					// Text columns use ToString, so a database NULL (DBNull) becomes an empty
					// string instead of failing.
					String LanguageName = row[1].ToString();
					String LanguageTypeName = row[3].ToString();
					String LanguageDescription = row[4].ToString();
					String LanguageCode = row[5].ToString();
					
					// Numeric and bit columns go through Convert, which throws on DBNull, so ID,
					// type ID and Active must be non-null for mapping to succeed.
					objLanguageEntity.Language.AddLanguageRow(Convert.ToInt64(row[0]),
															  LanguageName,
															  Convert.ToInt64(row[2]),
															  LanguageTypeName,
															  LanguageDescription,
															  LanguageCode,
															  Convert.ToBoolean(row[6]));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return objLanguageEntity;
		}

		//Generate SqlParameter Array
		private static SqlParameter[] GetParameters(LanguageDataSet.LanguageRow languageRow, string sqlCommand)
		{
			// The lookup is keyed by command text, so insert and update keep separate arrays. On a
			// miss, six parameters are built and stored under that text.
			SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (parameters == null)
				{
					// String parameters are sized at 200 for name and code and 4000 for
					// description.
					parameters = new SqlParameter[]{new SqlParameter(_parameterLanguageID, SqlDbType.BigInt),
													new SqlParameter(_parameterLanguageName, SqlDbType.NVarChar, 200),
													new SqlParameter(_parameterLanguageTypeID, SqlDbType.BigInt),
													new SqlParameter(_parameterLanguageDescription, SqlDbType.NVarChar, 4000),
													new SqlParameter(_parameterLanguageCode, SqlDbType.NVarChar, 200),
													new SqlParameter(_parameterActive, SqlDbType.Bit)};
					SqlHelperParameterCache.CacheParameters(sqlCommand, parameters);
				}
				// Slot order must match the array built above. The insert text never references
				// @LanguageID; only the update's WHERE uses it.
				parameters[0].Value = languageRow.LanguageID;
				parameters[1].Value = languageRow.LanguageName;
				parameters[2].Value = languageRow.LanguageTypeID;
				parameters[3].Value = languageRow.LanguageDescription;
				parameters[4].Value = languageRow.LanguageCode;
				parameters[5].Value = languageRow.Active;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return parameters;
		}

		//have to have a work around for Languages ID. so overiding parent one.
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without touching the database.
				if (entityIDs.Count > 0)
				{
					// The base SELECT has no WHERE, so the ID filter opens with the WHERE keyword.
					string strSQL = _SqlSelect + DataAccessUtility.GenerateWhereClause("LanguageID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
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

		//have to have a work around for Languages ID. so overiding parent one.
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// Table-qualified names, index-aligned with columnNames and columnSqlDbType, are
			// passed together to GenerateWhereClause so conditions fit the joined query.
			string[] strColumns = new string[]{"Languages.LanguageID", "Languages.LanguageName", "LanguageType.LanguageTypeID", "LanguageType.LanguageTypeName", "Languages.LanguageDescription", "Languages.LanguageCode", "Languages.Active"};
			
			string strWhereClause;
			// Built before the try block, so exceptions from clause generation propagate directly
			// from here.
			strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, strColumns, columnSqlDbType, objFindEntityData);

			try
			{
				string strSQL;
				strSQL = _SqlSelect + strWhereClause;

				DataSet objDataSet;
				objDataSet = SqlHelper.ExecuteDataset(strSQL);
				
				IEntity objLanguageEntity;
				objLanguageEntity = EntityDataMapping(objDataSet);
				
				return (objLanguageEntity);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return  (new Renridor.ServiceDesk.BusinessEntities.LanguageEntity());
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			LanguageEntity objLanguageEntity = (LanguageEntity)objEntity;
			ArrayList arrayList = new ArrayList();

			try
			{
				// Iterates the typed Rows collection, casting each row to LanguageRow. The result
				// list holds one entry per row in the same order.
				foreach(LanguageDataSet.LanguageRow objLanguageRow in objLanguageEntity.Language.Rows)
				{
					arrayList.Add((DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objLanguageRow, _SqlInsert), _SqlInsert)));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		
			return (arrayList);
		}

	
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// No empty-list check is made here; whatever GenerateWhereClause returns for entityIDs
			// is appended to the unconditioned DELETE.
			string strSQL = _SqlDelete + DataAccessUtility.GenerateWhereClause("LanguageID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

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
			LanguageEntity objLanguageEntity = (LanguageEntity) objEntity;

			try
			{
				// One update runs per row. An exception stops the loop, and earlier rows have
				// already been sent.
				foreach(LanguageDataSet.LanguageRow objLanguageRow in objLanguageEntity.Language.Rows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objLanguageRow,  _SqlUpdate));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Uses the overload that takes only columnNames and types, without the qualified
			// names. It only produces text and runs nothing.
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, columnSqlDbType, objFindEntityData);

			return _SqlSelect + whereClause;
		}

		//have to have a work around for Languages ID. so overiding parent one.
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				// Produces the same text that FindEntity(ArrayList) would run for a non-empty
				// list, but without its empty-list shortcut.
				return (_SqlSelect + DataAccessUtility.GenerateWhereClause("LanguageID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
