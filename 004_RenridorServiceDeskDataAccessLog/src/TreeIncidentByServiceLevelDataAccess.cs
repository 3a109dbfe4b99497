/*
 * Counts incidents per Service row for a tree view, joining on Incident.ServiceID, as SQL pieces
 * the base class wraps around the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByServiceLevelDataAccess.
	/// </summary>
	public class TreeIncidentByServiceLevelDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByServiceLevelDataAccess()
		{
			
			sqlSelect	= "SELECT ServiceID, ServiceName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Service ON Incident.ServiceID = Service.ServiceID";
			// Services are ordered by ServiceName; a service with no matching incident gets a NULL
			// count, shown as 0.
			sqlSelectFinalize = " AND Service.ServiceID = TopService.ServiceID GROUP BY Service.ServiceID, Service.ServiceName) AS ItemCount FROM Service TopService ORDER BY ServiceName";
			realColumnNames = new string[]{"Service.ServiceID", "Service.ServiceName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
