/*
 * Reads and inserts rows of the Attachment table, moving them between SQL Server and
 * AttachmentEntity typed data sets. Lookups append a WHERE clause from DataAccessUtility to
 * _SqlSelect. That clause is built either from a list of AttachmentIDs or from FindEntityData
 * described by the three parallel column arrays. The query runs through SqlHelper.ExecuteDataset,
 * and each result row is copied by position into a new entity. Creation walks the entity's
 * Attachment rows and runs one parameterized insert per row. UpdateEntity and DeleteEntity are
 * left to the base class, whose versions do nothing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Summary description for AttachmentDataAccess
    /// </summary>
    public class AttachmentDataAccess : IEntityManagerImplementation
    {
        #region Sql Constants
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Attachment(AttachmentName, Attachment, AttachmentSize) " +
                                            "VALUES (@AttachmentName, @Attachment, @AttachmentSize); " +
                                            "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// This column order fixes the positions EntityDataMapping reads: 0 AttachmentID, 1
        /// AttachmentName, 2 Attachment, 3 AttachmentSize, 4 CreatedOn. Reordering this list breaks
        /// the mapping.
        /// </summary>
        private const string _SqlSelect = "SELECT AttachmentID, AttachmentName, Attachment, AttachmentSize, CreatedOn FROM Attachment";

        #endregion

        #region Parameter Constants
        private const string _parameterAttachmentName = "@AttachmentName";
        private const string _parameterAttachment = "@Attachment";
        private const string _parameterAttachmentSize = "@AttachmentSize";
        #endregion

        #region Private Variables
        /// <summary>
        /// Entry i of columnNames, realColumnNames and columnSqlDbType describes the same column,
        /// so all three must keep the same length and order; for example, index 1 is Attachment
        /// typed Image.
        /// </summary>
        private string[] columnNames = new string[] {"AttachmentID", "Attachment", "AttachmentName", 
                                                        "CreatedOn"};
        private string[] realColumnNames = new string[] {"AttachmentID", "Attachment", "AttachmentName", 
                                                        "CreatedOn"};
        private SqlDbType[] columnSqlDbType = new SqlDbType[] {SqlDbType.BigInt, SqlDbType.Image, SqlDbType.NVarChar, 
                                                            SqlDbType.DateTime};
        #endregion Private Variables

        #region Constructor
        public AttachmentDataAccess()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds one AttachmentRow per row of the first result table, reading columns by index as
        /// ordered in _SqlSelect; an empty result yields an entity with no rows.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            AttachmentEntity oAttachmentEntity = new AttachmentEntity();
            try
            {
                DataRow[] foundRows;
                foundRows = objDataSet.Tables[0].Select();
                foreach (DataRow dr in foundRows)
                {
                    ((AttachmentDataSet)oAttachmentEntity).Attachment.AddAttachmentRow(
                               Convert.ToInt64(dr[0]), Convert.ToString(dr[1]), (byte[])dr[2]
                                , Convert.ToInt32(dr[3]), Convert.ToDateTime(dr[4]));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return oAttachmentEntity;

        }

        /// <summary>
        /// Reuses the parameter array cached under sqlCommand, or builds and caches it on first
        /// use, and then writes this row's values into it. Values are set by index, so entries 0 to
        /// 2 must stay in the order they are created below.
        /// </summary>
        private static SqlParameter[] GetParameters(AttachmentDataSet.AttachmentRow AttachmentRow, string sqlCommand)
        {
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                if (parameters == null)
                {
                    parameters = new SqlParameter[]{
								new SqlParameter(_parameterAttachmentName, SqlDbType.NVarChar, 256)
								,new SqlParameter(_parameterAttachment, SqlDbType.Image)
								,new SqlParameter(_parameterAttachmentSize, SqlDbType.Int)
							  };
                    SqlHelperParameterCache.CacheParameters(sqlCommand,
                                                                parameters);
                }

                parameters[0].Value = AttachmentRow.AttachmentName;
                parameters[1].Value = AttachmentRow.Attachment;
                parameters[2].Value = AttachmentRow.AttachmentSize;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parameters;

        }
        #endregion Private Methods

        #region Overrides
        /// <summary>
        /// No empty-list shortcut exists here, so an empty entityIDs is passed to
        /// GenerateWhereClause as is and a query still runs.
        /// </summary>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                string sqlQuery = GenerateSelectClause(entityIDs);
                DataSet ds;
                ds = SqlHelper.ExecuteDataset(sqlQuery);

                return this.EntityDataMapping(ds);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                string sqlQuery = GenerateSelectClause(objFindEntityData);

                DataSet ds;
                ds = SqlHelper.ExecuteDataset(sqlQuery);

                return this.EntityDataMapping(ds);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public override IEntity CreateEmptyEntity()
        {
            return new AttachmentEntity();
        }

        /// <summary>
        /// Sends one insert per row and returns the ExecuteSqlCommandOnEntity results in row order;
        /// an entity with no rows returns an empty list. The cast throws InvalidCastException for
        /// any other entity type, and a failing row stops the loop after earlier rows were sent.
        /// </summary>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            AttachmentEntity oAttachmentEntity = (AttachmentEntity)objEntity;
            ArrayList arrArrayList = new ArrayList();
            try
            {
                foreach (AttachmentDataSet.AttachmentRow AttachmentRow in oAttachmentEntity.Attachment)
                {
                    arrArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(AttachmentRow,
                                                                                                    _SqlInsert),
                                                                                    _SqlInsert));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return arrArrayList;

        }

        #endregion
        #region Generate Select Clause
        /// <summary>
        /// Method for generating SQL query for FindEntityData.
        /// </summary>
        /// <param name="findEntityData">Input FindEntityData object</param>
        /// <returns>SQL query string</returns>
        private string GenerateSelectClause(FindEntityData findEntityData)
        {
            string whereClause = "";
            whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE
                                                               , columnNames
                                                               , realColumnNames
                                                               , columnSqlDbType
                                                               , findEntityData);
            // _SqlSelect ends with the table name and no trailing space, so the appended clause
            // must begin with its own spacing.
            whereClause = _SqlSelect + whereClause;

            return whereClause;
        }

        /// <summary>
        /// Method for generating SQL query based on specified list of entity ids.
        /// </summary>
        /// <param name="entityIDArrayList">Arraylist containing list of entity ids</param>
        /// <returns>SQL query string</returns>
        private string GenerateSelectClause(ArrayList entityIDArrayList)
        {
            return _SqlSelect + DataAccessUtility.GenerateWhereClause("AttachmentID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
        }
        #endregion Generate Select Clause
    }
}
