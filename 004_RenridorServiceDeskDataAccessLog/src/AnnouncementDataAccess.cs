/*
 * Moves Announcement records between the database and AnnouncementEntity datasets on behalf of the
 * entity manager. Reads take one SELECT that joins Users for the author's name and left-joins
 * Groups, add a WHERE clause built by DataAccessUtility, run it through SqlHelper and copy every
 * result row into a new entity in EntityDataMapping. Inserts and updates walk the rows of the
 * supplied entity, fill the parameter array from GetParameters and run one statement per row,
 * while deletes add a WHERE clause built from the given IDs. An AssignedGroupID of 0 in the entity
 * means no group and is stored as NULL, and a NULL group read back becomes 0 again.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Summary description for AnnouncementDataAccess
    /// </summary>
    public class AnnouncementDataAccess : IEntityManagerImplementation
    {
        #region Sql Constants
        private const string _SqlInsert =
            "Declare @ID bigint; Declare @ERR int; INSERT INTO Announcement(Title, Body, InputDate, ExpiryDate, AuthorID, AssignedGroupID, Active) " +
            "VALUES(@Title, @Body, @InputDate, @ExpiryDate, @AuthorID, @AssignedGroupID, @Active); " +
            "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// The inner join drops any announcement whose AuthorID has no Users row. The left join
        /// keeps announcements with no group and returns NULL for both group columns. Callers
        /// always add the WHERE clause.
        /// </summary>
        private const string _SqlSelect =
            "SELECT Announcement.AnnouncementID, Announcement.Title, Announcement.Body, Announcement.InputDate, Announcement.ExpiryDate, " +
            "Announcement.AuthorID, Users.FirstName + ' ' + Users.LastName AS AuthorName, " +
            "Groups.GroupID AS AssignedGroupID, Groups.GroupName AS AssignedGroupName, Announcement.Active " +
            "FROM Announcement " +
            "INNER JOIN Users ON Announcement.AuthorID = Users.UserID " +
            "LEFT OUTER JOIN Groups ON Announcement.AssignedGroupID = Groups.GroupID";

        /// <summary>
        /// Every column is overwritten from the row, so the entity must carry complete values and
        /// not only the changed ones.
        /// </summary>
        private const string _SqlUpdate =
            "UPDATE Announcement SET " +
            "Title=@Title, Body=@Body, InputDate=@InputDate, ExpiryDate=@ExpiryDate, " +
            "AuthorID=@AuthorID, AssignedGroupID=@AssignedGroupID, Active=@Active " +
            "WHERE AnnouncementID=@AnnouncementID;";

        /// <summary>
        /// The WHERE clause is added by DeleteEntity, built from the IDs it is given.
        /// </summary>
        private const string _SqlDelete = "DELETE FROM Announcement";
        #endregion

        #region Parameter Constants
        /// <summary>
        /// Each name must match a placeholder in the SQL text above, and GetParameters relies on
        /// the array position given to each one.
        /// </summary>
        private const string _parameterAnnouncementID = "@AnnouncementID";
        private const string _parameterTitle = "@Title";
        private const string _parameterBody = "@Body";
        private const string _parameterInputDate = "@InputDate";
        private const string _parameterExpiryDate = "@ExpiryDate";
        private const string _parameterAuthorID = "@AuthorID";
        private const string _parameterAssignedGroupID = "@AssignedGroupID";
        private const string _parameterActive = "@Active";
        #endregion

        #region Private Methods
        /// <summary>
        /// Copies every row of the first result table into a new AnnouncementEntity and returns
        /// that entity. An empty result gives an entity with no rows, not null. AuthorName and
        /// AssignedGroupName come from the joined tables, not from Announcement itself.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            AnnouncementEntity objAnnouncement = new AnnouncementEntity();
            try
            {
                DataRow[] foundRows;
                foundRows = objDataSet.Tables[0].Select();
                long lngGroupID;
                string strGroupName;
                foreach (DataRow objDataRow in foundRows)
                {
                    // An announcement with no group comes back with NULL in both group columns, so
                    // it is added with group ID 0 and an empty group name.
                    if (Convert.IsDBNull(objDataRow["AssignedGroupID"]) == true)
                        lngGroupID = 0;
                    else
                        lngGroupID = Convert.ToInt64(objDataRow["AssignedGroupID"]);
                    if (Convert.IsDBNull(objDataRow["AssignedGroupName"]) == true)
                        strGroupName = "";
                    else
                        strGroupName = Convert.ToString(objDataRow["AssignedGroupName"]);
                    objAnnouncement.AddAnnouncementRow(
                        Convert.ToInt64(objDataRow["AnnouncementID"])
                        , objDataRow["Title"].ToString()
                        , objDataRow["Body"].ToString()
                        , Convert.ToDateTime(objDataRow["InputDate"])
                        , Convert.ToDateTime(objDataRow["ExpiryDate"])
                        , Convert.ToInt64(objDataRow["AuthorID"])
                        , objDataRow["AuthorName"].ToString()
                        , lngGroupID
                        , strGroupName
                        , Convert.ToBoolean(objDataRow["Active"])
                        );
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objAnnouncement;
        }

        /// <summary>
        /// Returns eight parameters in a fixed order, taken from the cache for sqlCommand or
        /// created when nothing is cached, with their values set from the given row. Indexes 0 to 7
        /// below must follow the order in which the array is created.
        /// </summary>
        private static SqlParameter[] GetParameters(AnnouncementDataSet.AnnouncementRow announcementRow, string sqlCommand)
        {
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
            try
            {
                if (parameters == null)
                {
                    parameters = new SqlParameter[]{
												   new SqlParameter(_parameterAnnouncementID, SqlDbType.BigInt)
												   ,new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 200)
												   ,new SqlParameter(_parameterBody, SqlDbType.NText)
												   ,new SqlParameter(_parameterInputDate, SqlDbType.DateTime)
												   ,new SqlParameter(_parameterExpiryDate, SqlDbType.DateTime)
												   ,new SqlParameter(_parameterAuthorID, SqlDbType.BigInt)
												   ,new SqlParameter(_parameterAssignedGroupID, SqlDbType.BigInt)
												   ,new SqlParameter(_parameterActive, SqlDbType.Bit)
											   };
                    SqlHelperParameterCache.CacheParameters(_SqlUpdate,
                                                                parameters);
                }

                // Values are written into the same array on every call, so after a loop the array
                // holds the values of the last row.
                parameters[0].Value = announcementRow.AnnouncementID;
                parameters[1].Value = announcementRow.Title;
                parameters[2].Value = announcementRow.Body;
                parameters[3].Value = announcementRow.InputDate;
                parameters[4].Value = announcementRow.ExpiryDate;
                parameters[5].Value = announcementRow.AuthorID;
                // This is the reverse of EntityDataMapping: an ID of 0 is stored as a database
                // NULL instead of a reference to group 0.
                if (announcementRow.AssignedGroupID == 0)
                    parameters[6].Value = SqlInt64.Null;
                else
                    parameters[6].Value = announcementRow.AssignedGroupID;
                parameters[7].Value = announcementRow.Active;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return parameters;

        }

        #endregion		

        #region Overrides
        /// <summary>
        /// Selects the announcements whose AnnouncementID matches the given IDs and maps them into
        /// one entity. The WHERE clause for that column is built by DataAccessUtility.
        /// </summary>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                string sqlQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("AnnouncementID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
                System.Data.DataSet ds;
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
            enumWhereClauseConnectionKeyword connectionKeyword = enumWhereClauseConnectionKeyword.WHERE;
            // The three arrays run in parallel. At each index they hold the column name used in
            // FindEntityData, the SQL expression for it in the joined query, and its type. For
            // example, AuthorName maps to the joined user first and last names, and
            // AssignedGroupID maps to Groups.GroupID. A new searchable column needs an entry at
            // the same index in all three arrays.
            string[] columnNames = new string[] { "AnnouncementID", "Title", "Body", "InputDate",
													"ExpiryDate", "AuthorID", "AuthorName", "AssignedGroupID", 
													"AssignedGroupName", "Active" };
            string[] realColumnNames = new string[] { "Announcement.AnnouncementID", "Announcement.Title", "Announcement.Body", "Announcement.InputDate",
													"Announcement.ExpiryDate", "Announcement.AuthorID", "(Users.FirstName + ' ' + Users.LastName)", "Groups.GroupID", 
													"Groups.GroupName", "Announcement.Active" };
            SqlDbType[] columnSqlDbType = new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NText, SqlDbType.DateTime, 
											   SqlDbType.DateTime, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, 
											   SqlDbType.NVarChar, SqlDbType.Bit };

            string sqlWhereClause = DataAccessUtility.GenerateWhereClause(connectionKeyword
                                                                          , columnNames
                                                                          , realColumnNames
                                                                          , columnSqlDbType
                                                                          , objFindEntityData);

            string sqlQuery = "";
            DataSet ds;
            IEntity objEntityData;
            try
            {
                // The generated clause comes after the joins, so filters can refer to the Users
                // and Groups expressions listed above.
                sqlQuery = _SqlSelect + sqlWhereClause;
                ds = SqlHelper.ExecuteDataset(sqlQuery);

                objEntityData = this.EntityDataMapping(ds);
            }
            catch (Exception e)
            {
                throw e;
            }

            return objEntityData;
        }

        /// <summary>
        /// Returns an entity with no rows, for callers to fill before they pass it to CreateEntity
        /// or UpdateEntity.
        /// </summary>
        public override IEntity CreateEmptyEntity()
        {
            return new AnnouncementEntity();
        }

        /// <summary>
        /// Runs the insert once for each row and collects each result of ExecuteSqlCommandOnEntity
        /// in row order. An entity with no rows returns an empty list without running any command.
        /// The cast throws if another IEntity type is passed.
        /// </summary>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            AnnouncementEntity objAnnouncement = (AnnouncementEntity)objEntity;
            ArrayList arrArrayList = new ArrayList();
            try
            {
                foreach (AnnouncementDataSet.AnnouncementRow announcementRow in objAnnouncement.Announcement)
                {
                    arrArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(announcementRow,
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

        /// <summary>
        /// Deletes the announcements whose AnnouncementID matches the given IDs, using the same
        /// WHERE clause builder as FindEntity.
        /// </summary>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            string sqlQuery = _SqlDelete + DataAccessUtility.GenerateWhereClause("AnnouncementID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(sqlQuery);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs one update per row, each matched on its AnnouncementID. If the entity has no rows,
        /// nothing is run.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
        {
            AnnouncementEntity objAnnouncement;
            objAnnouncement = (AnnouncementEntity)objEntity;
            try
            {
                foreach (AnnouncementDataSet.AnnouncementRow announcementRow in objAnnouncement.Announcement)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(announcementRow, _SqlUpdate));

                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

    }
}
