/*
 * Counts incidents per incident origin for a tree view, as SQL pieces the base class wraps around
 * the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByOriginDataAccess.
	/// </summary>
	public class TreeIncidentByOriginDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByOriginDataAccess()
		{
			sqlSelect	= "SELECT IncidentOriginID, IncidentOriginName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN IncidentOrigin ON Incident.IncidentOriginID = IncidentOrigin.IncidentOriginID";
			// Every origin row is listed, ordered by name; one with no matching incident gets no
			// group, so its count is NULL and the base maps it to 0.
			sqlSelectFinalize = " AND IncidentOrigin.IncidentOriginID = TopIncidentOrigin.IncidentOriginID GROUP BY IncidentOrigin.IncidentOriginID, IncidentOrigin.IncidentOriginName) AS ItemCount FROM IncidentOrigin TopIncidentOrigin ORDER BY IncidentOriginName";
			realColumnNames = new string[]{"IncidentOrigin.IncidentOriginID", "IncidentOrigin.IncidentOriginName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
