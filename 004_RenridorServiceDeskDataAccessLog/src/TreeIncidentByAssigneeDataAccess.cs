/*
 * Counts incidents per assigned user for a tree view, as SQL pieces that the base class wraps
 * around the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByAssigneeDataAccess.
	/// </summary>
	public class TreeIncidentByAssigneeDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByAssigneeDataAccess()
		{
			//Count number of Incidents assigned to all active user (in the system)

			sqlSelect	= "SELECT UserID, FirstName + ' ' + LastName AS Name, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Users ON Incident.AssigneeID = Users.UserID";
			// The outer WHERE repeats the count without find conditions and drops users where it
			// is NULL, so only active users with an assigned incident appear, ordered by name; one
			// whose filtered count is NULL shows 0.
			sqlSelectFinalize = " AND Users.UserID = TopUsers.UserID AND Users.Active = 1 GROUP BY Users.UserID, Users.FirstName, Users.LastName) AS ItemCount FROM Users TopUsers WHERE (NOT ((SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Users ON Incident.AssigneeID = Users.UserID AND Users.UserID = TopUsers.UserID AND Users.Active = 1 GROUP BY Users.UserID) IS NULL)) ORDER BY Name";
			realColumnNames = new string[]{"IncidentAssignee.IncidentAssigneeID", "IncidentAssignee.IncidentAssigneeName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
