using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;


namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for DatabaseVersionDataAccess.
	/// </summary>
	public class DatabaseVersionDataAccess : IEntityManagerImplementation
	{
		#region //// Find/Insert/Update/Delete
		#region Sub - FIND
		/// <summary>
		/// columnNames, realColumnNames and columnSqlDbType must keep the same length and order, or
		/// GenerateWhereClause throws. Entity table columns are filterable only when their names
		/// appear in columnNames.
		/// </summary>
		private string[] columnNames = new string[] {	"DatabaseVersionID",
															"VersionNumber",
															"InputDate"};

		private string[] realColumnNames = new string[] {	"DatabaseVersionID",
																"VersionNumber",
																"InputDate"};

		private SqlDbType[] columnSqlDbType = new SqlDbType[] {	SqlDbType.BigInt,
																	SqlDbType.NVarChar,
																	SqlDbType.DateTime	};


		#region SubRotuine - FindEntityMapping

		// This procedure returns the current SQL string to be executed
		// during access to the database itself. 
		private const string _SqlSelect = @"SELECT DatabaseVersionID, VersionNumber, InputDate FROM DatabaseVersion";



		// This procedure maps the data from the datadapater table to the entity
		// itself.
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			// An empty result returns an empty entity rather than null.
			DatabaseVersionEntity objDatabaseVersionEntity = new DatabaseVersionEntity();

			try
			{
				// Get the table away from the dataset
				DataRow[] rowTable = objDataSet.Tables[0].Select();
                foreach (DataRow row in rowTable)
                {
                    // Maps by ordinal position in _SqlSelect, so reordering that column list
                    // breaks this mapping. A NULL in any column throws on conversion.
                    objDatabaseVersionEntity.DatabaseVersion.AddDatabaseVersionRow(Convert.ToInt64(row[0]), Convert.ToString(row[1]), Convert.ToDateTime(row[2]));
                }
			}
			catch (Exception DataMappingError)
			{
				// If it fails - it will then send the error backup the chain to

				// wherever it happened to fail
				throw (DataMappingError);
			}

			return objDatabaseVersionEntity;
		}

		#endregion //Sub - FindEntityMapping


		#region Sub - FindEntity (Array Only)
		public override IEntity FindEntity(System.Collections.ArrayList entityIDs)
		{
			try
			{
				DataSet objDataSet;
				string SqlCommandText;
				SqlCommandText = this.GenerateSelectClause(entityIDs);
				objDataSet = SqlHelper.ExecuteDataset(SqlCommandText);

				// Get a new entityTansactionData object and reurn it
				// after the data has been bound to it.
				return EntityDataMapping(objDataSet);
			}
			catch (Exception FindError)
			{
				throw (FindError);
			}
		}



		#endregion //Sub - FindEntity (Array Only)

		#region Sub - FindEntity (With Mask & Sorting Info)
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				DataSet objDataSet;

				string SqlCommandText;

				SqlCommandText = this.GenerateSelectClause(objFindEntityData);
				objDataSet = SqlHelper.ExecuteDataset(SqlCommandText);

				// Get a new entityTansactionData object and reurn it
				// after the data has been bound to it.
				return EntityDataMapping(objDataSet);
			}
			catch (Exception FindError)
			{
				throw (FindError);
			}
		}
		#endregion //Sub - FindEntity (With Mask & Sorting Info)


		#region Sub - GenerateSelectClause

		// This procedure generates a complete SQL query string
		// for returning data to the entirety of the program.
		// Each data object has a separate procedure with its own columns and 
		// it's own column types.
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			// Declare the variable
			string SqlCommandText = "";

			// The generated clause starts with a space, which _SqlSelect relies on because it has
			// no trailing space.
			SqlCommandText = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, this.columnNames, this.realColumnNames, this.columnSqlDbType, findEntityData);

			// Add the subset SELECT, and FROM portion of the SQL statement
			SqlCommandText = _SqlSelect + SqlCommandText;

			// Return the string value
			return SqlCommandText;

		}

		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			// The qualified name works because DatabaseVersion is the only table in the FROM
			// clause.
			return _SqlSelect + DataAccessUtility.GenerateWhereClause("DatabaseVersion.DatabaseVersionID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
		}

		#endregion


		#endregion // Sub - Find




		#endregion // Find/Insert/Update/Delete
	}
}
