/***********************************************************************
 * WorkOrderDataAccess.cs  
 * This file contains methods to load data from Workorder table
 * to respective business entity.
 * ***********************************************************************/

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Loads, inserts, updates and deletes work orders by building SQL text from the constants
	/// below and mapping result rows into a WorkOrderEntity. Create and update also re-read the
	/// saved work order and write the caller's history rows with its key and timestamps. Loading
	/// reads back the IDs of that work order's history rows.
	/// </summary>
	public class WorkOrderDataAccess: IEntityManagerImplementation
	{
		#region "String constants"

		// SQL statement to insert a WorkOrder
		private const string	_SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO WorkOrder (CreatedBy, WorkOrderTitle, WorkOrderStatusID, PriorityID, Deadline, AssigeeGroupID, AssigneeID, IncidentID, Description, Note) VALUES (@CreatedBy, @WorkOrderTitle, @WorkOrderStatusID, @PriorityID, @Deadline, @AssigeeGroupID, @AssigneeID, @IncidentID, @Description, @Note); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

				// SQL statement to load data to WorkOrder Business Entity
		private const string	_SqlSelect = "SELECT WorkOrder.WorkOrderID, CreatedBy.UserID AS CreatedByUserID, CreatedBy.FirstName + ' ' + CreatedBy.LastName AS CreatedByName, WorkOrder.WorkOrderTitle, WorkOrder.WorkOrderStatusID, WorkOrderStatus.WorkOrderStatusName, WorkOrder.PriorityID, Priority.PriorityName, WorkOrder.Deadline,  WorkOrder.AssigeeGroupID, Groups.GroupName, WorkOrder.AssigneeID, Users.FirstName + ' ' + Users.LastName AS AssigneeName, WorkOrder.IncidentID, Incident.Title AS IncidentTitle, WorkOrder.Description, WorkOrder.Note, WorkOrder.CreatedOn, WorkOrder.ModifiedOn FROM WorkOrder INNER JOIN WorkOrderStatus ON WorkOrder.WorkOrderStatusID = WorkOrderStatus.WorkOrderStatusID INNER JOIN Priority ON WorkOrder.PriorityID = Priority.PriorityID INNER JOIN Groups ON WorkOrder.AssigeeGroupID = Groups.GroupID INNER JOIN Users CreatedBy ON WorkOrder.CreatedBy = CreatedBy.UserID AND WorkOrder.CreatedBy = CreatedBy.UserID LEFT OUTER JOIN Incident ON WorkOrder.IncidentID = Incident.IncidentID LEFT OUTER JOIN Users ON WorkOrder.AssigneeID = Users.UserID";

				// SQL statement to update a WorkOrder
		private const string	_SqlUpdate = "UPDATE WorkOrder SET CreatedBy=@CreatedBy, WorkOrderTitle=@WorkOrderTitle, WorkOrderStatusID=@WorkOrderStatusID, PriorityID=@PriorityID, Deadline=@Deadline, AssigeeGroupID=@AssigeeGroupID, AssigneeID=@AssigneeID, IncidentID=@IncidentID, Description=@Description, Note=@Note, ModifiedOn=GETDATE() WHERE WorkOrderID=@WorkOrderID;";

				// SQL statement to delete a WorkOrder
		private const string	_SqlDelete = "DELETE FROM WorkOrder";

		// names of the parameters used in the SQL statements
		private const string	_parameterWorkOrderID = "@WorkOrderID";
		private const string	_parameterWorkOrderTitle = "@WorkOrderTitle";
		private const string	_parameterWorkOrderStatusID = "@WorkOrderStatusID";
		private const string	_parameterPriorityID = "@PriorityID";
		private const string	_parameterDeadline = "@Deadline";
		private const string	_parameterAssigeeGroupID = "@AssigeeGroupID";
		private const string	_parameterAssigneeID = "@AssigneeID";
		private const string	_parameterIncidentID = "@IncidentID";
		private const string	_parameterCreatedBy = "@CreatedBy";
		private const string	_parameterDescription = "@Description";
		private const string	_parameterNote = "@Note";

		#endregion

		#region Variables

		/// <summary>
		/// Parallel lookup arrays, 19 entries each, handed together to
		/// DataAccessUtility.GenerateWhereClause; the same index in all three describes one
		/// searchable column. Adding or removing a column means changing all three at the same
		/// position.
		/// </summary>
		private	string[]	columnNames						= {"WorkOrderID", "CreatedByUserID", "CreatedByName", "WorkOrderTitle", "WorkOrderStatusID", "WorkOrderStatusName", "PriorityID", "PriorityName", "WorkOrderDeadline", "AssigeeGroupID", "GroupName", "AssigneeID", "AssigneeName", "IncidentID", "IncidentTitle", "Description", "Note", "CreatedOn", "ModifiedOn"};
		/// <summary>
		/// The SQL expression for each entry in columnNames, so a filter on "WorkOrderDeadline"
		/// refers to WorkOrder.Deadline. Some entries are bare aliases from the SELECT list, such
		/// as CreatedByName.
		/// </summary>
		private	string[]	realColumnNames					= {"WorkOrder.WorkOrderID", "CreatedBy.UserID", "CreatedByName", "WorkOrder.WorkOrderTitle", "WorkOrder.WorkOrderStatusID", "WorkOrderStatus.WorkOrderStatusName", "WorkOrder.PriorityID", "Priority.PriorityName", "WorkOrder.Deadline", "WorkOrder.AssigeeGroupID", "Groups.GroupName", "WorkOrder.AssigneeID", "AssigneeName", "WorkOrder.IncidentID", "IncidentTitle", "WorkOrder.Description", "WorkOrder.Note", "WorkOrder.CreatedOn", "WorkOrder.ModifiedOn"};
		/// <summary>
		/// SQL type of each column at the same index, so filter values can be handled as numbers,
		/// text or dates.
		/// </summary>
		private	SqlDbType[]	columnSqlDbType					= {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.DateTime, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NText, SqlDbType.NVarChar, SqlDbType.DateTime, SqlDbType.DateTime};
		#endregion

		/// <summary>
		/// Turns the first table of a _SqlSelect result into a WorkOrderEntity, one WorkOrderRow
		/// per DataRow, read by column position in _SqlSelect's column order. If the table has any
		/// rows, it also fetches the first row's history and adds the history IDs to the entity's
		/// child list. An empty table yields an empty entity with no history lookup.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			WorkOrderEntity workOrderEntity = new WorkOrderEntity();
			try
			{
				// Select() with no filter returns every row of the table.
				DataRow[]	dr	=	objDataSet.Tables[0].Select();

				long	assigneeID	=	0	;

				long	incidentID	=	0;

				string	incidentTitle	=	"";

				string	description		=	"";

				DateTime	deadline;

				int	i		=		0;

				long	workOrderID = 0;

				foreach(DataRow drNew in dr)
				{

					// Only the first row's ID is kept; history is loaded for that work order
					// alone, even when several rows were read.
					if(i == 0){
						workOrderID = Convert.ToInt64(drNew[0]);
					}

					// A NULL deadline becomes Convert.ToDateTime(null), which is
					// DateTime.MinValue. GetParameters turns that value back into SQL NULL on
					// save, so the round trip keeps the column empty.
					if(Convert.IsDBNull(drNew	[	8	]))
					{
						deadline	=	Convert.ToDateTime(null);
					}
					else
					{
						deadline	=	Convert.ToDateTime(drNew	[	8	])	;
					}

					// NULL assignee and incident columns become 0, matching GetParameters, which
					// writes 0 back as NULL. For example, an unassigned work order reads as
					// AssigneeID 0 and is saved with AssigneeID NULL.
					if(Convert.IsDBNull(drNew	[	11	]))
					{
						assigneeID	=	0;
					}
					else
					{
						assigneeID	=	Convert.ToInt64(drNew	[	11	])	;
					}

					if(Convert.IsDBNull(drNew	[	12	]))
					{
						incidentTitle	=	"";
					}
					else
					{
						incidentTitle	=	Convert.ToString(drNew	[	12	])	;
					}

					if(Convert.IsDBNull(drNew	[	13	]))
					{
						incidentID	=	0;
					}
					else
					{
						incidentID	=	Convert.ToInt64(drNew	[	13	])	;
					}

					if(Convert.IsDBNull(drNew	[	14	]))
					{
						description	=	"";
					}
					else
					{
						description	=	Convert.ToString(drNew	[	14	])	;
					}

					// Arguments follow the column order of _SqlSelect, index 0 to 18; reordering
					// the SELECT list would shift every value here. CreatedOn and ModifiedOn are
					// converted without a NULL check.
					workOrderEntity.WorkOrder	.	AddWorkOrderRow	(	Convert.ToInt64(drNew	[	0	])	,	Convert.ToInt64(drNew	[	1	])	,	Convert.ToString(drNew	[	2	])	,	Convert.ToString(drNew	[	3	])	,	Convert.ToInt64(drNew	[	4	])	,	Convert.ToString(drNew	[	5	])	,	Convert.ToInt64(drNew	[	6	])	,	Convert.ToString(drNew	[	7	])	,	deadline ,	Convert.ToInt64(drNew	[	9	])	,	Convert.ToString(drNew	[	10	])	,	assigneeID	,	Convert.ToString(drNew	[	12	])	,	incidentID ,	description ,	Convert.ToString(drNew	[	15	])	,	Convert.ToString(drNew	[	16	])	,	Convert.ToDateTime(drNew	[	17	])	,	Convert.ToDateTime(	drNew	[	18	]	)	);

				}

				// fetch work order history for the work order
				if(workOrderID != 0){
					// Only the IDs of the history rows are stored in this child list, not the rows
					// themselves.
					ArrayList	childList					= workOrderEntity.GetChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);
					WorkOrderHistoryDataAccess	 workOrderHistoryDataAccess = new WorkOrderHistoryDataAccess();
					WorkOrderHistoryEntity findWorkOrderHistoryDataSet = new WorkOrderHistoryEntity();
					WorkOrderHistoryEntity workOrderHistoryEntity = new WorkOrderHistoryEntity();
                    		
					// Create the filter set with data
					findWorkOrderHistoryDataSet.AddWorkOrderHistoryRow(workOrderID);
				
					// Create the find output parameter
					workOrderHistoryEntity.AddWorkOrderHistoryRow(1);

					// Create the find criteria using the two dataset
					FindEntityData findEntityData = new FindEntityData(findWorkOrderHistoryDataSet, workOrderHistoryEntity);
					// in the order they were made, as the callers take them (the last entry is the latest)
					Hashtable orderByWorkOrderHistory = new Hashtable();
					orderByWorkOrderHistory.Add("WorkOrderHistoryID", enumOrderBy.Asc);
					findEntityData.FindFilter.Add(enumFindEntity.OrderBy, orderByWorkOrderHistory);

					// Find
					workOrderHistoryEntity = (WorkOrderHistoryEntity)workOrderHistoryDataAccess.FindEntity(findEntityData);

					// The search is sorted by WorkOrderHistoryID ascending, so IDs are appended in
					// that order.
					for(int j = 0; j < workOrderHistoryEntity.WorkOrderHistory.Count; j++)
					{
						childList.Add(workOrderHistoryEntity.WorkOrderHistory[j].WorkOrderHistoryID);
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return workOrderEntity;
		}

		/// <summary>
		/// Builds the 11 parameters shared by the insert and update statements and fills them from
		/// one work order row. Positions 0 to 10 follow the order of the parameter name constants,
		/// and the assignments below rely on that order. Zero IDs and a MinValue deadline are sent
		/// as SQL NULL.
		/// </summary>
		private static SqlParameter[] GetParameters(WorkOrderDataSet.WorkOrderRow workOrderRow, string sqlCommand)
		{
			// Fetch the parameter array from the cache
			SqlParameter[]	sqlParameterArray	= SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				// If the parameters are not found in the cache
				if(sqlParameterArray == null){

					// Create an array of parameters
					sqlParameterArray	= new SqlParameter[11]	{
						new SqlParameter	(	_parameterWorkOrderID ,SqlDbType.BigInt),
						new SqlParameter	(	_parameterWorkOrderTitle ,SqlDbType.NVarChar, 255 )	,
						new SqlParameter	(	_parameterWorkOrderStatusID ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterPriorityID ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterDeadline ,SqlDbType.DateTime)	,
						new SqlParameter	(	_parameterAssigeeGroupID ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterAssigneeID ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterIncidentID ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterCreatedBy ,SqlDbType.BigInt)	,
						new SqlParameter	(	_parameterDescription ,SqlDbType.NText),
						new SqlParameter	(	_parameterNote ,SqlDbType.NVarChar, 2000)} 	;

					// Cache the parameters
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, sqlParameterArray);
				}

				// pass workorder id
				sqlParameterArray[0].Value		=	workOrderRow.WorkOrderID;

				// workorder title
				sqlParameterArray[1].Value		=	workOrderRow.WorkOrderTitle;

				// workorder status
				sqlParameterArray[2].Value		=	workOrderRow.WorkOrderStatusID;

				// priority id
				sqlParameterArray[3].Value		=	workOrderRow.PriorityID;

				// work order deadline
				if (workOrderRow.Deadline == Convert.ToDateTime(null))
					sqlParameterArray[4].Value		=	System.Data.SqlTypes.SqlDateTime.Null;
				else 
					sqlParameterArray[4].Value		=	workOrderRow.Deadline;

				// assigned group
				sqlParameterArray[5].Value		=	workOrderRow.AssigeeGroupID;

				// assignee
				if(workOrderRow.AssigneeID == 0 )
					sqlParameterArray[6].Value		=	System.Data.SqlTypes.SqlInt64.Null;
				else
					sqlParameterArray[6].Value		=	workOrderRow.AssigneeID;

				// incident id
				if(workOrderRow.IncidentID == 0){
					// Zero means "no linked incident", so the column is stored as NULL rather than
					// 0.
					sqlParameterArray[7].Value		=	System.Data.SqlTypes.SqlInt64.Null;
				}
				else
				{
					sqlParameterArray[7].Value		=	workOrderRow.IncidentID;
				}

				// work order creator
				sqlParameterArray[8].Value		=	workOrderRow.CreatedByUserID;

				// description
				sqlParameterArray[9].Value		=	workOrderRow.Description;

				// note 
				sqlParameterArray[10].Value		=	workOrderRow.Note;

			}
			catch (Exception ex)
			{
				throw ex;
			}
			return (sqlParameterArray);
		}


		public WorkOrderDataAccess()
		{
		}

		/// <summary>
		/// Loads the work orders whose WorkOrderID is in the given list, with their history IDs,
		/// through EntityDataMapping.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				string		sqlQuery		=	GenerateSelectClause(entityIDs);

				DataSet		objDataSet	=	SqlHelper.ExecuteDataset(sqlQuery);

				return EntityDataMapping(objDataSet);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Runs the search described by the find criteria, including the optional "my groups"
		/// filter, and maps the result through EntityDataMapping.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				string		sqlQuery		=	GenerateSelectClause(objFindEntityData);

				DataSet		objDataSet	=	SqlHelper.ExecuteDataset(sqlQuery);

				return EntityDataMapping(objDataSet);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new WorkOrderEntity();
		}

		/// <summary>
		/// Inserts every row of the entity and returns the values ExecuteSqlCommandOnEntity gives
		/// back, one per row. The history rows are then written once, for the first value only,
		/// after the new work order is re-read so they carry its stored key and timestamps. With no
		/// rows, nothing is inserted and no history is written.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			WorkOrderEntity workOrderEntity			=	(WorkOrderEntity)	objEntity				;

			ArrayList returnIDs = new ArrayList();

			try
			{

				foreach(WorkOrderDataSet.WorkOrderRow workOrderRow in workOrderEntity.WorkOrder.Rows){
					returnIDs.Add( DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(workOrderRow, _SqlInsert), _SqlInsert));
				}


				// create WorkOrderHistory
				if(returnIDs.Count > 0){
					// The first returned value is used as the new work order's key for the re-read
					// below.
					long	workOrderID	= Convert.ToInt64(returnIDs[0]);

					ArrayList objArrayList = new ArrayList();
					objArrayList.Add(workOrderID);

					WorkOrderEntity findWorkOrderEntity =  (WorkOrderEntity) FindEntity(objArrayList);
				
					// GetFullChildEntity supplies the history rows to save; the find below must
					// return a row, since WorkOrder[0] is read without a check.
					WorkOrderHistoryEntity	workOrderHistoryEntity	=	(WorkOrderHistoryEntity)	objEntity.GetFullChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);

					WorkOrderHistoryDataAccess	workOrderHistoryDataAccess	=	new WorkOrderHistoryDataAccess();
					
					// Each history row is stamped with the parent's key and the CreatedOn and
					// ModifiedOn values read back from the database.
					for(int i = 0; i < workOrderHistoryEntity.WorkOrderHistory.Count; i++)
					{
						// set the key column with the primary key column of the parent
						workOrderHistoryEntity.WorkOrderHistory[i].WorkOrderID = findWorkOrderEntity.WorkOrder[0].WorkOrderID;
						workOrderHistoryEntity.WorkOrderHistory[i].CreatedOn = findWorkOrderEntity.WorkOrder[0].CreatedOn;
						workOrderHistoryEntity.WorkOrderHistory[i].ModifiedOn = findWorkOrderEntity.WorkOrder[0].ModifiedOn;
					}
					// Create the child
					workOrderHistoryDataAccess.CreateEntity(workOrderHistoryEntity);
				}			
			}

			catch(Exception ex)
			{
				throw ex;
			}

			return returnIDs;
		}

		/// <summary>
		/// Deletes every work order whose WorkOrderID appears in the list, as one DELETE with a
		/// WHERE clause built from the IDs. History rows are not touched here.
		/// </summary>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			string		sqlQuery		=	_SqlDelete + 
				DataAccessUtility.GenerateWhereClause("WorkOrderID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlQuery);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updates each row of the entity, then re-reads it and writes the entity's history rows
		/// stamped with that work order's key and timestamps. The same history entity is stamped
		/// and created again for every row, so several rows in one call produce one history write
		/// per row.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			// Get the strong typed dataset out from the entity
			WorkOrderEntity		workOrderEntity			=	(WorkOrderEntity)	objEntity;

			try{

				foreach(WorkOrderDataSet.WorkOrderRow workOrderRow in workOrderEntity.WorkOrder.Rows)
				{
					// _SqlUpdate sets ModifiedOn with GETDATE(), so the re-read below picks up the
					// new timestamp for the history rows.
					DataAccessUtility.ExecuteSqlUpdateCommand( _SqlUpdate, GetParameters( workOrderRow, _SqlUpdate) );

					// Create the filter with the work order ID
					ArrayList objArrayList = new ArrayList();
					objArrayList.Add(workOrderRow.WorkOrderID);

					// Find the work order to get its updated values for the child rows
					WorkOrderEntity findWorkOrderEntity =  (WorkOrderEntity) FindEntity(objArrayList);
				
					WorkOrderHistoryEntity	workOrderHistoryEntity	=	(WorkOrderHistoryEntity)	objEntity.GetFullChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory);

					WorkOrderHistoryDataAccess	workOrderHistoryDataAccess	=	new WorkOrderHistoryDataAccess();
					
					for(int i = 0; i < workOrderHistoryEntity.WorkOrderHistory.Count; i++)
					{
						// set the key column with the primary key column of the parent
						workOrderHistoryEntity.WorkOrderHistory[i].WorkOrderID = findWorkOrderEntity.WorkOrder[0].WorkOrderID;
						workOrderHistoryEntity.WorkOrderHistory[i].CreatedOn = findWorkOrderEntity.WorkOrder[0].CreatedOn;
						workOrderHistoryEntity.WorkOrderHistory[i].ModifiedOn = findWorkOrderEntity.WorkOrder[0].ModifiedOn;
					}
					// Create the child
					workOrderHistoryDataAccess.CreateEntity(workOrderHistoryEntity);
				}					
			}

			catch(Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Returns the SQL that FindEntity(FindEntityData) would run, without running it.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			return GenerateSelectClause(objFindEntityData);
		}

		/// <summary>
		/// Returns the SQL that FindEntity(ArrayList) would run for the given IDs.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				return _SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Builds the full search query: an optional IN filter on the assignee group, then the
		/// generic filters, with _SqlSelect put in front last. For example, groups {3, 7} plus a
		/// title filter give _SqlSelect + " WHERE WorkOrder.AssigeeGroupID IN (3, 7)" followed by
		/// an AND clause from GenerateWhereClause.
		/// </summary>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string sqlQuery = "";

			// The group filter is applied only when the value stored under WorkOrdersOfMyGroups is
			// an ArrayList; any other value, or none, adds no group condition.
			object filterValue = findEntityData.FindFilter[enumFindEntity.WorkOrdersOfMyGroups];
			if(filterValue is ArrayList)
			{
				ArrayList groupIDs = (ArrayList)filterValue;
				// An empty group list adds no condition, so it does not limit the results.
				if(groupIDs.Count > 0)
				{
					string groupIDString = "";
					groupIDString = "(";

					// Each group ID goes through Convert.ToInt64 before it is joined into the
					// text, so a value that is not a number throws instead of entering the SQL.
					// The list is comma separated with no trailing comma.
					for(int i = 0; i < groupIDs.Count; i++)
					{
						if(i == 0)
						{
							groupIDString = groupIDString + Convert.ToInt64(groupIDs[i]);
						}
						else 
						{
							groupIDString = groupIDString + ", " + Convert.ToInt64(groupIDs[i]);
						}
					}
					groupIDString = groupIDString + ")";

					sqlQuery = sqlQuery + " " + enumWhereClauseConnectionKeyword.WHERE.ToString() 
						+ " WorkOrder.AssigeeGroupID IN " + groupIDString;
				}

			}

			enumWhereClauseConnectionKeyword enumWhereClauseConnection = enumWhereClauseConnectionKeyword.WHERE;
        
			// The generic filters must start with WHERE when there is no group clause, and with
			// AND when there is one, so the query stays valid SQL.
			if(sqlQuery == "")
			{
				enumWhereClauseConnection = enumWhereClauseConnectionKeyword.WHERE;
			}
			else
			{
				enumWhereClauseConnection = enumWhereClauseConnectionKeyword.AND;
			}

			sqlQuery = sqlQuery + 
				// Add where Clause
				DataAccessUtility.GenerateWhereClause(enumWhereClauseConnection, this.columnNames, this.realColumnNames, this.columnSqlDbType ,findEntityData);

			// Add select before the select statement
			sqlQuery = _SqlSelect + sqlQuery;

			return sqlQuery;
		}

		/// <summary>
		/// Builds the query for a plain list of work order IDs, used by FindEntity(ArrayList).
		/// </summary>
		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			return	_SqlSelect +
				DataAccessUtility.GenerateWhereClause("WorkOrderID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
		}
	}
}
