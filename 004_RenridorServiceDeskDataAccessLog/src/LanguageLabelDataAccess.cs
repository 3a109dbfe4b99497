/*
 * Persists LanguageLabel rows, reading them joined with Languages so that each label carries its
 * language name. Query text comes from two private GenerateSelectClause overloads, one for ID
 * lists and one for FindEntityData. Both FindEntity methods and both
 * ConvertFindEntityDataToSQLQuery methods go through them, so the SQL that is returned matches the
 * SQL that is run. Results map by column position into a LanguageLabelEntity. Inserts and updates
 * fill a five-slot parameter array per typed row and run one command each; deletes remove rows
 * outright.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;




namespace Renridor.ServiceDesk.DataAccessLogic
{

	public class LanguageLabelDataAccess : Renridor.ServiceDesk.DataAccessLogic.IEntityManagerImplementation
	{
		
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; " +
			                              "INSERT INTO LanguageLabel (LabelKey, LanguageID, LabelValue, Description) " +
			                              "VALUES (@LabelKey, @LanguageID, @LabelValue, @Description); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// Column order matches EntityDataMapping's indexes 0 to 7. Columns are qualified by table
		/// because the query joins Languages.
		/// </summary>
		private const string _SqlSelect = "SELECT LanguageLabel.LanguageLabelID, LanguageLabel.LabelKey, Languages.LanguageID, Languages.LanguageName, LanguageLabel.LabelValue, LanguageLabel.Description, LanguageLabel.CreatedOn, LanguageLabel.ModifiedOn FROM LanguageLabel INNER JOIN Languages ON LanguageLabel.LanguageID = Languages.LanguageID";

		/// <summary>
		/// ModifiedOn is taken from getdate() on the server, and CreatedOn is not changed by
		/// updates.
		/// </summary>
		private const string _SqlUpdate = "UPDATE LanguageLabel " +
			                              "SET LabelKey=@LabelKey, LanguageID=@LanguageID, LabelValue=@LabelValue, Description=@Description, ModifiedOn=getdate() " +
										  "WHERE LanguageLabelID=@LanguageLabelID;";

		private const string _SqlDelete = "DELETE FROM LanguageLabel";

		//Parameters for the SQL Statements.
		private const string _parameterLanguageLabelID = "@LanguageLabelID";
		private const string _parameterLabelKey = "@LabelKey";
		private const string _parameterLanguageID = "@LanguageID";
		private const string _parameterLabelValue = "@LabelValue";
		private const string _parameterDescription = "@Description";

		/// <summary>
		/// Names are index-aligned with realColumnNames and columnSqlDbType. LabelKey is typed
		/// BigInt, LabelValue Text, and both dates DateTime.
		/// </summary>
		private string[] columnNames = new string[]{"LanguageLabelID", "LabelKey", "LanguageID", "LanguageName", "LabelValue", "Description", "CreatedOn", "ModifiedOn"};
        private string[] realColumnNames = new string[]{"LanguageLabel.LanguageLabelID", "LanguageLabel.LabelKey", "Languages.LanguageID", "Languages.LanguageName", "LanguageLabel.LabelValue", "LanguageLabel.Description", "LanguageLabel.CreatedOn", "LanguageLabel.ModifiedOn"};
		private System.Data.SqlDbType[] columnSqlDbType = new System.Data.SqlDbType[]{System.Data.SqlDbType.BigInt, System.Data.SqlDbType.BigInt, System.Data.SqlDbType.BigInt, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.Text, System.Data.SqlDbType.NVarChar, System.Data.SqlDbType.DateTime, System.Data.SqlDbType.DateTime};
	
		
		

		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			LanguageLabelEntity objLanguageLabelEntity = new LanguageLabelEntity();
			
			try
			{
				//Loop through Rows and insert into the LanguageLabelEntity
				DataRow[] dr = objDataSet.Tables[0].Select();
				foreach(DataRow row in dr)
				{
					// Indexes follow _SqlSelect. LabelKey is read as Int64 and both dates through
					// Convert.ToDateTime, which throws on DBNull, so these columns must hold
					// values for mapping to succeed.
					objLanguageLabelEntity.LanguageLabel.AddLanguageLabelRow(Convert.ToInt64(row[0]),
																			  Convert.ToInt64(row[1]),
																			  Convert.ToInt64(row[2]),
																			  Convert.ToString(row[3]),
																			  Convert.ToString(row[4]),
																			  Convert.ToString(row[5]),
																			  Convert.ToDateTime(row[6]),
																			  Convert.ToDateTime(row[7]));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objLanguageLabelEntity;
		}


		//Generate SqlParameter Array
		private static SqlParameter[] GetParameters(LanguageLabelDataSet.LanguageLabelRow LanguageLabelRow, string sqlCommand, SqlCommandEnum sqlCommandEnum)
		{
			// Arrays are cached by command text, so the insert and update texts each get their own
			// array.
			SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if (parameters == null)
				{
					// LabelValue uses Text with no size, and Description is capped at 4000.
					parameters = new SqlParameter[]{new SqlParameter(_parameterLanguageLabelID, SqlDbType.BigInt),
													new SqlParameter(_parameterLabelKey, SqlDbType.BigInt),
													new SqlParameter(_parameterLanguageID, SqlDbType.BigInt),
													new SqlParameter(_parameterLabelValue, SqlDbType.Text),
													new SqlParameter(_parameterDescription, SqlDbType.NVarChar, 4000)
					                               };
					SqlHelperParameterCache.CacheParameters(sqlCommand, parameters);
				}
				// Slot order must match the array above. Insert ignores @LanguageLabelID; update
				// uses it only in its WHERE.
				parameters[0].Value = LanguageLabelRow.LanguageLabelID;
				parameters[1].Value = LanguageLabelRow.LabelKey;
				parameters[2].Value = LanguageLabelRow.LanguageID;
				parameters[3].Value = LanguageLabelRow.LabelValue;
				parameters[4].Value = LanguageLabelRow.Description;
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
                // There is no count check, so an empty list still builds and runs a query with
                // whatever clause GenerateWhereClause gives for no IDs.
                string strSQL = GenerateSelectClause(entityIDs);

				DataSet objDataSet = SqlHelper.ExecuteDataset(strSQL);
	
				return (EntityDataMapping(objDataSet));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
                string strSQL = GenerateSelectClause(objFindEntityData);

				//retrieve the data and return the entity.
				DataSet objDataSet = SqlHelper.ExecuteDataset(strSQL);

				return (EntityDataMapping(objDataSet));

			}
			catch(Exception ex)
			{
				throw ex;
			}
			
		}

		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string whereClause = "";

			// Passes logical names, qualified names and types as three index-aligned arrays, with
			// WHERE as the connector because _SqlSelect has none.
			whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, realColumnNames, columnSqlDbType, findEntityData);

			whereClause = _SqlSelect + whereClause;
			
            return whereClause;

		}

        private string GenerateSelectClause(ArrayList entityIDArrayList)
        {
            // Filters on the label ID column using the same table-qualified form as the joined
            // select.
            return (_SqlSelect + DataAccessUtility.GenerateWhereClause("LanguageLabel.LanguageLabelID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList));
        }

		public override IEntity CreateEmptyEntity()
		{
			return  (new LanguageLabelEntity());
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			LanguageLabelEntity objLanguageLabelEntity = (LanguageLabelEntity)objEntity;

			ArrayList arrayList = new ArrayList();

			try
			{
				// One insert runs per row. The result list keeps row order, one entry per row.
				foreach(LanguageLabelDataSet.LanguageLabelRow LanguageLabelRow in objLanguageLabelEntity.LanguageLabel.Rows)
					arrayList.Add((DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(LanguageLabelRow, _SqlInsert, SqlCommandEnum.SqlInsert), _SqlInsert)));
			}
			catch(Exception ex)
			{
				throw ex;
			}
	
			return (arrayList);
		}
		
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// This delete runs on a single table, so the unqualified ID column is enough.
			string strSQL = _SqlDelete + DataAccessUtility.GenerateWhereClause("LanguageLabelID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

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
			LanguageLabelEntity objLanguageLabelEntity = (LanguageLabelEntity) objEntity;

			try
			{
				// Each row updates independently; an exception ends the loop after earlier rows
				// have been sent.
				foreach(LanguageLabelDataSet.LanguageLabelRow LanguageLabelRow in objLanguageLabelEntity.LanguageLabel.Rows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(LanguageLabelRow,  _SqlUpdate, SqlCommandEnum.SqlUpdate));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
	
		}

		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Returns exactly the text FindEntity(FindEntityData) would execute.
			return GenerateSelectClause(objFindEntityData);
		}

        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                return (GenerateSelectClause(entityIDs));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// Passed to GetParameters by CreateEntity and UpdateEntity along with the matching command
		/// text.
		/// </summary>
		private enum SqlCommandEnum
		{
			SqlInsert,
			SqlUpdate,
		}
	}
}
