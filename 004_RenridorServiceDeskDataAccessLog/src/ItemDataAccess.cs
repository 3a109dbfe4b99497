/*
 * Reads active rows of the Item table into an ItemEntity, either by a list of IDs or by ID and
 * name criteria from a FindEntityData. Both lookups append a generated WHERE fragment to the fixed
 * SELECT and run it through SqlHelper. They then hand the resulting DataSet to EntityDataMapping,
 * which copies each row into the entity.
 */
using System;
using System.Collections;
using System.Data;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;


namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class ItemDataAccess : IEntityManagerImplementation 
	{
		#region private members and constants

		/// <summary>
		/// Column order here fixes the row indexes EntityDataMapping reads, so index 6 is
		/// ParentItemID; inactive items are filtered out by the base Active=1 condition before any
		/// generated clause is added.
		/// </summary>
		private const string _SqlSelect = "SELECT ItemID, ItemName, AllowCreate, AllowRead, AllowUpdate, " +
			"AllowDelete, ParentItemID " +
			"FROM Item WHERE Active=1";

		private const string _parameterItemID ="@ItemID";
		private const string _parameterItemName ="@ItemName";
	
		#endregion
		
		#region public methods

		#region EntityDataMapping

		/// <summary>
		/// returns an entity that was fetched from the DataAccessLayer Database
		/// </summary>
		/// <param name="objDataSet">the DataSet that holds data from the database</param>
		/// <returns>ItemEntity</returns>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ItemEntity itemEntity = new ItemEntity();
			try
			{
				// Select() with no filter returns every row of the first table; an empty result
				// leaves the entity with no rows rather than failing.
				DataRow[] rows = objDataSet.Tables[0].Select();
				long parentItemID = 0;

				foreach(DataRow row in rows)
				{
					// A NULL ParentItemID is stored as 0, so an item without a parent gets parent
					// 0; both branches set the variable, so no value carries over from the
					// previous row.
					if( Convert.IsDBNull(row[6]))
					{
						parentItemID = 0;
					}
					   else{
							parentItemID = Convert.ToInt64(row[6]);
						   }
					itemEntity.Add_ItemRow(Convert.ToInt64(row[0]), //itemID
											row[1].ToString(),		//itemName
											Convert.ToBoolean(row[2]),//AllowCreate
											Convert.ToBoolean(row[3]),//AllowRead
											Convert.ToBoolean(row[4]),//AllowUpdate
											Convert.ToBoolean(row[5]),//AllowDelete
											parentItemID);//parent actionItemID
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return itemEntity;
		}
		#endregion
								
		#region FindEntity

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{		
				// An empty ID list returns an empty entity without touching the database.
				if(entityIDs.Count > 0)
				{
					string strSelect = _SqlSelect + DataAccessUtility.GenerateWhereClause("ItemID",
						enumWhereClauseConnectionKeyword.AND, entityIDs);

					DataSet ds = SqlHelper.ExecuteDataset(strSelect);

					return EntityDataMapping(ds);
				}
				else
				{
					return CreateEmptyEntity();
				}

			}//end of try
			catch(Exception e)
			{
				throw e;
			}//end of catch
		}//end of FindEntity array
		
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			const enumWhereClauseConnectionKeyword defaultWhereKeyword 
				                                   = enumWhereClauseConnectionKeyword.AND;

			string[] columnNames = new string[2];
				columnNames[0] = "ItemID";
				columnNames[1] = "ItemName";

			SqlDbType[] columnSqlDbType = new SqlDbType[2];
			// Index 0 keeps the enum default, SqlDbType.BigInt, which matches ItemID; only the
			// name column needs NVarChar set explicitly.
			columnSqlDbType[1] = SqlDbType.NVarChar;


			string whereClause = DataAccessUtility.GenerateWhereClause(defaultWhereKeyword, columnNames,
													columnSqlDbType, objFindEntityData);

			try
			{
				string sqlSelect = _SqlSelect + whereClause;

				DataSet ds = SqlHelper.ExecuteDataset(sqlSelect);

			return EntityDataMapping(ds);
			}//end of try
			catch(Exception e)
			{
				throw e;
			}//end of catch
		}//end of FindEntity by fields

		#endregion

		#region CreateEmptyEntity
		public override IEntity CreateEmptyEntity()
		{
			return new ItemEntity();
		}
		#endregion
		
		#endregion

	}//end of class

}//end of namespace
