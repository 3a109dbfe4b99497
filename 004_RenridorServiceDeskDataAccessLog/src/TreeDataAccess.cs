using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for TreeDataAccess.
	/// </summary>
	public abstract class TreeDataAccess : IEntityManagerImplementation
	{
		#region Sql statement string constants and member variables
		/// <summary>
		/// Subclasses fill these strings in their constructors. The query is sqlSelect, then the
		/// where clause, then sqlSelectFinalize. So sqlSelect must end where WHERE or AND can
		/// follow, and sqlSelectFinalize must close whatever sqlSelect opened.
		/// </summary>
		protected string sqlSelect	= "";
		protected string sqlSelectFinalize = "";
		protected string sqlOrderByStatement = "";

		/// <summary>
		/// Filter names map by index to realColumnNames and columnTypes. Each subclass constructor
		/// replaces realColumnNames with a three-entry array.
		/// </summary>
		protected string[] columnNames = new string[]{"EntityID", "EntityName", "ItemCount"};
		protected string[] realColumnNames = new string[2];
		protected SqlDbType[] columnTypes = new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.Int};
		#endregion
		#region Constructor
		public TreeDataAccess()
		{
		}
		#endregion
		#region Entity-DataSet Conversion
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			TreeEntity objTreeEntity = new TreeEntity();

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

			return objTreeEntity;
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
		#region CreateEmptyEntity
		/// <summary>
		/// Provides the strong typed DataEntity
		/// </summary>
		/// <returns>an empty Entity</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new TreeEntity();
		}
		#endregion
		#endregion
		#region Private functions
		/// <summary>
		/// Create WHERE clause with find conditions
		/// </summary>
		/// <param name="findEntityData">FindEntityData object stores Find conditions</param>
		/// <returns>a string represents SQL query</returns>
		protected string GenerateSelectClause(FindEntityData findEntityData)
		{
			//This function not only support finding with find conditions but also allows hard code the find conditions

			//Generate an SQL statement			
			string sqlWhereClause = "";

			//The find condition to find visible group
			//Hard code condition
			object findCondition = findEntityData.FindFilter[enumFindEntity.IncidentsOfMyGroups];

			// The group filter is added only when it holds a non-empty ArrayList. Any other value
			// is ignored.
			if(findCondition is ArrayList)
			{
				ArrayList findingGroupArrayList = (ArrayList)findCondition;

				if(findingGroupArrayList.Count > 0)
				{
					//Create an InClause
					string sqlInClause = "(" + DataAccessUtility.ConvertArrayListToSqlInStatement(findingGroupArrayList) + ")";
					sqlWhereClause = sqlWhereClause + " " + enumWhereClauseConnectionKeyword.WHERE.ToString() + " GroupID IN " + sqlInClause;
				}
			}
			
			//Depend on hard code condition, determine the first connection keyword
			//Default is a WHERE
			enumWhereClauseConnectionKeyword connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
			if(sqlWhereClause == "")
				connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
			else
				connectionKeyword = enumWhereClauseConnectionKeyword.AND;

			//The find condition to find Incident assigned to the logged in user
			//Hard code condition
			findCondition = findEntityData.FindFilter[enumFindEntity.MyIncidents];

			if(findCondition is long)
			{
				// Only a boxed long is used. With both filters the text reads, for example, "
				// WHERE GroupID IN (…) AND Incident.AssigneeID = 5".
				sqlWhereClause = sqlWhereClause + " " + connectionKeyword + " Incident.AssigneeID = " + findCondition.ToString();

			}
			//Depend on hard code condition, determine the first connection keyword
			if(sqlWhereClause == "")
				connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
			else
				connectionKeyword = enumWhereClauseConnectionKeyword.AND;
			
			//Find with find conditions
			sqlWhereClause = sqlWhereClause + DataAccessUtility.GenerateWhereClause
				(
				connectionKeyword,
				this.columnNames,
				this.realColumnNames,
				this.columnTypes,
				findEntityData);
			
			//Attach with select command
			string sqlComand = this.sqlSelect + sqlWhereClause + this.sqlSelectFinalize;
			
			return sqlComand;
		}

		/// <summary>
		/// Create WHERE clause with find conditions
		/// </summary>
		/// <param name="entityIDArrayList">an ArrayList stores Entity IDs to find</param>
		/// <returns>a string represents SQL query</returns>
		protected string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			//Generate an SQL statement			
			string sqlWhereClause = DataAccessUtility.GenerateWhereClause("IncidentStatus.IncidentStatusID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
			
			//Attach with select command
			string sqlComand = sqlSelect + sqlWhereClause;

			return sqlComand;
		}
		#endregion
	}
}
