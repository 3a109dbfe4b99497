/*
 * Reads incident history records from the database into IncidentHistoryEntity objects and writes
 * new records back. Reads go from FindEntity to GenerateSelectClause (by an ID list or by
 * FindEntityData criteria), then to SqlHelper.ExecuteDataset and EntityDataMapping, which turns
 * each result row into an entity row and then loads attachments. Writes go from CreateEntity to
 * GetParameters for each row, then to DataAccessUtility.ExecuteSqlCommandOnEntity, and finally
 * attachment relations are stored against the last new ID. Both directions share one convention: a
 * database NULL becomes 0 for optional IDs, an empty string for text and DateTime.MinValue for
 * dates, and GetParameters turns those markers back into NULL, or into the current time for dates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using System.Collections;

namespace Renridor.ServiceDesk.DataAccessLogic
{	
	/// <summary>
	/// Implementing IEntityManagerImplementation for the incident history entity.
	/// </summary>
	public class IncidentHistoryDataAccess : IEntityManagerImplementation
	{
		#region Construct SQL Statements
		const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentHistory (IncidentID, CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, ClosureClassificationID, IncidentCategoryID, IncidentOriginID, AssigneeID, BusinessUnitID, ServiceID, Description, Resolution, Note, CreatedOn, ModifiedOn) VALUES (@IncidentID, @CreatedBy, @Title, @ServiceUserID, @IncidentStatusID, @PriorityID, @GroupID, @ClosureClassificationID, @IncidentCategoryID, @IncidentOriginID, @AssigneeID, @BusinessUnitID, @ServiceID, @Description, @Resolution, @Note, @CreatedOn, @ModifiedOn)" +
			@";SELECT @ID=@@IDENTITY" +
			@";SELECT @ERR=@@ERROR;";

		/// <summary>
		/// The aliases here must match the column names EntityDataMapping reads. For example, the
		/// assignee's full name comes back as "Assignee" and the creator's as "CreatedByName", both
		/// built as FirstName + ' ' + LastName. There is no WHERE clause here; the
		/// GenerateSelectClause overloads append one.
		/// </summary>
		const string _SqlSelect = "SELECT IncidentHistory.IncidentHistoryID, IncidentHistory.IncidentID, IncidentHistory.CreatedBy, Users.FirstName + ' ' + Users.LastName AS CreatedByName, IncidentHistory.Title, ServiceUser.UserID AS ServiceUserID, ServiceUser.FirstName + ' ' + ServiceUser.LastName AS ServiceUserName, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, Priority.PriorityID, Priority.PriorityName, Groups.GroupID, Groups.GroupName, Assignee.UserID AS AssigneeID, Assignee.FirstName + ' ' + Assignee.LastName AS Assignee, ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName, ServiceLevel.ServiceLevelID, ServiceLevel.ServiceLevelName, IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName, IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName, BusinessUnit.BusinessUnitID, BusinessUnit.BusinessUnitName, Service.ServiceID, Service.ServiceName, SLA.SLAID, SLA.SLAName, IncidentHistory.Description, IncidentHistory.Resolution, IncidentHistory.Note, IncidentHistory.CreatedOn, IncidentHistory.ModifiedOn";
		/// <summary>
		/// ServiceLevel, SLA and Service are chained first and then right-joined onto the
		/// IncidentHistory group. The deferred "ON Service.ServiceID = IncidentHistory.ServiceID"
		/// links them, so a history row with no service still appears with NULL service, SLA and
		/// service-level columns. The inner joins to Users, ServiceUser, IncidentStatus, Priority
		/// and Groups drop any history row whose referenced record is missing.
		/// </summary>
		const string _SqlSelectFromClause =" FROM ServiceLevel RIGHT OUTER JOIN SLA ON ServiceLevel.ServiceLevelID = SLA.ServiceLevelID LEFT OUTER JOIN Service ON SLA.ServiceID = Service.ServiceID RIGHT OUTER JOIN IncidentHistory INNER JOIN Users ON IncidentHistory.CreatedBy = Users.UserID INNER JOIN Users ServiceUser ON IncidentHistory.ServiceUserID = ServiceUser.UserID INNER JOIN IncidentStatus ON IncidentHistory.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON IncidentHistory.PriorityID = Priority.PriorityID INNER JOIN Groups ON IncidentHistory.GroupID = Groups.GroupID LEFT OUTER JOIN BusinessUnit ON IncidentHistory.BusinessUnitID = BusinessUnit.BusinessUnitID ON Service.ServiceID = IncidentHistory.ServiceID LEFT OUTER JOIN Users Assignee ON IncidentHistory.AssigneeID = Assignee.UserID LEFT OUTER JOIN IncidentOrigin ON IncidentHistory.IncidentOriginID = IncidentOrigin.IncidentOriginID LEFT OUTER JOIN IncidentCategory ON IncidentHistory.IncidentCategoryID = IncidentCategory.IncidentCategoryID LEFT OUTER JOIN ClosureClassification ON IncidentHistory.ClosureClassificationID = ClosureClassification.ClosureClassificationID";
		
		#endregion

		#region Construct Parameters
		/// <summary>
		/// Each name must match a placeholder in _SqlInsert. The position of its SqlParameter in
		/// GetParameters fixes the array index used when values are assigned.
		/// </summary>
		private const string _parameterIncidentID = "@IncidentID";
		private const string _parameterCreatedBy = "@CreatedBy";
		private const string _parameterTitle = "@Title";
		private const string _parameterServiceUserID = "@ServiceUserID";
		private const string _parameterIncidentStatusID = "@IncidentStatusID";
		private const string _parameterPriorityID = "@PriorityID";
		private const string _parameterGroupID = "@GroupID";
		private const string _parameterClosureClassificationID = "@ClosureClassificationID";
		private const string _parameterIncidentCategoryID = "@IncidentCategoryID";
		private const string _parameterIncidentOriginID = "@IncidentOriginID";
		private const string _parameterAssigneeID = "@AssigneeID";
		private const string _parameterBusinessUnitID = "@BusinessUnitID";
		private const string _parameterServiceID = "@ServiceID";
		private const string _parameterNote = "@Note";
		private const string _parameterDescription = "@Description";
		private const string _parameterResolution = "@Resolution";
		private const string _parameterCreatedOn = "@CreatedOn";
		private const string _parameterModifiedOn = "@ModifiedOn";		
		#endregion

		#region Abstract method implementation
		/// <summary>
		/// Walks every row of the first table in the DataSet and adds one row per record to a new
		/// IncidentHistoryEntity. It then asks AttachmentIncidentHistoryRelationsManager to fill
		/// the entity's attachment child list for a single history ID. It expects the column layout
		/// produced by _SqlSelect.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			// These locals are reassigned for every row inside the loop, so values never carry
			// over from one record to the next.
			long intClosureClassificationID;
			string strClosureClassificationName;
			DateTime dtCreatedOn, dtModifiedOn;
			long intAssigneeID = 0;
			string strAssigneeName;
			long intIncidentCategoryID = 0;
			string strIncidentCategoryName;
			long intIncidentOriginID = 0;
			string strIncidentOriginName;
			long intBusinessUnitID = 0;
			long intServiceID = 0;
			long intSlaID = 0;
			long intServicelevelID = 0;
			string strServiceLevelName = "";
			string strBusinessUnitName = "";
			string strServiceName = "";
			string strSLAName = "";
			string strDescription, strResolution, strNote;
			IncidentHistoryEntity objEntity = new IncidentHistoryEntity();
			try
			{
				// Select() with no filter returns all rows of the table; an empty result skips the
				// loop and yields an entity with no rows.
				DataRow[] drs = objDataSet.Tables[0].Select();
				long historyID = 0;
				bool firstRow = true;
				foreach (DataRow dr in drs)
				{
					// historyID is taken only from the first row and is the only ID passed to the
					// attachment fill below. With no rows it stays 0.
					if (firstRow)
					{
						historyID = Convert.ToInt64(dr["IncidentHistoryID"]);
						firstRow = false;
					}

					// Every column that can be NULL because of an outer join follows this pattern:
					// NULL becomes 0 for IDs and "" for names. These are the same markers
					// GetParameters turns back into NULL on insert.
					if (Convert.IsDBNull(dr["ClosureClassificationID"]))
						intClosureClassificationID = 0;
					else
						intClosureClassificationID = Convert.ToInt64(dr["ClosureClassificationID"]);

					if (Convert.IsDBNull(dr["ClosureClassificationName"]))
						strClosureClassificationName = "";
					else
						strClosureClassificationName = Convert.ToString(dr["ClosureClassificationName"]);

					if (Convert.IsDBNull(dr["AssigneeID"]))
						intAssigneeID = 0;
					else
						intAssigneeID = Convert.ToInt64(dr["AssigneeID"]);

					if (Convert.IsDBNull(dr["AssigneeID"]))
						strAssigneeName = "";
					else
						strAssigneeName = Convert.ToString(dr["Assignee"]);

					if (Convert.IsDBNull(dr["IncidentCategoryID"]))
						intIncidentCategoryID = 0;
					else
						intIncidentCategoryID = Convert.ToInt64(dr["IncidentCategoryID"]);

					if (Convert.IsDBNull(dr["IncidentCategoryName"]))
						strIncidentCategoryName = "";
					else
						strIncidentCategoryName = Convert.ToString(dr["IncidentCategoryName"]);

					if (Convert.IsDBNull(dr["IncidentOriginID"]))
						intIncidentOriginID = 0;
					else
						intIncidentOriginID = Convert.ToInt64(dr["IncidentOriginID"]);

					if (Convert.IsDBNull(dr["IncidentOriginName"]))
						strIncidentOriginName = "";
					else
						strIncidentOriginName = Convert.ToString(dr["IncidentOriginName"]);

					if (Convert.IsDBNull(dr["BusinessUnitID"]))
						intBusinessUnitID = 0;
					else
						intBusinessUnitID = Convert.ToInt64(dr["BusinessUnitID"]);

					if (Convert.IsDBNull(dr["BusinessUnitName"]))
						strBusinessUnitName = "";
					else
						strBusinessUnitName = Convert.ToString(dr["BusinessUnitName"]);

					if (Convert.IsDBNull(dr["ServiceID"]))
						intServiceID = 0;
					else
						intServiceID = Convert.ToInt64(dr["ServiceID"]);
					
					if (Convert.IsDBNull(dr["ServiceName"]))
						strServiceName = "";
					else
						strServiceName = Convert.ToString(dr["ServiceName"]);

					if (Convert.IsDBNull(dr["SLAID"]))
						intSlaID = 0;
					else
						intSlaID = Convert.ToInt64(dr["SLAID"]);

					if (Convert.IsDBNull(dr["SLAName"]))
						strSLAName = "";
					else
						strSLAName = Convert.ToString(dr["SLAName"]);
					
					// Convert.ToDateTime(null) yields DateTime.MinValue, which serves as the "no
					// date" marker. GetParameters compares against the same expression when
					// writing.
					if (Convert.IsDBNull(dr["CreatedOn"]))
						dtCreatedOn = Convert.ToDateTime(null);
					else
						dtCreatedOn = Convert.ToDateTime(dr["CreatedOn"]);

					if (Convert.IsDBNull(dr["ModifiedOn"]))
						dtModifiedOn = Convert.ToDateTime(null);
					else
						dtModifiedOn = Convert.ToDateTime(dr["ModifiedOn"]);

					if (Convert.IsDBNull(dr["Description"]))
						strDescription = "";
					else
						strDescription = Convert.ToString(dr["Description"]);

					if (Convert.IsDBNull(dr["Resolution"]))
						strResolution = "";
					else
						strResolution = Convert.ToString(dr["Resolution"]);

					if (Convert.IsDBNull(dr["Note"]))
						strNote = "";
					else
						strNote = Convert.ToString(dr["Note"]);

					if (Convert.IsDBNull(dr["ServiceLevelID"]))
						intServicelevelID = 0;
					else
						intServicelevelID = Convert.ToInt64(dr["ServiceLevelID"]);

					if (Convert.IsDBNull(dr["ServiceName"]))
						strServiceLevelName = "";
					else
						strServiceLevelName = Convert.ToString(dr["ServiceLevelName"]);

					// Columns coming from inner joins (IDs, creator, service user, status,
					// priority, group) are converted without a null check. The argument order must
					// match the parameter order of AddIncidentHistoryRow exactly, so IDs and names
					// stay paired, for example intAssigneeID and then strAssigneeName.
					objEntity.AddIncidentHistoryRow(Convert.ToInt64(dr["IncidentHistoryID"]), Convert.ToInt64(dr["IncidentID"]), Convert.ToInt64(dr["CreatedBy"]), Convert.ToString(dr["CreatedByName"]), Convert.ToString(dr["Title"]), Convert.ToInt64(dr["ServiceUserID"]), Convert.ToString(dr["ServiceUserName"]), Convert.ToInt64(dr["IncidentStatusID"]), Convert.ToString(dr["IncidentStatusName"]), Convert.ToInt64(dr["PriorityID"]), Convert.ToString(dr["PriorityName"]), Convert.ToInt64(dr["GroupID"]), Convert.ToString(dr["GroupName"]), intAssigneeID, strAssigneeName, intClosureClassificationID, strClosureClassificationName, intServicelevelID, strServiceLevelName, intIncidentCategoryID, strIncidentCategoryName, intIncidentOriginID, strIncidentOriginName, intBusinessUnitID, strBusinessUnitName, intServiceID, strServiceName, intSlaID, strSLAName, strDescription, strResolution, strNote, dtCreatedOn, dtModifiedOn);
				}

				//attachment filling
				ArrayList childEntityAttachmentArrayList = objEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
				// Attachments are loaded only after all history rows are mapped, keyed by the
				// historyID captured from the first row.
				AttachmentIncidentHistoryRelationsManager objAttachmentManager = new AttachmentIncidentHistoryRelationsManager();
				objAttachmentManager.FillChildEntityArrayList(historyID, childEntityAttachmentArrayList);
			}
			catch(Exception ex)
			{
			
				throw ex;
			}
			
			return objEntity;
		}

		/// <summary>
		/// Builds the 18 SqlParameters for _SqlInsert and fills them from one typed row. The array
		/// is looked up in SqlHelperParameterCache under the SQL text and created and cached on a
		/// miss. After that, every call only assigns values, so callers must use the returned array
		/// before the next call for the same command.
		/// </summary>
		private static SqlParameter[] GetParameters(IncidentHistoryDataSet.IncidentHistoryRow incidentHistoryRow, string sqlCommand)
		{
			// get cached parameters
			SqlParameter[] arrParam = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				// On a cache miss the array is built in the exact column order of _SqlInsert.
				// NVarChar(255) is used for Title and NText for the long text fields.
				if (arrParam == null)
				{
					arrParam = new SqlParameter[]{
													 new SqlParameter(_parameterIncidentID, SqlDbType.BigInt),
													 new SqlParameter(_parameterCreatedBy, SqlDbType.BigInt),
													 new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 255),
													 new SqlParameter(_parameterServiceUserID, SqlDbType.BigInt),
													 new SqlParameter(_parameterIncidentStatusID, SqlDbType.BigInt),
													 new SqlParameter(_parameterPriorityID, SqlDbType.BigInt),
													 new SqlParameter(_parameterGroupID, SqlDbType.BigInt),
													 new SqlParameter(_parameterClosureClassificationID, SqlDbType.BigInt),
													 new SqlParameter(_parameterIncidentCategoryID, SqlDbType.BigInt),
													 new SqlParameter(_parameterIncidentOriginID, SqlDbType.BigInt),
													 new SqlParameter(_parameterAssigneeID, SqlDbType.BigInt),
													 new SqlParameter(_parameterBusinessUnitID, SqlDbType.BigInt),
													 new SqlParameter(_parameterServiceID, SqlDbType.BigInt),
													 new SqlParameter(_parameterNote, SqlDbType.NText),
													 new SqlParameter(_parameterDescription, SqlDbType.NText),
													 new SqlParameter(_parameterResolution, SqlDbType.NText),
													 new SqlParameter(_parameterCreatedOn, SqlDbType.DateTime),
													 new SqlParameter(_parameterModifiedOn, SqlDbType.DateTime)
												 };

					// cach parameter
					SqlHelperParameterCache.CacheParameters(sqlCommand, arrParam);
				}

				// Values are assigned by index, so each index must follow the construction order
				// above; for example, arrParam[10] is @AssigneeID and arrParam[13] is @Note. These
				// mandatory fields are copied as they are.
				arrParam[0].Value = incidentHistoryRow.IncidentID;
				arrParam[1].Value = incidentHistoryRow.CreatedByUserID;
				arrParam[2].Value = incidentHistoryRow.Title;
				arrParam[3].Value = incidentHistoryRow.ServiceUserID;
				arrParam[4].Value = incidentHistoryRow.IncidentStatusID;
				arrParam[5].Value = incidentHistoryRow.PriorityID;
				arrParam[6].Value = incidentHistoryRow.GroupID;

				// Optional foreign keys use 0 to mean "none". A ClosureClassificationID of 0 is
				// sent as SqlInt64.Null, while 42 is sent as 42. This mirrors the NULL-to-0
				// mapping in EntityDataMapping.
				if (incidentHistoryRow.ClosureClassificationID == 0)
					arrParam[7].Value = SqlInt64.Null;
				else
					arrParam[7].Value = incidentHistoryRow.ClosureClassificationID;
				
				if (incidentHistoryRow.IncidentCategoryID == 0)
					arrParam[8].Value = SqlInt64.Null;
				else
					arrParam[8].Value = incidentHistoryRow.IncidentCategoryID;
				
				if (incidentHistoryRow.IncidentOriginID == 0)
					arrParam[9].Value = SqlInt64.Null;
				else
					arrParam[9].Value = incidentHistoryRow.IncidentOriginID;

				if (incidentHistoryRow.AssigneeID == 0)
					arrParam[10].Value = SqlInt64.Null;
				else
					arrParam[10].Value = incidentHistoryRow.AssigneeID;
				
				if (incidentHistoryRow.BusinessUnitID == 0)
					arrParam[11].Value = SqlInt64.Null;
				else
					arrParam[11].Value = incidentHistoryRow.BusinessUnitID;

				if (incidentHistoryRow.ServiceID == 0)
					arrParam[12].Value = SqlInt64.Null;
				else
					arrParam[12].Value = incidentHistoryRow.ServiceID;

				// An empty string is stored as SQL NULL, matching the NULL-to-"" mapping on read.
				if (incidentHistoryRow.Note == "")
					arrParam[13].Value = SqlString.Null;
				else
					arrParam[13].Value = incidentHistoryRow.Note;

				if (incidentHistoryRow.Description == "")
					arrParam[14].Value = SqlString.Null;
				else
					arrParam[14].Value = incidentHistoryRow.Description;

				if (incidentHistoryRow.Resolution == "")
					arrParam[15].Value = SqlString.Null;
				else
					arrParam[15].Value = incidentHistoryRow.Resolution;
				
				// A row whose CreatedOn was never set holds DateTime.MinValue, so the insert
				// stamps DateTime.Now instead. Any other value, such as one read back from the
				// database, is kept.
				if (incidentHistoryRow.CreatedOn != Convert.ToDateTime(null))
					arrParam[16].Value = incidentHistoryRow.CreatedOn;
				else
					arrParam[16].Value = DateTime.Now;

				if (incidentHistoryRow.ModifiedOn != Convert.ToDateTime(null))
					arrParam[17].Value = incidentHistoryRow.ModifiedOn;
				else
					arrParam[17].Value = DateTime.Now;
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return arrParam;
		}
		
		/// <summary>
		/// Loads the history rows whose IncidentHistoryID is in the list, including joined names
		/// and attachments. Exceptions from SQL generation, execution or mapping are passed to the
		/// caller.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty list returns a new empty entity without touching the database. A null
				// list fails right here when Count is read.
				if( entityIDs.Count > 0 )
				{
					string sqlCommand = this.GenerateSelectClause(entityIDs);
					
					DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);	
					
					return this.EntityDataMapping(objDataSet);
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

		/// <summary>
		/// Unlike the list overload, there is no empty check; the criteria are always turned into a
		/// WHERE clause by GenerateSelectClause and executed.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				string sqlCommand = this.GenerateSelectClause(objFindEntityData);
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
		
				return this.EntityDataMapping(objDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// A fresh entity with no rows, also returned by FindEntity for an empty ID list.
		/// </summary>
		public override IEntity CreateEmptyEntity()
		{
			return new IncidentHistoryEntity();
		}

		/// <summary>
		/// Inserts every row of the entity's IncidentHistory table and returns the new IDs in row
		/// order. The argument must be an IncidentHistoryEntity; any other IEntity fails at the
		/// cast.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			IncidentHistoryEntity objTempEntity = (IncidentHistoryEntity)objEntity;
			ArrayList createdEntityIDs = new ArrayList();

			try
			{
				// One INSERT batch is run for each row, each with parameters freshly assigned by
				// GetParameters. Whatever ExecuteSqlCommandOnEntity returns is collected as the
				// created ID.
				foreach(IncidentHistoryDataSet.IncidentHistoryRow incidentHistoryrow in objTempEntity.IncidentHistory.Rows)
				{
					createdEntityIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(incidentHistoryrow, _SqlInsert), _SqlInsert));
				}
				//Relation with Attachment
				if(createdEntityIDs.Count > 0)
				{
					// Attachments are related to the last ID only. For example, if three rows are
					// inserted and return 101, 102 and 103, every attachment in the child list is
					// linked to 103.
					long explIncidentHistoryID = Convert.ToInt64(createdEntityIDs[createdEntityIDs.Count - 1]);
					ArrayList childEntityAttachmentArrayList = objEntity.GetChildEntity(ChildEntityEnum.IncidentHistoryEntity_AttachmentEntity_Attachment);
								
					// The relation insert runs only when at least one row was created and the
					// attachment list is not empty.
					if(childEntityAttachmentArrayList.Count > 0)
					{
						AttachmentIncidentHistoryRelationsManager objAttachmentIncidentHistoryRelationsManager=new 	AttachmentIncidentHistoryRelationsManager();
						objAttachmentIncidentHistoryRelationsManager.InsertRelation(explIncidentHistoryID, childEntityAttachmentArrayList);
					}	
				
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return createdEntityIDs;
		}
		#endregion

		/// <summary>
		/// Turns search criteria into a full SELECT by describing every searchable column through
		/// three arrays that are read side by side: logical name, SQL expression and SQL type. All
		/// three hold 35 entries, and an entry at one index in one array belongs with the same
		/// index in the others.
		/// </summary>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string whereClause = "";
			int orderByOrdinalPosition = 0;
			// These are the names that FindEntityData criteria refer to; they mostly mirror the
			// aliases in _SqlSelect.
			string[] strCoulmnsName = 
				{"IncidentHistoryID", 
				 "IncidentID", 
				 "CreatedBy", 
				 "CreatedByName", 
				 "Title", 
				 "ServiceUserID", 
				 "ServiceUserName", 
				 "IncidentStatusID", 
				 "IncidentStatusName", 
				 "PriorityID", 
				 "PriorityName", 
				 "GroupID", 
				 "GroupName", 
				 "AssigneeID", 
				 "Assignee", 
				 "ClosureClassificationID", 
				 "ClosureClassificationName", 
				 "ServiceLevelID", 
				 "ServiceLevelName", 
				 "IncidentCategoryID", 
				 "IncidentCategoryName", 
				 "IncidentOriginID", 
				 "IncidentOriginName", 
				 "BusinessUnitID", 
				 "BusinessUnitName", 
				 "ServiceID", 
				 "ServiceName", 
				 "SLAID", 
				 "SLAName", 
				 "Note", 
				 "Body", 
				 "Description", 
				 "Resolution", 
				 "CreatedOn", 
				 "ModifiedOn"
				};

			// Expressions are qualified because several joined tables and aliases share column
			// names, such as Users, ServiceUser and Assignee, which all have FirstName. For
			// example, index 14 maps the logical name "Assignee" to "Assignee.FirstName + ' ' +
			// Assignee.LastName".
			string[] strFullQualifiedCoulmnsName ={"IncidentHistoryID",
				 "IncidentHistory.IncidentID", 
				 "IncidentHistory.CreatedBy", 
				 "Users.FirstName + ' ' + Users.LastName", 
				 "IncidentHistory.Title", 
				 "ServiceUser.UserID", 
				 "ServiceUser.FirstName", 
				 "IncidentStatus.IncidentStatusID", 
				 "IncidentStatus.IncidentStatusName", 
				 "Priority.PriorityID", 
				 "Priority.PriorityName", 
				 "Groups.GroupID", 
				 "Groups.GroupName", 
				 "Assignee.UserID", 
				 "Assignee.FirstName + ' ' + Assignee.LastName", 
				 "ClosureClassification.ClosureClassificationID", 
				 "ClosureClassification.ClosureClassificationName", 
				 "ServiceLevel.ServiceLevelID", 
				 "ServiceLevel.ServiceLevelName", 
				 "IncidentCategory.IncidentCategoryID", 
				 "IncidentCategory.IncidentCategoryName", 
				 "IncidentOrigin.IncidentOriginID", 
				 "IncidentOrigin.IncidentOriginName", 
				 "BusinessUnit.BusinessUnitID", 
				 "BusinessUnit.BusinessUnitName", 
				 "Service.ServiceID", 
				 "Service.ServiceName", 
				 "SLA.SLAID", 
				 "SLA.SLAName", 
				 "Note", 
				 "IncidentHistory.Description", 
				 "IncidentHistory.Description", 
				 "IncidentHistory.Resolution", 
				 "IncidentHistory.CreatedOn", 
				 "IncidentHistory.ModifiedOn"
			};

			// The type at each index tells GenerateWhereClause how to treat the value for that
			// column. For example, index 13 (AssigneeID) is BigInt and index 14 (Assignee) is
			// NVarChar.
			SqlDbType[] strCollumnDataType ={SqlDbType.BigInt,
												SqlDbType.BigInt,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,												
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.BigInt,
												SqlDbType.NVarChar,
												SqlDbType.NVarChar,
												SqlDbType.NText,
												SqlDbType.NText,
												SqlDbType.NText,
												SqlDbType.DateTime,
												SqlDbType.DateTime
											};

			// The value 0 is cast to enumWhereClauseConnectionKeyword, so the clause starts with
			// whichever member of that enum has the value 0.
			whereClause = DataAccessUtility.GenerateWhereClause((enumWhereClauseConnectionKeyword)orderByOrdinalPosition, strCoulmnsName, strFullQualifiedCoulmnsName, strCollumnDataType, findEntityData);
			
			// The result is the fixed SELECT list, the join clause and the generated filter, in
			// that order.
			return _SqlSelect + _SqlSelectFromClause + whereClause;
		}

		/// <summary>
		/// Filters on IncidentHistoryID against the given list and starts the clause with the WHERE
		/// keyword explicitly.
		/// </summary>
		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			return _SqlSelect + _SqlSelectFromClause + DataAccessUtility.GenerateWhereClause("IncidentHistoryID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
		}
		#region Test Methods
		/// <summary>
		/// Returns the SQL that FindEntity(ArrayList) would run, without executing it. It has no
		/// empty-list shortcut, so an empty list is passed straight to GenerateWhereClause.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{	
			try
			{
				return this.GenerateSelectClause(entityIDs);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the SQL that FindEntity(FindEntityData) would run, built by the same
		/// GenerateSelectClause overload, without executing it.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{	
			string sqlCommand = null;
			sqlCommand = this.GenerateSelectClause(objFindEntityData);
			
			return sqlCommand;
		}
		#endregion
	}
}
