/*
 * Reads and writes the links between a service level, a notification rule and a user to notify,
 * stored in ServiceLevel_NotificationRule_UserToNotify. Selects join the three referenced tables
 * to add their names, and EntityDataMapping maps each result row by position into a
 * ServiceLevelNotificationRuleUserEntity. Inserts and updates pass only the four ID columns
 * through GetParameters. ServiceLevelDataAccess calls FindEntity and CreateEntity here to load and
 * write these links as children of a service level, and deletes remove rows outright.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class ServiceLevelNotificationRuleUserDataAccess : IEntityManagerImplementation
	{
		#region constant

		private const String _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO ServiceLevel_NotificationRule_UserToNotify(NotificationRuleID, ServiceLevelID, UserToNotifyID) VALUES(@NotificationRuleID, @ServiceLevelID, @UserToNotifyID);SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// The inner joins drop links whose rule, user or service level row is missing. With no
		/// Active filter, links of inactive service levels still come back. The text has no WHERE
		/// of its own, so callers add conditions with the WHERE connector.
		/// </summary>
		private const String _SqlSelect = "SELECT ServiceLevelNotificationUserID, NotificationRule.NotificationRuleID, NotificationRule.NotificationRuleName, ServiceLevel.ServiceLevelID, ServiceLevel.ServiceLevelName, UserToNotify.UserToNotifyID, UserToNotify.UserToNotifyName FROM ServiceLevel_NotificationRule_UserToNotify INNER JOIN  UserToNotify ON ServiceLevel_NotificationRule_UserToNotify.UserToNotifyID = UserToNotify.UserToNotifyID INNER JOIN NotificationRule ON ServiceLevel_NotificationRule_UserToNotify.NotificationRuleID = NotificationRule.NotificationRuleID INNER JOIN ServiceLevel ON ServiceLevel_NotificationRule_UserToNotify.ServiceLevelID = ServiceLevel.ServiceLevelID";
      
		private const String _SqlUpdate = "UPDATE ServiceLevel_NotificationRule_UserToNotify SET NotificationRuleID=@NotificationRuleID, ServiceLevelID=@ServiceLevelID, UserToNotifyID=@UserToNotifyID WHERE ServiceLevelNotificationUserID=@ServiceLevelNotificationUserID;";

		/// <summary>
		/// Removes rows outright, unlike the Active flag used for service levels.
		/// </summary>
		private const String _SqlDelete = "DELETE FROM ServiceLevel_NotificationRule_UserToNotify";

		#endregion

		#region parameters

		private const String _parameterServiceLevelNotificationUserID = "@ServiceLevelNotificationUserID";
		private const String _parameterNotificationRuleID = "@NotificationRuleID";
		private const String _parameterServiceLevelID = "@ServiceLevelID";
		private const String _parameterUserToNotifyID = "@UserToNotifyID";

		#endregion

		#region Methods

		/// <summary>
		/// Maps result rows by position: link ID, rule ID, rule name, service level ID, service
		/// level name, user ID, user name. A NULL in any ID column makes Convert.ToInt64 throw.
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			ServiceLevelNotificationRuleUserEntity objServiceLevelNotificationRuleUserEntity = new ServiceLevelNotificationRuleUserEntity();		
      
            
			try
			{
				// build business enity
           
				DataRow[] dataRows = objDataSet.Tables[0].Select();

				foreach(DataRow dataRow in dataRows)
				{
					objServiceLevelNotificationRuleUserEntity.AddServiceLevel_NotificationRule_UserToNotifyRow(Convert.ToInt64(dataRow[0]), Convert.ToInt64(dataRow[1]), dataRow[2].ToString(), Convert.ToInt64(dataRow[3]), dataRow[4].ToString(), Convert.ToInt64(dataRow[5]), dataRow[6].ToString());
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objServiceLevelNotificationRuleUserEntity;
		}

		/// <summary>
		/// Fills the four ID parameters from row columns 0, 1, 3 and 5 and skips the name columns
		/// 2, 4 and 6, which only reads fill. These positions must match the layout
		/// EntityDataMapping builds.
		/// </summary>
		private static SqlParameter[] GetParameters(DataRow objDataRow, String sqlCommand)
		{
			SqlParameter[] objParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if (objParameters == null)
				{
					objParameters = new SqlParameter[]	{	
															new SqlParameter(_parameterServiceLevelNotificationUserID, SqlDbType.BigInt, 0),
															new SqlParameter(_parameterNotificationRuleID, SqlDbType.BigInt, 0),
															new SqlParameter(_parameterServiceLevelID, SqlDbType.BigInt, 0),
															new SqlParameter(_parameterUserToNotifyID, SqlDbType.BigInt, 0)
														};

					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objParameters);
				}

				objParameters[0].Value = objDataRow[0];
				objParameters[1].Value = objDataRow[1];
				objParameters[2].Value = objDataRow[3];
				objParameters[3].Value = objDataRow[5];
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return objParameters;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns an empty entity without running a query when entityIDs is empty.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				if (entityIDs.Count != 0)
				{
					// SQL
					String _sqlFind = _SqlSelect + DataAccessUtility.GenerateWhereClause("ServiceLevelNotificationUserID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);


					// Load data
					DataSet dataSet = SqlHelper.ExecuteDataset(_sqlFind);

					return EntityDataMapping(dataSet);    
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{   
			String _whereClause = "";
			IEntity objIEntity;


			#region Columns
			String[] _ValidatorColumn = new String[] {
				"ServiceLevelNotificationUserID",
				"NotificationRuleID",
				"NotificationRuleName",
				"ServiceLevelID",
				"ServiceLevelName",
				"UserToNotifyID",
				"UserToNotifyName"};

			// Qualifies the names that appear in more than one joined table; its order must match
			// _ValidatorColumn and _ValidatorType.
			String[] _EntityColumn = new String[] {
				"ServiceLevelNotificationUserID",
				"NotificationRule.NotificationRuleID",
				"NotificationRule.NotificationRuleName",
				"ServiceLevel.ServiceLevelID",
				"ServiceLevel.ServiceLevelName",
				"UserToNotify.UserToNotifyID",
				"UserToNotify.UserToNotifyName"};

			SqlDbType[] _ValidatorType = new SqlDbType[]
			{
				SqlDbType.BigInt,
				SqlDbType.BigInt,
				SqlDbType.NVarChar,
				SqlDbType.BigInt,
				SqlDbType.NVarChar,
				SqlDbType.BigInt,
				SqlDbType.NVarChar			   
			};
			#endregion

			_whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, _ValidatorColumn, _EntityColumn, _ValidatorType, objFindEntityData);
			try
			{	
				String _SqlFind = _SqlSelect + _whereClause;

				DataSet dataSet = SqlHelper.ExecuteDataset(_SqlFind);
				objIEntity = EntityDataMapping(dataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return objIEntity;
		}

		public override IEntity CreateEmptyEntity()
		{
			return new ServiceLevelNotificationRuleUserEntity();
		}

		/// <summary>
		/// Inserts each row and returns the values from ExecuteSqlCommandOnEntity in row order.
		/// Each row's ServiceLevelID must already be set, as ServiceLevelDataAccess does before
		/// calling this.
		/// </summary>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			DataRow[] dataRows = ((ServiceLevelNotificationRuleUserEntity)objEntity).Tables[0].Select();
			ArrayList IdentiyColumn = new ArrayList();


			try
			{
				// Insert All Entity
				foreach(DataRow dataRow in dataRows)
				{
					//////////////////// Create Root Entity
					// use the same command object 
					IdentiyColumn.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return IdentiyColumn;
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{

            String SqlDeleteByPK = _SqlDelete + DataAccessUtility.GenerateWhereClause("ServiceLevelNotificationUserID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

			try
			{
                DataAccessUtility.ExecuteSqlUpdateCommnad(SqlDeleteByPK);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updates each row by link ID and rewrites all three foreign keys from the row.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] dataRows = ((ServiceLevelNotificationRuleUserEntity)objEntity).Tables[0].Select();


			try
			{
				// Update All Entity
				foreach(DataRow dataRow in dataRows)
				{
					// Execute
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(dataRow, _SqlUpdate));

				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		#endregion
	}
}
