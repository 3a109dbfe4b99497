/*
 * Reads rows from the ExportFormat table into an ExportFormatEntity, either by a list of IDs or by
 * FindEntityData criteria. Both FindEntity overloads append a generated WHERE clause to the shared
 * select, run it through SqlHelper.ExecuteDataset and hand the first result table to
 * EntityDataMapping.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using System.Collections;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for daExportFormat.
	/// </summary>
	public class ExportFormatDataAccess : IEntityManagerImplementation
	{
		/// <summary>
		/// EntityDataMapping reads columns by position 0 to 3, so this column order must stay in
		/// step with it.
		/// </summary>
		private const string _SqlSelect	= "SELECT ExportFormatID, Type, Extension, Description FROM ExportFormat";

		/// <summary>
		/// Private method to map ExportFormat entity from a dataset.
		/// </summary>
		/// <param name="objDataSet">Dataset that contains data about ExportFormat entity.</param>
		/// <returns>Instance of ExportFormat entity.</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ExportFormatEntity objExportFormatEntity = new ExportFormatEntity();
			DataSet dsExportFormat = new DataSet();

			try 
			{
				DataRow[] parmRow;
			
				parmRow = objDataSet.Tables[0].Select();

				int index = 0;
				foreach (DataRow dataRow in parmRow)
				{
					// The ID goes through Convert.ToInt64, so a null ID throws
					// InvalidCastException, while the text columns use ToString, which turns
					// DBNull into an empty string.
					objExportFormatEntity.ExportFormat.AddExportFormatRow(Convert.ToInt64(dataRow[0]), 
						dataRow[1].ToString(), dataRow[2].ToString(), dataRow[3].ToString());

					index	+= 1;
				}
			}
			catch(Exception objException)
			{				
				throw objException;
			}

			return objExportFormatEntity;
		}


		#region IEntityManagerImplementation Members

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			DataSet dsExportFormat;
			
			try
			{
				// An empty ID list returns an empty entity without querying, so no WHERE clause is
				// ever built from zero IDs.
				if ( entityIDs.Count !=  0 )
				{
					dsExportFormat = SqlHelper.ExecuteDataset(_SqlSelect + DataAccessUtility.GenerateWhereClause("ExportFormatID", 
						enumWhereClauseConnectionKeyword.WHERE, entityIDs));
					return EntityDataMapping(dsExportFormat);
				}
				else
				{
					return  CreateEmptyEntity();
				}
			}
			catch(Exception objException)
			{
				throw objException;
			}  
		}		

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string whereclause = "";
			DataSet dsExportFormat;
			string[] columnNames;
			SqlDbType[] columnSqlDbType;

			// These two arrays are parallel: index 0 pairs ExportFormatID with BigInt, and each
			// later index pairs a column with its type in the same order as the select.
			columnNames = new string[] {"ExportFormatID", "Type", "Extension", "Description"};
			columnSqlDbType = new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar};

			whereclause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, columnSqlDbType, objFindEntityData);
			
			try
			{
				String strSql = _SqlSelect + whereclause;
				dsExportFormat = SqlHelper.ExecuteDataset(strSql);
				return EntityDataMapping(dsExportFormat);
			}
			catch(Exception objException)
			{
				throw objException;
			}
		}


		public override IEntity CreateEmptyEntity()
		{
			return new ExportFormatEntity();
		}

		#endregion
	}
}
