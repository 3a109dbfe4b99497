#region Using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using JaltaZo.ExceptionManger;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;

#endregion


namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// daEmailStatus.
	/// </summary>
	public class EmailStatusDataAccess : IEntityManagerImplementation
	{
        #region SQLStatements
		private const string _SqlInsert	= "Declare @ID bigint; Declare @ERR int; INSERT INTO EmailStatus(EmailStatusName) VALUES(@EmailStatusName); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		private const string _SqlSelect	= "SELECT EmailStatusID, EmailStatusName FROM EmailStatus";
		private const string _SqlUpdate	= "UPDATE EmailStatus SET EmailStatusName=@EmailStatusName WHERE EmailStatusID=@EmailStatusID;";
		private const string _SqlDelete	= "DELETE FROM EmailStatus";
        #endregion	
    
        #region SqlParameters
        private const string _parameterEmailStatusID = "@EmailStatusID";
		private const string _parameterEmailStatus = "@EmailStatusName";
        #endregion

        #region Private methods
        /// <summary>
        /// Private method to map EmailStatus entity from a dataset.
        /// </summary>
        /// <param name="objDataSet">Dataset that contains data about EmailStatus entity.</param>
        /// <returns>Instance of EmailStatus entity.</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            EmailStatusEntity objEmailStatusEntity = new EmailStatusEntity();

            try
            {
                DataRow[]dataRows = objDataSet.Tables[0].Select();
                foreach(DataRow dataRow in dataRows)
                {
					// Column 0 is EmailStatusID and column 1 is EmailStatusName, following
					// _SqlSelect. Convert.ToInt64 throws on DBNull, so the ID must be present.
					objEmailStatusEntity.EmailStatus.AddEmailStatusRow(Convert.ToInt64(dataRow[0]),
						Convert.ToString(dataRow[1]));
                }
            }
            catch(Exception objException)
            {
                throw objException;
            }            

            return objEmailStatusEntity;
        }

        /// <summary>
        /// Private method used for Create OR update functions.
        /// </summary>
        /// <param name="objDataRow">Row that contains all the required value to execute parametrized sql command.</param>
        /// <param name="sqlCommand">Sql command to be executed.</param>
        /// <returns>Array of SqlParameters for Create OR update sql command.</returns>
        private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
            SqlParameter[] cachedParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if ( cachedParameters == null )
				{
					SqlParameter[] parameters = new SqlParameter[]
						{						
							new SqlParameter(_parameterEmailStatusID, SqlDbType.BigInt),
							new SqlParameter(_parameterEmailStatus, SqlDbType.NVarChar, 200)
						};

					cachedParameters = parameters;
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParameters);
				}

                // Values are read by position, so the entity table must keep the ID in column 0
                // and the name in column 1.
                cachedParameters[0].Value = objDataRow[0];
                cachedParameters[1].Value = objDataRow[1];
			}
			catch(Exception objException)
			{
                throw objException;
			}			

			//return the array of parameters 
            return cachedParameters;
		}
        #endregion

        #region Public methods
        #region IEntityManagerImplementation Members
        /// <summary>
        /// Overridden method used to find EmailStatus based on entity id's.
        /// </summary>
        /// <param name="entityIDs">ArrayList that contains id's.</param>
        /// <returns>Instance of EmailStatus entity.</returns>
        public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{                
                // An empty id list returns an empty entity without querying the database.
                if (entityIDs.Count > 0)
                { 
                    String sqlCommand = _SqlSelect + DataAccessUtility.GenerateWhereClause("EmailStatusID", 
                        enumWhereClauseConnectionKeyword.WHERE, entityIDs);

                    DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);

                    //Map to EmailStatus entity and return
                    return EntityDataMapping(objDataSet);
                }
                else
                {
                    return CreateEmptyEntity();
                }
            }
            catch(Exception objException)
            {
                throw objException;
            }
		}

        /// <summary>
        /// Overridden method used to find EmailStatus based on FindEntityData.
        /// </summary>
        /// <param name="objFindEntityData">FindEntityData object that contains find criteria.</param>
        /// <returns>Instance of EmailStatus entity.</returns>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            string SQLWhereClause = "";
            DataSet objDataSet;
            string[] columnNames;
            SqlDbType[] columnSqlDbType;
            // Names and types are parallel arrays. The select reads a single table, so the names
            // need no table prefix.
            columnNames = new string[]{"EmailStatusID", "EmailStatusName"};
            columnSqlDbType = new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar};
            
            SQLWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, 
                columnNames, columnSqlDbType, objFindEntityData);
            
            try
            {
                String sqlCommand = _SqlSelect + SQLWhereClause;
                objDataSet = SqlHelper.ExecuteDataset(sqlCommand);
                //Map to EmailStatus entity and return
                return EntityDataMapping(objDataSet);
            }
            catch(Exception objException)
            {
                throw objException;
            }            
        }

        /// <summary>
        /// Overridden method to create an empty EmailStatus entity.
        /// </summary>
        /// <returns>Empty instance of EmailStatus entity.</returns>
        public override IEntity CreateEmptyEntity()
        {
            return new EmailStatusEntity();
        }

        /// <summary>
        /// Overridden method to create EmailStatus entity and store in database.
        /// </summary>
        /// <param name="objEntity">EmailStatus entity that has to be created and stored in database.</param>
        /// <returns>ArrayList that is containing keyfield names of EmailStatus.</returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            EmailStatusEntity objEmailStatusEntity = (EmailStatusEntity)objEntity;			
            ArrayList arrayListKeyColumns = new ArrayList();

            try
            {
                // Select() with no arguments skips rows marked Deleted. Every other row is
                // inserted, whether it is Added, Modified or Unchanged.
                DataRow[] rows = objEmailStatusEntity.Tables[0].Select();
                foreach(DataRow dataRow in rows)
                {
                    //Insert Data to EmailStatus Table
                    arrayListKeyColumns.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(dataRow, _SqlInsert), _SqlInsert));
                }
            }
            catch(Exception objException)
            {
                throw objException;
            }

            //Return keys
            return arrayListKeyColumns;
        }

        /// <summary>
        /// Overridden method to delete EmailStatus entity from database.
        /// </summary>
        /// <param name="entityIDs">ArrayList that has keyfields for EmailStatus entity to be identified and deleted.</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // Only EmailStatus rows are removed by this command.
            string deleteCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("EmailStatusID", 
                enumWhereClauseConnectionKeyword.WHERE, entityIDs);
            
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(deleteCommand);
            }
            catch(Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Overridden method to update EmailStatus entity to database.
        /// </summary>
        /// <param name="objEntity">Instance of EmailStatus entity having data to be updated in database.</param>
        public override void UpdateEntity(IEntity objEntity)
        {
            // Rows marked Deleted are skipped by Select(). Each remaining row issues an UPDATE
            // even if it is unchanged.
            DataRow[] rows = ((EmailStatusEntity)objEntity).Tables[0].Select();

            try
            {
                foreach(DataRow dataRow in rows)
                {
                    //Update EmailStatus
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(dataRow, _SqlUpdate));
                }
            }
            catch(Exception objException)
            {
                throw objException;
            }
        }
        #endregion
        #endregion
    }
}
