namespace Renridor.ServiceDesk.DataAccessLogic
{
	#region (.NET) Package Definitions
    using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Collections;
	#endregion
	#region (ServiceDesk) Package Definitions
	using Renridor.ServiceDesk.DataAccessHelper;
	using Renridor.ServiceDesk.BusinessEntities;
	#endregion

    /// <summary>
    /// Class File for NotificationDataAccess Entity, manages incoming data from 
    /// domain layer component
    /// </summary>
	public class NotificationDataAccess : IEntityManagerImplementation
	{
		#region Private properties
		/// <summary>
		/// This property is an entity map of the Notification entity with the underlying database columns
		/// </summary>
		private const string _SqlSelect = "SELECT NotificationID, NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident FROM Notification WHERE Active=1";
		/// <summary>
		/// This property defines the insert command for the Notification table entity
		/// </summary>
		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Notification(NotificationTitle, NotificationBody, NotificationDescription, IncludesIncident) VALUES(@NotificationTitle, @NotificationBody, @NotificationDescription, @IncludesIncident); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// This property defines the update command for the Notification table entity
        /// </summary>
        private const string _SqlUpdate = "UPDATE Notification SET NotificationTitle=@NotificationTitle, NotificationBody=@NotificationBody, NotificationDescription=@NotificationDescription, IncludesIncident=@IncludesIncident WHERE NotificationID=@NotificationID;";

        /// <summary>
        /// This property defines the delete command for the Notification table entity
        /// </summary>
        private const string _SqlDelete = "UPDATE Notification SET Active=0 WHERE Active=1";

		/// <summary>
		/// This property holds the parameter name for the Notification NotificationID field
		/// </summary>
		private const string _parameterNotificationID = "@NotificationID";
		/// <summary>
		/// This property holds the parameter name for the Notification NotificationTitle field
		/// </summary>
		private const string _parameterNotificationTitle = "@NotificationTitle";
		/// <summary>
		/// This property holds the parameter name for the Notification NotificationBody field
		/// </summary>
		private const string _parameterNotificationBody = "@NotificationBody";
		/// <summary>
		/// This property holds the parameter name for the Notification NotificationDescription field
		/// </summary>
		private const string _parameterNotificationDescription = "@NotificationDescription";
		/// <summary>
		/// This property holds the parameter name for the Notification IncludesIncident field
		/// </summary>
		private const string _parameterIncludesIncident = "@IncludesIncident";

		#endregion

		#region Private Methods

		/// <summary>
		/// This method return a filled up entity class from the supplied DataSet
		/// </summary>
		/// <param name="objDataSet">DataSet containing Notification records</param>
		/// <returns>IEntity object with all Notification records populated</returns>	
		private  IEntity EntityDataMapping(DataSet objDataSet)
		{
			// An empty result set yields an empty NotificationEntity rather than null.
			NotificationEntity objNotification = new NotificationEntity();
			try
			{
				// Columns are read by position in the order of _SqlSelect; only rows with Active=1
				// ever reach this mapping.
				foreach (System.Data.DataRow objDataRow in objDataSet.Tables[0].Select())
				{
					// Convert.ToBoolean maps the bit column IncludesIncident; a DBNull value
					// throws InvalidCastException.
					objNotification.Notification.AddNotificationRow(Convert.ToInt64(objDataRow[0])
						, Convert.ToString(objDataRow[1])
						, Convert.ToString(objDataRow[2])
						, Convert.ToString(objDataRow[3])
						, Convert.ToBoolean(objDataRow[4]));
				}
			} 
			catch (System.Exception exp)
			{
				// Rethrowing with "throw exp" resets the stack trace to this method.
				throw exp;
			}

			return objNotification;
		}

		/// <summary>
		/// This method construncts param values from the Notification row
		/// </summary>
		/// <param name="objDataRow">Notification row containing published data</param>
		/// <returns></returns>
        private static SqlParameter[] GetParameters(
            System.Data.DataRow objDataRow
            , string sqlCommand)
		{
			// Looked up by the passed command text.
			SqlParameter[] sqlParams = 
				SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (sqlParams == null)
				{
					// Positions must match the column order of the notification table rows, since
					// values are copied by index below.
					sqlParams = new SqlParameter[] 
						{
							new SqlParameter(_parameterNotificationID, SqlDbType.BigInt),
							new SqlParameter(_parameterNotificationTitle, SqlDbType.NVarChar, 255),
							new SqlParameter(_parameterNotificationBody, SqlDbType.NText),
                            new SqlParameter(_parameterNotificationDescription, SqlDbType.NVarChar, 255),
                			new SqlParameter(_parameterIncludesIncident, SqlDbType.Bit)
							};
					// The array is always cached under _SqlUpdate whatever sqlCommand is, so for
					// the insert text the lookup above misses every call and a fresh array is
					// built each time.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, sqlParams);
				}

                // Values are copied by column position from the entity row, so the entity table's
                // column order must be NotificationID, Title, Body, Description, IncludesIncident.
                sqlParams[0].Value = objDataRow[0];
                sqlParams[1].Value = objDataRow[1];
                sqlParams[2].Value = objDataRow[2];
                sqlParams[3].Value = objDataRow[3];
                sqlParams[4].Value = objDataRow[4];
			}
			catch (Exception exp)
			{
				throw exp;
			}
			return sqlParams;
		}

		#endregion

		#region Misc methods

		/// <summary>
		/// This method accepts an arraylist of keys and retruns matching records from database
		/// </summary>
		/// <param name="entityIDs">Arraylist of keys</param>
		/// <returns>NotificationEntity object</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				if (entityIDs.Count != 0)
				{
					// _SqlSelect already contains WHERE Active=1, so extra conditions are joined
					// with AND; using WHERE here would produce invalid SQL.
					string _sqlQueryWhere = _SqlSelect + DataAccessUtility.GenerateWhereClause("NotificationID", enumWhereClauseConnectionKeyword.AND, entityIDs);

					DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryWhere);

					//entity object mapped
					return EntityDataMapping(objDataSet);
				}
				else
					return CreateEmptyEntity();
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}

		/// <summary>
		/// This method accepts search criteria and retruns matching records from database
		/// </summary>
		/// <param name="objFindEntityData">Search criteria</param>
		/// <returns>NotificationEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{

            // AND is used because the base select already has a WHERE clause; names and types are
            // paired by position.
            string _sqlQueryWhere = DataAccessUtility.GenerateWhereClause(
                                                    enumWhereClauseConnectionKeyword.AND
                                                    , new string[]
                                                    {
                                                        "NotificationID"
                                                        , "NotificationTitle"
                                                        , "NotificationBody"
                                                        , "NotificationDescription"
                                                        , "IncludesIncident"
                                                    }
                                                    , new System.Data.SqlDbType[]
                                                    {
                                                        SqlDbType.BigInt
                                                        , SqlDbType.NVarChar
                                                        , SqlDbType.NText
                                                        , SqlDbType.NVarChar
                                                        , SqlDbType.Bit
                                                    }
                                                    , objFindEntityData);
			try
			{
				string _sqlQueryText = _SqlSelect + _sqlQueryWhere;

				DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryText);

				//entity object mapped
				return  EntityDataMapping(objDataSet);
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}

		/// <summary>
		/// Create an empty Notification entity
		/// </summary>
		/// <returns>IEntity refering to a new NotificationEntity class</returns>	
		public override IEntity CreateEmptyEntity()
		{
			return new NotificationEntity();
		}

		/// <summary>
		/// This method create one or more new records in the Notification Table
		/// </summary>
		/// <param name="objEntity">object of NotificationEntity which has Notification recorrds</param>
		/// <returns>ArrayList containing primary keys for inserted rows</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
            // Casting to a data row and calling its Table property caused 
            // a table definition issue with the foreign key constraints
            //the datarows dont have the same constraint definition as its belonging datatable
            //use select method to weed out deleted rows
            System.Data.DataSet objNotification = ((NotificationEntity)objEntity);
            // Select() leaves out rows marked deleted; the cast to DataSet lets the first table be
            // read without going through a row's Table property.
            DataRow[] objDataRowCollection = objNotification.Tables[0].Select();
			ArrayList objArrayList = new ArrayList();
			try
			{
				foreach(System.Data.DataRow objDataRow in objDataRowCollection)
				{
					// One insert per row; the returned keys follow row order.
					objArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(
                                                GetParameters(objDataRow
                                                        , _SqlInsert), _SqlInsert));
				}
			}
			catch(Exception exp)
			{
				throw exp;
			}
			return objArrayList;
		}

		/// <summary>
		/// This method delets one or more record from the Notification table using the supplied arraylist
		/// of primary keys
		/// </summary>
		/// <param name="entityIDs">Arraylist of key values</param>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			// Deleting only clears Active, so rows stay in the table and drop out of every select
			// here, which filters on Active=1. The base text already has WHERE, hence AND.
			string _sqlQueryWhere = _SqlDelete + DataAccessUtility.GenerateWhereClause("NotificationID"
                                                    , enumWhereClauseConnectionKeyword.AND
                                                    , entityIDs);	
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(_sqlQueryWhere);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}

        /// <summary>
        /// This method updates the Notification records of the supplied entity
        /// </summary>
        /// <param name="objEntity">NotificationEntity object</param>
        public override void UpdateEntity(IEntity objEntity)
        {
			//Use select to filter out deleted rows
            DataSet objNotification = ((NotificationEntity)objEntity);
            // Select() leaves out deleted rows, so they are not sent as updates.
            DataRow[] objDataRowCollection = objNotification.Tables[0].Select();

            try
            {
                foreach (DataRow objDataRow in objDataRowCollection)
                        DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objDataRow
                            , _SqlUpdate));
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

		#endregion

	}
} // end of root namespace
