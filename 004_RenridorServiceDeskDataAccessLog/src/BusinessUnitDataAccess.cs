/*
 * Maps the BusinessUnit table and its two link tables, User_BusinessUnit and SLA_BusinessUnit, to
 * and from BusinessUnitEntity objects for the entity manager. Reads build a SELECT from _SqlSelect
 * plus a generated WHERE clause, run it through SqlHelper, and map rows either to a full entity or
 * to an ID-and-name info entity. A full entity is then filled with child ID lists gathered through
 * UserBusinessUnitDataAccess, SLABusinessUnitDataAccess and a second instance of this class.
 * Writes take their parameters from GetParameters, which builds one cached parameter array in a
 * fixed order. Create and update then rewrite the user and SLA link rows from the entity's child
 * ID lists.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.Utilities;
using Renridor.ServiceDesk.DataAccessLogic.Entities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Holds no per-instance state besides the three read-only column arrays, so EntityDataMapping
	/// can create a new instance of this class for its nested lookups.
	/// </summary>
	public class BusinessUnitDataAccess : IEntityManagerImplementation
	{
		#region Constructors

		public BusinessUnitDataAccess() {}

		#endregion

		#region Private Variables

		private const string _SqlInsert = "Declare @ID bigint; " + 
								  "Declare @ERR int; " +
								  "INSERT INTO BusinessUnit"
								+ " (BusinessUnitName, Division, WebSiteUrl, MainPhone, OtherPhone, Fax, Email, Street, City, StateProvince, ZIPPostalCode, CountryRegionID, ParentBusinessUnitID, Note, LanguageID, Active)"
								+ " VALUES (@BusinessUnitName, @Division, @WebSiteUrl, @MainPhone, @OtherPhone, @Fax, @Email, @Street, @City, @StateProvince, @ZIPPostalCode, @CountryRegionID, @ParentBusinessUnitID, @Note, @LanguageID, @Active);"
								+ " SELECT @ID=@@IDENTITY;"
								+ "SELECT @ERR=@@ERROR;";

		/// <summary>
		/// The table is joined to itself under the alias ParentBusinessUnit to get the parent's ID
		/// and name. Every join is LEFT OUTER, so a unit with no country, language or parent is
		/// still returned, with NULLs in those columns that EntityDataMapping turns into 0 or "".
		/// </summary>
		private const string _SqlSelect = "SELECT BusinessUnit.BusinessUnitID, BusinessUnit.BusinessUnitName, BusinessUnit.Division, BusinessUnit.WebSiteUrl, BusinessUnit.MainPhone, BusinessUnit.OtherPhone, BusinessUnit.Fax, BusinessUnit.Email, BusinessUnit.Street, BusinessUnit.City, BusinessUnit.StateProvince, BusinessUnit.ZIPPostalCode, CountryRegion.CountryRegionID, CountryRegion.CountryRegionName, ParentBusinessUnit.BusinessUnitID AS ParentBusinessUnitID, ParentBusinessUnit.BusinessUnitName AS ParentBusinessUnitName, BusinessUnit.Note, Languages.LanguageID, Languages.LanguageName, BusinessUnit.CreatedOn, BusinessUnit.ModifiedOn, BusinessUnit.Active FROM BusinessUnit LEFT OUTER JOIN Languages ON BusinessUnit.LanguageID = Languages.LanguageID LEFT OUTER JOIN BusinessUnit ParentBusinessUnit ON BusinessUnit.ParentBusinessUnitID = ParentBusinessUnit.BusinessUnitID LEFT OUTER JOIN CountryRegion ON BusinessUnit.CountryRegionID = CountryRegion.CountryRegionID";

		private const string _SqlUpdate = "UPDATE BusinessUnit SET BusinessUnitName=@BusinessUnitName, Division=@Division, WebSiteUrl=@WebSiteUrl, MainPhone=@MainPhone, OtherPhone=@OtherPhone, Fax=@Fax, Email=@Email, Street=@Street, City=@City, StateProvince=@StateProvince, ZIPPostalCode=@ZIPPostalCode, CountryRegionID=@CountryRegionID, ParentBusinessUnitID=@ParentBusinessUnitID, Note=@Note, LanguageID=@LanguageID, ModifiedOn=getdate(), Active=@Active WHERE BusinessUnitID=@BusinessUnitID;";
		
		/// <summary>
		/// Carries no WHERE of its own; DeleteEntity appends one built from the ID list.
		/// </summary>
		private const string _SqlDelete = "DELETE FROM BusinessUnit";

		//parameters
		private const string _parameterBusinessUnitID = "@BusinessUnitID";
		/// <summary>
		/// Parameter names shared by all three statements; GetParameters creates them in the order
		/// listed here and fills them by index.
		/// </summary>
		private const string _parameterBusinessUnitName = "@BusinessUnitName";
		private const string _parameterDivision = "@Division";
		private const string _parameterWebSiteUrl = "@WebSiteUrl";
		private const string _parameterMainPhone = "@MainPhone";
		private const string _parameterOtherPhone = "@OtherPhone";
		private const string _parameterFax = "@Fax";
		private const string _parameterEmail = "@Email";
		private const string _parameterStreet = "@Street";
		private const string _parameterCity = "@City";
		private const string _parameterStateProvince = "@StateProvince";
		private const string _parameterZIPPostalCode = "@ZIPPostalCode";
		private const string _parameterCountryRegionID = "@CountryRegionID";
		private const string _parameterParentBusinessUnitID = "@ParentBusinessUnitID";
		private const string _parameterNote = "@Note";
		private const string _parameterLanguageID = "@LanguageID";
		private const string _parameterActive = "@Active";

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Turns the first table of the result into a BusinessUnitEntity with one row per result
		/// row, then fills three child ID lists on that entity. Only the first row's BusinessUnitID
		/// is used for the child lookups. If the result is empty, businessUnitID stays 0 and the
		/// three lookups still run with 0.
		/// </summary>
		private IEntity EntityDataMapping(System.Data.DataSet objDataSet)
		{
			BusinessUnitEntity objBusinessUnit=new BusinessUnitEntity();

			// Lets the loop record the BusinessUnitID of the first row only.
			bool blFirstTime=true;

			long businessUnitID=0;

			try
			{
				DataRow[] objRows=objDataSet.Tables[0].Select();

				string countryRegionName="";
				string parentBusinessUnitName="";
				long countryRegionID;
				long parentBusinessUnitID;
				long languageID=0;
				string languageName="";

				foreach(System.Data.DataRow row in objRows)
				{
					if(blFirstTime)
					{
						businessUnitID=Convert.ToInt64(row["BusinessUnitID"]);
						blFirstTime=false;
					}

					// Nullable foreign keys and joined names become 0 and "" rather than DBNull.
					// The ID zeros match GetParameters, which turns 0 back into SQL NULL on write.
					if(Convert.IsDBNull(row["CountryRegionID"])) countryRegionID=0;
					else countryRegionID=Convert.ToInt64(row["CountryRegionID"]);
					if(Convert.IsDBNull(row["CountryRegionName"])) countryRegionName="";
					else countryRegionName=Convert.ToString(row["CountryRegionName"]);
					if(Convert.IsDBNull(row["ParentBusinessUnitID"])) parentBusinessUnitID=0;
					else parentBusinessUnitID=Convert.ToInt64(row["ParentBusinessUnitID"]);
					if(Convert.IsDBNull(row["ParentBusinessUnitName"])) parentBusinessUnitName="";
					else parentBusinessUnitName=Convert.ToString(row["ParentBusinessUnitName"]);
					if(Convert.IsDBNull(row["LanguageID"])) languageID=0;
					else languageID=Convert.ToInt64(row["LanguageID"]);
					if(Convert.IsDBNull(row["LanguageName"])) languageName="";
					else languageName=Convert.ToString(row["LanguageName"]);

					// Plain text columns go through ToString, so a NULL there becomes an empty
					// string. CreatedOn, ModifiedOn and Active are converted directly, so those
					// columns must be non-null in every row.
					objBusinessUnit.AddBusinessUnitRow(
						Convert.ToInt64(row["BusinessUnitID"]), 
						row["BusinessUnitName"].ToString(),
						row["Division"].ToString(),
						row["WebSiteUrl"].ToString(),
						row["MainPhone"].ToString(),
						row["OtherPhone"].ToString(),		 
						row["Fax"].ToString(),
						row["Email"].ToString(),
						row["Street"].ToString(),
						row["City"].ToString(),
						row["StateProvince"].ToString(),
						row["ZIPPostalCode"].ToString(),
						countryRegionID,
						countryRegionName,
						parentBusinessUnitID,
						parentBusinessUnitName,
						row["Note"].ToString(),
						languageID,
						languageName,
						Convert.ToDateTime(row["CreatedOn"]), 
						Convert.ToDateTime(row["ModifiedOn"]),
						Convert.ToBoolean(row["Active"])
						);
				}

				// The child list is obtained from the entity itself and appended to in place; the
				// entity needs no further assignment.
				ArrayList userIDs=objBusinessUnit.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);

				UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();

				UserBusinessUnitEntity objUserBusinessUnit=new UserBusinessUnitEntity();
				UserBusinessUnitEntity objUserBusinessUnitMask=new UserBusinessUnitEntity();

				FindEntityData objFindEntityData=new FindEntityData();

				// The criteria row carries businessUnitID in its middle position. The mask row
				// sets 1 in that same position and 0 in the others, so the search is made on the
				// business unit column alone.
				objUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0,businessUnitID,0);
				objUserBusinessUnitMask.User_BusinessUnit.AddUser_BusinessUnitRow(0,1,0);

				objFindEntityData.Entity=objUserBusinessUnit;
				objFindEntityData.EntityMask=objUserBusinessUnitMask;

				// The returned entity replaces the criteria object, and its User_BusinessUnit rows
				// give the user IDs copied into the child list.
				objUserBusinessUnit=(UserBusinessUnitEntity)objUserBusinessUnitDataAccess.FindEntity(objFindEntityData);

				for(int i=0;i<objUserBusinessUnit.User_BusinessUnit.Rows.Count;i++)
				{
					userIDs.Add(objUserBusinessUnit.User_BusinessUnit[i].UserID);
				}

				ArrayList slaIDs=objBusinessUnit.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);

				SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();

				SLABusinessUnitEntity objSLABusinessUnit=new SLABusinessUnitEntity();
				SLABusinessUnitEntity objSLABusinessUnitMask=new SLABusinessUnitEntity();

				objFindEntityData=new FindEntityData();

				// Same criteria-and-mask pattern as the user lookup, this time over
				// SLA_BusinessUnit.
				objSLABusinessUnit.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0,businessUnitID,0);
				objSLABusinessUnitMask.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0,1,0);

				objFindEntityData.Entity=objSLABusinessUnit;
				objFindEntityData.EntityMask=objSLABusinessUnitMask;

				objSLABusinessUnit=(SLABusinessUnitEntity)objSLABusinessUnitDataAccess.FindEntity(objFindEntityData);

				for(int i=0;i<objSLABusinessUnit.SLA_BusinessUnit.Rows.Count;i++)
				{
					slaIDs.Add(objSLABusinessUnit.SLA_BusinessUnit[i].SLAID);
				}

				ArrayList childBusinessUnitIDs=objBusinessUnit.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_BusinessUnitEntity_ParentBusinessUnit);

				// A separate instance is used because FindInfoEntity maps through
				// InfoEntityDataMapping, which adds only IDs and names and does not recurse into
				// further child lookups.
				BusinessUnitDataAccess objBusinessUnitDataAccess2 = new BusinessUnitDataAccess();

				BusinessUnitEntity objBusinessUnitEntity=new BusinessUnitEntity();
				BusinessUnitEntity objBusinessUnitEntity2=new BusinessUnitEntity();

				objFindEntityData=new FindEntityData();

				// Single-value criteria and mask rows; each ID in the returned info entity is
				// added to the list for the ParentBusinessUnit child relation.
				objBusinessUnitEntity.AddBusinessUnitRow(businessUnitID);
				objBusinessUnitEntity2.AddBusinessUnitRow(1);

				objFindEntityData.Entity=objBusinessUnitEntity;
				objFindEntityData.EntityMask=objBusinessUnitEntity2;

				BusinessUnitInfoEntity objBusinessUnitInfo=(BusinessUnitInfoEntity)objBusinessUnitDataAccess2.FindInfoEntity(objFindEntityData);

				for(int i=0;i<objBusinessUnitInfo.BusinessUnit.Rows.Count;i++)
				{
					childBusinessUnitIDs.Add(objBusinessUnitInfo.BusinessUnit[i].BusinessUnitID);
				}
			}
			catch (Exception e)
			{
				throw(e);
			}
			
			return objBusinessUnit;
		}

		/// <summary>
		/// Builds the lightweight form of the entity, reading only BusinessUnitID and
		/// BusinessUnitName from each row even though the query returns every column of _SqlSelect.
		/// An empty result gives an empty info entity.
		/// </summary>
		private IInfoEntity InfoEntityDataMapping(System.Data.DataSet objDataSet)
		{
			BusinessUnitInfoEntity objBusinessUnitInfo=new BusinessUnitInfoEntity();

			try
			{
				System.Data.DataRow[] objRows=objDataSet.Tables[0].Select();

				foreach(System.Data.DataRow row in objRows)
				{
					objBusinessUnitInfo.AddBusinessUnitRow(
						Convert.ToInt64(row["BusinessUnitID"]), 
						row["BusinessUnitName"].ToString()
						);
				}
			}
			catch (Exception e)
			{
				throw(e);
			}

			return objBusinessUnitInfo;
		}

		/// <summary>
		/// Returns the 17 parameters for one row, cached under the text passed as sqlCommand. The
		/// array is built and cached only when the cache has nothing for that key. The values are
		/// assigned by index on every call, so the index order must match the construction order.
		/// </summary>
		private static SqlParameter[] GetParameters(BusinessUnitDataSet.BusinessUnitRow businessUnitRow, string sqlCommand)
		{
			SqlParameter[] commandParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

			try
			{
				if(commandParameters==null)
				{
					// Sizes and types here follow the BusinessUnit columns; index 0 is the ID and
					// index 16 is Active.
					commandParameters = new SqlParameter[] { 
						new SqlParameter(_parameterBusinessUnitID, SqlDbType.BigInt),
						new SqlParameter(_parameterBusinessUnitName, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterDivision, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterWebSiteUrl, SqlDbType.NVarChar, 500),
						new SqlParameter(_parameterMainPhone, SqlDbType.NVarChar, 50),
						new SqlParameter(_parameterOtherPhone, SqlDbType.NVarChar, 50),
						new SqlParameter(_parameterFax, SqlDbType.NVarChar, 50),
						new SqlParameter(_parameterEmail, SqlDbType.NVarChar, 500),
						new SqlParameter(_parameterStreet, SqlDbType.NVarChar, 1000),
						new SqlParameter(_parameterCity, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterStateProvince, SqlDbType.NVarChar, 100),
						new SqlParameter(_parameterZIPPostalCode, SqlDbType.NVarChar, 25),
						new SqlParameter(_parameterCountryRegionID, SqlDbType.BigInt),
						new SqlParameter(_parameterParentBusinessUnitID, SqlDbType.BigInt),
						new SqlParameter(_parameterNote, SqlDbType.NVarChar, 2000),
						new SqlParameter(_parameterLanguageID, SqlDbType.BigInt),
						new SqlParameter(_parameterActive, SqlDbType.Bit)
													};

					SqlHelperParameterCache.CacheParameters(sqlCommand, commandParameters);
				}

				commandParameters[0].Value=businessUnitRow.BusinessUnitID;
				commandParameters[1].Value=businessUnitRow.BusinessUnitName;
				commandParameters[2].Value=businessUnitRow.Division;
				commandParameters[3].Value=businessUnitRow.WebSiteUrl;
				commandParameters[4].Value=businessUnitRow.MainPhone;
				commandParameters[5].Value=businessUnitRow.OtherPhone;
				commandParameters[6].Value=businessUnitRow.Fax;
				commandParameters[7].Value=businessUnitRow.Email;
				commandParameters[8].Value=businessUnitRow.Street;
				commandParameters[9].Value=businessUnitRow.City;
				commandParameters[10].Value=businessUnitRow.StateProvince;
				commandParameters[11].Value=businessUnitRow.ZIPPostalCode;				
				// A foreign key of 0 means none and is sent as SqlInt64.Null. For example,
				// CountryRegionID 0 is stored as NULL, while 42 is sent as 42.
				if(businessUnitRow.CountryRegionID==0)
					commandParameters[12].Value=System.Data.SqlTypes.SqlInt64.Null;
				else
					commandParameters[12].Value=businessUnitRow.CountryRegionID;
				if(businessUnitRow.ParentBusinessUnitID==0)
					commandParameters[13].Value=System.Data.SqlTypes.SqlInt64.Null;
				else
					commandParameters[13].Value=businessUnitRow.ParentBusinessUnitID;
				commandParameters[14].Value=businessUnitRow.Note;
				if(businessUnitRow.LanguageID==0)
					commandParameters[15].Value=System.Data.SqlTypes.SqlInt64.Null;
				else
					commandParameters[15].Value=businessUnitRow.LanguageID;
				commandParameters[16].Value=businessUnitRow.Active;
			}
			catch(Exception e)
			{
				throw(e);
			}

			return commandParameters;
		}

		#endregion

		#region IEntityManagerImplementation Members

		/// <summary>
		/// An empty ID list returns a new empty entity without touching the database; otherwise the
		/// rows are selected by ID and mapped with their child lists.
		/// </summary>
		public override IEntity FindEntity(ArrayList entityIDs)
		{
			try
			{
				if(entityIDs.Count>0)
				{
					string sqlCommand = GenerateSelectClause(entityIDs);
					DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
					return EntityDataMapping(objDataSet);
				}
				else
				{
					return CreateEmptyEntity();
				}
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		/// <summary>
		/// The WHERE clause comes from the entity and mask pair in objFindEntityData, using the
		/// column arrays below.
		/// </summary>
		public override IEntity FindEntity(FindEntityData objFindEntityData)
		{
			try
			{
				string sqlCommand = GenerateSelectClause(objFindEntityData);
				DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
				return EntityDataMapping(objDataSet);
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		/// <summary>
		/// Same empty-list shortcut as FindEntity, but it returns an empty BusinessUnitInfoEntity.
		/// </summary>
		public override IInfoEntity FindInfoEntity(ArrayList entityIDs)
		{
			try
			{
				if(entityIDs.Count>0)
				{
					string sqlCommand = GenerateSelectClause(entityIDs);
					DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
					return InfoEntityDataMapping(objDataSet);
				}
				else
				{
					BusinessUnitInfoEntity objBusinessUnitInfo = new BusinessUnitInfoEntity();	
					return objBusinessUnitInfo;
				}
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		/// <summary>
		/// Runs the same SELECT as FindEntity but maps only IDs and names, which is why
		/// EntityDataMapping uses it for child business units.
		/// </summary>
		public override IInfoEntity FindInfoEntity(FindEntityData objFindEntityData)
		{
			try
			{
				string sqlCommand = GenerateSelectClause(objFindEntityData);
				DataSet objDataSet=SqlHelper.ExecuteDataset(sqlCommand);
				return InfoEntityDataMapping(objDataSet);
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		public override IEntity CreateEmptyEntity()
		{
			return new BusinessUnitEntity();
		}

		/// <summary>
		/// Inserts every row in the entity and collects what ExecuteSqlCommandOnEntity returns for
		/// each one. The link rows for the user and SLA child lists are all written against the
		/// first returned ID, so those lists are meant for a single new business unit.
		/// </summary>
		public override System.Collections.ArrayList CreateEntity(IEntity objEntity)
		{
			BusinessUnitEntity objBusinessUnit=(BusinessUnitEntity)objEntity;
			System.Collections.ArrayList returnIDs=new System.Collections.ArrayList();

			// The child lists are read before the try block; the link writers are created once and
			// reused for both branches.
			ArrayList userIDs=objEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);
			UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();

			ArrayList slaIDs=objEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);
			SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();

			try
			{
				foreach(BusinessUnitDataSet.BusinessUnitRow businessUnitRow in objBusinessUnit.BusinessUnit.Rows)
				{
					// The parameters come from the cache entry keyed by _SqlUpdate, while the
					// statement executed is _SqlInsert.
					returnIDs.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(businessUnitRow, _SqlUpdate), _SqlInsert));
				}

				if(returnIDs.Count>0)
				{
					// Example: if the insert returns 57 and the user list holds 3 and 8, the link
					// rows become (0, 57, 3) and (0, 57, 8).
					long businessUnitID=Convert.ToInt64(returnIDs[0]);

					if(userIDs.Count>0)
					{
						UserBusinessUnitEntity objUserBusinessUnit=new UserBusinessUnitEntity();

						foreach(long userID in userIDs)
						{
							objUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0,businessUnitID,userID);
						}

						if(objUserBusinessUnit.User_BusinessUnit.Rows.Count>0)
						{
							objUserBusinessUnitDataAccess.CreateEntity(objUserBusinessUnit);
						}
					}

					if(slaIDs.Count>0)
					{
						SLABusinessUnitEntity objSLABusinessUnit=new SLABusinessUnitEntity();

						foreach(long slaID in slaIDs)
						{
							objSLABusinessUnit.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0,businessUnitID,slaID);
						}

						if(objSLABusinessUnit.SLA_BusinessUnit.Rows.Count>0)
						{
							objSLABusinessUnitDataAccess.CreateEntity(objSLABusinessUnit);
						}
					}
				}
			}
			catch (Exception e)
			{
				throw(e);
			}

			return returnIDs;
		}

		/// <summary>
		/// Builds a WHERE on BusinessUnitID from the ID list and runs a single DELETE; link rows
		/// are not removed here.
		/// </summary>
		public override void DeleteEntity(ArrayList entityIDs)
		{
			string sqlCommand =  _SqlDelete + DataAccessUtility.GenerateWhereClause("BusinessUnitID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);			
			try
			{
				DataAccessUtility.ExecuteSqlUpdateCommnad(sqlCommand);
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		/// <summary>
		/// For each row, updates the BusinessUnit columns, removes all of its user and SLA link
		/// rows, and then re-creates the links from the entity's child lists. When a list is empty
		/// no links are re-created, so that unit ends with no links of that kind.
		/// </summary>
		public override void UpdateEntity(IEntity objEntity)
		{
			BusinessUnitEntity objBusinessUnit=(BusinessUnitEntity)objEntity;

			ArrayList userIDs=objEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_UserEntity_Member);
			UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();

			ArrayList slaIDs=objEntity.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);
			SLABusinessUnitDataAccess objSLABusinessUnitDataAccess = new SLABusinessUnitDataAccess();

			try
			{
				foreach(BusinessUnitDataSet.BusinessUnitRow businessUnitRow in objBusinessUnit.BusinessUnit.Rows)
				{
					// The update runs before the link rows are deleted. If the update throws, the
					// links are left as they were.
					DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(businessUnitRow, _SqlUpdate));

					// The ID is a long and is concatenated straight into the statement text. The
					// statement is run through ExecuteDataset even though it returns no rows.
					SqlHelper.ExecuteDataset("DELETE FROM User_BusinessUnit WHERE BusinessUnitID=" + businessUnitRow.BusinessUnitID);

					SqlHelper.ExecuteDataset("DELETE FROM SLA_BusinessUnit WHERE BusinessUnitID=" + businessUnitRow.BusinessUnitID);

					if(userIDs.Count>0)
					{
						UserBusinessUnitEntity objUserBusinessUnit=new UserBusinessUnitEntity();

						// The same child ID lists are applied to every row in the entity, so with
						// several rows, each unit gets the same users and SLAs.
						foreach(long userID in userIDs)
						{
							objUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0,businessUnitRow.BusinessUnitID,userID);
						}

						if(objUserBusinessUnit.User_BusinessUnit.Rows.Count>0)
						{
							objUserBusinessUnitDataAccess.CreateEntity(objUserBusinessUnit);
						}
						else
						{
							SqlHelper.ExecuteDataset("DELETE FROM User_BusinessUnit WHERE BusinessUnitID=" + businessUnitRow.BusinessUnitID);
						}
					}

					if(slaIDs.Count>0)
					{
						SLABusinessUnitEntity objSLABusinessUnit=new SLABusinessUnitEntity();

						foreach(long slaID in slaIDs)
						{
							objSLABusinessUnit.SLA_BusinessUnit.AddSLA_BusinessUnitRow(0,businessUnitRow.BusinessUnitID,slaID);
						}

						if(objSLABusinessUnit.SLA_BusinessUnit.Rows.Count>0)
						{
							objSLABusinessUnitDataAccess.CreateEntity(objSLABusinessUnit);
						}
						else
						{
							SqlHelper.ExecuteDataset("DELETE FROM SLA_BusinessUnit WHERE BusinessUnitID=" + businessUnitRow.BusinessUnitID);
						}
					}
				}
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		/// <summary>
		/// Returns the SELECT for an ID list without executing it; it is the same text that
		/// GenerateSelectClause(ArrayList) builds.
		/// </summary>
		public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
		{	
			try
			{
				return _SqlSelect + DataAccessUtility.GenerateWhereClause("BusinessUnit.BusinessUnitID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
			}
			catch (Exception e)
			{
				throw(e);
			}
		}

		#endregion

		#region Generate WhereClause And SelectCluase

		/// <summary>
		/// Three parallel arrays of 22 entries each. The same index refers to the same column in
		/// the result name, the qualified SQL name and the SQL type, so an entry added or moved in
		/// one array must be matched in the other two.
		/// </summary>
		string[] columnNames = { "BusinessUnitID",
								   "BusinessUnitName",
								   "Division",
								   "WebSiteUrl",
								   "MainPhone",
								   "OtherPhone",
								   "Fax",
								   "Email",
								   "Street",
								   "City",
								   "StateProvince",
								   "ZIPPostalCode",
								   "CountryRegionID",
								   "CountryRegionName",
								   "ParentBusinessUnitID",
								   "ParentBusinessUnitName",
								   "Note",
								   "LanguageID",
								   "LanguageName",
								   "CreatedOn",
								   "ModifiedOn",
								   "Active"
							   };

		/// <summary>
		/// Joined and aliased columns map back to their table-qualified source, such as
		/// ParentBusinessUnitID to ParentBusinessUnit.BusinessUnitID, because a WHERE clause cannot
		/// refer to a SELECT alias.
		/// </summary>
		string[] realColumnNames = { "BusinessUnit.BusinessUnitID",
									   "BusinessUnit.BusinessUnitName",
									   "BusinessUnit.Division",
									   "BusinessUnit.WebSiteUrl",
									   "BusinessUnit.MainPhone",
									   "BusinessUnit.OtherPhone",
									   "BusinessUnit.Fax",
									   "BusinessUnit.Email",
									   "BusinessUnit.Street",
									   "BusinessUnit.City",
									   "BusinessUnit.StateProvince",
									   "BusinessUnit.ZIPPostalCode",
									   "CountryRegion.CountryRegionID",
									   "CountryRegion.CountryRegionName",
									   "ParentBusinessUnit.BusinessUnitID",
									   "ParentBusinessUnit.BusinessUnitName",
									   "BusinessUnit.Note",
									   "Languages.LanguageID",
									   "Languages.LanguageName",
									   "BusinessUnit.CreatedOn",
									   "BusinessUnit.ModifiedOn",
									   "BusinessUnit.Active"
								   };


		/// <summary>
		/// Gives the SQL type for each column index; GenerateWhereClause receives it together with
		/// the two name arrays.
		/// </summary>
		SqlDbType[] columnSqlDbType = {
										  SqlDbType.BigInt, //BusinessUnitID
										  SqlDbType.NVarChar, //BusinessUnitName
										  SqlDbType.NVarChar, //Division
										  SqlDbType.NVarChar, //WebSiteUrl
										  SqlDbType.NVarChar, //MainPhone
										  SqlDbType.NVarChar, //OtherPhone
										  SqlDbType.NVarChar, //Fax
										  SqlDbType.NVarChar, //Email
										  SqlDbType.NVarChar, //Street
										  SqlDbType.NVarChar, //City
										  SqlDbType.NVarChar, //StateProvince
										  SqlDbType.NVarChar, //ZIPPostalCode
										  SqlDbType.BigInt, //CountryRegionID
										  SqlDbType.NVarChar, //CountryRegionName
										  SqlDbType.BigInt, //ParentBusinessUnitID
										  SqlDbType.NVarChar, //ParentBusinessUnit
										  SqlDbType.NVarChar, //Note
										  SqlDbType.BigInt, //LanguageID
										  SqlDbType.NVarChar, //LanguageName
										  SqlDbType.DateTime, //CreatedOn
										  SqlDbType.DateTime, //ModifiedOn
										  SqlDbType.Bit //Active
									  };

		/// <summary>
		/// Builds the filtered SELECT from the entity and mask in findEntityData; the WHERE text
		/// from DataAccessUtility is appended to _SqlSelect unchanged.
		/// </summary>
		private string GenerateSelectClause(FindEntityData findEntityData)
		{
			string sqlWhere="";
			string sqlCommand="";

			sqlWhere=DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames, realColumnNames, columnSqlDbType, findEntityData);

			sqlCommand = _SqlSelect + sqlWhere;

			return sqlCommand;
		}

		/// <summary>
		/// Filters on the qualified BusinessUnit.BusinessUnitID, since the unqualified name would
		/// be ambiguous with the self-joined ParentBusinessUnit table.
		/// </summary>
		private string GenerateSelectClause(System.Collections.ArrayList entityIDArrayList)
		{
			return _SqlSelect + DataAccessUtility.GenerateWhereClause("BusinessUnit.BusinessUnitID", enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
		}
		
		#endregion
	}
}
