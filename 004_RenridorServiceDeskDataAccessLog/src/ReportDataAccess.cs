/*
 * Reads and writes Report rows for the entity framework. Each override turns an entity or a list
 * of IDs into SQL, runs it through SqlHelper or DataAccessUtility and, for reads, copies the
 * result set into a ReportEntity. Reads share _SqlSelect, which joins Report to ReportGroup so
 * each row carries its group name, and EntityDataMapping depends on that select's column order.
 * Writes walk the rows of the entity's first table and call GetParameters for each row, which
 * fills a positional five-parameter array from the row's columns before the insert or update runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for ReportDataAccess.
	/// </summary>
	public class ReportDataAccess:IEntityManagerImplementation
	{
		#region Private Consts
		// Table relevant fields
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Report(ReportName, ReportGroupID, ReportFile, ReportOrder) VALUES(@ReportName, @ReportGroupID, @ReportFile, @ReportOrder); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// The column order here (ID, name, group ID, group name, file, order) is the order
		/// EntityDataMapping reads by position, and the trailing space lets a WHERE or AND clause
		/// be appended directly.
		/// </summary>
		private const string _SqlSelect = "SELECT Report.ReportID, Report.ReportName, Report.ReportGroupID, ReportGroup.ReportGroupName, Report.ReportFile, Report.ReportOrder FROM Report INNER JOIN ReportGroup ON Report.ReportGroupID=ReportGroup.ReportGroupID ";
		private const string _SqlUpdate = "UPDATE Report SET ReportName=@ReportName, ReportGroupID=@ReportGroupID, ReportFile=@ReportFile, ReportOrder=@ReportOrder WHERE ReportID=@ReportID;"; 
		/// <summary>
		/// This has no WHERE of its own; DeleteEntity appends a ReportID clause, and rows are
		/// removed outright rather than flagged.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM Report";
		#endregion

		#region Private enums

		#endregion

		#region Private Parameters Const
		//paramter name
		private const string _parameterReportID = "@ReportID";
		private const string _parameterReportName = "@ReportName";
		private const string _parameterReportGroupID = "@ReportGroupID";
		private const string _parameterReportFile = "@ReportFile";
		private const string _parameterReportOrder = "@ReportOrder";
		#endregion
		
		#region Private methods
		/*****************************************************************
		 * This private method maps data from dataset to Entity
		 ****************************************************************/
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{ 			
			// Builds a fresh entity and adds one typed row per result row, so an empty result
			// yields an empty entity rather than null.
			ReportEntity objReportEntity = new ReportEntity();
			
			try
			{
				
				DataRow[] rows = objDataSet.Tables[0].Select();

				foreach (DataRow drReport in rows)
				{
					// Columns are read by index to match _SqlSelect. A DBNull in an integer column
					// makes Convert.ToInt32 or ToInt16 throw InvalidCastException, while a DBNull
					// in a string column becomes an empty string.
					objReportEntity.Report.AddReportRow( 
						Convert.ToInt32(drReport[0]) , 
						Convert.ToString(drReport[1]), 					   
						Convert.ToInt32(drReport[2]), 					   
						Convert.ToString(drReport[3]), 					   
						Convert.ToString(drReport[4]),
						Convert.ToInt16(drReport[5]));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return objReportEntity;		
		}
		/***********************************************+
		 * create and cache parameters
		 **********************************************/
		private static SqlParameter[] GetParameters(DataRow objDataRow, String sqlCommand) 
		{			
			// A cached array for this command text is reused when found; otherwise a new one is
			// built and registered below.
			SqlParameter[] arParms =  SqlHelperParameterCache.GetCachedParameters((sqlCommand));
			
			try
			{
				if (arParms == null)
				{
					// Parameter to the procedure
					SqlParameter[] arrParameters = new SqlParameter[]
					{
						new SqlParameter(_parameterReportID, SqlDbType.BigInt),
						new SqlParameter(_parameterReportName, SqlDbType.NVarChar,100),
						new SqlParameter(_parameterReportGroupID, SqlDbType.Int),
						new SqlParameter(_parameterReportFile, SqlDbType.NVarChar,500),
						new SqlParameter(_parameterReportOrder, SqlDbType.SmallInt)
					};

					//Cache the parameters
					arParms = arrParameters;

					SqlHelperParameterCache.CacheParameters(_SqlUpdate, arParms);
				}

				// Values are assigned by array position, so indexes 0 to 4 must stay in the same
				// order as the parameters declared above: ID, name, group ID, file, order.
				arParms[0].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportID];	
				arParms[1].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportName];	
				arParms[2].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportGroupID];	
				arParms[3].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportFile];	
				arParms[4].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportOrder];	
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return arParms;
		}
		#endregion
		#region Override methods
		public override IEntity FindEntity(ArrayList entityIDs )
		{
			try 
			{
				// An empty ID list never reaches the database; otherwise the IDs become a WHERE
				// clause on ReportID appended to the joined select.
				if(entityIDs.Count != 0)
				{
					string strSqlQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("ReportID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

					// execute query
					DataSet objDataSet = SqlHelper.ExecuteDataset(strSqlQuery);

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
		// FindEntity with parameters of complex query
		//
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// The three arrays are parallel: entry i gives a column name, its qualified name and
			// its SQL type for the same field, so adding a searchable field means adding one entry
			// to each array in the same position. ReportGroupName is qualified with the
			// ReportGroup table because it comes from the join.
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, // "WHERE" keyword
				new string[] // Array of columns 
				{ 
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportID],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportName],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportGroupID],
					ReportGroupDataTable.ArrayColumnNames[(int)ReportGroupDataTable.enumColumns.ReportGroupName],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportFile],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportOrder],
				},
				new string[] // Array of fully qualified names (colimn name should be in format table_wanted.column_name) 
				{ 
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportID],
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportName],
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportGroupID],
					ReportGroupDataTable.DataTableName + "." + ReportGroupDataTable.ArrayColumnNames[(int)ReportGroupDataTable.enumColumns.ReportGroupName],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportFile],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportOrder]
				},
				new SqlDbType[]
				{
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.NVarChar,
					SqlDbType.SmallInt
				},
				objFindEntityData);
			try 
			{
				string strSqlQuery = _SqlSelect + strWhereClause;

				// execute query
				DataSet objDataSet = SqlHelper.ExecuteDataset(strSqlQuery);

				return EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			

		}

		public override IEntity CreateEmptyEntity()
		{
			return new ReportEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// get data from entity and execute inserts 
			DataRow[] rows = ((ReportEntity)objEntity).Tables[0].Select();

			ArrayList returnArrayList = new ArrayList();
			try
			{			
				// Each row of the entity's first table is inserted separately, and the value
				// returned by ExecuteSqlCommandOnEntity is collected, so the result list has one
				// entry per row in row order. The insert batch captures @@IDENTITY into @ID and
				// @@ERROR into @ERR.
				foreach (DataRow drReport in rows)
				{
					returnArrayList.Add(
						DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(drReport,_SqlInsert), _SqlInsert)
						);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return returnArrayList;
		}

		
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// The ID list is turned into a WHERE clause on ReportID and appended to the bare
			// DELETE.
			string strSql = _SqlDelete + DataAccessUtility.GenerateWhereClause("ReportID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(strSql);
			}
			catch (Exception ex)
			{
				throw ex;
			}		
			
		}
		
		// UpdateEntity method
		public override void UpdateEntity(IEntity objEntity)
		{
			// get data from entity and execute update 
			DataRow[] rows = ((ReportEntity)objEntity).Tables[0].Select();
			try
			{			
				foreach (DataRow drReport in rows)
				{
					// Each row issues one UPDATE, matched on @ReportID taken from the row's
					// ReportID column.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(drReport,_SqlUpdate));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}			
		}

		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Unlike the FindEntity overload, this clause starts with AND and ReportGroupName is
			// not among the searchable fields; the three arrays still line up entry by entry for
			// five fields.
			string strWhereClause = DataAccessUtility.GenerateWhereClause(
				enumWhereClauseConnectionKeyword.AND, // "AND" keyword 
				new string[] // Array of columns 
				{ 
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportID],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportName],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportGroupID],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportFile],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportOrder],
				},
				new string[] // Array of fully qualified names (colimn name should be in format table_wanted.column_name) 
				{ 
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportID],
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportName],
					ReportDataTable.DataTableName + "." + ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportGroupID],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportFile],
					ReportDataTable.ArrayColumnNames[(int)ReportDataTable.enumColumns.ReportOrder]
				},
				new SqlDbType[]
				{
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.SmallInt
				},
				objFindEntityData);

			return _SqlSelect + strWhereClause;
		}
		
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try 
			{
				if(entityIDs.Count > 0)
				{
					string strSqlQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("ReportID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					
					return strSqlQuery;
				}
				else
				{
					// An empty list still yields a runnable query: it is filtered on ReportID=-1
					// instead of being left unfiltered.
					return _SqlSelect + "WHERE ReportID=-1";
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
