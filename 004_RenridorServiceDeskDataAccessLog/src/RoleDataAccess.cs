/*
 * Reads, creates, updates and soft-deletes rows of the Role table, and keeps the role's links to
 * users, permissions, incident templates and work order templates in step through the matching
 * data access classes. Reads append a generated WHERE fragment to a select that already filters on
 * Active=1, then map the rows into a RoleEntity; the child ID lists are filled only for the first
 * row returned. Create inserts each role row and uses the returned ID to insert link rows from the
 * entity's child lists. Update rewrites the role row, adds and removes user links, and replaces
 * the template and permission links by deleting them and inserting them again. GetParameters
 * builds the three role parameters shared by insert and update and caches them through
 * SqlHelperParameterCache.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic.Entities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Entity manager for roles; every public method takes or returns the IEntity and ArrayList
	/// shapes set by IEntityManagerImplementation, and each caller must pass a RoleEntity where an
	/// IEntity is expected.
	/// </summary>
	public class RoleDataAccess : IEntityManagerImplementation
    {
        #region Private Members

		/// <summary>
		/// SQL Command string to be used for inserting record(s) in the Role table.
		/// </summary>
		private const string _SqlInsert = 
			"Declare @ID bigint; Declare @ERR int; INSERT INTO Role(RoleName, Description) VALUES(@RoleName, @Description); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// SQL Command string to be used for selecting records from the Role table.
		/// </summary>
		private const string _SqlSelect = @"SELECT RoleID, RoleName, Description FROM Role WHERE Active=1";

		/// <summary>
		/// SQL Command string to be used for updating record(s) in the Role table.
		/// </summary>
		private const string _SqlUpdate = "UPDATE Role SET RoleName=@RoleName, Description=@Description WHERE RoleID=@RoleID;";

		/// <summary>
		/// SQL Command string to be used after having the identities of the records, 
		/// that are to be deleted, from the Role table.
		/// </summary>
		private const string _SqlDelete = @"UPDATE Role SET Active=0 WHERE Active=1";

		/// <summary>
		/// Sql parameter used with the insertion, updation and selection procedures for the Role table
		/// </summary>
		private const string _parameterRoleID = "@RoleID";
		/// <summary>
		/// Built as NVarChar of length 100 in GetParameters.
		/// </summary>
		private const string _parameterRoleName = "@RoleName";
		/// <summary>
		/// Built as NVarChar of length 3000 in GetParameters.
		/// </summary>
		private const string _parameterDescription = "@Description";

        #endregion Private Members

        #region Private Methods

		/// <summary>
		/// This method maps the dataset values to RoleEntity object
		/// </summary>
		/// <param name="objDataSet">Dataset which is to be mapped.</param>
		/// <returns>IEntity (RoleEntity)</returns>
		private IEntity EntityDataMapping(System.Data.DataSet objDataSet)
		{
			// Collects every returned row, so a multi-row result gives a multi-row entity.
			RoleEntity objRoleEntity = new RoleEntity();
            // Holds the ID of the first row only; it stays 0 when the dataset has no rows, which
            // later skips all child lookups.
            long RoleID = 0;

			try
			{
                int rowIndex = 0;
                // Select() with no filter returns all rows of the first table in their stored
                // order.
                foreach(DataRow objDataRow in objDataSet.Tables[0].Select())
                {                    
                    // Only the first row's ID drives the child lookups; roles in later rows get
                    // role rows but no child lists.
                    if ( 0==rowIndex )
                    {
                        RoleID = Convert.ToInt64( objDataRow[0] );
                    }
					// Column positions follow _SqlSelect: 0 is RoleID, 1 is RoleName, 2 is
					// Description.
					objRoleEntity.Role.AddRoleRow(Convert.ToInt64(objDataRow[0]), objDataRow[1].ToString(), objDataRow[2].ToString());
                    rowIndex++;
                }

                // A dataset with no rows, or whose first row has RoleID 0, returns the entity with
                // no child lists filled.
                if (0 != RoleID)
                {
                    UserRoleDataAccess objUserRoleDataAccess = null;
                    PermissionDataAccess objPermissioDataAccess = null;
                    RoleIncidentTemplateDataAccess objRoleIncidentTemplatDataAccess = null;
                    RoleWorkOrderTemplateDataAccess objRoleWorkOrderTemplateDataAccess = null;


                    // The permission manager comes from the factory and is cast, while the other
                    // link managers below are constructed directly.
                    objPermissioDataAccess = (PermissionDataAccess)DataAccessLogicFactory.CreateEntityManager(EntityManagerEnum.PermissionEntityManager);
                    // User IDs found for the role are appended to this list taken from the role
                    // entity.
                    System.Collections.ArrayList arrUsers = objRoleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
                    objUserRoleDataAccess = new UserRoleDataAccess();

                    UserRoleEntity objUserRoleEntity = new UserRoleEntity();
                    UserRoleEntity objUserRoleEntityMask = new UserRoleEntity();

                    FindEntityData objFindUserEntityData = new FindEntityData();
                    // Search row and mask row are built in parallel: the search row holds the role
                    // ID in the position where the mask row holds 1, with zeros in the other
                    // positions.
                    objUserRoleEntity.User_Role.AddUser_RoleRow(0, RoleID, 0);
                    objUserRoleEntityMask.User_Role.AddUser_RoleRow(0, 1, 0);

                    objFindUserEntityData.Entity = objUserRoleEntity;
                    objFindUserEntityData.EntityMask = objUserRoleEntityMask;

                    // The variable is reused; the search entity is replaced by the entity holding
                    // the found link rows.
                    objUserRoleEntity = (UserRoleEntity)objUserRoleDataAccess.FindEntity(objFindUserEntityData);

                    for (int i = 0; i < objUserRoleEntity.User_Role.Rows.Count; i++)
                    {
                        // Only the UserID of each link row is kept; the link row itself is
                        // dropped.
                        arrUsers.Add(objUserRoleEntity.User_Role[i].UserID);
                    }


                    System.Collections.ArrayList arrPermission = objRoleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);

                    PermissionEntity objfindPermissionEntity = new PermissionEntity();
                    PermissionEntity objfindPermissionEntityMask = new PermissionEntity();
                    // Same search and mask pairing as for users, with the role ID in the search
                    // row and 1 in the mask row.
                    objfindPermissionEntity.AddPermissionRow(RoleID);
                    objfindPermissionEntityMask.AddPermissionRow(1);

                    FindEntityData objFindPermissionEntityData = new FindEntityData(objfindPermissionEntity,
                        objfindPermissionEntityMask);

                    // Each found permission contributes only its PermissionID to the role's
                    // permission list.
                    objfindPermissionEntity = (PermissionEntity)objPermissioDataAccess.FindEntity(objFindPermissionEntityData);

                    for (int i = 0; i < objfindPermissionEntity.Permission.Rows.Count; i++)
                    {
                        arrPermission.Add(objfindPermissionEntity.Permission[i].PermissionID);
                    }

                    objRoleIncidentTemplatDataAccess = new RoleIncidentTemplateDataAccess();
                    System.Collections.ArrayList arrIncidentTemplate = objRoleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);

                    RoleIncidentTemplateEntity objRoleIncidentTemplateEntity = new RoleIncidentTemplateEntity();
                    RoleIncidentTemplateEntity objRoleIncidentTemplateEntityMask = new RoleIncidentTemplateEntity();

                    // Search row carries the role ID and 0 for the template ID, with the mask row
                    // marking the role position with 1.
                    objRoleIncidentTemplateEntity.AddRole_IncidentTemplateRow(RoleID, 0);
                    objRoleIncidentTemplateEntityMask.AddRole_IncidentTemplateRow(1, 0);
                    
                    // The variable named for the permission search is reused here to carry the
                    // incident template search.
                    objFindPermissionEntityData = new FindEntityData(objRoleIncidentTemplateEntity,
                        objRoleIncidentTemplateEntityMask);

                    objRoleIncidentTemplateEntity =
                        (RoleIncidentTemplateEntity)objRoleIncidentTemplatDataAccess.FindEntity(objFindPermissionEntityData);

                    for (int i = 0; i < objRoleIncidentTemplateEntity.Role_IncidentTemplate.Rows.Count; i++)
                    {
                        // Appends the template ID of each found link row to the role's incident
                        // template list.
                        arrIncidentTemplate.Add(objRoleIncidentTemplateEntity.Role_IncidentTemplate[i].IncidentTemplateID);
                    }


                    objRoleWorkOrderTemplateDataAccess = new RoleWorkOrderTemplateDataAccess();
                    System.Collections.ArrayList arrWorkOrderTemplate = objRoleEntity.GetChildEntity(ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate);

                    RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntity = new RoleWorkOrderTemplateEntity();
                    RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntityMask = new RoleWorkOrderTemplateEntity();

                    // Same pairing as for incident templates: role ID in the search row, 1 in that
                    // position of the mask row.
                    objRoleWorkOrderTemplateEntity.AddRole_WorkOrderTemplateRow(RoleID, 0);
                    objRoleWorkOrderTemplateEntityMask.AddRole_WorkOrderTemplateRow(1, 0);
                    
                    // The same variable is reused a third time, now for the work order template
                    // search.
                    objFindPermissionEntityData = new FindEntityData(objRoleWorkOrderTemplateEntity,
                        objRoleWorkOrderTemplateEntityMask);

                    objRoleWorkOrderTemplateEntity =
                        (RoleWorkOrderTemplateEntity)objRoleWorkOrderTemplateDataAccess.FindEntity(objFindPermissionEntityData);

                    for (int i = 0; i < objRoleWorkOrderTemplateEntity.Role_WorkOrderTemplate.Rows.Count; i++)
                    {
                        // Appends the template ID of each found link row to the role's work order
                        // template list.
                        arrWorkOrderTemplate.Add(objRoleWorkOrderTemplateEntity.Role_WorkOrderTemplate[i].WorkOrderTemplateID);
                    }

                }

				
				// Returns the role rows together with the child lists filled for the first role.
				return objRoleEntity;
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}

        

		/// <summary>
		/// To get the command parameter for the sql query out of the parameters 
		/// passed using a Role row
		/// </summary>
		/// <param name="roleRow">Role row containing the id, name and description for the role</param>
		/// <returns>Array containing parameters for the sql query</returns>
		/// <param name="sqlCommand">The sql command is passed since the sql parameters are to be cached for 
		/// a specific command</param>
		private static SqlParameter[] GetParameters(RoleDataSet.RoleRow roleRow, string sqlCommand)
		{
			// Looks up cached parameters by the command text passed in; a null result means none
			// are cached for that text.
			SqlParameter[] objcmdParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (objcmdParameters == null) 
				{
					// Types and sizes fixed here: RoleID BigInt, RoleName NVarChar 100,
					// Description NVarChar 3000.
					objcmdParameters = new SqlParameter[]
										{new SqlParameter(_parameterRoleID, SqlDbType.BigInt),
										 new SqlParameter(_parameterRoleName, SqlDbType.NVarChar, 100),
										 new SqlParameter(_parameterDescription, SqlDbType.NVarChar, 3000)};
					// The new array is stored under the update command's text, whatever text was
					// passed in.
					SqlHelperParameterCache.CacheParameters(_SqlUpdate, objcmdParameters);
				}

				// Array positions match the build order, so index 0 is RoleID, 1 is RoleName and 2
				// is Description; values are overwritten on each call.
				objcmdParameters[0].Value = roleRow.RoleID;
				objcmdParameters[1].Value = roleRow.RoleName;
				objcmdParameters[2].Value = roleRow.Description;
			}
			catch(Exception ex)
			{
				throw ex;
			}			
			return objcmdParameters;
		}

		#endregion Private Methods

        #region _IEntityManager Implementation

		/// <summary>
		/// Method to find a record from the Role table, that is identified by the
		/// unique id of the record passed as an argument to the method
		/// </summary>
		/// <param name="entityIDs">Unique ids of the entity to be found</param>
		/// <returns>IEntity(RoleEntity) the Role found as a RoleEntity object</returns>
		public override IEntity FindEntity(System.Collections.ArrayList entityIDs)
		{
			try
			{
				//Generate the query to select the record(s)
				if (0 != entityIDs.Count)
				{
					// The base query already ends in WHERE Active=1, so the ID condition is joined
					// with AND and inactive roles are never returned.
					string strSqlQuery = _SqlSelect;
					// Appends a RoleID condition built from the IDs in entityIDs.
					strSqlQuery += DataAccessUtility.GenerateWhereClause("RoleID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset (strSqlQuery);

					//Map and return records
					return EntityDataMapping(objDataSet);
				}
				else
				{
					// An empty ID list returns an empty RoleEntity without touching the database.
					return CreateEmptyEntity();
				}
	
			}
			catch(Exception ex)
			{
				throw ex;
			}
						
		}

		/// <summary>
		/// Method to find a record from the Role table, that is identified by the
		/// unique id of the record passed as an argument to the method
		/// </summary>
		/// <param name="objFindEntityData">A FindEntityData that has a Entity that has the ids
		/// of the objects to be found</param>
		/// <returns>IEntity(RoleEntity) the Role found as a RoleEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			//Generate the query to select the record(s)
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new string[] {"RoleID", "RoleName", "Description"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar},
				objFindEntityData);

			try
			{
				// Where-clause text is built from the RoleID, RoleName and Description columns of
				// the search and mask entities in objFindEntityData and appended to the
				// active-only select.
				string strSqlQuery = _SqlSelect + strWhereClause;
				DataSet objDataSet = SqlHelper.ExecuteDataset (strSqlQuery);
				// Mapping also runs the child lookups for the first role found.
				return EntityDataMapping(objDataSet);				
			}
			catch(Exception ex)
			{
				throw ex;
			}						
		}

		/// <summary>
		/// Method to create an empty Role
		/// </summary>
		/// <returns>An IEntity which is a new RoleEntity</returns>
		public override IEntity CreateEmptyEntity()
		{
			// Also returned by FindEntity for an empty ID list.
			return new RoleEntity();
		}

		/// <summary>
		/// Method to Create a New Role
		/// </summary>
		/// <param name="objEntity">An IEntity that has the Role to be created as an RoleEntity</param>
		/// <returns>ArrayList of the IDs of the Role created</returns>
		public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
		{
			// Throws InvalidCastException when the entity passed is not a RoleEntity.
			RoleEntity objRoleEntity = (RoleEntity)objEntity;
            System.Collections.ArrayList arrCreatedID = new System.Collections.ArrayList();
            // Child lists are read once and applied to every role row inserted below.
            System.Collections.ArrayList arrUsers = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
            UserRoleDataAccess objUserRoleDataAccess = new UserRoleDataAccess();

            System.Collections.ArrayList arrIncidentTemplates = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);
            RoleIncidentTemplateDataAccess objRoleIncidentTemplateEntity = new RoleIncidentTemplateDataAccess();

            System.Collections.ArrayList arrWorkOrderTemplates = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate);
            RoleWorkOrderTemplateDataAccess objRoleWorkOrderTemplateEntity = new RoleWorkOrderTemplateDataAccess();
            
			// Permissions are read as a whole PermissionEntity rather than a list of IDs, so they
			// can be inserted directly after their RoleID is set.
			PermissionEntity objPermissionEntity= (PermissionEntity)objEntity.GetFullChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
            PermissionDataAccess objPermissionDataAccess = new PermissionDataAccess();

			try
			{
				// Each role row is inserted in turn, and its link rows are written before the next
				// role row is handled.
				foreach (RoleDataSet.RoleRow objRoleRow in objRoleEntity.Role.Rows)
					{
                        // Adds the value returned for the insert to the list the method returns.
                        arrCreatedID.Add (DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objRoleRow, _SqlInsert), _SqlInsert));

                        // Reads back the value just added as the new role's ID; for example, with
                        // two role rows the second pass reads index 1.
                        long RoleID = Convert.ToInt64(arrCreatedID[arrCreatedID.Count - 1]);
                        if (arrUsers.Count > 0)
                        {                            
                            UserRoleEntity objUserRoleEntity = new UserRoleEntity();
                            // Each element must be a boxed long; unboxing a boxed int as long
                            // throws InvalidCastException.
                            foreach (long UserID in arrUsers)
                            {

                                // Each link row gets 0 in the first position, the new role ID and
                                // one user ID.
                                objUserRoleEntity.User_Role.AddUser_RoleRow(0, RoleID, UserID);
                            }
                            // Inserts the user links for the new role in one call to the user-role
                            // manager.
                            if (objUserRoleEntity.User_Role.Rows.Count > 0)
                                objUserRoleDataAccess.CreateEntity(objUserRoleEntity);

                        }

                        if (arrIncidentTemplates.Count > 0)
                        {                            
                            RoleIncidentTemplateEntity objRoleIncidentTemplateEntityTemp = new RoleIncidentTemplateEntity();
                            foreach (long IncidentTemplateID in arrIncidentTemplates)
                            {
                                // One link row per template ID, each tied to the new role ID.
                                objRoleIncidentTemplateEntityTemp.AddRole_IncidentTemplateRow(RoleID, IncidentTemplateID);
                            }
                            if (objRoleIncidentTemplateEntityTemp.Role_IncidentTemplate.Rows.Count > 0)
                                objRoleIncidentTemplateEntity.CreateEntity(objRoleIncidentTemplateEntityTemp);

                        }

                        if (arrWorkOrderTemplates.Count > 0)
                        {
                            RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntityTemp = new RoleWorkOrderTemplateEntity();

                            foreach (long WorkOrderTemplateID in arrWorkOrderTemplates)
                            {
                                // One link row per template ID, each tied to the new role ID.
                                objRoleWorkOrderTemplateEntityTemp.AddRole_WorkOrderTemplateRow(RoleID, WorkOrderTemplateID);
                            }
                            if (objRoleWorkOrderTemplateEntityTemp.Role_WorkOrderTemplate.Rows.Count > 0)
                                objRoleWorkOrderTemplateEntity.CreateEntity(objRoleWorkOrderTemplateEntityTemp);

                        }




                        // Stamps every permission row with the new role ID; with several role rows
                        // the same permission entity is re-stamped and inserted again for each.
                        for (int i = 0; i < objPermissionEntity.Permission.Rows.Count; i++)
                        {
                            objPermissionEntity.Permission[i].RoleID = RoleID;
                        }

                        // Runs whether or not the permission entity holds any rows.
                        objPermissionDataAccess.CreateEntity(objPermissionEntity);

					}
				// IDs are returned in the same order as the role rows.
				return arrCreatedID;
			}
			catch(Exception ex)
			{
				throw ex;
			}						
		}

		/// <summary>
		/// Method to delete a Role record from the Database
		/// </summary>
		/// <param name="entityIDs">An ArrayList of the ids of the Role records to be deleted</param>
		public override void  DeleteEntity(System.Collections.ArrayList entityIDs)
		{
			// Soft delete: only the Active flag is set to 0, so link rows for the role stay in
			// their tables.
			string strSqlQuery = _SqlDelete;
			// Only rows that are still active are updated, because the base statement already
			// filters on Active=1.
			strSqlQuery += DataAccessUtility.GenerateWhereClause("RoleID", enumWhereClauseConnectionKeyword.AND, entityIDs);

            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strSqlQuery);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// Method to Update a Role record from the database
		/// </summary>
		/// <param name="objEntity">An IEntity that has the Role to be updated as an RoleEntity</param>
		public override void UpdateEntity(IEntity objEntity)
		{
            RoleEntity objRoleEntity = (RoleEntity)objEntity;
            // Holds the wanted user IDs; the update compares them with the links already stored.
            System.Collections.ArrayList arrUsers = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_UserEntity_Member);
            UserRoleDataAccess objUserRoleDataAccess = new UserRoleDataAccess();


            // incident template amends 

            System.Collections.ArrayList arrIncidentTemplates = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_IncidentTemplateEntity_RoleIncidentTemplate);

            // workorder template amends 

            System.Collections.ArrayList arrWorkOrderTemplates = objEntity.GetChildEntity(ChildEntityEnum.RoleEntity_WorkOrderTemplateEntity_RoleWorkOrderTemplate);



            try
			{
				foreach (RoleDataSet.RoleRow objRoleRow in objRoleEntity.Role.Rows)
					{
						// Rewrites name and description for the row's RoleID; the same parameter
						// builder as insert is used.
						DataAccessUtility.ExecuteSqlUpdateCommand (_SqlUpdate, GetParameters(objRoleRow, _SqlUpdate));

                        // Wanted user IDs are keyed in a Set with null values, so the Set holds
                        // each ID once.
                        Set setUserIDs = new Set();
                        foreach (long UserID in arrUsers)
                        {
                            setUserIDs.Add(UserID, null);
                        }
                        UserRoleEntity objfindUserRoleEntity = new UserRoleEntity();
                        UserRoleEntity objfindUserRoleEntityMask = new UserRoleEntity();

                        FindEntityData objUserRoleFindEntityData = new FindEntityData(objfindUserRoleEntity,
                            objfindUserRoleEntityMask);
                        // Finds all stored user links for this role, using the same search and
                        // mask pairing as in EntityDataMapping.
                        objfindUserRoleEntity.User_Role.AddUser_RoleRow(0, objRoleRow.RoleID, 0);
                        objfindUserRoleEntityMask.User_Role.AddUser_RoleRow(0, 1, 0);

                        objfindUserRoleEntity = (UserRoleEntity)objUserRoleDataAccess.FindEntity(objUserRoleFindEntityData);

                        Set objExistingEntity = new Set();

                        foreach (UserRoleDataSet.User_RoleRow objUserRoew in objfindUserRoleEntity.User_Role.Rows)
                        {
                            // Builds the Set of user IDs already linked to the role.
                            objExistingEntity.Add(objUserRoew.UserID, null);
                        }

                        // RoleUsersAdded is the wanted Set minus the stored Set.
                        Set RoleUsersAdded = setUserIDs - objExistingEntity;

                        // RoleUsersRemoved is the stored Set minus the wanted Set; the loops below
                        // act only on the keys of these two results.
                        Set RoleUsersRemoved = objExistingEntity - setUserIDs;

                          
                        // The found entity is emptied and reused as the container for the rows to
                        // insert.
                        objfindUserRoleEntity.User_Role.Rows.Clear();
                        foreach (long UserID in RoleUsersAdded.Keys)
                        {
                            objfindUserRoleEntity.User_Role.AddUser_RoleRow(0, objRoleRow.RoleID, UserID);
                        }
                        // Runs even when no user needs adding.
                        objUserRoleDataAccess.CreateEntity(objfindUserRoleEntity);

                        foreach (long UserID in RoleUsersRemoved.Keys)
                        {
                            // Removes one link per user that is stored but no longer wanted,
                            // matched on both role and user.
                            DataAccessUtility.ExecuteSqlUpdateCommand("DELETE FROM User_Role WHERE RoleID=@RoleID AND UserID=@UserID",
                                new SqlParameter[] {new SqlParameter(_parameterRoleID, objRoleRow.RoleID),
                                                    new SqlParameter("@UserID", UserID)});
                        }

                       // Incident template links are replaced outright: all stored links for the
                       // role are found, deleted by their link IDs, then rebuilt from the list.
                       RoleIncidentTemplateDataAccess  objRoleIncidentTemplateDataAccess = new RoleIncidentTemplateDataAccess();

                        RoleIncidentTemplateEntity objRoleIncidentTemplateEntity = new RoleIncidentTemplateEntity();
                        RoleIncidentTemplateEntity objRoleIncidentTemplateEntityMask = new RoleIncidentTemplateEntity();

                        objRoleIncidentTemplateEntity.AddRole_IncidentTemplateRow(objRoleRow.RoleID, 0);
                        objRoleIncidentTemplateEntityMask.AddRole_IncidentTemplateRow(1, 0);
                        
                        objUserRoleFindEntityData = new FindEntityData(objRoleIncidentTemplateEntity,
                            objRoleIncidentTemplateEntityMask);

                        objRoleIncidentTemplateEntity =
                            (RoleIncidentTemplateEntity)objRoleIncidentTemplateDataAccess.FindEntity(objUserRoleFindEntityData);

                        // Collects the link IDs of the found rows, which the delete below targets.
                        System.Collections.ArrayList arrIDsToDelete = objRoleIncidentTemplateEntity.GetEntityID();

                        // Deleting before inserting means an empty list leaves the role with no
                        // incident template links.
                        objRoleIncidentTemplateDataAccess.DeleteEntity(arrIDsToDelete);

                        if (arrIncidentTemplates.Count > 0)
                        {
                            RoleIncidentTemplateEntity objTempRoleIncidentTemplateEntity = new RoleIncidentTemplateEntity();
                            foreach (long IncidentTemplateID in arrIncidentTemplates)
                            {
                                objTempRoleIncidentTemplateEntity.AddRole_IncidentTemplateRow(objRoleRow.RoleID,IncidentTemplateID);
                            }
                            // Inserts one link per template ID in the wanted list.
                            objRoleIncidentTemplateDataAccess.CreateEntity(objTempRoleIncidentTemplateEntity);
                        }


                        // Work order template links follow the same find, delete and reinsert
                        // steps as incident templates.
                        RoleWorkOrderTemplateDataAccess objRoleWorkOrderTemplateDataAccess = new RoleWorkOrderTemplateDataAccess();

                        RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntity = new RoleWorkOrderTemplateEntity();
                        RoleWorkOrderTemplateEntity objRoleWorkOrderTemplateEntityMask = new RoleWorkOrderTemplateEntity();

                        objRoleWorkOrderTemplateEntity.AddRole_WorkOrderTemplateRow(objRoleRow.RoleID, 0);
                        objRoleWorkOrderTemplateEntityMask.AddRole_WorkOrderTemplateRow(1, 0);
                        
                        objUserRoleFindEntityData = new FindEntityData(objRoleWorkOrderTemplateEntity,
                            objRoleWorkOrderTemplateEntityMask);

                        objRoleWorkOrderTemplateEntity =
                            (RoleWorkOrderTemplateEntity)objRoleWorkOrderTemplateDataAccess.FindEntity(objUserRoleFindEntityData);

                        arrIDsToDelete = objRoleWorkOrderTemplateEntity.GetEntityID();
                        // Removes every stored work order template link for the role before the
                        // wanted ones are added back.
                        objRoleWorkOrderTemplateDataAccess.DeleteEntity(arrIDsToDelete);

                        if (arrWorkOrderTemplates.Count > 0)
                        {
                            RoleWorkOrderTemplateEntity objTempRoleWorkOrderTemplateEntity = new RoleWorkOrderTemplateEntity();
                            foreach (long WorkOrderTemplateID in arrWorkOrderTemplates)
                            {
                                objTempRoleWorkOrderTemplateEntity.AddRole_WorkOrderTemplateRow(objRoleRow.RoleID, WorkOrderTemplateID);
                            }
                            // Inserts one link per template ID in the wanted list.
                            objRoleWorkOrderTemplateDataAccess.CreateEntity(objTempRoleWorkOrderTemplateEntity);
                        }


                        // Read inside the loop, so each role row gets the same permission rows
                        // stamped with its own ID.
                        PermissionEntity objPermissionEntity= (PermissionEntity)objEntity.GetFullChildEntity(ChildEntityEnum.RoleEntity_PermissionEntity_Permission);
                        PermissionDataAccess objPermissionDataAccess = new PermissionDataAccess();
                        // All stored permissions of the role are removed first, so the inserted
                        // rows fully replace them.
                        DataAccessUtility.ExecuteSqlUpdateCommand("DELETE FROM Permission WHERE RoleID=@RoleID",
                            new SqlParameter[] {new SqlParameter(_parameterRoleID, objRoleRow.RoleID)});
                        for (int i = 0; i < objPermissionEntity.Permission.Rows.Count; i++)
                        {
                            objPermissionEntity.Permission[i].RoleID =  objRoleRow.RoleID;
                        }

                        // Inserts the permission rows after their RoleID has been set.
                        objPermissionDataAccess.CreateEntity(objPermissionEntity);
					}
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}

		/// <summary>
		/// Method to Convert a FindEntityData to an Equivalent Sql Query
		/// </summary>

		/// <param name="objFindEntityData">A FindEntityData object that is to converted to a Sql Query</param>
		/// <returns>A Sql Query which is the beginning search condition for the Role Table</returns>
		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Builds the same query that FindEntity(FindEntityData) runs, but returns its text
			// without executing it.
			string strSQLQuery = _SqlSelect;
			strSQLQuery += DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new string[] {"RoleID", "RoleName", "Description"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar},
				objFindEntityData);

			return strSQLQuery;
		}

		/// <summary>
		/// Method to convert an collection of ids into an equivalent Sql Query
		/// </summary>

		/// <param name="entityIDs">An collection of ids that are to converted to a Sql Query</param>
		/// <returns>A Sql Query which is the beginning search condition for the Role Table</returns>
		public override string ConvertFindEntityDataToSQLQuery(System.Collections.ArrayList entityIDs)
		{
			try
			{
				// With at least one ID, the text appends a RoleID condition to the active-only
				// select.
				if (0 < entityIDs.Count)
				{
					string strSQLQuery = _SqlSelect;
					strSQLQuery += DataAccessUtility.GenerateWhereClause("RoleID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					return strSQLQuery;
				}
				else
				{
					// With no IDs, the returned query adds RoleID=-1 and so selects only a role
					// whose ID is -1.
					return "SELECT RoleID, RoleName, Description FROM Role WHERE Active=1"+" AND RoleID=-1";
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        #endregion _IEntityManager Implementation
	}
}
