/*
 * Reads, inserts and updates WorkingHour rows, each tying a service level to a weekday with a
 * start time, end time and active flag, and converts between SQL Server results and a
 * WorkingHourEntity data set. Lookups build a filter with DataAccessUtility, append it to an
 * unfiltered select, run it via SqlHelper and let EntityDataMapping turn each result row into a
 * typed entity row. Inserts and updates walk the entity's first table and bind each row's six
 * columns by position through GetParameters, so the entity table's column order must match the
 * parameter order. Active is an ordinary stored value here that callers set and filter on.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Summary description for WorkingHourDataAccess.
	/// </summary>
	public class WorkingHourDataAccess : IEntityManagerImplementation
	{
		#region private methods

		private const String _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO WorkingHour(ServiceLevelID, WeekDay, StartTime, EndTime, Active) VALUES(@ServiceLevelID, @WeekDay, @StartTime, @EndTime, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Has no WHERE clause and no Active filter, so appended filters start with the WHERE
		/// keyword and inactive rows are returned too.
		/// </summary>
		private const String _SqlSelect = "SELECT WorkingHourID, ServiceLevelID, WeekDay, StartTime, EndTime, Active FROM WorkingHour";
		private const String _SqlUpdate = "UPDATE WorkingHour SET ServiceLevelID=@ServiceLevelID, WeekDay=@WeekDay, StartTime=@StartTime, EndTime=@EndTime, Active=@Active WHERE WorkingHourID=@WorkingHourID;";
		private const String _parameterWorkingHourID = "@WorkingHourID";
		private const String _parameterServiceLevelID = "@ServiceLevelID";
		private const String _parameterWeekDay = "@WeekDay";
		private const String _parameterStartTime = "@StartTime";
		private const String _parameterEndTime = "@EndTime";
		private const String _parameterActive = "@Active";

		/// <summary>
		/// Converts the six columns by position: ID and service level to long, weekday to byte,
		/// start and end to DateTime, and Active to bool. A database NULL in any of them makes
		/// Convert throw, and the exception is rethrown to the caller.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			WorkingHourEntity objWorkingHourEntity = new WorkingHourEntity();
			try
			{
				DataRow [] objDataRows = objDataSet.Tables[0].Select();
				foreach(DataRow objDataRow in objDataRows)
				{
					objWorkingHourEntity.WorkingHour.AddWorkingHourRow( 
						Convert.ToInt64(objDataRow[0])
						, Convert.ToInt64(objDataRow[1])
						, Convert.ToByte(objDataRow[2])
						, Convert.ToDateTime(objDataRow[3])
						, Convert.ToDateTime(objDataRow[4])
						, Convert.ToBoolean(objDataRow[5])
						);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return objWorkingHourEntity;
		}

		/// <summary>
		/// Returns six typed parameters for one row, reusing a cached array when
		/// SqlHelperParameterCache has one and otherwise building it. The SQL types mirror the
		/// table: BigInt IDs, a TinyInt weekday, DateTime start and end, and a Bit for active.
		/// </summary>
		private static SqlParameter [] GetParameters(DataRow objDataRow, String sqlCommand)
		{
			SqlParameter [] objParamArray = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			
			try
			{
				if (objParamArray == null)
				{
					objParamArray = new SqlParameter[]{
														  new SqlParameter(_parameterWorkingHourID, SqlDbType.BigInt),
														  new SqlParameter(_parameterServiceLevelID, SqlDbType.BigInt),
														  new SqlParameter(_parameterWeekDay, SqlDbType.TinyInt),
														  new SqlParameter(_parameterStartTime, SqlDbType.DateTime),
														  new SqlParameter(_parameterEndTime, SqlDbType.DateTime),
														  new SqlParameter(_parameterActive, SqlDbType.Bit)
													  };
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objParamArray);
				}

				// Binding is by position: column 0 fills @WorkingHourID, 1 @ServiceLevelID, 2
				// @WeekDay, 3 @StartTime, 4 @EndTime and 5 @Active. For example, a row (12, 3, 1,
				// 08:00, 17:00, true) sends WorkingHourID 12 for service level 3.
				objParamArray[0].Value = objDataRow[0];
				objParamArray[1].Value = objDataRow[1];
				objParamArray[2].Value = objDataRow[2];
				objParamArray[3].Value = objDataRow[3];
				objParamArray[4].Value = objDataRow[4];
				objParamArray[5].Value = objDataRow[5];
			}
			catch(Exception e)
			{
				throw e;
			}

			return objParamArray;
		}
		#endregion

		#region public methods

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			
			try
			{
				// With no IDs, the method returns an empty entity and runs no query.
				if(entityIDs.Count > 0)
				{
					// WHERE is the connecting keyword because _SqlSelect has no condition of its
					// own.
					String whereClause = _SqlSelect + DataAccessUtility.GenerateWhereClause("WorkingHourID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset(whereClause);
					return EntityDataMapping(objDataSet);
				}
				else 
					return this.CreateEmptyEntity();
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{		
			// Any of the six columns supplied in objFindEntityData can filter the lookup; the
			// column and type arrays are matched by position, so they must keep the same length
			// and order.
			String whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
				new String[] {"WorkingHourID", "ServiceLevelID", "WeekDay", "StartTime", "EndTime", "Active"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.TinyInt, SqlDbType.DateTime, SqlDbType.DateTime, SqlDbType.Bit}, objFindEntityData);
			try
			{
				String sqlCommand = _SqlSelect + whereClause;
				DataSet entityDataSet = SqlHelper.ExecuteDataset(sqlCommand);
				return EntityDataMapping(entityDataSet);
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new WorkingHourEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			WorkingHourEntity entity = (WorkingHourEntity)objEntity;
			// Rows are inserted one at a time, and the returned list holds their new keys in row
			// order; an entity with no rows gives an empty list without any database call.
			DataRow [] objDataRows = entity.Tables[0].Select();
			ArrayList resultIds = new ArrayList();
			try
			{
				foreach(DataRow objDataRow in objDataRows)
				{
					long insertedKey = DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objDataRow, _SqlInsert), _SqlInsert);
					resultIds.Add(insertedKey);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return resultIds;
		}


		public override void UpdateEntity(IEntity objEntity)
		{
			WorkingHourEntity entity = (WorkingHourEntity)objEntity;
			DataRow [] objDataRows = entity.Tables[0].Select();

			try
			{
				// One update per row, matched on the WorkingHourID from column 0; every column,
				// including Active, is overwritten with the row's values.
				foreach(DataRow objDataRow in objDataRows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow, _SqlUpdate));
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		#endregion
	}
}
