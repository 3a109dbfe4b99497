/*
 * Reads and writes ReportGroup rows through the same pattern as the other entity managers: ID
 * lists and search data become SQL appended to a fixed select, and EntityDataMapping copies the
 * results into a ReportGroupEntity. Every query here is restricted to Active=1 rows, so extra
 * clauses are joined with AND, and deletion only clears the Active flag. Inserts and updates walk
 * the entity's first table and fill a positional three-parameter array per row through
 * GetParameters.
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
	/// Summary description for ReportGroupDataAccess.
	/// </summary>
	public class ReportGroupDataAccess:IEntityManagerImplementation
	{
		#region Private Consts
		// Table relevant fields
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO ReportGroup(ReportGroupName, ReportGroupOrder) VALUES(@ReportGroupName, @ReportGroupOrder); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// This select already contains a WHERE on Active, which is why every clause built in this
		/// class starts with AND.
		/// </summary>
		private const string _SqlSelect = "SELECT ReportGroupID, ReportGroupName, ReportGroupOrder FROM ReportGroup WHERE Active=1";
		private const string _SqlUpdate = "UPDATE ReportGroup SET ReportGroupName=@ReportGroupName, ReportGroupOrder=@ReportGroupOrder WHERE ReportGroupID=@ReportGroupID;"; 
		/// <summary>
		/// This is a soft delete: matching active groups are set to Active=0 and drop out of every
		/// later select. DeleteEntity adds the ReportGroupID filter.
		/// </summary>
		private const string _SqlDelete = "UPDATE ReportGroup SET Active=0 WHERE Active=1";
		#endregion

		#region Private enums

		#endregion

		#region Private Parameters Const
		//paramter name
		private const string _parameterReportGroupID = "@ReportGroupID";
		private const string _parameterReportGroupName = "@ReportGroupName";
		private const string _parameterReportGroupOrder = "@ReportGroupOrder";
		#endregion
		
		#region Private methods
		/*****************************************************************
		 * This private method maps data from dataset to Entity
		 ****************************************************************/
		private IEntity EntityDataMapping(DataSet objDataSet) 
		{ 			
			// One ReportGroup row is added per result row, with the ID as Int64 and the order as
			// Int16, in the column order of _SqlSelect; no rows gives an empty entity.
			ReportGroupEntity objReportGroupEntity = new ReportGroupEntity();
			
			try
			{
				
				DataRow[] rows = objDataSet.Tables[0].Select();

				foreach (DataRow drReportGroup in rows)
				{
					objReportGroupEntity.ReportGroup.AddReportGroupRow(
						Convert.ToInt64( drReportGroup[0]) , 
						Convert.ToString(drReportGroup[1]), 					   
						Convert.ToInt16(drReportGroup[2]));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return objReportGroupEntity;		
		}
		/***********************************************+
		 * create and cache parameters
		 **********************************************/
		private static SqlParameter[] GetParameters(DataRow objDataRow, String sqlCommand) 
		{			
			// Reuses a cached array for this command when there is one; otherwise builds the three
			// parameters in the order ID, name, order.
			SqlParameter[] arParms =  SqlHelperParameterCache.GetCachedParameters((sqlCommand));
			
			try
			{
				if (arParms == null)
				{
					// Parameter to the procedure
					SqlParameter[] arrParameters = new SqlParameter[]
					{
						new SqlParameter(_parameterReportGroupID, SqlDbType.BigInt),
						new SqlParameter(_parameterReportGroupName, SqlDbType.NVarChar,100),
						new SqlParameter(_parameterReportGroupOrder, SqlDbType.SmallInt)
					};

					//Cache the parameters
					arParms = arrParameters;

					SqlHelperParameterCache.CacheParameters(_SqlUpdate, arParms);
				}
					arParms[0].Value = objDataRow[(int)ReportDataTable.enumColumns.ReportID];	
					// The name and order values are copied by position into slots 1 and 2, so the
					// declaration order above must not change.
					arParms[1].Value = objDataRow[(int)ReportGroupDataTable.enumColumns.ReportGroupName];	
					arParms[2].Value = objDataRow[(int)ReportGroupDataTable.enumColumns.ReportGroupOrder];	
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
				// An empty ID list returns an empty entity without running a query.
				if(entityIDs.Count != 0)
				{
					string strSqlQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("ReportGroupID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					DataSet objDataSet= SqlHelper.ExecuteDataset(strSqlQuery);
				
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

			// This overload takes only column names and types, with no qualified names, and the
			// select reads only ReportGroup; the two arrays must stay aligned by position.
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, // "AND" keyword
				new string[] // Array of columns 
				{ 
					ReportGroupDataTable.ArrayColumnNames[(int)ReportGroupDataTable.enumColumns.ReportGroupID],
					ReportGroupDataTable.ArrayColumnNames[(int)ReportGroupDataTable.enumColumns.ReportGroupName],
					ReportGroupDataTable.ArrayColumnNames[(int)ReportGroupDataTable.enumColumns.ReportGroupOrder],
				},
				new SqlDbType[]
				{
					SqlDbType.BigInt,
					SqlDbType.NVarChar,
					SqlDbType.SmallInt
				},
				objFindEntityData);
			try 
			{
				string strSqlQuery = _SqlSelect+ strWhereClause;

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
			return new ReportGroupEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// get data from entity and execute inserts 
			DataRow[] rows = ((ReportGroupEntity)objEntity).Tables[0].Select();

			ArrayList returnArrayList = new ArrayList();
			try
			{			
				// Each row is inserted on its own, and the per-row result from
				// ExecuteSqlCommandOnEntity is collected in row order.
				foreach (DataRow drReportGroup in rows)
				{
					returnArrayList.Add(
						DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(drReportGroup,_SqlInsert), _SqlInsert)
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
			// With the AND clause, the statement deactivates only the listed groups that are still
			// active.
			string strSql = _SqlDelete + DataAccessUtility.GenerateWhereClause("ReportGroupID", enumWhereClauseConnectionKeyword.AND, entityIDs);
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
			DataRow[] rows = ((ReportGroupEntity)objEntity).Tables[0].Select();
			try
			{			
				foreach (DataRow drReportGroup in rows)
				{
					// Each row issues one UPDATE matched on @ReportGroupID.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(drReportGroup,_SqlUpdate));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}			
		}
		#endregion
	}
}
