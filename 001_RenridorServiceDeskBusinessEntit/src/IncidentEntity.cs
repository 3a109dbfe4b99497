/*
 * Extends an incident data set so it can act as an entity: it adds rows to its Incident table,
 * reports the incident IDs, table and entity type, checks each row's required fields, and hands
 * out child collections. Both AddIncidentRow overloads delegate to the typed Incident table. The
 * child lists and the history entity are created with the object and are returned by reference, so
 * callers fill them. Validate gathers messages instead of throwing.
 */
using System;
using JaltaZo;
using System.Collections;
using System.Data;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// Summary description for IncidentEntity.
	/// </summary>
	public class IncidentEntity : IncidentDataSet, IEntity 
	{
		private ArrayList _incidentHistoryEntityArrayList = new ArrayList();
		private ArrayList _workOrderEntityArrayList = new ArrayList();
		/// <summary>
		/// Returned by GetFullChildEntity for the incident-history case.
		/// </summary>
		private IncidentHistoryEntity _incidentHistoryEntity = new IncidentHistoryEntity();

		public IncidentEntity()
		{
		}

		public IncidentDataSet.IncidentRow AddIncidentRow(
			long IncidentID, long CreatedByUserID, string CreatedByUser, string Title, 
			long ServiceUserID, string ServiceUser, long IncidentStatusID, string IncidentStatusName, 
			long PriorityID, string PriorityName, long GroupID, string GroupName,
			long AssigneeID, string Assignee, long ClosureClassificationID, string ClosureClassificationName, 
			long ServiceLevelID, string ServiceLevelName, long IncidentCategoryID, string IncidentCategoryName, 
			long IncidentOriginID, string IncidentOriginName, long BusinessUnitID, string BusinessUnitName, 
			long ServiceID, string ServiceName, long SLAID, string SLAName, string Description, 
			string Resolution, string Note, DateTime CreatedOn, DateTime ModifiedOn)
		{
			return this.Incident.AddIncidentRow(
				IncidentID, CreatedByUserID, CreatedByUser, Title, 
				ServiceUserID, ServiceUser, IncidentStatusID, IncidentStatusName, 
				PriorityID, PriorityName, GroupID, GroupName,
				AssigneeID, Assignee, ClosureClassificationID, ClosureClassificationName, 
				ServiceLevelID, ServiceLevelName, IncidentCategoryID, IncidentCategoryName, 
				IncidentOriginID, IncidentOriginName, BusinessUnitID, BusinessUnitName, 
				ServiceID, ServiceName, SLAID, SLAName, Description, 
				Resolution, Note, CreatedOn, ModifiedOn);		
		}

		public IncidentDataSet.IncidentRow AddIncidentRow(
			long IncidentID, long CreatedByUserID, string Title, 
			long ServiceUserID, long IncidentStatusID, 
			long PriorityID, long GroupID,
			long AssigneeID, long ClosureClassificationID, 
			long IncidentCategoryID, 
			long IncidentOriginID, long BusinessUnitID, 
			long ServiceID, string Description, 
			string Resolution, string Note)
		{
			// The short overload fills every name column with an empty string, sets ServiceLevelID
			// and SLAID to 0, and sets both dates to DateTime.MinValue, which Convert.ToDateTime
			// gives for a null string.
			return this.Incident.AddIncidentRow(
				IncidentID, CreatedByUserID, "", Title, 
				ServiceUserID, "", IncidentStatusID, "", 
				PriorityID, "", GroupID, "",
				AssigneeID, "", ClosureClassificationID, "", 
				0, "", IncidentCategoryID, "", 
				IncidentOriginID, "", BusinessUnitID, "", 
				ServiceID, "", 0, "", Description, 
				Resolution, Note, Convert.ToDateTime((string)null), Convert.ToDateTime((string)null));		
		}


		/// <summary>
		/// Gives one boxed long per row, in table order; an empty table gives an empty list.
		/// </summary>
		public ArrayList GetEntityID()
		{
			ArrayList retVal = new ArrayList();

			foreach(IncidentDataSet.IncidentRow incidentRow in this.Incident)
			{
				retVal.Add(incidentRow.IncidentID);
			}

			return retVal;
		}
		public enumEntity GetEntityType()
		{
			return enumEntity.IncidentEntity;
		}
		public DataTable GetTable()
		{
			return this.Incident;
		}
		public long GetPrimaryKeyColumn()
		{
			return 0;
		}
		/// <summary>
		/// Hands back the field lists themselves, so changes made by the caller show up on later
		/// calls.
		/// </summary>
		public ArrayList GetChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory: 
					return this._incidentHistoryEntityArrayList;
				case ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder: 
					return this._workOrderEntityArrayList;
			}
			// Any other enum value gives null, so callers must check for it.
			return null;
		}
		public ValidationInfo Validate()
		{
			ValidationInfo validationInfo = new ValidationInfo();
			int strLen;
			string msg;

			// Rows are checked independently and failures don't stop the loop, so two bad rows add
			// two sets of messages.
			foreach(IncidentDataSet.IncidentRow incidentRow in this.Incident.Rows)
			{
				// Title is trimmed first, so "   " counts as empty; a 256-character title after
				// trimming gets the too-long message with 255 filled in.
				strLen = incidentRow.Title.Trim().Length;
				if(strLen == 0)
				{
					msg = LanguageResourceManager.GetStringByID(LanguageLabelEnum.INCIDENT_001_TITLE_NON_EMPTY);
					validationInfo.ErrorMessages.Add(msg);
				}
				else if(strLen > 255)
				{
					msg = LanguageResourceManager.GetStringByID(LanguageLabelEnum.INCIDENT_001_TITLE_LONG);
					msg = String.Format(msg, 255u);
					validationInfo.ErrorMessages.Add(msg);
				}
				
				// An ID of 0 is treated as not set.
				if(0 == incidentRow.ServiceUserID)
				{
					msg = LanguageResourceManager.GetStringByID(LanguageLabelEnum.INCIDENT_001_SERVICE_USER);
					validationInfo.ErrorMessages.Add(msg);
				}

				// One message covers all four IDs, so a row missing both ServiceID and PriorityID
				// still adds only one assignment message.
				if(0 == incidentRow.ServiceID ||
					0 == incidentRow.GroupID ||
					0 == incidentRow.IncidentStatusID ||
					0 == incidentRow.PriorityID)
				{
					msg = LanguageResourceManager.GetStringByID(LanguageLabelEnum.INCIDENT_001_ASSIGNMENT_INFO);
					validationInfo.ErrorMessages.Add(msg);
				}
			}
			return validationInfo;
		}
		public IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum)
		{
			switch(childEntityEnum)
			{
				case ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory: 
					return this._incidentHistoryEntity;
			}

			// Only incident history has a full child entity; work orders and every other value
			// give null.
			return null;
		}
	}
}
