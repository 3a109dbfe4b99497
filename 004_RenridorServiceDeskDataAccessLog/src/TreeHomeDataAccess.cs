using System;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeHomeDataAccess.
	/// </summary>
	public class TreeHomeDataAccess : TreeDataAccess
	{
		#region Constructor
		/// <summary>
		/// Reuses the per-status counting query, then folds the per-status counts into two rows.
		/// </summary>
		public TreeHomeDataAccess()
		{
			//Make all status by default
			//Find incident that has user as current
			sqlSelect	= "SELECT IncidentStatusID, IncidentStatusName, " + 
				"(SELECT COUNT(Incident.IncidentID) FROM Incident INNER JOIN IncidentStatus ON Incident.IncidentStatusID = IncidentStatus.IncidentStatusID";
			
			// This closes the count subquery opened in sqlSelect, so filters land inside it and
			// every status is still listed. With no filters, the leading AND extends the join's ON
			// clause. A status with no incidents gets a NULL count.
			sqlSelectFinalize = " AND IncidentStatus.IncidentStatusID = TopIncidentStatus.IncidentStatusID GROUP BY IncidentStatus.IncidentStatusID, IncidentStatus.IncidentStatusName) AS ItemCount FROM IncidentStatus TopIncidentStatus ORDER BY IncidentStatusID";

			realColumnNames = new string[]{"IncidentStatus.IncidentStatusID", "IncidentStatus.IncidentStatusName", "COUNT(Incident.IncidentID)"};
		}
		#endregion


		#region Entity-DataSet Conversion
		/// <summary>
		/// This hides the private base mapping. FindEntity is overridden too, because the base
		/// FindEntity would call the base version.
		/// </summary>
		public IEntity EntityDataMapping(DataSet objDataSet)
		{
			TreeEntity objTreeEntity = new TreeEntity();

			//Fill the objTreeEntity
			try
			{
				// get column values from dataset
				DataRow [] foundRows = objDataSet.Tables[0].Select();	
				int iItemCount = 0;
				foreach( DataRow sqlRow in foundRows )
				{
					//ItemCount maybe null
					if(Convert.IsDBNull(sqlRow[2]))
					{
						iItemCount = 0;
					}
					else
					{
						iItemCount = Convert.ToInt32(sqlRow[2]);
					}

					objTreeEntity.Tree.AddTreeRow(Convert.ToInt64(sqlRow[0]), Convert.ToString(sqlRow[1]), iItemCount);
				}
			}
			catch(Exception exp)
			{
				throw exp;
			}

			//Active Incident
			//Inactive Incident
			//Create a new TreeEntity for Home

			TreeEntity objHomeTreeEntity = new TreeEntity();
			// Tree[0] and Tree[1] below rely on this row order.
			objHomeTreeEntity.Tree.AddTreeRow(1, "Active Incidents", 0);
			objHomeTreeEntity.Tree.AddTreeRow(2, "Inactive Incidents", 0);

			//Load item loop
			foreach(TreeDataSet.TreeRow aTreeRow in objTreeEntity.Tree)
			{
				// New, InProgress and Waiting count as active, and every other status counts as
				// inactive. Example: New 3, Waiting 2 and Closed 4 give Active 5 and Inactive 4.
				if(aTreeRow.EntityID == Convert.ToInt64(IncidentStatusEnum.New) ||
					aTreeRow.EntityID == Convert.ToInt64(IncidentStatusEnum.InProgress) ||
					aTreeRow.EntityID == Convert.ToInt64(IncidentStatusEnum.Waiting) )
				{
					//Load Active Incidents
					objHomeTreeEntity.Tree[0].ItemCount += aTreeRow.ItemCount;
				}
				else
				{
					//Load Inactive Incidents
					objHomeTreeEntity.Tree[1].ItemCount += aTreeRow.ItemCount;
				}
			}

			//1:Open
			//2:Pending
			//3:Accepted

			return objHomeTreeEntity;
		}
		#endregion
		#region Public functions
		#region FindEntity
		/// <summary>
		/// Find entities using FinfEntityData object
		/// </summary>
		/// <param name="objFindEntityData">FindEntityData object stores Find conditions</param>
		/// <returns>an IEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				string sqlCommand = GenerateSelectClause(objFindEntityData);
				
				//Find user and load them into an entity
				DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
				//Load to Entity
				return EntityDataMapping(objDataSet);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}
		#endregion
		#endregion
	}
}
