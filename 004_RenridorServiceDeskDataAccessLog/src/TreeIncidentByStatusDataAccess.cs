/*
 * Counts incidents per incident status for a tree view, as SQL pieces the base class wraps around
 * the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByStatusDataAccess.
	/// </summary>
	public class TreeIncidentByStatusDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByStatusDataAccess()
		{
			//Make all status by default
			//Find incident that has user as current
			sqlSelect	= "SELECT IncidentStatusID, IncidentStatusName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID";
			
			// Filters such as the group list or assignee land inside the count, so every status is
			// still listed, ordered by IncidentStatusID, with 0 where none match.
			sqlSelectFinalize = " AND IncidentStatus.IncidentStatusID = TopIncidentStatus.IncidentStatusID GROUP BY IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName) AS ItemCount FROM IncidentStatus TopIncidentStatus ORDER BY IncidentStatusID";
			realColumnNames = new string[]{"IncidentStatus.IncidentStatusID", "IncidentStatus.IncidentStatusName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
