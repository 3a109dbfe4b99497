using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Data Access Class for the table BlockedEmails. This class is used to 
	/// interact with the database.
	/// </summary>
	public class BlockedEmailDataAccess: IEntityManagerImplementation
	{
		private const string _SqlInsert="Declare @ID bigint; Declare @ERR int; INSERT INTO BlockedEmail(BlockedEmail) VALUES(@BlockedEmail); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
		/// <summary>
		/// EntityDataMapping reads position 0 as BlockedEmailID and position 1 as BlockedEmail, so
		/// this column order must stay.
		/// </summary>
		private const string _SqlSelect="SELECT BlockedEmailID, BlockedEmail FROM BlockedEmail";
		private const string _SqlUpdate="UPDATE BlockedEmail SET BlockedEmail=@BlockedEmail WHERE BlockedEmailID=@BlockedEmailID;";
		private const string _SqlDelete="DELETE FROM BlockedEmail";
		private const	string _parameterBlockedEmailID="@BlockedEmailID"; 
		private const	string _parameterBlockedEmail="@BlockedEmail"; 

		/// <summary>
		/// EntityDataMapping maps the data from a dataset to BlockedEmailEntity
		/// </summary>
		/// <param name="objDataSet">dataset containing entity data</param>
		/// <returns>IEntity containing Entity data.</returns>
		private IEntity EntityDataMapping(System.Data.DataSet objDataSet)
		{
			BlockedEmailEntity objBlockedEmailEntity=new BlockedEmailEntity();
			try
			{
				// Select() with no filter returns every current row, and an empty table gives an
				// empty entity. A DBNull email becomes an empty string through Convert.ToString,
				// but a DBNull ID throws.
				DataRow[] drResults=objDataSet.Tables[0].Select();
				foreach (DataRow objResult in drResults)
					objBlockedEmailEntity.BlockedEmail.AddBlockedEmailRow(Convert.ToInt64(objResult[0]),Convert.ToString(objResult[1]));
			}
			catch(Exception objException)
			{
				throw objException;
			}
			return objBlockedEmailEntity;
		}

		/// <summary>
		/// This method takes the parameter and returns the parameters to be used 
		/// by the call to SqlHelper's methods. 
		/// 
		/// Note: Parameter object can accept all the columns of the entity. It has
		/// the parameters that are inappropriate for the operation. All that is 
		/// required is the approriate colum be accessed for the relevant data. 
		/// </summary>
		/// <param name="objDataRow">
		/// Datarow containing UI entity data for which the SQL parameters are to be set.
		/// This dataRow should be the one that has to be inserted or updated in the database.
		/// </param> 
		/// <param name="sqlCommand">sqlCommand for which the parameters are required.</param>
		/// <returns>SqlParameter[]: Array of return SQl parameter objects.</returns>
		private static SqlParameter[] GetParameters(DataRow objDataRow,String sqlCommand)
		{
			SqlParameter[] sqlParams=SqlHelperParameterCache.GetCachedParameters(sqlCommand);
			try
			{
				if(sqlParams==null)
				{
					// The email parameter has a size of 200. A longer string is cut to that length
					// when the command is sent.
					sqlParams=new SqlParameter[]{
													new SqlParameter(_parameterBlockedEmailID, SqlDbType.BigInt),
													new SqlParameter(_parameterBlockedEmail, SqlDbType.NVarChar,200) 
												};
					SqlHelperParameterCache.CacheParameters(_SqlUpdate,sqlParams);
				}
				// Values are copied by position, so the row must hold the ID first and the email
				// second.
				sqlParams[0].Value=objDataRow[0];
				sqlParams[1].Value=objDataRow[1];
			}
			catch(Exception objException)
			{
				throw objException;
			}
			return sqlParams;
		}

		/// <summary>
		/// Method to find the record from database.
		/// </summary>
		/// <param name="entityIDs">ArrayList containing the keys to find the data</param>
		/// <returns>IEntity containing Entity data.</returns>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				// An empty key list returns an empty entity and never queries the database.
				if(entityIDs.Count!=0)
				{
					String sqlCommand=_SqlSelect + DataAccessUtility.GenerateWhereClause("BlockedEmailID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
					DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
					return EntityDataMapping(objDataSet);
				}
				else
					return CreateEmptyEntity();
			}
			catch(Exception  objException)
			{
				throw objException;
			}

		}

		/// <summary>
		/// Call to this method returns the record set of search results from the database.
		/// Since this is the search, the database may contain the multiple records for the
		/// search parameterers. Therefore this returns the dataset instead of one data row.
		/// </summary>
		/// <param name="objFindEntityData">Object of type FindEntityData that contains the 
		/// search parameters with operators.<param>
		/// <returns>IEntity containing multiple Entity data.</returns>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			// Field names and types are parallel arrays. Index i in each must refer to the same
			// column.
			string[] strEntityFields=new string[2];
			strEntityFields[0]="BlockedEmailID";
			strEntityFields[1]="BlockedEmail";
			SqlDbType[] sqlParamDataType =new SqlDbType[2];
			sqlParamDataType[0] = SqlDbType.BigInt;
			sqlParamDataType[1] = SqlDbType.NVarChar;

			string strWhereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE,strEntityFields
				,sqlParamDataType,objFindEntityData);
			try
			{
				String sqlCommand=_SqlSelect + strWhereClause;
				DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
				return EntityDataMapping(objDataSet);
			}
			catch(Exception  objException)
			{
				throw objException;
			}
		}

		/// <summary>
		/// Creates an empty BlockedEmailEntity.
		/// </summary>
		/// <returns>Empty IEntity.</returns>
		public override IEntity CreateEmptyEntity()
		{
			return new BlockedEmailEntity();
		}

		///<summary>
		///Used to insert a record into the database.
		///The function returns an array of the identities of the new record
		///</summary>
		/// <param name="objEntity">
		/// IEntity that contains the entity that has to be inserted in the database.
		/// </param> 
		///<returns>ArrayList of identities.</returns>
		public override ArrayList CreateEntity(IEntity objEntity)
		{
			// The cast throws InvalidCastException for any other entity type. Rows marked deleted
			// are left out by Select(); all others are inserted.
			DataRow[] drResults=((BlockedEmailEntity)objEntity).Tables[0].Select();
			ArrayList primaryKeys=new ArrayList();
			try
			{
				foreach (DataRow objResult in drResults)
				{
					// One command is sent per row, and keys are collected in row order. An
					// exception ends the loop, so no keys are returned for rows already inserted.
					primaryKeys.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(objResult,_SqlInsert),_SqlInsert));
				}
			}
			catch(Exception objException)
			{
				throw objException;
			}
			return primaryKeys;
		}

		///<summary>
		/// This method is used to delete a perticular record into
		/// the database
		///</summary>
		///<param name="entityIDs">ArrayList containing the keys of records to delete</param>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			String sqlCommand=_SqlDelete + DataAccessUtility.GenerateWhereClause("BlockedEmailID",enumWhereClauseConnectionKeyword.WHERE,entityIDs);
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch(Exception objException)
			{
				throw objException;
			}
		}

		///<summary>
		/// This method is used to update a perticular record into
		/// the database
		///</summary>
		/// <param name="objEntity">IEntity object which contians all the data required to update a record into the database
		/// </param> 
		public override void UpdateEntity(IEntity objEntity)
		{
			DataRow[] drResults=((BlockedEmailEntity)objEntity).Tables[0].Select();
			try
			{
				foreach (DataRow objResult in drResults)
				{
					// Rows are matched on BlockedEmailID. A row whose ID is not in the table
					// updates nothing.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,GetParameters(objResult,_SqlUpdate));
				}
			}
			catch(Exception objException)
			{
				throw objException;
			}
		}
	}
}
