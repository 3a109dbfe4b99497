using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data access of the security groups (table Groups); the members of a group are kept in
	/// User_Group.
	/// </summary>
	public class GroupDataAccess : IEntityManagerImplementation
	{
		#region Private Variables

		private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Groups(GroupName, Description) VALUES(@GroupName, @Description); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		private const string _SqlSelect = "SELECT GroupID, GroupName, Description FROM Groups";
		private const string _SqlUpdate = "UPDATE Groups SET GroupName=@GroupName, Description=@Description WHERE GroupID=@GroupID;";
		private const string _SqlDelete = "DELETE FROM Groups WHERE GroupID=@GroupID;";
		/// <summary>
		/// Runs ahead of _SqlDelete in one batch, so no User_Group row is left for a deleted group.
		/// </summary>
		private const string _SqlDeleteMembers = "DELETE FROM User_Group WHERE GroupID=@GroupID;";

		private const string _parameterGroupID = "@GroupID";
		private const string _parameterGroupName = "@GroupName";
		private const string _parameterDescription = "@Description";

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Creates the group entity from the rows found; the members listed are those of the first group
		/// </summary>
		private IEntity EntityDataMapping(DataSet objDataSet)
		{
			GroupEntity objGroupEntity = new GroupEntity();

			try
			{
				DataRow[] objRows = objDataSet.Tables[0].Select();

				foreach (DataRow row in objRows)
				{
					// Columns are read by position, so their order must stay that of _SqlSelect:
					// ID, name, description.
					objGroupEntity.AddGroupsRow(Convert.ToInt64(row[0]), Convert.ToString(row[1]), Convert.ToString(row[2]));
				}

				if (objGroupEntity.Groups.Rows.Count > 0)
				{
					// Members are loaded only for the first group found, even when several groups
					// match.
					ArrayList userIDs = objGroupEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

					UserGroupDataAccess objUserGroupDataAccess = new UserGroupDataAccess();
					UserGroupEntity objUserGroup = new UserGroupEntity();
					UserGroupEntity objUserGroupMask = new UserGroupEntity();

					objUserGroup.User_Group.AddUser_GroupRow(0, objGroupEntity.Groups[0].GroupID, 0, 0);
					// The mask's 1 in the GroupID position, with zeros elsewhere, makes the group
					// the only field searched.
					objUserGroupMask.User_Group.AddUser_GroupRow(0, 1, 0, 0);

					objUserGroup = (UserGroupEntity)objUserGroupDataAccess.FindEntity(new FindEntityData(objUserGroup, objUserGroupMask));

					for (int i = 0; i < objUserGroup.User_Group.Rows.Count; i++)
					{
						userIDs.Add(objUserGroup.User_Group[i].UserID);
					}
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return objGroupEntity;
		}

		private static SqlParameter[] GetParameters(GroupDataSet.GroupsRow groupRow, string sqlCommand)
		{
			// The array is cached per SQL text, so indexes 0 to 2 below must follow the order
			// built here.
			SqlParameter[] commandParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if (commandParameters == null)
				{
					commandParameters = new SqlParameter[] {
						new SqlParameter(_parameterGroupID, SqlDbType.BigInt),
						new SqlParameter(_parameterGroupName, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterDescription, SqlDbType.NVarChar, 3000)
					};

					SqlHelperParameterCache.CacheParameters(sqlCommand, commandParameters);
				}

				// The ID is set for the insert too, where the SQL text does not use it.
				commandParameters[0].Value = groupRow.GroupID;
				commandParameters[1].Value = groupRow.GroupName;
				commandParameters[2].Value = groupRow.Description;
			}
			catch (Exception e)
			{
				throw e;
			}

			return commandParameters;
		}

		private static SqlParameter[] GetGroupIDParameter(long groupID)
		{
			SqlParameter[] commandParameters = new SqlParameter[] { new SqlParameter(_parameterGroupID, SqlDbType.BigInt) };
			commandParameters[0].Value = groupID;
			return commandParameters;
		}

		/// <summary>
		/// Links the users to the group
		/// </summary>
		private void InsertMembers(long groupID, ArrayList userIDs)
		{
			UserGroupEntity objUserGroup = new UserGroupEntity();

			// Each element is unboxed to long, so a boxed int in the list throws
			// InvalidCastException.
			foreach (long userID in userIDs)
			{
				objUserGroup.User_Group.AddUser_GroupRow(0, groupID, userID, 0);
			}

			// An empty list makes no call to UserGroupDataAccess.
			if (objUserGroup.User_Group.Rows.Count > 0)
			{
				new UserGroupDataAccess().CreateEntity(objUserGroup);
			}
		}

		#endregion

		#region IEntityManagerImplementation Members

		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty list returns an empty entity without a query.
				if (entityIDs.Count > 0)
				{
					DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect + DataAccessUtility.GenerateWhereClause("GroupID", enumWhereClauseConnectionKeyword.WHERE, entityIDs));
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			string whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
				new string[] {"GroupID", "GroupName", "Description"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar},
				objFindEntityData);

			try
			{
				DataSet objDataSet = SqlHelper.ExecuteDataset(_SqlSelect + whereClause);
				return EntityDataMapping(objDataSet);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new GroupEntity();
		}

		public override ArrayList CreateEntity(IEntity objEntity)
		{
			GroupEntity objGroupEntity = (GroupEntity)objEntity;
			ArrayList returnIDs = new ArrayList();

			try
			{
				foreach (GroupDataSet.GroupsRow groupRow in objGroupEntity.Groups.Rows)
				{
					returnIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(groupRow, _SqlInsert), _SqlInsert));
				}

				if (returnIDs.Count > 0)
				{
					// Members are linked to the first new group only; three rows give three IDs,
					// and only returnIDs[0] gets members.
					InsertMembers(Convert.ToInt64(returnIDs[0]), objEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member));
				}
			}
			catch (Exception e)
			{
				throw e;
			}

			return returnIDs;
		}

		public override void DeleteEntity(ArrayList entityIDs)
		{
			try
			{
				foreach (object groupID in entityIDs)
				{
					// One batch per ID; Convert.ToInt64 accepts int, long or numeric string IDs.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlDeleteMembers + _SqlDelete, GetGroupIDParameter(Convert.ToInt64(groupID)));
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override void UpdateEntity(IEntity objEntity)
		{
			GroupEntity objGroupEntity = (GroupEntity)objEntity;
			ArrayList userIDs = objEntity.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member);

			try
			{
				foreach (GroupDataSet.GroupsRow groupRow in objGroupEntity.Groups.Rows)
				{
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(groupRow, _SqlUpdate));

					// Members are replaced, not merged: all are deleted, then the list is
					// inserted; an empty list leaves none.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlDeleteMembers, GetGroupIDParameter(groupRow.GroupID));

					// The same user list goes to every group row.
					InsertMembers(groupRow.GroupID, userIDs);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			// Column names and SqlDbTypes pair by position and must match those in
			// FindEntity(FindEntityData).
			return _SqlSelect + DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,
				new string[] {"GroupID", "GroupName", "Description"},
				new SqlDbType[] {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar},
				objFindEntityData);
		}

		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{
			return _SqlSelect + DataAccessUtility.GenerateWhereClause("GroupID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
		}

		#endregion
	}
}
