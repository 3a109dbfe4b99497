/*
 * Counts incidents per incident category for a tree view, as SQL pieces that the base class wraps
 * around the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByCategoryDataAccess.
	/// </summary>
	public class TreeIncidentByCategoryDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByCategoryDataAccess()
		{
			//Only count for active category
			sqlSelect	= "SELECT IncidentCategoryID, IncidentCategoryName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN IncidentCategory ON Incident.IncidentCategoryID = IncidentCategory.IncidentCategoryID";
			// Active=1 sits inside the count, so an inactive category is still listed but its
			// count comes back NULL and the base maps it to 0; rows are ordered by category name.
			sqlSelectFinalize = " AND IncidentCategory.IncidentCategoryID = TopIncidentCategory.IncidentCategoryID AND IncidentCategory.Active=1 GROUP BY IncidentCategory.IncidentCategoryID, IncidentCategory.IncidentCategoryName) AS ItemCount FROM IncidentCategory TopIncidentCategory ORDER BY IncidentCategoryName";
			realColumnNames = new string[]{"IncidentCategory.IncidentCategoryID", "IncidentCategory.IncidentCategoryName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
