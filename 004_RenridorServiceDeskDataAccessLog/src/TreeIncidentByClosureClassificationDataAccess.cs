/*
 * Counts incidents per closure classification for a tree view, as SQL pieces that the base class
 * wraps around the find conditions.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeIncidentByClosureClassificationDataAccess.
	/// </summary>
	public class TreeIncidentByClosureClassificationDataAccess : TreeDataAccess
	{
		#region Constructor
		public TreeIncidentByClosureClassificationDataAccess()
		{
			sqlSelect	= "SELECT ClosureClassificationID, ClosureClassificationName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN ClosureClassification ON Incident.ClosureClassificationID = ClosureClassification.ClosureClassificationID";
			// The leading AND extends the subquery's WHERE when the base adds conditions, else the
			// join's ON clause, so the SQL parses either way; incidents with no matching
			// classification are never counted by the inner join.
			sqlSelectFinalize = " AND ClosureClassification.ClosureClassificationID = TopClosureClassification.ClosureClassificationID GROUP BY ClosureClassification.ClosureClassificationID, ClosureClassification.ClosureClassificationName) AS ItemCount FROM ClosureClassification TopClosureClassification ORDER BY ClosureClassificationName";
			realColumnNames = new string[]{"ClosureClassification.ClosureClassificationID", "ClosureClassification.ClosureClassificationName", "COUNT(Incident.IncidentID)"};
		}
		#endregion
	}
}
