/*
 * Reads and writes service levels together with four child sets: blocked dates, working hours,
 * notification-rule users and priority escalation times. Reads add a condition to a select that
 * returns only active rows and map each result row into a ServiceLevelEntity. They then ask each
 * child data access class for rows that carry the first row's ServiceLevelID and put those IDs
 * into the entity's child lists. Writes use SqlParameter arrays filled from entity rows:
 * CreateEntity inserts the root rows before the children so the new ID can be set on each child
 * row, and UpdateEntity replaces children by deleting and inserting them again. Deleting only
 * clears the Active flag.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Overrides the IEntityManagerImplementation members for ServiceLevelEntity and holds no
	/// instance state, so every call builds its own SQL text and its own child data access objects.
	/// </summary>
	public class ServiceLevelDataAccess:IEntityManagerImplementation
	{
		#region constant

		private const String _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO ServiceLevel(ServiceLevelName, ServiceLevelDefault, ServiceLevelTypeOfEscalationID, Description) VALUES(@ServiceLevelName, @ServiceLevelDefault, @ServiceLevelTypeOfEscalationID, @Description); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// EntityDataMapping reads this select by index: 0 ID, 1 name, 2 default flag, 3 escalation
		/// type id, 4 escalation type name, 5 description. Reordering the columns breaks that
		/// mapping. The inner join drops service levels whose escalation type row is missing, and
		/// because the text already ends in WHERE Active=1, callers add their conditions with AND.
		/// </summary>
		private const String _SqlSelect = "SELECT ServiceLevel.ServiceLevelID, ServiceLevel.ServiceLevelName, ServiceLevel.ServiceLevelDefault, ServiceLevelTypeOfEscalation.ServiceLevelTypeOfEscalationID, ServiceLevelTypeOfEscalation.ServiceLevelTypeOfEscalationName, ServiceLevel.Description FROM ServiceLevel INNER JOIN ServiceLevelTypeOfEscalation ON ServiceLevel.ServiceLevelTypeOfEscalationID = ServiceLevelTypeOfEscalation.ServiceLevelTypeOfEscalationID WHERE ServiceLevel.Active=1";
      
		/// <summary>
		/// Rewrites every editable column by primary key and leaves Active alone, so an update
		/// never changes whether a row is active.
		/// </summary>
		private const String _SqlUpdate = "UPDATE ServiceLevel SET ServiceLevelName=@ServiceLevelName, ServiceLevelDefault=@ServiceLevelDefault, ServiceLevelTypeOfEscalationID=@ServiceLevelTypeOfEscalationID, Description=@Description WHERE ServiceLevelID=@ServiceLevelID;";

		/// <summary>
		/// Soft delete: rows are flagged inactive instead of removed, so _SqlSelect stops returning
		/// them, and the Active=1 condition lets DeleteEntity add the ID filter with AND.
		/// </summary>
		private const String _SqlDelete = "UPDATE ServiceLevel SET Active=0 WHERE Active=1";

		#endregion

		#region parameters

		/// <summary>
		/// GetParameters builds its parameters in this order and fills them by position.
		/// </summary>
		private const String _parameterServiceLevelID = "@ServiceLevelID";
		private const String _parameterServiceLevelName = "@ServiceLevelName";
		private const String _parameterServiceLevelDefault = "@ServiceLevelDefault";
		private const String _parameterServiceLevelTypeOfEscalationID = "@ServiceLevelTypeOfEscalationID";
		private const String _parameterDescription = "@Description";

		#endregion

		#region Methods

		/// <summary>
		/// Turns the first table of a select result into a ServiceLevelEntity, then loads child IDs
		/// for the service level in the first row only. Example: result rows with IDs 7, 9 and 12
		/// give three ServiceLevel rows, but the child searches run only for 7. An empty result
		/// returns an entity with no rows and runs no child searches.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ServiceLevelEntity objServiceLevelEntity = new ServiceLevelEntity();		
			// Stays 0 when the result is empty, which the check before the child searches relies
			// on.
			long ServiceLevelID = 0;
            
			try
			{
				// build business enity
           
				DataRow[] dataRows = objDataSet.Tables[0].Select();
				Int32 j = 0;
           
				foreach(DataRow dataRow in dataRows)
				{
					// save ID 
					if(j==0)
					{
						// Only the first row's ID is kept for the child searches below.
						ServiceLevelID = Convert.ToInt64(dataRow[0]);
					}

					// A NULL description becomes an empty string. The ID, flag and escalation type
					// columns are converted without a NULL check, so a NULL in any of them makes
					// Convert throw.
					String _Description = null;

					// description
					if(Convert.IsDBNull(dataRow[5]))
					{
						_Description = "";
					}
					else
					{
						_Description = dataRow[5].ToString();
					}

					// Arguments follow the select's column order; index 4, the escalation type
					// name, comes from the joined table.
					objServiceLevelEntity.ServiceLevel.AddServiceLevelRow(Convert.ToInt64(dataRow[0]), dataRow[1].ToString(), Convert.ToBoolean(dataRow[2]), Convert.ToInt64(dataRow[3]), dataRow[4].ToString(), _Description);
					j++;
				}

				
				
				//////////////////// Get Complete Child Entity

				// * 17 *
				if(ServiceLevelID != 0)
				{
					// One FindEntityData serves all four child searches. Its Entity and EntityMask
					// are overwritten before each FindEntity call, so each pair of assignments
					// must stay ahead of its own call.
					FindEntityData objFindEntityData = new FindEntityData();
			
					// BlockedDate child
					BlockedDateDataAccess objBlockedDateDataAccess = new BlockedDateDataAccess();

					// arrayList of ID
					ArrayList objBlockedDateArrayListChildEntityID = objServiceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);

					// Each child search uses two rows with the same layout. The find row carries
					// the ServiceLevelID to look for, and the mask row goes beside it as
					// EntityMask. Convert.ToDateTime(null) yields DateTime.MinValue, which fills
					// the date argument.
					BlockedDateEntity objFindBlockedDateEntity = new BlockedDateEntity();
					BlockedDateEntity objValidatorBlockedDateEntity = new BlockedDateEntity();

					objFindBlockedDateEntity.AddBlockedDateRow(0, ServiceLevelID, Convert.ToDateTime(null));
					objValidatorBlockedDateEntity.AddBlockedDateRow(0, 1, Convert.ToDateTime(null));

					objFindEntityData.Entity = objFindBlockedDateEntity;
					objFindEntityData.EntityMask = objValidatorBlockedDateEntity;

					// The child data access builds its own where clause from this pair; the cast
					// throws InvalidCastException if another entity type comes back.
					objFindBlockedDateEntity = (BlockedDateEntity)objBlockedDateDataAccess.FindEntity(objFindEntityData);

					
					// Only the IDs of matching children go into the list taken from the parent
					// entity; the child rows themselves are not copied, and the list is not
					// reassigned afterwards.
					foreach (long ID in objFindBlockedDateEntity.GetEntityID())
					{
						objBlockedDateArrayListChildEntityID.Add(ID);
					}

					// * 18 *
					// WorkingHour child
					ArrayList objWorkingHourArrayListChildEntityID = objServiceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
					WorkingHourDataAccess objWorkingHourDataAccess = new WorkingHourDataAccess();

					WorkingHourEntity objFindWorkingHourEntity = new WorkingHourEntity();
					WorkingHourEntity objValidatorWorkingHourEntity = new WorkingHourEntity();

					// Working hours follow the same pattern: the find row sets only
					// ServiceLevelID, with zero, MinValue and false in the other slots.
					objFindWorkingHourEntity.AddWorkingHourRow(0, ServiceLevelID, 0, Convert.ToDateTime(null), Convert.ToDateTime(null), false);
					objValidatorWorkingHourEntity.AddWorkingHourRow(0, 1, 0, Convert.ToDateTime(null), Convert.ToDateTime(null), false);

					objFindEntityData.Entity = objFindWorkingHourEntity;
					objFindEntityData.EntityMask = objValidatorWorkingHourEntity;

					objFindWorkingHourEntity = (WorkingHourEntity)objWorkingHourDataAccess.FindEntity(objFindEntityData);

					
					foreach (long ID in objFindWorkingHourEntity.GetEntityID())
					{
						objWorkingHourArrayListChildEntityID.Add(ID);
					}

					// * 19 *
					// ServiceLevelNotificationRuleUser child
					ArrayList objServiceLevelNotificationRuleUserArrayListChildEntityID = objServiceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);
					ServiceLevelNotificationRuleUserDataAccess objServiceLevelNotificationRuleUserDataAccess = new ServiceLevelNotificationRuleUserDataAccess();

					ServiceLevelNotificationRuleUserEntity objFindServiceLevelNotificationRuleUserEntity = new ServiceLevelNotificationRuleUserEntity();
					ServiceLevelNotificationRuleUserEntity objValidatorServiceLevelNotificationRuleUserEntity = new ServiceLevelNotificationRuleUserEntity();

					// Here ServiceLevelID is the fourth argument, following that entity's column
					// order: link ID, rule ID, rule name, service level ID, service level name,
					// user ID, user name. The mask puts the string "false" in the name slots.
					objFindServiceLevelNotificationRuleUserEntity.AddServiceLevel_NotificationRule_UserToNotifyRow(0, 0, "", ServiceLevelID, "", 0, "");
					objValidatorServiceLevelNotificationRuleUserEntity.AddServiceLevel_NotificationRule_UserToNotifyRow(0, 0, "false", 1, "false", 0, "false");

					objFindEntityData.Entity = objFindServiceLevelNotificationRuleUserEntity;
					objFindEntityData.EntityMask = objValidatorServiceLevelNotificationRuleUserEntity;

					objFindServiceLevelNotificationRuleUserEntity = (ServiceLevelNotificationRuleUserEntity)objServiceLevelNotificationRuleUserDataAccess.FindEntity(objFindEntityData);

					
					foreach (long ID in objFindServiceLevelNotificationRuleUserEntity.GetEntityID())
					{
						objServiceLevelNotificationRuleUserArrayListChildEntityID.Add(ID);
					}

					// * 20 *
					// ServiceLevelPriorityEscalationTime child
					ArrayList objServiceLevelPriorityEscalationTimeArrayListChildEntityID = objServiceLevelEntity.GetChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime);
					ServiceLevelPriorityEscalationTimeDataAccess objServiceLevelPriorityEscalationTimeDataAccess = new ServiceLevelPriorityEscalationTimeDataAccess();

					ServiceLevelPriorityEscalationTimeEntity objFindServiceLevelPriorityEscalationTimeEntity = new ServiceLevelPriorityEscalationTimeEntity();
					ServiceLevelPriorityEscalationTimeEntity objValidatorServiceLevelPriorityEscalationTimeEntity = new ServiceLevelPriorityEscalationTimeEntity();

					// Priority escalation times take ServiceLevelID as the second argument, with
					// zeros and empty strings in the other slots.
					objFindServiceLevelPriorityEscalationTimeEntity.AddServiceLevel_PriorityEscalationTimeRow(0, ServiceLevelID, "", 0, "", 0, "", 0, 0);
					objValidatorServiceLevelPriorityEscalationTimeEntity.AddServiceLevel_PriorityEscalationTimeRow(0, 1, "", 0, "", 0, "", 0,0);

					objFindEntityData.Entity = objFindServiceLevelPriorityEscalationTimeEntity;
					objFindEntityData.EntityMask = objValidatorServiceLevelPriorityEscalationTimeEntity;

					objFindServiceLevelPriorityEscalationTimeEntity = (ServiceLevelPriorityEscalationTimeEntity)objServiceLevelPriorityEscalationTimeDataAccess.FindEntity(objFindEntityData);

					
					foreach (long ID in objFindServiceLevelPriorityEscalationTimeEntity.GetEntityID())
					{
						objServiceLevelPriorityEscalationTimeArrayListChildEntityID.Add(ID);
					}
				
				}
			
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objServiceLevelEntity;
		}

		/// <summary>
		/// Returns the parameters for one entity row. It uses the array the cache returns for
		/// sqlCommand and builds and caches a new array when the cache returns null. Values are set
		/// by position, so the array order must match the row: columns 0, 1, 2 and 3 go to ID,
		/// name, default flag and escalation type id, and column 5 goes to description.
		/// </summary>
		private static SqlParameter[] GetParameters(DataRow objDataRow, String sqlCommand)
		{
			SqlParameter[] objParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if (objParameters == null)
				{
					// Lengths follow the column types: 100 characters for the name, 3000 for the
					// NText description, and 0 for the bigint IDs.
					objParameters = new SqlParameter[]	{	
															new SqlParameter(_parameterServiceLevelID, SqlDbType.BigInt, 0),
															new SqlParameter(_parameterServiceLevelName, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterServiceLevelDefault, SqlDbType.Bit),
															new SqlParameter(_parameterServiceLevelTypeOfEscalationID, SqlDbType.BigInt, 0),
															new SqlParameter(_parameterDescription, SqlDbType.NText, 3000)
														};

					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objParameters);
				}

				objParameters[0].Value = objDataRow[0];
				objParameters[1].Value = objDataRow[1];
				objParameters[2].Value = objDataRow[2];
				objParameters[3].Value = objDataRow[3];
				// This uses index 5, not 4, because the row keeps the escalation type name at
				// index 4 and neither command writes it.
				objParameters[4].Value = objDataRow[5];
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objParameters;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads active service levels whose ServiceLevelID is in entityIDs, with their child IDs.
		/// An empty list returns an empty entity and does not touch the database. The AND connector
		/// is needed because _SqlSelect already has a WHERE.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				if (entityIDs.Count != 0)
				{
					// SQL
					String  _sqlFind = _SqlSelect + DataAccessUtility.GenerateWhereClause("ServiceLevelID", enumWhereClauseConnectionKeyword.AND, entityIDs);

					// Load data
					DataSet dataSet = SqlHelper.ExecuteDataset(_sqlFind);

					return EntityDataMapping(dataSet);    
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
		/// Loads the active service levels that match the example row and mask in
		/// objFindEntityData, then maps them the same way as the ID search, child IDs included.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{   
			String _whereClause = "";
			IEntity objIEntity;


			#region Columns
			// Column names, types and their order must match the fields of the entity passed in
			// objFindEntityData and its mask; _RealColumn qualifies the escalation type id, which
			// both joined tables have.
			String[] _ValidatorColumn = new String[] {
				"ServiceLevelID",
				"ServiceLevelName",
				"ServiceLevelDefault",
				"ServiceLevelTypeOfEscalationID",
				"ServiceLevelTypeOfEscalationName",
				"Description"};

			String[] _RealColumn = new String[] {
				"ServiceLevelID",
				"ServiceLevelName",
				"ServiceLevelDefault",
				"ServiceLevel.ServiceLevelTypeOfEscalationID",
				"ServiceLevelTypeOfEscalationName",
				"Description"};

			SqlDbType[] _ValidatorType = new SqlDbType[]
			{
				SqlDbType.BigInt,
				SqlDbType.NVarChar,
				SqlDbType.Bit,
				SqlDbType.BigInt,
				SqlDbType.NVarChar,
				SqlDbType.NText					   
			};
			#endregion

			// The generated clause is added directly after _SqlSelect, so it must begin with the
			// AND connector requested here.
			_whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, _ValidatorColumn, _RealColumn, _ValidatorType, objFindEntityData);
			try
			{	
				String _SqlFind = _SqlSelect + _whereClause;

				DataSet dataSet = SqlHelper.ExecuteDataset(_SqlFind);
				objIEntity = EntityDataMapping(dataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return objIEntity;
		}

		/// <summary>
		/// Returns a ServiceLevelEntity with no rows; FindEntity(ArrayList) returns this for an
		/// empty ID list.
		/// </summary>
		public override IEntity CreateEmptyEntity()
		{
			return new ServiceLevelEntity();
		}

		/// <summary>
		/// Inserts every ServiceLevel row and returns the values from ExecuteSqlCommandOnEntity in
		/// row order. It then writes all four child sets under the first of those values. Example:
		/// two root rows that return 40 and 41 give every child row ServiceLevelID 40. If no root
		/// row was inserted, no children are created.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] dataRows = ((ServiceLevelEntity)objEntity).Tables[0].Select();
			ArrayList IdentiyColumn = new ArrayList();

            // Full Child Entity
            // * 17 *
			BlockedDateEntity objBlockedDateEntity = (BlockedDateEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);
			BlockedDateDataAccess objBlockedDateDataAccess = new BlockedDateDataAccess();

            // * 18 *
			WorkingHourEntity objWorkingHourEntity = (WorkingHourEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
			WorkingHourDataAccess objWorkingHourDataAccess = new WorkingHourDataAccess();

            // * 19 *
			ServiceLevelNotificationRuleUserEntity objServiceLevelNotificationRuleUserEntity = (ServiceLevelNotificationRuleUserEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);
			ServiceLevelNotificationRuleUserDataAccess objServiceLevelNotificationRuleUserDataAccess = new ServiceLevelNotificationRuleUserDataAccess();

            // * 20 *
			ServiceLevelPriorityEscalationTimeEntity objServiceLevelPriorityEscalationTimeEntity = (ServiceLevelPriorityEscalationTimeEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime);
			ServiceLevelPriorityEscalationTimeDataAccess objServiceLevelPriorityEscalationTimeDataAccess = new ServiceLevelPriorityEscalationTimeDataAccess();

			try
			{
				// Insert All Entity
				foreach(DataRow dataRow in dataRows)
				{
					//////////////////// Create Root Entity
					// use the same command object 
					IdentiyColumn.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));
				}


				//////////////////// Create Full Child Entity
				// * 17 *

				if (IdentiyColumn.Count > 0)
				{
					Int64 RootEntityID = 0;
					// The first returned value becomes the parent key for every child row of all
					// four kinds.
					RootEntityID = Convert.ToInt64(IdentiyColumn[0]);

					// put the RootEntityID to child
					for (int i=0;i<objBlockedDateEntity.BlockedDate.Rows.Count;i++)
					{
						// Each child row's ServiceLevelID is overwritten with the new key before
						// the child data access inserts it; without this step the rows would keep
						// whatever key they were built with.
						objBlockedDateEntity.BlockedDate[i].ServiceLevelID = RootEntityID;
					}

					// create child entity
					objBlockedDateDataAccess.CreateEntity(objBlockedDateEntity);               

                    // * 18 *
					// put the RootEntityID to child
					for (int i=0;i<objWorkingHourEntity.WorkingHour.Rows.Count;i++)
					{
						objWorkingHourEntity.WorkingHour[i].ServiceLevelID = RootEntityID;
					}

					// create child entity
					objWorkingHourDataAccess.CreateEntity(objWorkingHourEntity);               

                    // * 19 *
					// put the RootEntityID to child
					for (int i=0;i<objServiceLevelNotificationRuleUserEntity.ServiceLevel_NotificationRule_UserToNotify.Rows.Count;i++)
					{
						objServiceLevelNotificationRuleUserEntity.ServiceLevel_NotificationRule_UserToNotify[i].ServiceLevelID = RootEntityID;
					}

					// create child entity
					objServiceLevelNotificationRuleUserDataAccess.CreateEntity(objServiceLevelNotificationRuleUserEntity);               

                    // * 20 *
					// put the RootEntityID to child
					for (int i=0;i<objServiceLevelPriorityEscalationTimeEntity.ServiceLevel_PriorityEscalationTime.Rows.Count;i++)
					{
						objServiceLevelPriorityEscalationTimeEntity.ServiceLevel_PriorityEscalationTime[i].ServiceLevelID = RootEntityID;
					}

					// create child entity
					objServiceLevelPriorityEscalationTimeDataAccess.CreateEntity(objServiceLevelPriorityEscalationTimeEntity);               
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return IdentiyColumn;
			
		}

		/// <summary>
		/// Soft-deletes the listed service levels by clearing Active, with AND joining the ID
		/// filter to the existing Active=1 condition. Child rows stay in their tables, and
		/// FindEntity no longer returns these service levels.
		/// </summary>
		public override void DeleteEntity(ArrayList entityIDs)
		{
            String SqlDeleteByPK = _SqlDelete + DataAccessUtility.GenerateWhereClause("ServiceLevelID", enumWhereClauseConnectionKeyword.AND, entityIDs);

			try
			{
                DataAccessUtility.ExecuteSqlUpdateCommnad(SqlDeleteByPK);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updates each ServiceLevel row by primary key. For each row, if the entity's working-hour
		/// child has rows, it replaces all four child sets. With no working-hour rows, the stored
		/// children of every kind stay unchanged. When several ServiceLevel rows are updated, each
		/// one receives the same child rows under its own ID.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] dataRows = ((ServiceLevelEntity)objEntity).ServiceLevel.Select();


			try
			{
				BlockedDateEntity objBlockedDateEntity;
				BlockedDateDataAccess objBlockedDateDataAccess;

				WorkingHourEntity objWorkingHourEntity;
				WorkingHourDataAccess objWorkingHourDataAccess;

				ServiceLevelNotificationRuleUserEntity objServiceLevelNotificationRuleUserEntity;
				ServiceLevelNotificationRuleUserDataAccess objServiceLevelNotificationRuleUserDataAccess;

				ServiceLevelPriorityEscalationTimeEntity objServiceLevelPriorityEscalationTimeEntity;
				ServiceLevelPriorityEscalationTimeDataAccess objServiceLevelPriorityEscalationTimeDataAccess;

				// Update All Entity
				foreach(DataRow dataRow in dataRows)
				{
					// Execute
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(dataRow, _SqlUpdate));

					Int64 RootEntityID = 0;
					// Column 0 is the primary key the update just used; it scopes the child
					// deletes below.
					RootEntityID = Convert.ToInt64(dataRow[0]);

					
					

					// Root Entity ID (as a child id)
					
					//////////////////// Create Full Child Entity
					objWorkingHourEntity = (WorkingHourEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
					

					// if profile don't have child, it will be quite
					if (objWorkingHourEntity.WorkingHour.Rows.Count > 0)
					{
						// Each child kind is cleared with a DELETE for this ServiceLevelID before
						// its rows are inserted again, so stored children that are absent from the
						// entity are removed.
						objBlockedDateEntity = (BlockedDateEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_BlockedDateEntity_BlockedDate);

						
						// BlockedDate
						objBlockedDateDataAccess = new BlockedDateDataAccess();

						// clear old
						SqlHelper.ExecuteDataset("DELETE FROM BlockedDate WHERE ServiceLevelID=" + RootEntityID.ToString());

						
						// put the RootEntityID to child
						for (int i=0;i<objBlockedDateEntity.BlockedDate.Rows.Count;i++)
						{
							objBlockedDateEntity.BlockedDate[i].ServiceLevelID = RootEntityID;
						}

						// create child entity
						objBlockedDateDataAccess.CreateEntity(objBlockedDateEntity);               

                        

						// Workinghour
						objWorkingHourDataAccess = new WorkingHourDataAccess();

						// clear old
						SqlHelper.ExecuteDataset("DELETE FROM WorkingHour WHERE ServiceLevelID=" + RootEntityID.ToString());

					
						// put the RootEntityID to child
						for (int i=0;i<objWorkingHourEntity.WorkingHour.Rows.Count;i++)
						{
							objWorkingHourEntity.WorkingHour[i].ServiceLevelID = RootEntityID;
						}

						// create child entity
						objWorkingHourDataAccess.CreateEntity(objWorkingHourEntity);               

                        

						// ServiceLevelNotificationRuleUser
						objServiceLevelNotificationRuleUserEntity = (ServiceLevelNotificationRuleUserEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelNotificationRuleUserEntity_NotificationRuleUser);
						objServiceLevelNotificationRuleUserDataAccess = new ServiceLevelNotificationRuleUserDataAccess();

						// clear old
						SqlHelper.ExecuteDataset("DELETE FROM ServiceLevel_NotificationRule_UserToNotify WHERE ServiceLevelID=" + RootEntityID.ToString());

						
						// put the RootEntityID to child
						for (int i=0;i<objServiceLevelNotificationRuleUserEntity.ServiceLevel_NotificationRule_UserToNotify.Rows.Count;i++)
						{
							objServiceLevelNotificationRuleUserEntity.ServiceLevel_NotificationRule_UserToNotify[i].ServiceLevelID = RootEntityID;
						}

						// create child entity
						objServiceLevelNotificationRuleUserDataAccess.CreateEntity(objServiceLevelNotificationRuleUserEntity);               

                        

						// ServiceLevelPriorityEscalationTime
						objServiceLevelPriorityEscalationTimeEntity = (ServiceLevelPriorityEscalationTimeEntity)objEntity.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime);
						objServiceLevelPriorityEscalationTimeDataAccess = new ServiceLevelPriorityEscalationTimeDataAccess();

						// clear old
						SqlHelper.ExecuteDataset("DELETE FROM ServiceLevel_PriorityEscalationTime WHERE ServiceLevelID=" + RootEntityID.ToString());

						
						// put the RootEntityID to child
						for (int i=0;i<objServiceLevelPriorityEscalationTimeEntity.ServiceLevel_PriorityEscalationTime.Rows.Count;i++)
						{
							objServiceLevelPriorityEscalationTimeEntity.ServiceLevel_PriorityEscalationTime[i].ServiceLevelID = RootEntityID;
						}

						// create child entity
						objServiceLevelPriorityEscalationTimeDataAccess.CreateEntity(objServiceLevelPriorityEscalationTimeEntity);               

                        
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			
		}

		/// <summary>
		/// Returns the active-service-level select with an ID filter as text, without running it.
		/// Here the column is qualified with the ServiceLevel table, unlike in
		/// FindEntity(ArrayList).
		/// </summary>
		public override String ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			try
			{
				return _SqlSelect + DataAccessUtility.GenerateWhereClause("ServiceLevel.ServiceLevelID", enumWhereClauseConnectionKeyword.AND, entityIDs);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion
	}
}
