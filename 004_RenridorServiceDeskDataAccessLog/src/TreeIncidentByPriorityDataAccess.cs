/*
 * Counts incidents per priority for a tree view, as SQL pieces the base class wraps around the
 * find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByPriorityDataAccess.
	/// </summary>
	public class TreeIncidentByPriorityDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByPriorityDataAccess()
		{
			sqlSelect	= "SELECT PriorityID, PriorityName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Priority ON Incident.PriorityID = Priority.PriorityID";
			// Rows come back ordered by PriorityID rather than name; a priority with no matching
			// incident shows a count of 0.
			sqlSelectFinalize = " AND Priority.PriorityID = TopPriority.PriorityID GROUP BY Priority.PriorityID, Priority.PriorityName) AS ItemCount FROM Priority TopPriority ORDER BY PriorityID";
			realColumnNames = new string[]{"Priority.PriorityID", "Priority.PriorityName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
