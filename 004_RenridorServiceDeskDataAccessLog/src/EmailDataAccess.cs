#region Using directives

using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo.ExceptionManger;
#endregion

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
    /// daEmail.
	/// </summary>
	public class EmailDataAccess : IEntityManagerImplementation
	{
        #region SQLStatements

		private const string _SqlInsert	= "Declare @ID bigint; Declare @ERR int; INSERT INTO Email(MessageID, FromName, FromEmail, Title, ToEmail, Body, HTML, XMLBlob) VALUES(@MessageID, @FromName, @FromEmail, @Title, @ToEmail, @Body, @HTML, @XMLBlob); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// Both joins are inner, so an Email with no matching ReceivedEmail row is never returned.
		/// An email with several ReceivedEmail rows comes back once per row. EntityDataMapping
		/// reads columns by position, so this select list must stay in the same order as its
		/// indexes and as columnNames.
		/// </summary>
		private const string _SqlSelect	= "SELECT Email.EmailID, Email.MessageID, Email.FromName, Email.FromEmail, Email.Title, Email.ReceivedOn, Email.ToEmail, Email.Body, Email.HTML, Email.XMLBlob, EmailStatus.EmailStatusID, EmailStatus.EmailStatusName FROM Email INNER JOIN ReceivedEmail ON Email.MessageID = ReceivedEmail.MessageID INNER JOIN EmailStatus ON ReceivedEmail.EmailStatusID = EmailStatus.EmailStatusID";
		private const string _SqlUpdate	= "UPDATE Email SET MessageID=@MessageID, FromName=@FromName, FromEmail=@FromEmail, Title=@Title, ToEmail=@ToEmail, Body=@Body, HTML=@HTML, XMLBlob=@XMLBlob WHERE EmailID=@EmailID;";
		private const string _SqlDelete	= "DELETE FROM Email";

        #endregion	
    
        #region SqlParameters
		private const string _parameterEmailID = "@EmailID";
		private const string _parameterMessageID = "@MessageID";
		private const string _parameterFromName = "@FromName";
		private const string _parameterFromEmail = "@FromEmail";
		private const string _parameterTitle = "@Title";
		private const string _parameterToEmail = "@ToEmail";
		private const string _parameterBody = "@Body";
		private const string _parameterHTML = "@HTML";
		private const string _parameterXMLBlob = "@XMLBlob";
		#endregion

        /// <summary>
        /// Private method to map Email entity from a dataset.
        /// </summary>
        /// <param name="objDataSet">Dataset that contains data about Email entity.</param>
        /// <returns>Instance of Email entity.</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            EmailEntity objEmailEntity = new EmailEntity();
            try
            {
                DataRow[] dataRows = objDataSet.Tables[0].Select();
                // Stays 0 when the result set is empty, and the attachment lookup below still runs
                // with 0.
                long emailID = 0;
                bool first = true;
                foreach (DataRow dataRow in dataRows)
                {
                    // Only the first row's EmailID drives the attachment lookup, so attachments of
                    // any later rows are not loaded.
                    if(first)
                    {
                        emailID = Convert.ToInt64(dataRow["EmailID"]);
                        first = false;
                    }
                    // Indexes 0-11 follow the select list of _SqlSelect. Convert.ToString turns
                    // DBNull into an empty string, but the Int64, DateTime and Boolean conversions
                    // throw InvalidCastException on DBNull. EmailID, ReceivedOn, HTML and
                    // EmailStatusID must therefore be non-null.
                    objEmailEntity.Email.AddEmailRow(Convert.ToInt64(dataRow[0]), 
                                                       Convert.ToString(dataRow[1]), 
                                                       Convert.ToString(dataRow[2]),
                                                       Convert.ToString(dataRow[3]),
                                                       Convert.ToString(dataRow[4]),
                                                       Convert.ToDateTime(dataRow[5]),
                                                       Convert.ToString(dataRow[6]),
                                                       Convert.ToString(dataRow[7]),
                                                       Convert.ToBoolean(dataRow[8]),
                                                       Convert.ToString(dataRow[9]),
                                                       Convert.ToInt64(dataRow[10]),
                                                       Convert.ToString(dataRow[11]));
                }

                //Get related email attachments
                ArrayList mappedChild = objEmailEntity.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
                AttachmentEmailRelationsManager objEmailDataMapping = new AttachmentEmailRelationsManager();
                objEmailDataMapping.FillChildEntityArrayList(emailID, mappedChild);
            }
            catch(Exception objException)
            {
                throw objException;
            }            

            return objEmailEntity;
        }

        /// <summary>
        /// Private method used for Create OR update functions.
        /// </summary>
        /// <param name="emailRow">Row that contains all the required value to execute parametrized sql command.</param>
        /// <param name="sqlCommand">Sql command to be executed.</param>
        /// <returns>Array of SqlParameters for Create OR update sql command.</returns>
        private static SqlParameter[] GetParameters(EmailDataSet.EmailRow emailRow, string sqlCommand)
        {
            SqlParameter[] cachedParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if ( cachedParameters == null )
				{
					// SqlParameter cuts a longer string down to the given Size, so these sizes
					// should match the Email column widths.
					SqlParameter[] parameters = new SqlParameter[]
						{						
						new SqlParameter(_parameterEmailID, SqlDbType.BigInt), 
						new SqlParameter(_parameterMessageID, SqlDbType.NVarChar, 400), 
						new SqlParameter(_parameterFromName, SqlDbType.NVarChar, 500), 
						new SqlParameter(_parameterFromEmail, SqlDbType.NVarChar, 500), 
						new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 500), 
						new SqlParameter(_parameterToEmail, SqlDbType.NVarChar, 500),
						new SqlParameter(_parameterBody, SqlDbType.NText), 
						new SqlParameter(_parameterHTML, SqlDbType.Bit), 
						new SqlParameter(_parameterXMLBlob, SqlDbType.NText) 
						};

					cachedParameters = parameters;
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParameters);
				}
				// Values are assigned by index, so this order must match the array built above.
				// For example, index 7 is @HTML (Bit).
				cachedParameters[0].Value = emailRow.EmailID;
				cachedParameters[1].Value = emailRow.MessageID;
				cachedParameters[2].Value = emailRow.FromName;
				cachedParameters[3].Value = emailRow.FromEmail;
				cachedParameters[4].Value = emailRow.Title;
				cachedParameters[5].Value = emailRow.ToEmail;
				cachedParameters[6].Value = emailRow.Body;
				cachedParameters[7].Value = emailRow.HTML;
				cachedParameters[8].Value = emailRow.XMLBlob;
			}
			catch(Exception objException)
			{
				throw objException;
			}			

			//return the array of parameters 
            return cachedParameters;
		}

        #region IEntityManagerImplementation Members

        /// <summary>
        /// Overridden method used to find Email based on entity id's.
        /// </summary>
        /// <param name="entityIDs">ArrayList that contains id's.</param>
        /// <returns>Instance of Email entity.</returns>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {                
                String sqlCommand = GenerateSelectClause(entityIDs);

                DataSet objDataSet = SqlHelper.ExecuteDataset(sqlCommand);

                //Map to Email entity and return
                return EntityDataMapping(objDataSet);
            }
            catch(Exception objException)
            {
                //Throw exception
                throw objException;
            }
		}

        /// <summary>
        /// Overridden method used to find Email based on FindEntityData.
        /// </summary>
        /// <param name="objFindEntityData">FindEntityData object that contains find criteria.</param>
        /// <returns>Instance of Email entity.</returns>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                string SQLWhereClause = GenerateSelectClause(objFindEntityData);
                DataSet objDataSet = SqlHelper.ExecuteDataset(SQLWhereClause);

                //Map to Email entity and return
                return EntityDataMapping(objDataSet);
            }
            catch(Exception objException)
            {
                //Throw exception
                throw objException;
            }
        }

        /// <summary>
        /// Overridden method to create an empty Email entity.
        /// </summary>
        /// <returns>Empty instance of Email entity.</returns>
        public override IEntity CreateEmptyEntity()
        {
            return new EmailEntity();
        }

        /// <summary>
        /// Overridden method to create Email entity and store in database.
        /// </summary>
        /// <param name="objEntity">Email entity that has to be created and stored in database.</param>
        /// <returns>ArrayList that is containing keyfield names of Email.</returns>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            // Throws InvalidCastException if any other entity type is passed.
            EmailEntity objEmailEntity = (EmailEntity)objEntity;            
            ArrayList keyColumnNames = new ArrayList();
			ArrayList arrayListMappedIds = new ArrayList();

            try
            {
                // Each row is inserted by its own command, and keys are collected in row order.
                foreach(EmailDataSet.EmailRow objEmailRow in objEmailEntity.Email.Rows)
                {
                    //Insert Data to Email Table
                    keyColumnNames.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objEmailRow, _SqlInsert), _SqlInsert));
                }

                //To add entries to the mapping table
				long emailID; 
				// With no rows there is no key, and no attachment relation is written.
				if(keyColumnNames.Count > 0)
				{
					// Only the first inserted email is linked to the entity's attachments, even
					// when several rows were inserted.
					emailID = Convert.ToInt64(keyColumnNames[0]);
					arrayListMappedIds = objEmailEntity.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
                    AttachmentEmailRelationsManager emailDataMapping = new AttachmentEmailRelationsManager();
					emailDataMapping.InsertRelation(emailID, arrayListMappedIds);
				}
            }
            catch(Exception objException)
            {
                throw objException;
            }

            //Return keys
            return keyColumnNames;
        }

        /// <summary>
        /// Overridden method to delete Email entity from database.
        /// </summary>
        /// <param name="entityIDs">ArrayList that has keyfields for Email entity to be identified and deleted.</param>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // Only Email rows are deleted here; attachment relations and ReceivedEmail rows are
            // not touched by this command.
            string deleteCommand = _SqlDelete + DataAccessUtility.GenerateWhereClause("EmailID", 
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
        /// Overridden method to update Email entity to database.
        /// </summary>
        /// <param name="objEntity">Instance of Email entity having data to be updated in database.</param>
        public override void UpdateEntity(IEntity objEntity)
        {            
            EmailEntity objEmailEntity = (EmailEntity)objEntity;

            try
            {
                foreach(EmailDataSet.EmailRow objEmailRow in objEmailEntity.Email.Rows)
                {
                    // The row is written first. The re-read below is used only to get the
                    // attachment links as they are currently stored.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(objEmailRow, _SqlUpdate));

					long emailID = objEmailRow.EmailID;
					ArrayList entityIDs = new ArrayList();
					entityIDs.Add(emailID);
					// The re-read goes through the same inner-joined select, so the stored links
					// come from the first row EntityDataMapping gets back.
					EmailEntity objSavedEmail = (EmailEntity) FindEntity(entityIDs);

					ArrayList currentItems, savedItems, newItems, deletedItems;
					// The current list belongs to the whole entity, so every row is compared
					// against the same list.
					currentItems = objEmailEntity.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
					savedItems = objSavedEmail.GetChildEntity(ChildEntityEnum.EmailEntity_AttachmentEntity_Attachment);
					newItems = new ArrayList();
					deletedItems  = new ArrayList();
					// newItems goes to InsertRelation and deletedItems to RemoveRelation below.
					// The argument order here decides which side is added and which is removed.
					DataAccessUtility.CompareArrayLists(currentItems, savedItems, newItems, deletedItems);

					AttachmentEmailRelationsManager emailDataMapping = new AttachmentEmailRelationsManager();
					emailDataMapping.InsertRelation(objEmailRow.EmailID, newItems);
					emailDataMapping.RemoveRelation(objEmailRow.EmailID, deletedItems);
                }
            }
            catch(Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Overridden method to covert FindEntityData to query.
        /// </summary>
        /// <param name="objFindEntityData">FindEntityData instance.</param>
        /// <returns>Converted query string.</returns>
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            return GenerateSelectClause(objFindEntityData);
        }

        /// <summary>
        /// Overridden method to covert entityIDs to query.
        /// </summary>
        /// <param name="entityIDs">entityIDs.</param>
        /// <returns>Converted query string.</returns>
        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                return GenerateSelectClause(entityIDs);
            }
            catch(Exception objException)
            {
                throw objException;
            }
        }
        #endregion


        // new select criteria to support findEntity based on FindEntityData
		private string[] columnNames  = new string[]{"EmailID", "MessageID", "FromName", "FromEmail", "Title", "ReceivedOn", "ToEmail", "Body", "HTML", "XMLBlob", "EmailStatusID", "EmailStatusName"};		
		/// <summary>
		/// Must stay parallel to columnNames and columnSqlDbType, with 12 entries each in the same
		/// order. MessageID and EmailStatusID are qualified because each appears in two joined
		/// tables, and the bare names would be ambiguous in SQL Server.
		/// </summary>
		private string[] realColumnNames  = new string[]{"EmailID", "Email.MessageID", "FromName", "FromEmail", "Title", "ReceivedOn", "ToEmail", "Body", "HTML", "XMLBlob", "EmailStatus.EmailStatusID", "EmailStatus.EmailStatusName"};		
		private SqlDbType[] columnSqlDbType = new SqlDbType[]{SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.DateTime, SqlDbType.NVarChar, SqlDbType.NText, SqlDbType.Bit, SqlDbType.NText, SqlDbType.BigInt, SqlDbType.NVarChar};		

		/// <summary>
		/// Private method to Generate the dynamic SQL.
		/// </summary>
		/// <param name="findEntityData">Instance of FindEntityData used to Generate SQL statement.</param>
		/// <returns>Generated select clause.</returns>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string whereClause = "";

			whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, realColumnNames, columnSqlDbType, findEntityData);
			whereClause = _SqlSelect + whereClause;
			
			return whereClause;
		}

		/// <summary>
		/// Private method to Generate the dynamic SQL.
		/// </summary>
		/// <param name="entityIDArrayList">ArrayList that contains Entity identity values.</param>
		/// <returns>Generated select clause.</returns>
		private string GenerateSelectClause(ArrayList entityIDArrayList)
		{
			return 	_SqlSelect + DataAccessUtility.GenerateWhereClause("EmailID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);						 						 
		}
    }
}
