/*
 * Reads and writes incident templates in SQL Server, turning query results into
 * IncidentTemplateEntity rows and entity rows into parameterized INSERT and UPDATE batches. Both
 * FindEntity overloads build a SELECT string, either from an ID list or from a FindEntityData
 * filter, run it, and hand the DataSet to EntityDataMapping. EntityDataMapping collapses the
 * duplicate rows the joins produce, resolves each template's SLA and service level through further
 * lookups, and fills attachment IDs. CreateEntity and UpdateEntity bind values through
 * GetParameters and then bring the attachment relation table in line with the entity; CreateEntity
 * also links the new template to the Administrator role. The three column arrays at the end supply
 * GenerateSelectClause's filter mapping.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for IncidentTemplateDataAccess.
	/// </summary>
	public class IncidentTemplateDataAccess:IEntityManagerImplementation
	{
		private const string _SqlInsert="Declare @ID bigint; Declare @ERR int; INSERT INTO IncidentTemplate(IncidentTemplateName, Description, Resolution, IncidentTemplateCategoryID, GroupID, ServiceUserID, Title, IncidentStatusID, ImpactID, UrgencyID, AssigneeID, ClosureClassificationID, IncidentCategoryID, IncidentOriginID, PriorityID, BusinessUnitID, ServiceID) VALUES(@IncidentTemplateName, @Description, @Resolution, @IncidentTemplateCategoryID, @GroupID, @ServiceUserID, @Title, @IncidentStatusID, @ImpactID, @UrgencyID, @AssigneeID, @ClosureClassificationID, @IncidentCategoryID, @IncidentOriginID, @PriorityID, @BusinessUnitID, @ServiceID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Users is joined twice: plain for the service user and as Assignee for the assignee, so
		/// each name is built from FirstName and LastName under its own alias. The assignee name
		/// joins its parts with two spaces.
		/// </summary>
		private const string _SqlSelect="SELECT IncidentTemplate.IncidentTemplateID, IncidentTemplate.IncidentTemplateName, IncidentTemplate.Description, IncidentTemplate.Resolution, IncidentTemplateCategory.IncidentTemplateCategoryID, IncidentTemplateCategory.IncidentTemplateCategoryName, Groups.GroupID, Groups.GroupName, Users.UserID AS ServiceUserID, Users.FirstName + ' ' + Users.LastName AS ServiceUserName, IncidentTemplate.Title, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, Impact.ImpactID, Impact.ImpactName, Urgency.UrgencyID, Urgency.UrgencyName, Assignee.UserID AS AssigneeID, Assignee.FirstName + '  ' + Assignee.LastName AS AssigneeName, ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName, IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName, IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName, Priority.PriorityID, Priority.PriorityName, IncidentTemplate.BusinessUnitID, BusinessUnit.BusinessUnitName, Service.ServiceID, Service.ServiceName, SLA_BusinessUnit.SLAID"; 
		/// <summary>
		/// The inner joins on Service, IncidentStatus, Priority and Groups drop any template
		/// lacking one of those rows. The nested RIGHT OUTER JOIN gives one row per SLA linked to
		/// the template's business unit, or a single row with a NULL SLAID, so a template can
		/// appear more than once.
		/// </summary>
		private const string _SqlSelectFrom=" FROM IncidentTemplate INNER JOIN Service ON IncidentTemplate.ServiceID = Service.ServiceID INNER JOIN IncidentStatus ON IncidentTemplate.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON IncidentTemplate.PriorityID = Priority.PriorityID INNER JOIN Groups ON IncidentTemplate.GroupID = Groups.GroupID LEFT OUTER JOIN Urgency ON IncidentTemplate.UrgencyID = Urgency.UrgencyID LEFT OUTER JOIN IncidentTemplateCategory ON IncidentTemplate.IncidentTemplateCategoryID = IncidentTemplateCategory.IncidentTemplateCategoryID LEFT OUTER JOIN IncidentOrigin ON IncidentTemplate.IncidentOriginID = IncidentOrigin.IncidentOriginID LEFT OUTER JOIN IncidentCategory ON IncidentTemplate.IncidentCategoryID = IncidentCategory.IncidentCategoryID LEFT OUTER JOIN ClosureClassification ON IncidentTemplate.ClosureClassificationID = ClosureClassification.ClosureClassificationID LEFT OUTER JOIN Users ON IncidentTemplate.ServiceUserID = Users.UserID LEFT OUTER JOIN Users Assignee ON IncidentTemplate.AssigneeID = Assignee.UserID LEFT OUTER JOIN Impact ON IncidentTemplate.ImpactID = Impact.ImpactID LEFT OUTER JOIN SLA_BusinessUnit RIGHT OUTER JOIN BusinessUnit ON SLA_BusinessUnit.BusinessUnitID = BusinessUnit.BusinessUnitID ON IncidentTemplate.BusinessUnitID = BusinessUnit.BusinessUnitID"; 
		private const string _SqlUpdate="UPDATE IncidentTemplate SET IncidentTemplateName=@IncidentTemplateName, Description=@Description, Resolution=@Resolution, IncidentTemplateCategoryID=@IncidentTemplateCategoryID, GroupID=@GroupID, ServiceUserID=@ServiceUserID, Title=@Title, IncidentStatusID=@IncidentStatusID, ImpactID=@ImpactID, UrgencyID=@UrgencyID, AssigneeID=@AssigneeID, ClosureClassificationID=@ClosureClassificationID, IncidentCategoryID=@IncidentCategoryID, IncidentOriginID=@IncidentOriginID, PriorityID=@PriorityID, BusinessUnitID=@BusinessUnitID, ServiceID=@ServiceID WHERE IncidentTemplateID=@IncidentTemplateID;"; 
		/// <summary>
		/// This statement has no WHERE of its own; DeleteEntity appends one built from the ID list.
		/// </summary>
		private const string _SqlDelete="DELETE FROM IncidentTemplate"; 
		/// <summary>
		/// These names must match the placeholders in the SQL constants, and their order in
		/// GetParameters fixes the array indexes used there.
		/// </summary>
		private const string _parameterIncidentTemplateID="@IncidentTemplateID";
		private const string _parameterIncidentTemplateName="@IncidentTemplateName";
		private const string _parameterDescription="@Description";
		private const string _parameterResolution="@Resolution";
		private const string _parameterIncidentTemplateCategoryID="@IncidentTemplateCategoryID";
		private const string _parameterGroupID="@GroupID";
		private const string _parameterServiceUserID="@ServiceUserID";
		private const string _parameterTitle="@Title";
		private const string _parameterIncidentStatusID="@IncidentStatusID";
		private const string _parameterImpactID="@ImpactID";
		private const string _parameterUrgencyID="@UrgencyID";
		private const string _parameterAssigneeID="@AssigneeID";
		private const string _parameterClosureClassificationID="@ClosureClassificationID";
		private const string _parameterIncidentCategoryID="@IncidentCategoryID";
		private const string _parameterIncidentOriginID="@IncidentOriginID";
		private const string _parameterPriorityID="@PriorityID";
		private const string _parameterBusinessUnitID="@BusinessUnitID";
		private const string _parameterServiceID="@ServiceID";

		#region IEntityManagerImplementation Members

		/// <summary>
		/// Builds one IncidentTemplate row per distinct IncidentTemplateID in the result set, in
		/// the order rows are returned, and keeps the first row seen for each ID. Before the loop
		/// it fetches one service level as a fallback. For each template it then runs an SLA lookup
		/// that picks the SLA and its service level. After the loop it fills the attachment child
		/// list.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			// The ID and name locals are overwritten for every new template, so the DBNull
			// branches must reset each one rather than leave the previous template's value.
			long incidentTemplateID;
			long serviceUserID=0;
			long incidentStatusID=0;
			long impactID=0;
			long urgencyID=0;
			long assigneeID=0;
			long closureClassificationID=0;
			long incidentCategoryID=0;
			long incidentOriginID=0;
			long priorityID=0;
			long businessUnitID=0;
			long serviceID=0;
			long sLAID=0;
			long incidentTemplateCategoryID = 0;
			long slaServiceLevelID=0;
			string sLAServiceLevelName=""; 
			string serviceUserName="";
			string incidentStatusName="";
			string impactName="";
			string urgencyName="";
			string assigneeName="";
			string closureClassificationName="";
			string incidentCategoryName="";
			string incidentOriginName="";
			string priorityName="";
			string businessUnitName="";
			string serviceName="";
			string sLAName="";
			string incidentTemplateCategoryName = "";
			IncidentTemplateEntity incidentTemplateEntity = new IncidentTemplateEntity();
			// The SLA entities and the FindEntityData object are reused across loop iterations;
			// their rows are cleared at the start of each SLA lookup.
			SLADataAccess sLADataAccess = new SLADataAccess();
			SLAEntity sLAEntity = new SLAEntity();
			SLAEntity sLAEntity1 = new SLAEntity();
			FindEntityData findEntityData =  new FindEntityData();
			string serviceLevelName="";
			long serviceLevelID = 0;
			//to get currentServiceLevel name
			ServiceLevelDataAccess serviceLevelDataAccess = new ServiceLevelDataAccess();
			ServiceLevelEntity serviceLevelEntity = new ServiceLevelEntity();
			ServiceLevelEntity serviceLevelEntity1 = new ServiceLevelEntity();
			// A single row of zeros, empty strings and true is passed as the find criteria. The
			// first service level returned becomes the fallback for templates whose SLA lookup
			// finds nothing.
			serviceLevelEntity.AddServiceLevelRow(0, "", true, 0, "","");
			serviceLevelEntity1.AddServiceLevelRow(0,"",true,0,"","");
			FindEntityData objfindEntityData = new FindEntityData(serviceLevelEntity,serviceLevelEntity1);
			serviceLevelEntity = (ServiceLevelEntity)serviceLevelDataAccess.FindEntity(objfindEntityData);
            // If the lookup returns no rows, the fallback stays at ID 0 and an empty name.
            if (serviceLevelEntity.ServiceLevel.Rows.Count > 0)
                {
                    serviceLevelID=serviceLevelEntity.ServiceLevel[0].ServiceLevelID;
                    serviceLevelName = serviceLevelEntity.ServiceLevel[0].ServiceLevelName;
                }
            //till here

			try
			{
				DataRow[] dataRows = objDataSet.Tables[0].Select();																										   
				// Captures only the first row's template ID; it is never updated afterwards and is
				// the ID used for the attachment fill after the loop.
				long prevIncidentTemplateID=0;
				bool firstRow=true;
				ArrayList arrTemplate = new ArrayList();
				foreach ( DataRow dataRow in dataRows )
				{
					if(firstRow)
					{
						prevIncidentTemplateID = Convert.ToInt64( dataRow["IncidentTemplateID"] );
						firstRow=false;
					}
					incidentTemplateID=Convert.ToInt64(dataRow["IncidentTemplateID"]);

					// ArrayList.Contains compares boxed longs by value, so a repeated ID from the
					// SLA join is skipped. The linear search makes this quadratic in the number of
					// templates.
					if(!arrTemplate.Contains(incidentTemplateID))
					{
						
						arrTemplate.Add(incidentTemplateID);

					
						
						//Template category
						if(Convert.IsDBNull(dataRow["IncidentTemplateCategoryID"]))
						{
							// Every ID and name pair follows the same rule: DBNull becomes 0 or an
							// empty string, so 0 downstream means no value. GetParameters later
							// turns a 0 category or business unit back into SQL NULL.
							incidentTemplateCategoryID = 0;
						}
						else
						{
							incidentTemplateCategoryID=Convert.ToInt64(dataRow["IncidentTemplateCategoryID"]);
						}
						if(Convert.IsDBNull(dataRow["IncidentTemplateCategoryName"]))
						{
							incidentTemplateCategoryName = "";
						}
						else
						{
							incidentTemplateCategoryName=Convert.ToString(dataRow["IncidentTemplateCategoryName"]);
						}
						//service user
						if(Convert.IsDBNull(dataRow["ServiceUserID"]))
						{
							serviceUserID=0;
						}
						else
						{
							serviceUserID=Convert.ToInt64(dataRow["ServiceUserID"]);
						}
						if(Convert.IsDBNull(dataRow["ServiceUserName"]))
						{
							serviceUserName="";
						}
						else
						{
							serviceUserName=Convert.ToString(dataRow["ServiceUserName"]);
						}
						// Incident Status
						if(Convert.IsDBNull(dataRow["IncidentStatusID"]))
						{
							incidentStatusID=0;
						}
						else
						{
							incidentStatusID=Convert.ToInt64(dataRow["IncidentStatusID"]);
						}
						if(Convert.IsDBNull(dataRow["IncidentStatusName"]))
						{
							incidentStatusName="";
						}
						else
						{
							incidentStatusName=Convert.ToString(dataRow["IncidentStatusName"]);
						}
						//Impact
						if(Convert.IsDBNull(dataRow["ImpactID"]))
						{
							impactID=0;
						}
						else
						{
							impactID=Convert.ToInt64(dataRow["ImpactID"]);
						}
						if(Convert.IsDBNull(dataRow["ImpactName"]))
						{
							impactName="";
						}
						else
						{
							impactName=Convert.ToString(dataRow["ImpactName"]);
						}
						//urgency
						if(Convert.IsDBNull(dataRow["UrgencyID"]))
						{
							urgencyID=0;
						}
						else
						{
							urgencyID=Convert.ToInt64(dataRow["UrgencyID"]);
						}
						if(Convert.IsDBNull(dataRow["UrgencyName"]))
						{
							urgencyName="";
						}
						else
						{
							urgencyName=Convert.ToString(dataRow["UrgencyName"]);
						}
						//To get Assignee
						if(Convert.IsDBNull(dataRow["AssigneeID"]))
						{
							assigneeID=0;
						}
						else
						{
							assigneeID=Convert.ToInt64(dataRow["AssigneeID"]);
						}
						if(Convert.IsDBNull(dataRow["AssigneeName"]))
						{
							assigneeName="";
						}
						else
						{
							assigneeName=Convert.ToString(dataRow["AssigneeName"]);
						}
						//closure classification
						if(Convert.IsDBNull(dataRow["ClosureClassificationID"]))
						{
							closureClassificationID=0;
						}
						else
						{
							closureClassificationID=Convert.ToInt64(dataRow["ClosureClassificationID"]);
						}
						if(Convert.IsDBNull(dataRow["ClosureClassificationName"]))
						{
							closureClassificationName="";
						}
						else
						{
							closureClassificationName=Convert.ToString(dataRow["ClosureClassificationName"]);
						}
						//incident category
						if(Convert.IsDBNull(dataRow["IncidentCategoryID"]))
						{
							incidentCategoryID=0;
						}
						else
						{
							incidentCategoryID=Convert.ToInt64(dataRow["IncidentCategoryID"]);
						}
						if(Convert.IsDBNull(dataRow["IncidentCategoryName"]))
						{
							incidentCategoryName="";
						}
						else
						{
							incidentCategoryName=Convert.ToString(dataRow["IncidentCategoryName"]);
						}
						//incident origin
						if(Convert.IsDBNull(dataRow["IncidentOriginID"]))
						{
							incidentOriginID=0;
						}
						else
						{
							incidentOriginID=Convert.ToInt64(dataRow["IncidentOriginID"]);
						}
						if(Convert.IsDBNull(dataRow["IncidentOriginName"]))
						{
							incidentOriginName="";
						}
						else
						{
							incidentOriginName=Convert.ToString(dataRow["IncidentOriginName"]);
						}
						//priority
						if(Convert.IsDBNull(dataRow["PriorityID"]))
						{
							priorityID=0;
						}
						else
						{
							priorityID=Convert.ToInt64(dataRow["PriorityID"]);
						}
						if(Convert.IsDBNull(dataRow["PriorityName"]))
						{
							priorityName="";
						}
						else
						{
							priorityName=Convert.ToString(dataRow["PriorityName"]);
						}
						//businessunit
						if(Convert.IsDBNull(dataRow["BusinessUnitID"]))
						{
							businessUnitID=0;
						}
						else
						{
							businessUnitID=Convert.ToInt64(dataRow["BusinessUnitID"]);
						}
						if(Convert.IsDBNull(dataRow["BusinessUnitName"]))
						{
							businessUnitName="";
						}
						else
						{
							businessUnitName=Convert.ToString(dataRow["BusinessUnitName"]);
						}
						//service
						if(Convert.IsDBNull(dataRow["ServiceID"]))
						{
							serviceID=0;
						}
						else
						{
							serviceID=Convert.ToInt64(dataRow["ServiceID"]);
						}
						if(Convert.IsDBNull(dataRow["ServiceName"]))
						{
							serviceName="";
						}
						else
						{
							serviceName=Convert.ToString(dataRow["ServiceName"]);
						}
						//SLAID
						if(Convert.IsDBNull(dataRow["SLAID"]))
						{
							// The joined SLAID is only a hint here; the SLA actually stored is
							// whatever the lookup below returns.
							sLAID=0;
						}
						else
						{
							sLAID=Convert.ToInt64(dataRow["SLAID"]);
						}
						
						// The previous iteration's lookup result is stored in sLAEntity, so both
						// entities are emptied before the criteria rows are rebuilt.
						sLAEntity.SLA.Rows.Clear();
						sLAEntity1.SLA.Rows.Clear();
						// With a known SLA and service, a row carrying both is added first. Its
						// companion row has 1 in the SLAID and service positions. Example: SLAID 7
						// and service 3 give rows (7, service 3) and (0, service 3).
						if(sLAID != 0 && serviceID != 0)
						{
							sLAEntity.AddSLARow(sLAID, "",0, "", serviceID, "",0, "", "");
							sLAEntity1.AddSLARow(1,"",0,"",1,"",0,"","");
						}
						// A service-only row is always added, so a template with no joined SLA is
						// still looked up by service alone.
						sLAEntity.AddSLARow(0, "",0, "", serviceID, "",0, "", "");
						sLAEntity1.AddSLARow(0,"",0,"",1,"",0,"","");
						
						findEntityData = new FindEntityData(sLAEntity,sLAEntity1);
						// The criteria rows are combined with AND, and the first returned SLA row
						// wins.
						findEntityData.FindFilter.Add(enumFindEntity.InnerEntityOperator,enumLogicalOperator.And);
						sLAEntity = (SLAEntity)sLADataAccess.FindEntity(findEntityData);
						if(sLAEntity.SLA.Rows.Count > 0)
						{
							sLAID=sLAEntity.SLA[0].SLAID;
							sLAName = sLAEntity.SLA[0].SLAName;
							slaServiceLevelID = sLAEntity.SLA[0].ServiceLevelID;
							sLAServiceLevelName = sLAEntity.SLA[0].ServiceLevelName;
						}
						else
						{
							// When no SLA matches, the template keeps no SLA and takes the
							// fallback service level fetched before the loop.
							sLAID=0;
							sLAName = "";
							slaServiceLevelID = serviceLevelID;
							sLAServiceLevelName = serviceLevelName;
						}

						// GroupID is converted without a DBNull check because the INNER JOIN on
						// Groups guarantees it is present. Convert.ToString turns a DBNull name,
						// description, resolution or title into an empty string.
						incidentTemplateEntity.IncidentTemplate.AddIncidentTemplateRow(incidentTemplateID,Convert.ToString(dataRow["IncidentTemplateName"]),
							Convert.ToString(dataRow["Description"]),
							Convert.ToString(dataRow["Resolution"]),incidentTemplateCategoryID,incidentTemplateCategoryName,
							Convert.ToInt64(dataRow["GroupID"]),Convert.ToString(dataRow["GroupName"]),
							slaServiceLevelID,
							sLAServiceLevelName,
							serviceUserID,serviceUserName,
							Convert.ToString(dataRow["Title"]),
							incidentStatusID,incidentStatusName,
							impactID,impactName,
							urgencyID,urgencyName,
							assigneeID,assigneeName,
							closureClassificationID,closureClassificationName,
							incidentCategoryID,incidentCategoryName,
							incidentOriginID,incidentOriginName,
							priorityID,priorityName,
							businessUnitID,businessUnitName,
							serviceID,serviceName,
							sLAID,sLAName);
					}

						
					
				}
				{
					// Attachments are loaded once for the whole entity, keyed by the first row's
					// template ID. With an empty result set, that ID is still 0 when the fill
					// runs.
					ArrayList attachmentIDs = incidentTemplateEntity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
					{
						AttachmentIncidentTemplateRelationsManager manager = new AttachmentIncidentTemplateRelationsManager();
						manager.FillChildEntityArrayList(prevIncidentTemplateID,attachmentIDs);
					}
				}
			}
			catch( Exception ex )
			{
				// Any failure in the row mapping or the nested lookups propagates to the caller;
				// no partial entity is returned.
				throw ex;
			}

			return incidentTemplateEntity;
		}

		/// <summary>
		/// Returns the 18 parameters shared by insert and update, filled from one row. Index order
		/// must match the array built below, because values are assigned by position, not by name.
		/// </summary>
		private static SqlParameter[] GetParameters(IncidentTemplateDataSet.IncidentTemplateRow incidentTemplateRow, string sqlCommand)
		{
			// The cache is keyed by the SQL text passed in; a miss returns null and triggers the
			// build below.
			SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(parameters==null) 
				{
					// The sizes and types here must match the IncidentTemplate columns: names and
					// titles are VarChar(100), description and resolution are Text, and all IDs
					// are BigInt.
					parameters = new SqlParameter[] {
													 	new SqlParameter(_parameterIncidentTemplateID,SqlDbType.BigInt),
													 	new SqlParameter(_parameterIncidentTemplateName,SqlDbType.VarChar,100),
														new SqlParameter(_parameterDescription,SqlDbType.Text),
														new SqlParameter(_parameterResolution,SqlDbType.Text),
													 	new SqlParameter(_parameterIncidentTemplateCategoryID,SqlDbType.BigInt),
														new SqlParameter(_parameterGroupID,SqlDbType.BigInt),
														new SqlParameter(_parameterServiceUserID,SqlDbType.BigInt),
														new SqlParameter(_parameterTitle,SqlDbType.VarChar,100),
														new SqlParameter(_parameterIncidentStatusID,SqlDbType.BigInt),
														new SqlParameter(_parameterImpactID,SqlDbType.BigInt),
														new SqlParameter(_parameterUrgencyID,SqlDbType.BigInt),
														new SqlParameter(_parameterAssigneeID,SqlDbType.BigInt),
														new SqlParameter(_parameterClosureClassificationID,SqlDbType.BigInt),
														new SqlParameter(_parameterIncidentCategoryID,SqlDbType.BigInt),
														new SqlParameter(_parameterIncidentOriginID,SqlDbType.BigInt),
														new SqlParameter(_parameterPriorityID,SqlDbType.BigInt),
														new SqlParameter(_parameterBusinessUnitID,SqlDbType.BigInt),
														new SqlParameter(_parameterServiceID,SqlDbType.BigInt)};

					// The new array is stored under the update statement's key, whichever command
					// was passed in.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, parameters);
				}

				// Set for inserts as well, even though the insert batch does not use it.
				parameters[0].Value = incidentTemplateRow.IncidentTemplateID;
				parameters[1].Value = incidentTemplateRow.IncidentTemplateName;
				// The row's IncidentDescription and IncidentResolution properties feed the
				// @Description and @Resolution placeholders.
				parameters[2].Value = incidentTemplateRow.IncidentDescription;
				parameters[3].Value = incidentTemplateRow.IncidentResolution;
				// Category 0 means none in the entity, so it is written as NULL. The select LEFT
				// OUTER JOINs this column, so NULL round-trips to 0 again in EntityDataMapping.
				if(incidentTemplateRow.IncidentTemplateCategoryID == 0)
				{
					parameters[4].Value = System.Data.SqlTypes.SqlInt64.Null;
				}
				else
				{
					parameters[4].Value = incidentTemplateRow.IncidentTemplateCategoryID;
				}
				parameters[5].Value = incidentTemplateRow.GroupID;
				// Unlike category and business unit, these IDs are passed through unchanged, so a
				// 0 is written as 0, not NULL.
				parameters[6].Value = incidentTemplateRow.ServiceUserID;
				parameters[7].Value = incidentTemplateRow.Title;
				parameters[8].Value = incidentTemplateRow.IncidentStatusID;
				parameters[9].Value = incidentTemplateRow.ImpactID;
				parameters[10].Value = incidentTemplateRow.UrgencyID;
				parameters[11].Value = incidentTemplateRow.AssigneeID;
				parameters[12].Value = incidentTemplateRow.ClosureClassificationID;
				parameters[13].Value = incidentTemplateRow.IncidentCategoryID;
				parameters[14].Value = incidentTemplateRow.IncidentOriginID;
				parameters[15].Value = incidentTemplateRow.PriorityID;
				// Business unit 0 is written as NULL in the same way as category, keeping it
				// outside the BusinessUnit join.
				if(incidentTemplateRow.BusinessUnitID == 0)
				{
					parameters[16].Value = System.Data.SqlTypes.SqlInt64.Null;
				}
				else
				{
					parameters[16].Value = incidentTemplateRow.BusinessUnitID;
				}
				
				// ServiceID is never nulled; the select INNER JOINs Service, so a template whose
				// service ID matches no Service row disappears from every find.
				parameters[17].Value = incidentTemplateRow.ServiceID;

				
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return parameters;

		}

		//find methods
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			// Selects templates whose IncidentTemplateID is in the list, then maps them.
			// Exceptions from the query or the mapping are rethrown to the caller.
			try
			{
					string sqlSelect = GenerateSelectClause(entityIDs);
					DataSet dataSet = SqlHelper.ExecuteDataset(sqlSelect);
					return EntityDataMapping(dataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		//find methods
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// Same pipeline as the ID overload, but the WHERE clause comes from the filter and may
			// add the per-user visibility restriction.
			try
			{
				string sqlSelect = GenerateSelectClause(objFindEntityData);
				DataSet dataSet = SqlHelper.ExecuteDataset(sqlSelect);
				return EntityDataMapping(dataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		//create new empty object
		public override IEntity CreateEmptyEntity()
		{
			
			// Returns a fresh entity with no rows; nothing is read from the database.
			return new IncidentTemplateEntity();
		}


		//create
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// Inserts every template row in the entity, collecting each command's returned value.
			// Attachment relations and the Administrator role link are created only for the first
			// returned ID, which the caller receives at index 0.
			IncidentTemplateEntity incidentTemplateEntity= (IncidentTemplateEntity)objEntity;
			ArrayList returnValue = new ArrayList();
			ArrayList attachmentIDs = new ArrayList();
			try
			{
				foreach( IncidentTemplateDataSet.IncidentTemplateRow incidentTemplateRow in incidentTemplateEntity.IncidentTemplate.Rows )
				{
					// GetParameters is called with the insert text, so each row is bound to the
					// same 18 placeholders the update uses.
					returnValue.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(IncidentTemplateDataAccess.GetParameters(incidentTemplateRow,_SqlInsert),_SqlInsert));
				}
				{
					if(returnValue.Count > 0)
					{
						// The first returned value is treated as the new template's ID. For an
						// entity with two rows, only the first template gets attachments and a
						// role link.
						long incidentTemplateID = Convert.ToInt64(returnValue[0]);
						// The attachment IDs come from the entity as a whole, not from a
						// particular row.
						attachmentIDs = incidentTemplateEntity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
						AttachmentIncidentTemplateRelationsManager manager = new AttachmentIncidentTemplateRelationsManager();
						manager.InsertRelation(incidentTemplateID,attachmentIDs);

						// Adds a Role_IncidentTemplate row for the Administrator role. This makes
						// the template pass the ViewableIncidentTemplates filter for users in that
						// role.
						RoleIncidentTemplateDataAccess roleIncidentTemplateDataAccess =
							new RoleIncidentTemplateDataAccess();
						DataAccessLogic.Entities.RoleIncidentTemplateEntity 
							roleIncidentTemplateEntity = new Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity();
						roleIncidentTemplateEntity.AddRole_IncidentTemplateRow
							(Convert.ToInt64(RoleEntityEnum.Administrator),incidentTemplateID);
						roleIncidentTemplateDataAccess.CreateEntity(roleIncidentTemplateEntity);
					}
				}
			}
			catch( Exception ex )
			{
				throw ex;
			}
			//return arraylist with top value as ID
			return returnValue;

		}

		//delete record(s) with selected ids...
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// The WHERE is built by DataAccessUtility from the ID list over the IncidentTemplateID
			// column; the statement is executed without parameters.
			string sqlDelete=_SqlDelete;
			sqlDelete += DataAccessUtility.GenerateWhereClause("IncidentTemplateID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlDelete);
			}
			catch( Exception ex )
			{
				throw ex;
			}
		}

		// Update records...
		public override void UpdateEntity(IEntity objEntity)
		{
			
			// For each row, writes the template columns and then diffs attachments. The update
			// must run before the re-read so that FindEntity returns the stored state the diff is
			// based on.
			IncidentTemplateEntity incidentTemplateEntity= (IncidentTemplateEntity)objEntity;
			try
			{

				// update all child(s)...
				foreach( IncidentTemplateDataSet.IncidentTemplateRow row in incidentTemplateEntity.IncidentTemplate.Rows )
				{
					// The cached parameter array is reused and refilled for each row, so rows are
					// bound one at a time in sequence.
					DataAccessUtility.ExecuteSqlUpdateCommand(IncidentTemplateDataAccess._SqlUpdate,GetParameters(row,_SqlUpdate));
					{
						long id=row.IncidentTemplateID;
						ArrayList objEntityIDs = new ArrayList();
						objEntityIDs.Add(id);
						// The re-read goes through EntityDataMapping, so it also runs the SLA and
						// service level lookups even though only the attachment list is used.
						IncidentTemplateEntity incidentTemplateEntity2=(IncidentTemplateEntity)this.FindEntity(objEntityIDs);

						// The first list is the caller's wanted attachments and the second is what
						// is stored. CompareArrayLists fills insertArrayList and removeArrayList
						// from the two.
						ArrayList currentAttachmentIDs1 = incidentTemplateEntity.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
						ArrayList currentAttachmentIDs2 = incidentTemplateEntity2.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
						ArrayList insertArrayList = new ArrayList();
						ArrayList removeArrayList = new ArrayList();
						DataAccessUtility.CompareArrayLists(currentAttachmentIDs1,currentAttachmentIDs2,insertArrayList,removeArrayList);
						AttachmentIncidentTemplateRelationsManager manager = new AttachmentIncidentTemplateRelationsManager();
						// Inserts run before removals, both keyed by this row's template ID, while
						// the wanted list is the entity-wide one.
						manager.InsertRelation(row.IncidentTemplateID,insertArrayList);
						manager.RemoveRelation(row.IncidentTemplateID,removeArrayList);
					}
				}
			}
			catch( Exception ex )
			{
				throw ex;
			}
		}

		//convert FindEntityData to sql query to be attached with urls for later retreival..
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Returns the same SELECT that FindEntity(FindEntityData) would execute, without
			// running it.
			string sqlQuery = GenerateSelectClause(objFindEntityData);
			// return sql string...
			return sqlQuery;
		}

		//convert Entity IDs to sql query to be attached with urls for later retreival..
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			string sqlQuery;
			try
			{
				// Produces the ID-list SELECT used by FindEntity(ArrayList), as text only.
				sqlQuery = GenerateSelectClause(entityIDs);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			// return sql string...
			return sqlQuery;
		}


		#endregion


		/// <summary>
		/// Builds the filter WHERE clause from the three parallel column arrays, then appends the
		/// visibility subquery when the filter asks for it. The SELECT and FROM text matches the
		/// _SqlSelect and _SqlSelectFrom constants.
		/// </summary>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string whereClause = "";
			whereClause =DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,columnNames,realColumnNames,columnSqlDbType,findEntityData);
			
			//To get entities which are accesible to current login user
			if(findEntityData.FindFilter[enumFindEntity.ViewableIncidentTemplates] is System.Int64)
			{
				// The visibility filter applies only when the value is boxed as Int64; a value of
				// another type leaves the query unrestricted.
				long userID = (long)findEntityData.FindFilter[enumFindEntity.ViewableIncidentTemplates];
				// An empty clause means no filter criteria, so the subquery must open with WHERE
				// rather than AND. Example: userID 42 with no other criteria ends with WHERE
				// IncidentTemplateID IN (... WHERE (Users.UserID = 42)).
				if(whereClause != "" )
				{
					// Keeps templates linked through Role_IncidentTemplate to any role the user
					// holds through User_Role; DISTINCT collapses templates reachable by several
					// roles.
					whereClause = whereClause + " AND IncidentTemplateID IN (SELECT DISTINCT Role_IncidentTemplate.IncidentTemplateID FROM Users INNER JOIN User_Role ON Users.UserID = User_Role.UserID INNER JOIN Role INNER JOIN Role_IncidentTemplate ON Role.RoleID = Role_IncidentTemplate.RoleID ON User_Role.RoleID = Role.RoleID WHERE (Users.UserID = " + userID + "))";
				}
				else
				{
					whereClause = whereClause + " WHERE IncidentTemplateID IN (SELECT DISTINCT Role_IncidentTemplate.IncidentTemplateID FROM Users INNER JOIN User_Role ON Users.UserID = User_Role.UserID INNER JOIN Role INNER JOIN Role_IncidentTemplate ON Role.RoleID = Role_IncidentTemplate.RoleID ON User_Role.RoleID = Role.RoleID WHERE (Users.UserID = " + userID + "))";
				}
			}
			//till here						  
			
			return "SELECT IncidentTemplate.IncidentTemplateID, IncidentTemplate.IncidentTemplateName, IncidentTemplate.Description, IncidentTemplate.Resolution, IncidentTemplateCategory.IncidentTemplateCategoryID, IncidentTemplateCategory.IncidentTemplateCategoryName, Groups.GroupID, Groups.GroupName, Users.UserID AS ServiceUserID, Users.FirstName + ' ' + Users.LastName AS ServiceUserName, IncidentTemplate.Title, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, Impact.ImpactID, Impact.ImpactName, Urgency.UrgencyID, Urgency.UrgencyName, Assignee.UserID AS AssigneeID, Assignee.FirstName + '  ' + Assignee.LastName AS AssigneeName, ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName, IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName, IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName, Priority.PriorityID, Priority.PriorityName, IncidentTemplate.BusinessUnitID, BusinessUnit.BusinessUnitName, Service.ServiceID, Service.ServiceName, SLA_BusinessUnit.SLAID FROM IncidentTemplate INNER JOIN Service ON IncidentTemplate.ServiceID = Service.ServiceID INNER JOIN IncidentStatus ON IncidentTemplate.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON IncidentTemplate.PriorityID = Priority.PriorityID INNER JOIN Groups ON IncidentTemplate.GroupID = Groups.GroupID LEFT OUTER JOIN Urgency ON IncidentTemplate.UrgencyID = Urgency.UrgencyID LEFT OUTER JOIN IncidentTemplateCategory ON IncidentTemplate.IncidentTemplateCategoryID = IncidentTemplateCategory.IncidentTemplateCategoryID LEFT OUTER JOIN IncidentOrigin ON IncidentTemplate.IncidentOriginID = IncidentOrigin.IncidentOriginID LEFT OUTER JOIN IncidentCategory ON IncidentTemplate.IncidentCategoryID = IncidentCategory.IncidentCategoryID LEFT OUTER JOIN ClosureClassification ON IncidentTemplate.ClosureClassificationID = ClosureClassification.ClosureClassificationID LEFT OUTER JOIN Users ON IncidentTemplate.ServiceUserID = Users.UserID LEFT OUTER JOIN Users Assignee ON IncidentTemplate.AssigneeID = Assignee.UserID LEFT OUTER JOIN Impact ON IncidentTemplate.ImpactID = Impact.ImpactID LEFT OUTER JOIN SLA_BusinessUnit RIGHT OUTER JOIN BusinessUnit ON SLA_BusinessUnit.BusinessUnitID = BusinessUnit.BusinessUnitID ON IncidentTemplate.BusinessUnitID = BusinessUnit.BusinessUnitID"
				+ whereClause;
		}

		/// <summary>
		/// Appends the ID-list WHERE clause built by DataAccessUtility to the fixed SELECT.
		/// </summary>
		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			return "SELECT IncidentTemplate.IncidentTemplateID, IncidentTemplate.IncidentTemplateName, IncidentTemplate.Description, IncidentTemplate.Resolution, IncidentTemplateCategory.IncidentTemplateCategoryID, IncidentTemplateCategory.IncidentTemplateCategoryName, Groups.GroupID, Groups.GroupName, Users.UserID AS ServiceUserID, Users.FirstName + ' ' + Users.LastName AS ServiceUserName, IncidentTemplate.Title, IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName, Impact.ImpactID, Impact.ImpactName, Urgency.UrgencyID, Urgency.UrgencyName, Assignee.UserID AS AssigneeID, Assignee.FirstName + '  ' + Assignee.LastName AS AssigneeName, ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName, IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName, IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName, Priority.PriorityID, Priority.PriorityName, IncidentTemplate.BusinessUnitID, BusinessUnit.BusinessUnitName, Service.ServiceID, Service.ServiceName, SLA_BusinessUnit.SLAID FROM IncidentTemplate INNER JOIN Service ON IncidentTemplate.ServiceID = Service.ServiceID INNER JOIN IncidentStatus ON IncidentTemplate.IncidentStatusID = IncidentStatus.IncidentStatusID INNER JOIN Priority ON IncidentTemplate.PriorityID = Priority.PriorityID INNER JOIN Groups ON IncidentTemplate.GroupID = Groups.GroupID LEFT OUTER JOIN Urgency ON IncidentTemplate.UrgencyID = Urgency.UrgencyID LEFT OUTER JOIN IncidentTemplateCategory ON IncidentTemplate.IncidentTemplateCategoryID = IncidentTemplateCategory.IncidentTemplateCategoryID LEFT OUTER JOIN IncidentOrigin ON IncidentTemplate.IncidentOriginID = IncidentOrigin.IncidentOriginID LEFT OUTER JOIN IncidentCategory ON IncidentTemplate.IncidentCategoryID = IncidentCategory.IncidentCategoryID LEFT OUTER JOIN ClosureClassification ON IncidentTemplate.ClosureClassificationID = ClosureClassification.ClosureClassificationID LEFT OUTER JOIN Users ON IncidentTemplate.ServiceUserID = Users.UserID LEFT OUTER JOIN Users Assignee ON IncidentTemplate.AssigneeID = Assignee.UserID LEFT OUTER JOIN Impact ON IncidentTemplate.ImpactID = Impact.ImpactID LEFT OUTER JOIN SLA_BusinessUnit RIGHT OUTER JOIN BusinessUnit ON SLA_BusinessUnit.BusinessUnitID = BusinessUnit.BusinessUnitID ON IncidentTemplate.BusinessUnitID = BusinessUnit.BusinessUnitID" + DataAccessUtility.GenerateWhereClause("IncidentTemplateID",enumWhereClauseConnectionKeyword.WHERE,entityIDArrayList);
		}
			
		/// <summary>
		/// Logical names the filter may refer to; each index lines up with realColumnNames and
		/// columnSqlDbType, and all three arrays hold 35 entries.
		/// </summary>
		private string[] columnNames = new string[]{"IncidentTemplateID","IncidentTemplateName","Description","Resolution","IncidentTemplateCategoryID","IncidentTemplateCategoryName","GroupID","GroupName","ServiceID","ServiceName","ServiceUserID","ServiceUserName","Title","IncidentStatusID","IncidentStatusName","ImpactID","ImpactName","UrgencyID","UrgencyName","AssigneeID","AssigneeName","ClosureClassificationID","ClosureClassificationName","IncidentCategoryID","IncidentCategoryName","IncidentOriginID","IncidentOriginName","PriorityID","PriorityName","BusinessUnitID","BusinessUnitName","ServiceID","ServiceName","SLAID","SLAName"};
		/// <summary>
		/// SQL expressions for the names above, qualified with table names or aliases. For example,
		/// AssigneeID maps to Assignee.UserID, because Users is joined twice.
		/// </summary>
		private string[] realColumnNames = new string[]{"IncidentTemplateID","IncidentTemplateName","Description","Resolution","IncidentTemplateCategory.IncidentTemplateCategoryID","IncidentTemplateCategory.IncidentTemplateCategoryName","Groups.GroupID","GroupName","Service.ServiceID","ServiceName","IncidentTemplate.ServiceUserID","ServiceUserName","IncidentTemplate.Title","IncidentStatus.IncidentStatusID","IncidentStatusName","Impact.ImpactID","ImpactName","Urgency.UrgencyID","UrgencyName","Assignee.UserID","AssigneeName","ClosureClassification.ClosureClassificationID","ClosureClassificationName","IncidentCategory.IncidentCategoryID","IncidentCategory.IncidentCategoryName","IncidentOrigin.IncidentOriginID","IncidentOrigin.IncidentOriginName","Priority.PriorityID","Priority.PriorityName","BusinessUnit.BusinessUnitID","BusinessUnit.BusinessUnitName","Service.ServiceID","Service.ServiceName","SLA.SLAID","SLA.SLAName"};
		/// <summary>
		/// The SQL type used when writing each column's filter value, matched by index. For
		/// example, index 0 is IncidentTemplateID as BigInt.
		/// </summary>
		private SqlDbType[] columnSqlDbType = new SqlDbType[]{SqlDbType.BigInt,SqlDbType.NVarChar,SqlDbType.Text,SqlDbType.Text,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar,SqlDbType.BigInt,SqlDbType.VarChar};
	}
}
