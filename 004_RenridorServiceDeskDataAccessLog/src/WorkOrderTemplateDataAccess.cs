/*
 * Maps the WorkOrderTemplate table to and from WorkOrderTemplateEntity objects for the entity
 * manager. A read builds one SELECT that joins status, priority, group and assignee names onto
 * each template. It then appends a WHERE clause built from either a list of IDs or search
 * criteria, runs the query, and copies each result row into the entity's typed table. A write goes
 * row by row: GetParameters fills a parameter array kept in a cache per command text, and then the
 * insert or update runs once for each row. Creating templates also links the first new template to
 * the Administrator role, and an assignee of 0 in the entity is stored as SQL NULL and read back
 * as 0.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    #region WorkOrderTemplateDataAccess Class

    public class WorkOrderTemplateDataAccess : IEntityManagerImplementation
    {
        #region SqlCommand Strings
        private const String _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO WorkOrderTemplate " +
        "(WorkOrderTemplateName, WorkOrderTitle, WorkOrderStatusID, " +
        "PriorityID, AssigeeGroupID, AssigneeID, Description) VALUES " +
        "(@WorkOrderTemplateName, @WorkOrderTitle, @WorkOrderStatusID, @PriorityID, @AssigeeGroupID, @AssigneeID, " +
        "@Description); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
        
        /// <summary>
        /// Status, priority and group use inner joins, so a template whose key finds no match there
        /// is left out of the results. The assignee uses a left join because AssigneeID may be
        /// NULL, and in that case AssigneName is NULL too. EntityDataMapping reads these columns by
        /// position, so reordering this select list breaks the mapping.
        /// </summary>
        private const String _SqlSelect = "SELECT WorkOrderTemplate.WorkOrderTemplateID, " +
        "WorkOrderTemplate.WorkOrderTemplateName, " +
        "WorkOrderTemplate.WorkOrderTitle, WorkOrderTemplate.WorkOrderStatusID, " +
        "WorkOrderStatus.WorkOrderStatusName, WorkOrderTemplate.PriorityID, " +
        "Priority.PriorityName, WorkOrderTemplate.AssigeeGroupID, Groups.GroupName, " +
        "WorkOrderTemplate.AssigneeID, " +
        "Assignee.FirstName + ' ' + Assignee.LastName AS AssigneName, WorkOrderTemplate.Description, WorkOrderTemplate.CreatedOn " +
        "FROM WorkOrderTemplate INNER JOIN WorkOrderStatus ON WorkOrderTemplate.WorkOrderStatusID = " +
        "WorkOrderStatus.WorkOrderStatusID INNER JOIN Priority ON WorkOrderTemplate.PriorityID = Priority.PriorityID " +
        "INNER JOIN Groups ON WorkOrderTemplate.AssigeeGroupID = Groups.GroupID LEFT OUTER JOIN " +
        "Users Assignee ON WorkOrderTemplate.AssigneeID = Assignee.UserID";

        /// <summary>
        /// Matches on WorkOrderTemplateID and leaves CreatedOn unchanged. Its parameter names must
        /// match the ones built in GetParameters.
        /// </summary>
        private const String _SqlUpdate = "UPDATE WorkOrderTemplate SET " +
        "WorkOrderTemplateName=@WorkOrderTemplateName, WorkOrderTitle=@WorkOrderTitle, WorkOrderStatusID=@WorkOrderStatusID, " +
        "PriorityID=@PriorityID, AssigeeGroupID=@AssigeeGroupID, AssigneeID=@AssigneeID, Description=@Description " +
        "WHERE WorkOrderTemplateID=@WorkOrderTemplateID";

        /// <summary>
        /// Has no filter of its own; DeleteEntity appends a WHERE clause built from the IDs it is
        /// given.
        /// </summary>
        private const String _SqlDelete = "DELETE FROM WorkOrderTemplate";

        #endregion

        #region Parameters

        /// <summary>
        /// Parameter names shared by the insert and update text and by GetParameters, so a rename
        /// must change all three together.
        /// </summary>
        private const String _parameterWorkOrderTemplateID = "@WorkOrderTemplateID";
        private const String _parameterWorkOrderTemplateName = "@WorkOrderTemplateName";
        private const String _parameterWorkOrderTitle = "@WorkOrderTitle";
        private const String _parameterWorkOrderStatusID = "@WorkOrderStatusID";
        private const String _parameterPriorityID = "@PriorityID";
        private const String _parameterAssigeeGroupID = "@AssigeeGroupID";
        private const String _parameterAssigneeID = "@AssigneeID";
        private const String _parameterDescription = "@Description";

        #endregion
        #region Search Strings

        /// <summary>
        /// columnNames, realColumnNames and columnSqlDbType are parallel arrays: the entry at each
        /// index describes the same column in all three. Adding, removing or moving an entry in one
        /// must be done in all of them. These are the output names of the select list.
        /// </summary>
        private String[] columnNames = new String[] { "WorkOrderTemplateID",
                                                     "WorkOrderTemplateName",
                                                     "WorkOrderTitle", 
                                                     "WorkOrderStatusID",
                                                     "WorkOrderStatusName",
                                                     "PriorityID",
                                                     "PriorityName", 
                                                     "AssigeeGroupID", 
                                                     "GroupName",
                                                     "AssigneeID",
                                                     "AssigneName",
                                                     "CreatedOn", 
                                                     "Description"
                                                   };


        /// <summary>
        /// AssigneName is not a stored column but the select list's alias, which a WHERE clause
        /// cannot use, so the expression it is computed from stands in its place.
        /// </summary>
        private String[] realColumnNames = new String[] { "WorkOrderTemplate.WorkOrderTemplateID",
                                                 "WorkOrderTemplate.WorkOrderTemplateName",
                                                 "WorkOrderTemplate.WorkOrderTitle", 
                                                 "WorkOrderTemplate.WorkOrderStatusID",
                                                 "WorkOrderStatus.WorkOrderStatusName",
                                                 "WorkOrderTemplate.PriorityID",
                                                 "Priority.PriorityName", 
                                                 "WorkOrderTemplate.AssigeeGroupID", 
                                                 "Groups.GroupName",
                                                 "WorkOrderTemplate.AssigneeID",
                                                 "(Assignee.FirstName + ' ' + Assignee.LastName)",
                                                 "WorkOrderTemplate.CreatedOn", 
                                                 "WorkOrderTemplate.Description"
                                                   };

        /// <summary>
        /// SQL type of the column at the same index in the two name arrays, passed to
        /// GenerateWhereClause along with them. For example, index 11 (CreatedOn) is DateTime and
        /// index 12 (Description) is NText.
        /// </summary>
        private SqlDbType[] columnSqlDbType = new SqlDbType[]{  SqlDbType.BigInt,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.BigInt,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.BigInt,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.BigInt,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.BigInt,
                                                                SqlDbType.NVarChar,
                                                                SqlDbType.DateTime,
                                                                SqlDbType.NText
                                                               };
               

        #endregion
       

        #region Methods

        // This method create the dataset based on the dataset passed between the layers
        /// <summary>
        /// Constructs in-memory table
        /// </summary>
        /// <param name="objDataSet"></param>
        /// <returns></returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // Created before the try, so a query that returns no rows still yields an empty entity
            // rather than null.
            WorkOrderTemplateEntity objWorkOrderTemplateEntity = new WorkOrderTemplateEntity();

            try
            {
                // Select() with no filter returns every row of the first table, and the single
                // SELECT statement produces only that table.
                DataRow[] dataRowArray = objDataSet.Tables[0].Select();
                // Kept apart from the other columns because the assignee values come from the left
                // join and can be NULL; both are set again for each row.
                long assigneeID = 0;
                String assigneName = "";

                foreach (DataRow dataRow in dataRowArray)
                {
                    // Index 9 is AssigneeID. Convert.ToInt64 throws on DBNull, so an unassigned
                    // template maps to 0, the same value that GetParameters turns back into NULL.
                    if (Convert.IsDBNull(dataRow[9]))
                    {
                        assigneeID = 0;
                    }
                    else
                    {
                        assigneeID = Convert.ToInt64(dataRow[9]);
                    }

                    // Index 10 is the AssigneName alias, which is NULL whenever the assignee join
                    // finds no user.
                    if (Convert.IsDBNull(dataRow[10]))
                    {
                        assigneName = "";
                    }
                    else
                    {
                        assigneName = Convert.ToString(dataRow[10]);
                    }

                    // Arguments follow the order of the select list, so index 11 is Description
                    // and index 12 is CreatedOn. The remaining columns come from the template row
                    // or from inner joins and are converted without a null check.
                    objWorkOrderTemplateEntity.WorkOrderTemplate.AddWorkOrderTemplateRow(
                                                        Convert.ToInt64(dataRow[0]), 
                                                        Convert.ToString(dataRow[1]),
                                                        Convert.ToString(dataRow[2]),
                                                        Convert.ToInt64(dataRow[3]),
                                                        Convert.ToString(dataRow[4]),
                                                        Convert.ToInt64(dataRow[5]),
                                                        Convert.ToString(dataRow[6]),
                                                        Convert.ToInt64(dataRow[7]),
                                                        Convert.ToString(dataRow[8]),
                                                        assigneeID,
                                                        assigneName,
                                                        Convert.ToString(dataRow[11]),
                                                        Convert.ToDateTime(dataRow[12])
                                                        );
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }

            return objWorkOrderTemplateEntity;
        }
          
        // This method gets the parameters
        private static SqlParameter[] GetParameters(WorkOrderTemplateDataSet.WorkOrderTemplateRow workOrderTemplateRow, string sqlCommand)
        {
            // The first time a command text is used, the array is built and cached below; later
            // calls take it from the cache and only refill the values.
            SqlParameter[] parameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                if (parameters == null)
                {

                    // The value assignments below address these parameters by index 0 to 7, so any
                    // new parameter must keep the same order in both places. Insert and update
                    // both receive all eight parameters.
                    parameters = new SqlParameter[]{    new SqlParameter(_parameterWorkOrderTemplateID, SqlDbType.BigInt),
                                                        new SqlParameter(_parameterWorkOrderTemplateName, SqlDbType.NVarChar, 100),
                                                        new SqlParameter(_parameterWorkOrderTitle, SqlDbType.NVarChar, 255),
                                                        new SqlParameter(_parameterWorkOrderStatusID, SqlDbType.BigInt),
                                                        new SqlParameter(_parameterPriorityID, SqlDbType.BigInt),
                                                        new SqlParameter(_parameterAssigeeGroupID, SqlDbType.BigInt),
                                                        new SqlParameter(_parameterAssigneeID, SqlDbType.BigInt),
                                                        new SqlParameter(_parameterDescription, SqlDbType.NText)
                                                   };

                    SqlHelperParameterCache.CacheParameters(sqlCommand, parameters);
                }


                parameters[0].Value = workOrderTemplateRow.WorkOrderTemplateID;
                parameters[1].Value = workOrderTemplateRow.WorkOrderTemplateName;
                parameters[2].Value = workOrderTemplateRow.WorkOrderTitle;
                parameters[3].Value = workOrderTemplateRow.WorkOrderStatusID;
                parameters[4].Value = workOrderTemplateRow.PriorityID;
                parameters[5].Value = workOrderTemplateRow.AssigeeGroupID;

                // 0 means no assignee, so it is sent as SQL NULL and AssigneeID holds no user. The
                // select's left join then returns NULL for it, which EntityDataMapping reads back
                // as 0.
                if (workOrderTemplateRow.AssigneeID == 0)
                {
                    parameters[6].Value = SqlInt64.Null;
                }
                else
                {
                    parameters[6].Value = workOrderTemplateRow.AssigneeID;
                }
                
                parameters[7].Value = workOrderTemplateRow.Description;

            }
            catch (Exception exp)
            {
                throw exp;
            }
            return parameters;
        }


        // This method finds the work order template entity
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                // The IDs become a WHERE test on WorkOrderTemplateID, appended to the joined
                // select.
                string sqlCommand = GenerateSelectClause(entityIDs);

                DataSet workOrderTemplateDataSet = SqlHelper.ExecuteDataset(sqlCommand);

                return EntityDataMapping(workOrderTemplateDataSet);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // This method takes the FindEntityData object and performs the search
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                // Criteria are turned into a WHERE clause through the parallel column arrays, as
                // GenerateSelectClause shows.
                string sqlCommand = GenerateSelectClause(objFindEntityData);

                DataSet workOrderTemplateDataSet = SqlHelper.ExecuteDataset(sqlCommand);

                return EntityDataMapping(workOrderTemplateDataSet);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // This method create the instance of the WorkOrderTemplate entity 
        public override IEntity CreateEmptyEntity()
        {
            return (new WorkOrderTemplateEntity());
        }


        // This methods deletes a work order template Entity
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The clause is built the same way as the ID lookup in GenerateSelectClause and then
            // appended to the bare DELETE.
            string strWhereClause = DataAccessUtility.GenerateWhereClause("WorkOrderTemplateID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

            string sqlCommand = _SqlDelete + strWhereClause;

            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // This method updates the Existing WorkOrderTemplate
        public override void UpdateEntity(IEntity objEntity)
        {
            // The cast throws InvalidCastException if any other entity type is passed.
            WorkOrderTemplateEntity objWorkOrderTemplateEntity = (WorkOrderTemplateEntity)objEntity;

            try
            {
                // One UPDATE runs per row, and each is matched by its own WorkOrderTemplateID; no
                // transaction is opened here around the loop.
                foreach (WorkOrderTemplateDataSet.WorkOrderTemplateRow workOrderTemplateRow in objWorkOrderTemplateEntity.WorkOrderTemplate.Rows)
                {
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(workOrderTemplateRow, _SqlUpdate));
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // This method consructs the sql query from a FindEntity DAta object
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            // Returns the same text that FindEntity would execute, without running it.
            return GenerateSelectClause(objFindEntityData);
        }

        // This method consructs the sql query from a work order template ID array list
        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                return GenerateSelectClause(entityIDs);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        // This generates the search string from the find entity data
        private string GenerateSelectClause(FindEntityData findEntityData)
        {
            string sqlCommand = "";

            // The arrays let each criterion, named by its output column, be written against the
            // real column expression with the matching SQL type. The keyword WHERE opens the
            // clause.
            sqlCommand = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, realColumnNames, columnSqlDbType, findEntityData);

            sqlCommand = _SqlSelect + sqlCommand;

            return sqlCommand;

        }

        // This generates the search clause from the array list
        private string GenerateSelectClause(ArrayList entityIDArrayList)
        {
           
            // For an ID list, the WHERE tests WorkOrderTemplateID against the given IDs instead of
            // using the column arrays.
            return _SqlSelect + DataAccessUtility.GenerateWhereClause("WorkOrderTemplateID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
        }

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            WorkOrderTemplateEntity objWorkOrderTemplateEntity = (WorkOrderTemplateEntity)objEntity;
            ArrayList workOrderTemplateIDArrayList = new ArrayList();

            try
            {
                foreach (WorkOrderTemplateDataSet.WorkOrderTemplateRow workOrderTemplateRow in objWorkOrderTemplateEntity.WorkOrderTemplate.Rows)
                {
                    // Each row is inserted on its own, and the value returned for each insert is
                    // collected in row order.
                    workOrderTemplateIDArrayList.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(workOrderTemplateRow, _SqlInsert), _SqlInsert));
                }
                long newWorkOrderTemplateID = 0;
                RoleWorkOrderTemplateDataAccess objRoleWorkOrderTemplateDataAccess = null;
                RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntity = null;
                // Only the first new ID gets a role link, and only to Administrator. With several
                // rows, only the first template is linked; an entity with no rows inserts nothing
                // and skips the link.
                if (workOrderTemplateIDArrayList.Count > 0)
                {
                    newWorkOrderTemplateID = Convert.ToInt64(workOrderTemplateIDArrayList[0]);
                    objRoleWorkOrderTemplateDataAccess = new RoleWorkOrderTemplateDataAccess();
                    objRoleWorkOrderTemplateEntity = new RoleWorkOrderTemplateEntity();
                    //For Admin Role Only
                    objRoleWorkOrderTemplateEntity.AddRole_WorkOrderTemplateRow(Convert.ToInt64(RoleEntityEnum.Administrator), newWorkOrderTemplateID);
                    objRoleWorkOrderTemplateDataAccess.CreateEntity(objRoleWorkOrderTemplateEntity);
                }
                
            }
            catch (Exception exp)
            {
                throw exp;
            }

            // Holds the new IDs in the same order as the entity's rows.
            return workOrderTemplateIDArrayList;
        }

        #endregion
    }

    #endregion
}
