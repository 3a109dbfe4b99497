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
	/// Class File for LicenseDataAccess Entity, manages incoming data from 
	/// domain layer component
	/// </summary>
	public class LicenseDataAccess : IEntityManagerImplementation
	{
		#region Private properties
        /// <summary>
		/// This property is an entity map of the License entity with the underlying database License, ApplicationType table columns
		/// </summary>
        private const string _SqlSelect = "SELECT License.LicenseID, ApplicationType.ApplicationTypeID, ApplicationType.ApplicationTypeName, License.UserName, License.NamedLicences, License.ConcurentLicences, License.LicenseKey, License.InstalledOn FROM License INNER JOIN ApplicationType ON License.ApplicationTypeID = ApplicationType.ApplicationTypeID";

		/// <summary>
		/// This property defines the update command for the License table entity
		/// </summary>
		private const string _SqlUpdate = "UPDATE License SET ApplicationTypeID=@ApplicationTypeID, UserName=@UserName, NamedLicences=@NamedLicences, ConcurentLicences=@ConcurentLicences, LicenseKey=@LicenseKey WHERE LicenseID=@LicenseID";

		/// <summary>
		/// This property holds the parameter name for the License License ID field
		/// </summary>
		private const string _parameterLicenseID = "@LicenseID";
		/// <summary>
		/// This property holds the parameter name for the License User Name field
		/// </summary>
		private const string _parameterUserName = "@UserName";
		/// <summary>
		/// This property holds the parameter name for the License Application Type ID field
		/// </summary>
		private const string _parameterApplicationTypeID = "@ApplicationTypeID";
		/// <summary>
		/// This property holds the parameter name for the License Named Licences field
		/// </summary>
		private const string _parameterNamedLicences = "@NamedLicences";
		/// <summary>
		/// This property holds the parameter name for the License Concurent Licences field
		/// </summary>
		private const string _parameterConcurentLicences = "@ConcurentLicences";
		/// <summary>
		/// This property holds the parameter name for the License License Key field
		/// </summary>
		private const string _parameterLicenseKey = "@LicenseKey";

		#endregion
		#region Constructors definition

		/// <summary>
		/// This constructor calls base class constructor first
		/// </summary>
		public LicenseDataAccess() {}
		
		#endregion
		#region Private Methods
		/// <summary>
		/// This method return a filled up entity class from the supplied DataSet
		/// </summary>
		/// <param name="objDataSet">DataSet containing License records</param>
		/// <returns>IEntity object with all License records populated</returns>	
		private  IEntity EntityDataMapping(DataSet objDataSet)
		{
			// The entity is built up row by row, so an empty result set yields an empty
			// LicenseEntity rather than null.
			LicenseEntity objLicense = new LicenseEntity();
			try
			{
				// Select() with no filter returns the rows in the table's current state; columns
				// are read by position, so their order must match _SqlSelect: LicenseID,
				// ApplicationTypeID, ApplicationTypeName, UserName, NamedLicences,
				// ConcurentLicences, LicenseKey, InstalledOn.
				foreach (System.Data.DataRow objDataRow in objDataSet.Tables[0].Select())
				{
					// Convert.ToInt16 throws OverflowException for a count outside -32768..32767,
					// and Convert.ToDateTime throws on a value it cannot convert to a date, so one
					// bad row aborts the whole mapping.
					objLicense.AddLicenseRow(Convert.ToInt64(objDataRow[0]), 
											   Convert.ToInt64(objDataRow[1]), Convert.ToString(objDataRow[2]), 
											   Convert.ToString(objDataRow[3]), Convert.ToInt16(objDataRow[4]), 
											   Convert.ToInt16(objDataRow[5]), Convert.ToString(objDataRow[6]), 
											   Convert.ToDateTime(objDataRow[7]));
				}

                // Named users are loaded with an empty search entity and an empty condition
                // entity, so the lookup is not narrowed to the licences just read.
                NamedUserDataAccess _namedUserAccessManager = new NamedUserDataAccess();
                NamedUserEntity _namedUserEntity = new NamedUserEntity();
                NamedUserEntity _InConditionUserEntity = new NamedUserEntity();
                FindEntityData _findData = new FindEntityData(_namedUserEntity, _InConditionUserEntity);
                _namedUserEntity = (NamedUserEntity)_namedUserAccessManager.FindEntity(_findData);

                // The user IDs are appended to the child-entity list that LicenseEntity returns,
                // which UpdateEntity later reads back; this relies on GetChildEntity handing back
                // the list the entity holds.
                System.Collections.ArrayList _childEntityIds = objLicense.GetChildEntity(ChildEntityEnum.LicenseEntity_UserEntity_NamedUser);

                // Every named user found is attached to the licence entity, even when several
                // licences were loaded.
                foreach (NamedUserDataSet.NamedUserRow _namedUserRow in _namedUserEntity.NamedUser.Rows)
                    _childEntityIds.Add(_namedUserRow.UserID);
			}
			catch (System.Exception exp)
			{
				// Rethrowing with "throw exp" resets the stack trace to this method.
				throw exp;
			}

			return objLicense;
		}

		/// <summary>
		/// This method construncts param values from the License row
		/// </summary>
		/// <param name="licenseRow">LicenseRow containing published data</param>
		/// <returns></returns>
		private static SqlParameter[] GetParameters(LicenseDataSet.LicenseRow licenseRow, string sqlCommand)
		{
			// Parameter arrays are shared through a cache keyed by the command text, so the same
			// SqlParameter objects are reused across calls for that command.
			SqlParameter[] sqlParams = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (sqlParams == null)
				{
					// Positions in this array are fixed; the value assignments below write by
					// index, so reordering here changes which column each value lands in.
					sqlParams = new SqlParameter[] 
						{
							new SqlParameter(_parameterLicenseID, SqlDbType.BigInt),
							new SqlParameter(_parameterApplicationTypeID, SqlDbType.BigInt),
							new SqlParameter(_parameterUserName, SqlDbType.NVarChar, 100),
							new SqlParameter(_parameterNamedLicences, SqlDbType.SmallInt),
							new SqlParameter(_parameterConcurentLicences, SqlDbType.SmallInt),
							new SqlParameter(_parameterLicenseKey, SqlDbType.NVarChar, 3000)
						};
					// Cached under sqlCommand, so later calls with the same text skip the
					// construction above.
					SqlHelperParameterCache.CacheParameters(sqlCommand, sqlParams);
				}

				// Values are written into the cached objects, so two calls that overlap on the
				// same command text would overwrite each other's values.
				sqlParams[0].Value = licenseRow.LicenseID;
				sqlParams[1].Value = licenseRow.ApplicationTypeID;
				sqlParams[2].Value = licenseRow.UserName;
				sqlParams[3].Value = licenseRow.NamedLicences;
				sqlParams[4].Value = licenseRow.ConcurentLicences;
				sqlParams[5].Value = licenseRow.LicenseKey;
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
		/// Create an empty License entity
		/// </summary>
		/// <returns>IEntity refering to a new LicenseEntity class</returns>
		public override IEntity CreateEmptyEntity()
		{
			// Returned when no keys are given so callers always get an entity, never null.
			return new LicenseEntity();
		}

		/// <summary>
		/// This method accepts an arraylist of keys and retruns matching records from database
		/// </summary>
		/// <param name="entityIDs">Arraylist of keys</param>
		/// <returns>LicenseEntity object</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty key list skips the database and returns an empty entity.
				if (entityIDs.Count != 0)
				{
					// The WHERE clause is built from the key list and appended to the joined
					// select, so the keys filter LicenseID.
					string _sqlQueryWhere = _SqlSelect + DataAccessUtility.GenerateWhereClause("LicenseID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

					System.Data.DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryWhere);

					//entity object mapped
					return (LicenseEntity) EntityDataMapping(objDataSet);
				}
				else
					return CreateEmptyEntity();
			}
			catch (System.Exception exp)
			{
				throw exp;
			}
		}

		/// <summary>
		/// This method accepts search criteria and retruns matching records from database
		/// </summary>
		/// <param name="objFindEntityData">Search criteria</param>
		/// <returns>LicenseEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{

			// Column names and SQL types are paired by position; both arrays must stay the same
			// length and order.
			string _sqlQueryWhere = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE
                , new string[]
                {
                    "LicenseID"
                    , "UserName"
                    , "NamedLicences"
                    , "ConcurentLicences"
                    , "LicenseKey"
                    , "InstalledOn"
                }
                , new System.Data.SqlDbType[]
                {
                    SqlDbType.BigInt
                    , SqlDbType.NVarChar
                    , SqlDbType.SmallInt
                    , SqlDbType.SmallInt
                    , SqlDbType.NVarChar
                    , SqlDbType.DateTime
                }
                , objFindEntityData);
			try
			{
				string _sqlQueryText = _SqlSelect + _sqlQueryWhere;

				System.Data.DataSet objDataSet = SqlHelper.ExecuteDataset(_sqlQueryText);

				//entity object mapped
				return  (LicenseEntity) EntityDataMapping(objDataSet);
			}
			catch (System.Exception exp)
			{
				throw exp;
			}
		}


		/// <summary>
		/// This method updates the License records of the supplied entity and recreates its named users
		/// </summary>
		/// <param name="objEntity">LicenseEntity object</param>
		public override void UpdateEntity(IEntity objEntity)
		{
			// Throws InvalidCastException if the caller passes any other entity type.
			LicenseEntity objLicense = (LicenseEntity)objEntity;

			try
			{
				// Each row is updated on its own, with nothing here grouping the updates; a
				// failure part-way leaves earlier rows updated.
				foreach (System.Data.DataRow objDataRow in objLicense.License.Rows)
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters((LicenseDataSet.LicenseRow)objDataRow, _SqlUpdate));

                //RE: [Req 3.1 US 18: as a system adminstrator I 
                //    want to be able to set named 
                //    users on a application license]
                //delete named users immediately then recreate them
                SqlHelper.ExecuteDataset("DELETE FROM NamedUser;");

                // The replacement set of named users is taken from the entity's child list, the
                // same list EntityDataMapping fills.
                System.Collections.ArrayList _childEntityIds =
                    objLicense.GetChildEntity(ChildEntityEnum.LicenseEntity_UserEntity_NamedUser);

                NamedUserEntity _namedUserEntity = new NamedUserEntity();

                // Each item is unboxed to long, so the list must hold boxed longs; any other boxed
                // type throws InvalidCastException.
                foreach (long userId in _childEntityIds)
                    _namedUserEntity.AddNamedUserRow(userId);

                NamedUserDataAccess _namedUserAccessManager = new NamedUserDataAccess();
                // Runs after the DELETE above; if this insert fails, the NamedUser table is left
                // with only the rows inserted before the failure.
                _namedUserAccessManager.CreateEntity(_namedUserEntity);

			}
			catch (System.Exception exp)
			{
				throw exp;
			}
		}

		#endregion

	}
} // end of root namespace
