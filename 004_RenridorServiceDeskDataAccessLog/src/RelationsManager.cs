/*
 * Shared logic for tables linking attachments to one entity: subclass constructors supply the SQL
 * and the entity id parameter name, and each public method binds parameters via SetSqlParameters
 * and runs through DataAccessUtility. The fields start empty, so a subclass must set them before
 * use.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    internal abstract class RelationsManager
    {
        #region Protected Variables
        protected string sqlInsert = "";
        protected string sqlSelect = "";
        protected string sqlDelete = "";
        /// <summary>
        /// Must equal the entity placeholder in the subclass's SQL, because SetSqlParameters names
        /// the first parameter with it.
        /// </summary>
        protected string parameterEntityID = "";
        protected string parameterAttachmentID = "@AttachmentID";
        protected string parameterAttachmentIDArrayList = "";
        #endregion

        #region Constructor
        public RelationsManager()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns two BigInt parameters, entity id first and attachment id second; the sqlCommand
        /// argument is not read.
        /// </summary>
        private SqlParameter[] SetSqlParameters(string sqlCommand, long entityID, long attachmentID)
        {
            SqlParameter[] parameters = null;
            try
            {
                parameters = new SqlParameter[]{
								new SqlParameter(parameterEntityID, SqlDbType.BigInt)
								,new SqlParameter(parameterAttachmentID, SqlDbType.BigInt)
							  };

                parameters[0].Value = entityID;
                parameters[1].Value = attachmentID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parameters;
        }

        /// <summary>
        /// Wraps the given object as a single parameter named by parameterAttachmentIDArrayList,
        /// letting the provider infer its type from the value.
        /// </summary>
        private SqlParameter[] SetSqlParameters(string sqlCommand, object listOfEntityIDs)
        {
            SqlParameter[] parameters = null;
            try
            {
                parameters = new SqlParameter[]{
								new SqlParameter(parameterAttachmentIDArrayList, (object)listOfEntityIDs)
							  };
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parameters;
        }
        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// Appends, without clearing, each id from the first column of the select's first result
        /// table; with EntityID 7 and rows 3 and 5, the list gains 3 and 5.
        /// </summary>
        public void FillChildEntityArrayList(long EntityID, ArrayList ChildEntitIDArrayList)
        {
            try
            {
                // Passes 0 as the attachment id because the select filters by entity only.
                DataSet ds = DataAccessUtility.ExecuteDataSet(sqlSelect, SetSqlParameters(sqlSelect, EntityID, 0));
                for (int index = 0; index < ds.Tables[0].Rows.Count; index++)
                {
                    ChildEntitIDArrayList.Add(Convert.ToInt64(ds.Tables[0].Rows[index][0]));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void InsertRelation(long EntityID, ArrayList AttachmentEntityIDArrayList)
        {
            try
            {
                // Each element is unboxed to long, so the list must hold boxed long values; an
                // empty list runs no statements.
                foreach (long attachmentID in AttachmentEntityIDArrayList)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(sqlInsert, SetSqlParameters(sqlInsert, EntityID, attachmentID));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void RemoveRelation(long EntityID, ArrayList AttachmentEntityIDArrayList)
        {
            try
            {
                // one id a time, with the entity's id: other entities' links to the same attachment stay
                foreach (long attachmentID in AttachmentEntityIDArrayList)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(sqlDelete, SetSqlParameters(sqlDelete, EntityID, attachmentID));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion Public Methods
    }
}
