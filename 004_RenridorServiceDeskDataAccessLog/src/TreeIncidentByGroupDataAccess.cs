using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByGroupDataAccess.
	/// </summary>
	public class TreeIncidentByGroupDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByGroupDataAccess()
		{
			//Find group with number of Incident is 0

			sqlSelect	= "SELECT GroupID, GroupName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN Groups ON Incident.GroupID = Groups.GroupID WHERE Incident.GroupID = TopGroups.GroupID) AS ItemCount FROM Groups TopGroups WHERE TopGroups.GroupID IN (SELECT GroupID FROM Groups";
			// the find conditions go into the inner select, so the query stands with or without them
			sqlSelectFinalize = ") AND TopGroups.GroupID > 2 ORDER BY TopGroups.GroupName";
			// The count subquery has no GROUP BY, so a group with no incidents gets 0 rather than
			// NULL. GroupID > 2 always leaves out groups 1 and 2.
			realColumnNames = new string[]{"TopGroups.GroupID", "TopGroups.GroupName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
