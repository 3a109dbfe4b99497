using System;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic.Entities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data access for Role_IncidentTemplate, the link rows between a role and an incident
	/// template.
	/// </summary>
	public class RoleIncidentTemplateDataAccess : IEntityManagerImplementation
    {
        #region Private Members

		/// <summary>
		/// SQL Command string to be used for inserting record(s) in the Role_IncidentTemplate table.
		/// </summary>
		private const string _SqlInsert = 
			"Declare @ID bigint; Declare @ERR int; INSERT INTO Role_IncidentTemplate(RoleID, IncidentTemplateID) VALUES(@RoleID, @IncidentTemplateID); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

		/// <summary>
		/// SQL Command string to be used for selecting records from the Role_IncidentTemplate table.
		/// </summary>
		private const string _SqlSelect = 
			"SELECT Role_IncidentTemplate.RoleIncidentTemplateID, Role.RoleID, Role.RoleName, IncidentTemplate.IncidentTemplateID, IncidentTemplate.IncidentTemplateName FROM Role_IncidentTemplate INNER JOIN Role ON Role_IncidentTemplate.RoleID = Role.RoleID INNER JOIN IncidentTemplate ON Role_IncidentTemplate.IncidentTemplateID = IncidentTemplate.IncidentTemplateID WHERE (Role.Active = 1)";

		/// <summary>
		/// SQL Command string to be used after having the identities of the records, 
		/// that are to be deleted, from the Role_IncidentTemplate table.
		/// </summary>
		private const string _SqlDelete = @"DELETE FROM Role_IncidentTemplate ";

		/// <summary>
		/// Sql parameter used with the insertion, updation and selection procedures for the Role_IncidentTemplate table
		/// </summary>
		private const string _parameterRoleIncidentTemplateID = "@RoleIncidentTemplateID";
		private const string _parameterRoleID = "@RoleID";
		private const string _parameterIncidentTemplateID = "@IncidentTemplateID";

        #endregion Private Members	

        #region Private Methods

		/// <summary>
		/// This method maps the dataset values to RoleIncidentTemplateEntity object
		/// </summary>
		/// <param name="objDataSet">Dataset which is to be mapped.</param>
		/// <returns>IEntity (RoleIncidentTemplateEntity)</returns>
		private IEntity EntityDataMapping(System.Data.DataSet objDataSet)
		{
			Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity objRoleIncidentTemplateEntity = new Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity();
			
			try
			{
				// Columns are read by position in the order of _SqlSelect: 0 link ID, 1 RoleID, 2
				// RoleName, 3 IncidentTemplateID, 4 IncidentTemplateName. Because of the inner
				// joins and the Active filter, only links whose role is active and whose template
				// row exists are returned.
				foreach(DataRow objDataRow in objDataSet.Tables[0].Select())
				{
					
					objRoleIncidentTemplateEntity.Role_IncidentTemplate.AddRole_IncidentTemplateRow(
						Convert.ToInt64(objDataRow[0]),
						Convert.ToInt64(objDataRow[1]),
						Convert.ToString(objDataRow[2]),
						Convert.ToInt64(objDataRow[3]),
						Convert.ToString(objDataRow[4]));
						
				}
			
			
				return objRoleIncidentTemplateEntity;
			}
			catch(Exception ex)
			{
				throw ex;
			}			
		}

		/// <summary>
		/// To get the command parameter for the sql query out of the parameters 
		/// passed using a RoleIncidentTemplateEntity
		/// </summary>
		/// <param name="objDataRow">RoleIncidentTemplateEntity that has the parameters for the SqlQuery</param>
		/// <returns>Array containing parameters for the sql query</returns>
		/// <param name="sqlCommand">The sql command is passed since the sql parameters are to be cached for 
		/// a specific command</param>
		private static SqlParameter[] GetParameters(DataRow objDataRow, string sqlCommand)
		{
			SqlParameter[] objcmdParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if (objcmdParameters == null) 
				{
					objcmdParameters = new SqlParameter[]
					                           {new SqlParameter(_parameterRoleIncidentTemplateID, SqlDbType.BigInt),
												new SqlParameter(_parameterRoleID, SqlDbType.BigInt),
												
												new SqlParameter(_parameterIncidentTemplateID, SqlDbType.BigInt)};
					SqlHelperParameterCache.CacheParameters(_SqlInsert, objcmdParameters);
				}


				// Positions 0, 1 and 3 are the link ID, RoleID and IncidentTemplateID. Positions 2
				// and 4 are display names the insert does not take, and _SqlInsert uses only
				// @RoleID and @IncidentTemplateID.
				objcmdParameters[0].Value = objDataRow[0];
				objcmdParameters[1].Value = objDataRow[1];
				
				objcmdParameters[2].Value = objDataRow[3];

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
		/// Method to find a record from the Role_IncidentTemplate table, that is identified by the
		/// unique id of the record passed as an argument to the method
		/// </summary>
		/// <param name="entityIDs">Unique ids of the entity to be found</param>
		/// <returns>IEntity(RoleIncidentTemplateEntity) the Role_IncidentTemplate found as a RoleIncidentTemplateEntity object</returns>
		public override IEntity FindEntity(System.Collections.ArrayList entityIDs)
		{
			try
			{
				// An empty ID list returns an empty entity without running a query.
				if (0 != entityIDs.Count)
				{
					string strSqlQuery = _SqlSelect;
					strSqlQuery += DataAccessUtility.GenerateWhereClause("RoleIncidentTemplateID", enumWhereClauseConnectionKeyword.AND, entityIDs);
					DataSet objDataSet = SqlHelper.ExecuteDataset (strSqlQuery);
					return EntityDataMapping(objDataSet);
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

		/// <summary>
		/// Method to find a record from the Role_IncidentTemplate table, that is identified by the
		/// unique id of the record passed as an argument to the method
		/// </summary>
		/// <param name="objFindEntityData">A FindEntityData that has a Entity that has the ids
		/// of the objects to be found</param>
		/// <returns>IEntity(RoleIncidentTemplateEntity) the Role_IncidentTemplate found as a RoleIncidentTemplateEntity object</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// The second name array gives each field's table-qualified column. A bare RoleID would
			// be ambiguous, because both Role and Role_IncidentTemplate have that column. All
			// three arrays are parallel and must keep the same length and order.
			DataSet objDataSet = new System.Data.DataSet();

			//Generate the query to select the record(s)
			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.AND, 
				new string[] {"RoleIncidentTemplateID", "RoleID", "RoleName", "IncidentTemplateID", "IncidentTemplateName"}, 
				new string[] {"Role_IncidentTemplate.RoleIncidentTemplateID", "Role.RoleID", "Role.RoleName", "IncidentTemplate.IncidentTemplateID", "IncidentTemplate.IncidentTemplateName"}, 
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar},
				objFindEntityData);



			try
			{
				string strSqlQuery = _SqlSelect + strWhereClause;
				objDataSet = SqlHelper.ExecuteDataset (strSqlQuery);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			// Mapping runs outside the try, only after the query has succeeded.
			Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity objRoleIncidentTemplateEntity = (Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity)EntityDataMapping(objDataSet);
			return objRoleIncidentTemplateEntity;						
		}

		/// <summary>
		/// Method to create an empty Role_IncidentTemplate
		/// </summary>
		/// <returns>An IEntity which is a new RoleIncidentTemplateEntity</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new Renridor.ServiceDesk.DataAccessLogic.Entities.RoleIncidentTemplateEntity();
		}

		/// <summary>
		/// Method to Create a New Role_IncidentTemplate
		/// </summary>
		/// <param name="objEntity">An IEntity that has the Role_IncidentTemplate to be created as an RoleIncidentTemplateEntity</param>
		/// <returns>ArrayList of the IDs of the Role_IncidentTemplate created</returns>
		public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
		{
			RoleIncidentTemplateEntity objRoleIncidentTemplateEntity = (RoleIncidentTemplateEntity)objEntity;

			DataRow[] objDataRow = objRoleIncidentTemplateEntity.Tables[0].Select();
			System.Collections.ArrayList returnValue = new System.Collections.ArrayList();
			try
			{
				// Each link row is inserted by its own command, and the returned list holds one
				// result per row, in row order.
				foreach(DataRow objRoleIncidentTemplateRow in objDataRow)
				{
					returnValue.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objRoleIncidentTemplateRow, _SqlInsert), _SqlInsert));
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return returnValue;
		}

		/// <summary>
		/// Method to delete a Role_IncidentTemplate record from the Database
		/// </summary>
		/// <param name="entityIDs">An ArrayList of the ids of the Role_IncidentTemplate records to be deleted</param>
		public override void  DeleteEntity(System.Collections.ArrayList entityIDs)
		{
			string strSqlQuery = _SqlDelete;
			// _SqlDelete has no WHERE of its own, so the ID filter opens with WHERE here, unlike
			// the selects, which join with AND. These are hard deletes, unlike the soft delete on
			// Role.
			strSqlQuery += DataAccessUtility.GenerateWhereClause("RoleIncidentTemplateID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);

            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(strSqlQuery);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion _IEntityManager Implementation

    }
}
