/*
 * Stores and retrieves user records in the SQL Server Users table, together with each user's links
 * to groups, roles and business units held in the User_Group, User_Role and User_BusinessUnit
 * tables, which it reaches through the matching data-access classes. Reads build WHERE fragments
 * with DataAccessUtility, append them to a fixed SELECT, run the text through
 * SqlHelper.ExecuteDataset and copy the resulting rows, by column position, into typed entity
 * rows. Writes turn each UsersRow into a fixed, positional SqlParameter array, run the insert or
 * update, and then rewrite the link rows from the entity's child ID lists. The column order of the
 * SELECT text and the parameter order must stay in step with the index-based code that reads and
 * fills them.
 */
namespace Renridor.ServiceDesk.DataAccessLogic
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using Renridor.ServiceDesk.BusinessEntities;
    using Renridor.ServiceDesk.DataAccessHelper;
    using DataAccessLogic.Entities;

    /// <summary>
    /// Implements the entity manager contract for users; every public method opens no connection of
    /// its own and relies on SqlHelper and DataAccessUtility to run the SQL text it builds.
    /// </summary>
    public class UserDataAccess : IEntityManagerImplementation
    {
        private const string _SqlInsert = "Declare @ID bigint; Declare @ERR int; INSERT INTO Users(FirstName, LastName, Description, TelephoneNumber, Office, Email, WebPage, Street, POBox, City, StateProvince, ZIPPostalCode, CountryRegionID, TelephoneHome, TelephonePage, TelephoneMobile, TelephoneFax, Notes, TelephoneIPPhone, Title, Department, Password, UserName, GUID, LanguageID, ReceiveEmails, Active) VALUES(@FirstName, @LastName, @Description, @TelephoneNumber, @Office, @Email, @WebPage, @Street, @POBox, @City, @StateProvince, @ZIPPostalCode, @CountryRegionID, @TelephoneHome, @TelephonePage, @TelephoneMobile, @TelephoneFax, @Notes, @TelephoneIPPhone, @Title, @Department, @Password, @UserName, @GUID, @LanguageID, @ReceiveEmails, @Active); SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";
        /// <summary>
        /// Column order here fixes the indexes read in EntityDataMapping: 0 UserID, 13 and 14 the
        /// country columns from the outer join, 26 and 27 the language columns, 28 the computed
        /// Name, 29 ReceiveEmails and 30 Active. The outer joins keep users that have no country or
        /// language, and their country and language columns come back as NULL.
        /// </summary>
        private const string _SqlSelect = "SELECT Users.UserID, Users.FirstName, Users.LastName, Users.Description, Users.TelephoneNumber, Users.Office, Users.Email, Users.WebPage, Users.Street, Users.POBox, Users.City, Users.StateProvince, Users.ZIPPostalCode, CountryRegion.CountryRegionID, CountryRegion.CountryRegionName, Users.TelephoneHome, Users.TelephonePage, Users.TelephoneMobile, Users.TelephoneFax, Users.Notes, Users.TelephoneIPPhone, Users.Title, Users.Department, Users.Password, Users.UserName, Users.GUID, Languages.LanguageID, Languages.LanguageName, Users.FirstName + ' ' + Users.LastName AS Name, Users.ReceiveEmails, Users.Active FROM Users LEFT OUTER JOIN Languages ON Users.LanguageID = Languages.LanguageID LEFT OUTER JOIN CountryRegion ON Users.CountryRegionID = CountryRegion.CountryRegionID";
        /// <summary>
        /// Returns only active users; the WHERE clause is already in the text, so callers must
        /// append further conditions with AND. Column 3 is an unnamed FirstName plus space plus
        /// LastName expression and is read by position.
        /// </summary>
        private const string _SqlSelectInfoEntity = "SELECT Users.UserID, Users.FirstName, Users.LastName, Users.FirstName + ' ' + Users.LastName, Users.Email, Users.Password FROM Users WHERE Users.Active=1";
        private const string _SqlUpdate = "UPDATE Users SET FirstName=@FirstName, LastName=@LastName, Description=@Description, TelephoneNumber=@TelephoneNumber, Office=@Office, Email=@Email, WebPage=@WebPage, Street=@Street, POBox=@POBox, City=@City, StateProvince=@StateProvince, ZIPPostalCode=@ZIPPostalCode, CountryRegionID=@CountryRegionID, TelephoneHome=@TelephoneHome, TelephonePage=@TelephonePage, TelephoneMobile=@TelephoneMobile, TelephoneFax=@TelephoneFax, Notes=@Notes, TelephoneIPPhone=@TelephoneIPPhone, Title=@Title, Department=@Department, Password=@Password, UserName=@UserName, GUID=@GUID, LanguageID=@LanguageID, ReceiveEmails=@ReceiveEmails, Active=@Active, UserModifiedOn=getdate() WHERE UserID=@UserID;";
        /// <summary>
        /// Has no WHERE clause of its own; DeleteEntity appends the UserID condition.
        /// </summary>
        private const string _SqlDelete = "DELETE FROM Users";
        /// <summary>
        /// Each parameter name must match a placeholder in the insert or update text; the order
        /// these names are used in GetParameters fixes the array indexes 0 to 27.
        /// </summary>
        private const string _parameterUserID = "@UserID";
        private const string _parameterFirstName = "@FirstName";
        private const string _parameterLastName = "@LastName";
        private const string _parameterDescription = "@Description";
        private const string _parameterTelephoneNumber = "@TelephoneNumber";
        private const string _parameterOffice = "@Office";
        private const string _parameterEmail = "@Email";
        private const string _parameterWebPage = "@WebPage";
        private const string _parameterStreet = "@Street";
        private const string _parameterPOBox = "@POBox";
        private const string _parameterCity = "@City";
        private const string _parameterStateProvince = "@StateProvince";
        private const string _parameterZipPostalCode = "@ZIPPostalCode";
        private const string _parameterCountryRegionID = "@CountryRegionID";
        private const string _parameterTelephoneHome = "@TelephoneHome";
        private const string _parameterTelephonePage = "@TelephonePage";
        private const string _parameterTelephoneMobile = "@TelephoneMobile";
        private const string _parameterTelephoneFax = "@TelephoneFax";
        private const string _parameterNotes = "@Notes";
        private const string _parameterTelephoneIPPhone = "@TelephoneIPPhone";
        private const string _parameterTitle = "@Title";
        private const string _parameterDepartment = "@Department";
        private const string _parameterPassword = "@Password";
        private const string _parameterUserName = "@UserName";
        private const string _parameterGUID = "@GUID";
        private const string _parameterLanguageID = "@LanguageID";
        private const string _parameterReceiveEmails = "@ReceiveEmails";
        private const string _parameterActive = "@Active";

        /// <summary>
        /// Builds a UserEntity from the first table of the DataSet, one UsersRow per result row,
        /// and then fills the entity's group, role and business-unit ID lists, but only for the
        /// user in the first row.
        /// </summary>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            UserEntity objUserEntity = new UserEntity();
            try
            {
                // Select() with no filter returns every row of the table in its current order; an
                // empty table yields an empty entity and leaves lUserID at 0.
                DataRow[] objDataRowArr = objDataSet.Tables[0].Select();
                int iCount = 0;
                long lUserID = 0;
                long lCountryRegion = 0;
                string sCountryRegion = "";
                long lLanguageID = 0;
                string sLanguage = "";
                foreach (DataRow objDataRow in objDataRowArr)
                {
                    // Only the first row's UserID is kept, so when several users are read, the
                    // child lists below describe just that first user.
                    if (iCount == 0)
                    {
                        lUserID = Convert.ToInt64(objDataRow[0]);
                    }
                    // Index 13 is CountryRegionID from the outer join; NULL means no country,
                    // mapped to 0 so it round-trips with GetParameters, which writes 0 back as
                    // NULL.
                    if (Convert.IsDBNull(objDataRow[13]))
                    {
                        lCountryRegion = 0;
                    }
                    else
                    {
                        lCountryRegion = Convert.ToInt64(objDataRow[13]);
                    }

                    if (Convert.IsDBNull(objDataRow[14]))
                    {
                        sCountryRegion = "";
                    }
                    else
                    {
                        sCountryRegion = Convert.ToString(objDataRow[14]);
                    }

                    // The language columns are read by name here, while the same values sit at
                    // indexes 26 and 27 of the SELECT.
                    if (Convert.IsDBNull(objDataRow["LanguageID"]))
                    {
                        lLanguageID = 0;
                    }
                    else
                    {
                        lLanguageID = Convert.ToInt64(objDataRow["LanguageID"]);
                    }

                    if (Convert.IsDBNull(objDataRow["LanguageName"]))
                    {
                        sLanguage = "";
                    }
                    else
                    {
                        sLanguage = Convert.ToString(objDataRow["LanguageName"]);
                    }

                    // Arguments follow the UsersRow column order, not strictly the SELECT order:
                    // the three null-checked pairs are passed in from the locals above, and the
                    // text columns use ToString, so a NULL text column becomes an empty string
                    // rather than failing.
                    objUserEntity.Users.AddUsersRow(Convert.ToInt64(objDataRow[0]),	// UserID
                        objDataRow[1].ToString(),		// FirstName
                        objDataRow[2].ToString(),	// LastName
                        objDataRow[3].ToString(),	// Description
                        objDataRow[4].ToString(),		// TelephoneNumber
                        objDataRow[5].ToString(),		// Office
                        objDataRow[6].ToString(),	// Email
                        objDataRow[7].ToString(),	// WebPage
                        objDataRow[8].ToString(),	// Street
                        objDataRow[9].ToString(),	// POBox
                        objDataRow[10].ToString(),// City
                        objDataRow[11].ToString(),// StateProvince	
                        objDataRow[12].ToString(),// ZIPPostalCode
                        lCountryRegion,	// CountryRegionID
                        sCountryRegion,	// CountryRegion
                        objDataRow[15].ToString(),	// TelephoneHome
                        objDataRow[16].ToString(),	// TelephonePage
                        objDataRow[17].ToString(),	// TelephoneMobile
                        objDataRow[18].ToString(),	// TelephoneFax
                        objDataRow[19].ToString(),	// Notes
                        objDataRow[20].ToString(),	// TelephoneIPPhone
                        objDataRow[21].ToString(),	// Title
                        objDataRow[22].ToString(),	// Department
                        objDataRow[23].ToString(),	// Password
                        objDataRow[24].ToString(),	// UserName
                        objDataRow[25].ToString(),	// GUID
                        lLanguageID,					// LanguageID
                        sLanguage,					// Language
                        objDataRow[28].ToString(),	// Name
                        Convert.ToBoolean(objDataRow[29]),	// ReceiveEmails
                        Convert.ToBoolean(objDataRow[30])	// Active
                        );
                    // The counter only serves the first-row check above.
                    iCount++;
                }

                // Zero means no row was read, or the first row's UserID was 0, and then no link
                // tables are queried.
                if (lUserID != 0)
                {
                    // The IDs found below are added to these lists obtained from the entity, so
                    // the three lists must be fetched before the lookups run.
                    ArrayList arrayGroup = objUserEntity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
                    ArrayList arrayRoles = objUserEntity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
                    ArrayList arrayBusinessUnits = objUserEntity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);
                    // One FindEntityData instance is reused for all three lookups; its Entity and
                    // EntityMask are replaced before each FindEntity call.
                    FindEntityData objFindEntityData = new FindEntityData();

                    UserGroupDataAccess objUserGroupDataAccess = new UserGroupDataAccess();

                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objFilterEntityUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objMaskEntityUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                    // Filter row holds the user's ID in the third position, the UserID column,
                    // with zeros elsewhere.
                    objFilterEntityUserGroup.User_Group.AddUser_GroupRow(0, 0, lUserID, 0);
                    // Mask row puts 1 in the same position as the filter value and 0 in the
                    // others.
                    objMaskEntityUserGroup.User_Group.AddUser_GroupRow(0, 0, 1, 0);
                    objFindEntityData.Entity = objFilterEntityUserGroup;
                    objFindEntityData.EntityMask = objMaskEntityUserGroup;
                    // The returned entity replaces the filter variable; each of its rows
                    // contributes one GroupID.
                    objFilterEntityUserGroup = (Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity) objUserGroupDataAccess.FindEntity(objFindEntityData);
                    for (int i = 0; i < objFilterEntityUserGroup.User_Group.Rows.Count; i++)
                    {
                        arrayGroup.Add(objFilterEntityUserGroup.User_Group[i].GroupID);
                    }

                    UserRoleDataAccess objUserRoleDataAccess = new UserRoleDataAccess();

                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity objFilterEntityUserRole = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity();
                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity objMaskEntityUserRole = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity();
                    // Same filter and mask pattern as for groups, with the user ID in the third
                    // column of the User_Role row.
                    objFilterEntityUserRole.User_Role.AddUser_RoleRow(0, 0, lUserID);
                    objMaskEntityUserRole.User_Role.AddUser_RoleRow(0, 0, 1);
                    objFindEntityData.Entity = objFilterEntityUserRole;
                    objFindEntityData.EntityMask = objMaskEntityUserRole;
                    // Each returned User_Role row contributes one RoleID to the role list.
                    objFilterEntityUserRole = (Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity) objUserRoleDataAccess.FindEntity(objFindEntityData);
                    for (int i = 0; i < objFilterEntityUserRole.User_Role.Rows.Count; i++)
                    {
                        arrayRoles.Add(objFilterEntityUserRole.User_Role[i].RoleID);
                    }

                    UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();

                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objFilterEntityUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objMaskEntityUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                    // Same pattern again for business units; each returned row contributes its
                    // BusinessUnitID.
                    objFilterEntityUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, 0, lUserID);
                    objMaskEntityUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, 0, 1);
                    objFindEntityData.Entity = objFilterEntityUserBusinessUnit;
                    objFindEntityData.EntityMask = objMaskEntityUserBusinessUnit;
                    objFilterEntityUserBusinessUnit = (Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity) objUserBusinessUnitDataAccess.FindEntity(objFindEntityData);
                    for (int i = 0; i < objFilterEntityUserBusinessUnit.User_BusinessUnit.Rows.Count; i++)
                    {
                        arrayBusinessUnits.Add(objFilterEntityUserBusinessUnit.User_BusinessUnit[i].BusinessUnitID);
                    }
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return objUserEntity;
        }

        /// <summary>
        /// Returns the 28 parameters for the insert and update statements, filled from one
        /// UsersRow; entries are set by index, so the array layout below must not change order.
        /// </summary>
        private static SqlParameter[] GetParameters(UserDataSet.UsersRow usersRow, string sqlCommand)
        {
            // Looks for an array cached under the given command text; when one is found, its
            // parameter objects are reused and only their values are overwritten below.
            SqlParameter[] objSqlParameterArr = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            try
            {
                // Builds the array only when nothing was cached for that key; the NVarChar sizes
                // here set the parameter lengths sent to the server.
                if (objSqlParameterArr == null)
                {
                    objSqlParameterArr = new SqlParameter[]{
															new SqlParameter(_parameterUserID, SqlDbType.BigInt), 
														    new SqlParameter(_parameterFirstName, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterLastName, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterDescription, SqlDbType.NVarChar, 3000),
															new SqlParameter(_parameterTelephoneNumber, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterOffice, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterEmail, SqlDbType.NVarChar, 500),
															new SqlParameter(_parameterWebPage, SqlDbType.NVarChar, 500),
															new SqlParameter(_parameterStreet, SqlDbType.NVarChar, 1000),
															new SqlParameter(_parameterPOBox, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterCity, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterStateProvince, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterZipPostalCode, SqlDbType.NVarChar, 25),
															new SqlParameter(_parameterCountryRegionID, SqlDbType.BigInt),
															new SqlParameter(_parameterTelephoneHome, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterTelephonePage, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterTelephoneMobile, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterTelephoneFax, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterNotes, SqlDbType.NVarChar, 500),
															new SqlParameter(_parameterTelephoneIPPhone, SqlDbType.NVarChar, 50),
															new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterDepartment, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterPassword, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterUserName, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterGUID, SqlDbType.NVarChar, 100),
															new SqlParameter(_parameterLanguageID, SqlDbType.BigInt),
															new SqlParameter(_parameterReceiveEmails, SqlDbType.Bit),
															new SqlParameter(_parameterActive, SqlDbType.Bit)
														};
                    // The built array is stored under the insert text whatever command text was
                    // passed in.
                    SqlHelperParameterCache.CacheParameters(_SqlInsert, objSqlParameterArr);
                }

                // Index 0 is @UserID; the update uses it as its key and the insert text does not
                // use it at all.
                objSqlParameterArr[0].Value = usersRow.UserID;
                objSqlParameterArr[1].Value = usersRow.FirstName;
                objSqlParameterArr[2].Value = usersRow.LastName;
                objSqlParameterArr[3].Value = usersRow.Description;
                objSqlParameterArr[4].Value = usersRow.TelephoneNumber;
                objSqlParameterArr[5].Value = usersRow.Office;
                objSqlParameterArr[6].Value = usersRow.Email;
                objSqlParameterArr[7].Value = usersRow.WebPage;
                objSqlParameterArr[8].Value = usersRow.Street;
                objSqlParameterArr[9].Value = usersRow.POBox;
                objSqlParameterArr[10].Value = usersRow.City;
                objSqlParameterArr[11].Value = usersRow.StateProvince;
                objSqlParameterArr[12].Value = usersRow.ZIPPostalCode;

                // A CountryRegionID of 0 is sent as a typed database NULL, so a user without a
                // country gets NULL in the column; for example, CountryRegionID 0 is stored as
                // NULL and EntityDataMapping reads it back as 0.
                if (usersRow.CountryRegionID == 0)
                {
                    objSqlParameterArr[13].Value = SqlInt64.Null;
                }
                else
                {
                    objSqlParameterArr[13].Value = usersRow.CountryRegionID;
                }

                objSqlParameterArr[14].Value = usersRow.TelephoneHome;
                objSqlParameterArr[15].Value = usersRow.TelephonePage;
                objSqlParameterArr[16].Value = usersRow.TelephoneMobile;
                objSqlParameterArr[17].Value = usersRow.TelephoneFax;
                objSqlParameterArr[18].Value = usersRow.Notes;
                objSqlParameterArr[19].Value = usersRow.TelephoneIPPhone;
                objSqlParameterArr[20].Value = usersRow.Title;
                objSqlParameterArr[21].Value = usersRow.Department;
                objSqlParameterArr[22].Value = usersRow.Password;
                objSqlParameterArr[23].Value = usersRow.UserName;
                objSqlParameterArr[24].Value = usersRow.GUID;

                // LanguageID follows the same rule: 0 becomes NULL, any other value is sent as is.
                if (usersRow.LanguageID == 0)
                {
                    objSqlParameterArr[25].Value = SqlInt64.Null;
                }
                else
                {
                    objSqlParameterArr[25].Value = usersRow.LanguageID;
                }

                // The two bit parameters take the row's boolean values directly.
                objSqlParameterArr[26].Value = usersRow.ReceiveEmails;
                objSqlParameterArr[27].Value = usersRow.Active;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return objSqlParameterArr;
        }

        /// <summary>
        /// Copies each row of the info query into a UserInfoEntity by position: ID, first name,
        /// last name, the combined name, email and password. It adds no link data.
        /// </summary>
        private IInfoEntity EntityDataMappingForInfoEntity(DataSet objDataSet)
        {
            UserInfoEntity objUserEntity = new UserInfoEntity();
            try
            {
                DataRow[] objDataRowArr = objDataSet.Tables[0].Select();
                foreach (DataRow objDataRow in objDataRowArr)
                {
                    objUserEntity.Users.AddUsersRow(Convert.ToInt64(objDataRow[0]),	// UserID
                        objDataRow[1].ToString(),		// FirstName
                        objDataRow[2].ToString(),	// LastName
                        objDataRow[3].ToString(),	// Name
                        objDataRow[4].ToString(),	// Email
                        objDataRow[5].ToString()	// Password
                        );
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return objUserEntity;
        }

        /// <summary>
        /// Loads full user records for a list of IDs; the link lists are filled only for the first
        /// user returned, as EntityDataMapping does.
        /// </summary>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                // An empty ID list returns an empty entity without querying, so an empty list
                // never turns into a WHERE clause with no values.
                if (entityIDs.Count != 0)
                {
                    // The helper turns the ID list into the UserID condition and opens it with
                    // WHERE, since _SqlSelect has no WHERE of its own.
                    string sSQLQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("UserID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
                    DataSet objDataSet = SqlHelper.ExecuteDataset(sSQLQuery);
                    return EntityDataMapping(objDataSet);
                }
                else
                {
                    return CreateEmptyEntity();
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Searches users by field filters, the Active flag, group membership and business-unit
        /// membership, ANDing every condition that applies, and maps the result with
        /// EntityDataMapping.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            UserEntity objUserEntity = new UserEntity();
            string sSQLQuery = "";

            try
            {
                // Field names as used by the filter entity; the second array gives the SQL
                // expression for each, in the same order, and the third the parameter type for
                // each.
                string[] objArrayString1 = {"UserID", "FirstName", "LastName", "Description", "TelephoneNumber", "Office", "Email", "WebPage", "Street", "POBox", "City", "StateProvince", "ZIPPostalCode", "CountryRegionID",
											   "CountryRegionName", "TelephoneHome", "TelephonePage", "TelephoneMobile", "TelephoneFax", "Notes", "TelephoneIPPhone", "Title", "Department", "Password", "UserName", "GUID", "ReceiveEmails"};
                // CountryRegionID is qualified with Users because the joined CountryRegion table
                // has a column of the same name, which would make the unqualified name ambiguous.
                string[] objArrayString2 = {"UserID", "FirstName", "LastName", "Description", "TelephoneNumber", "Office", "Email", "WebPage", "Street", "POBox", "City", "StateProvince", "ZIPPostalCode", "Users.CountryRegionID",
											   "CountryRegionName", "TelephoneHome", "TelephonePage", "TelephoneMobile", "TelephoneFax", "Notes", "TelephoneIPPhone", "Title", "Department", "Password", "UserName", "GUID", "ReceiveEmails"};
                SqlDbType[] arraySqlDbType = {	SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar,	SqlDbType.NVarChar, SqlDbType.NVarChar,
												SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar,	SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar,
												SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, 
												SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.Bit};

                // The fragment holds only the conditions the helper builds from the filter and
                // mask, and stays empty when none apply.
                sSQLQuery = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, objArrayString1, objArrayString2, arraySqlDbType, objFindEntityData);

                enumWhereClauseConnectionKeyword eWhereKeyword;
                // The next fragment starts with WHERE only if nothing has been written yet,
                // otherwise with AND; the same choice is made again before each later fragment.
                if (sSQLQuery == "")
                {
                    eWhereKeyword = enumWhereClauseConnectionKeyword.WHERE;
                }
                else
                {
                    eWhereKeyword = enumWhereClauseConnectionKeyword.AND;
                }

                // Active is handled apart from the other fields and qualified as Users.Active,
                // with its own keyword choice.
                string[] objArrayString3 = { "Active" };
                string[] objArrayString4 = { "Users.Active" };
                SqlDbType[] arraySqlDbType2 = { SqlDbType.Bit };

                sSQLQuery = sSQLQuery + DataAccessUtility.GenerateWhereClause(eWhereKeyword, objArrayString3, objArrayString4, arraySqlDbType2, objFindEntityData);

                if (sSQLQuery == "")
                {
                    eWhereKeyword = enumWhereClauseConnectionKeyword.WHERE;
                }
                else
                {
                    eWhereKeyword = enumWhereClauseConnectionKeyword.AND;
                }


                //filtrar por Group
                bool bNoqueryResultReturn = false;
                object objValue;
                // Group filtering applies only when FindFilter holds a boxed long for
                // GroupMembers; a boxed int fails the is long test and the filter is silently
                // skipped.
                objValue = objFindEntityData.FindFilter[enumFindEntity.GroupMembers];
                if (objValue is long)
                {
                    long iGroupID = Convert.ToInt64(objValue);
                    UserGroupDataAccess objUserGroupDataAccess = new UserGroupDataAccess();

                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objFilterEntityUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objMaskEntityUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                    // Filter row with the group ID in the second position, the GroupID column, and
                    // its mask with 1 in the same position, so every membership row of that group
                    // is returned.
                    objFilterEntityUserGroup.User_Group.AddUser_GroupRow(0, iGroupID, 0, 0);
                    objMaskEntityUserGroup.User_Group.AddUser_GroupRow(0, 1, 0, 0);
                    FindEntityData objFindEntityDataUserGroup = new FindEntityData(objFilterEntityUserGroup, objMaskEntityUserGroup);
                    objFilterEntityUserGroup = (Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity) objUserGroupDataAccess.FindEntity(objFindEntityDataUserGroup);

                    // the members' user ids (GetEntityID would give the ids of the User_Group rows)
                    ArrayList objArrayEntityID = new ArrayList();
                    foreach (Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupDataSet.User_GroupRow objUserGroupRow in objFilterEntityUserGroup.User_Group.Rows)
                    {
                        objArrayEntityID.Add(objUserGroupRow.UserID);
                    }
                    // The member IDs become a UserID condition; for example, members 4 and 9 limit
                    // the users to IDs 4 and 9, on top of any field conditions already written.
                    if (objArrayEntityID.Count > 0)
                    {
                        sSQLQuery = sSQLQuery + DataAccessUtility.GenerateWhereClause("UserID", eWhereKeyword, objArrayEntityID);
                    }
                    else
                    {
                        // A group with no members means no user can match, so the flag makes the
                        // method return an empty entity instead of running the SELECT.
                        bNoqueryResultReturn = true;
                    }
                }

                // Busca por Unidad de Negocio
                if (sSQLQuery == "")
                {
                    // Recomputed because the group step may have added the first condition.
                    eWhereKeyword = enumWhereClauseConnectionKeyword.WHERE;
                }
                else
                {
                    eWhereKeyword = enumWhereClauseConnectionKeyword.AND;
                }

                // Business-unit filtering follows the same rules as the group filter, and both can
                // apply together, which leaves only users found in both lists.
                objValue = objFindEntityData.FindFilter[enumFindEntity.BusinessUnitMembers];
                if (objValue is long)
                {
                    long iBusUnitID = Convert.ToInt64(objValue);
                    UserBusinessUnitDataAccess objUserBusUnitDataAccess = new UserBusinessUnitDataAccess();

                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objFilterEntityUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                    Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objMaskEntityUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                    // The business-unit ID goes in the second position, and its mask carries 1 in
                    // that position.
                    objFilterEntityUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, iBusUnitID, 0);
                    objMaskEntityUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, 1, 0);
                    FindEntityData objFindEntityDataUserBusinessUnit = new FindEntityData(objFilterEntityUserBusinessUnit, objMaskEntityUserBusinessUnit);
                    objFilterEntityUserBusinessUnit = (Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity) objUserBusUnitDataAccess.FindEntity(objFindEntityDataUserBusinessUnit);

                    ArrayList objArrayEntityID = new ArrayList();
                    foreach (Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitDataSet.User_BusinessUnitRow objUserBUsinessUnitRow in objFilterEntityUserBusinessUnit.User_BusinessUnit.Rows)
                    {
                        objArrayEntityID.Add(objUserBUsinessUnitRow.UserID);
                    }

                    if (objArrayEntityID.Count > 0)
                    {
                        sSQLQuery = sSQLQuery + DataAccessUtility.GenerateWhereClause("UserID", eWhereKeyword, objArrayEntityID);
                    }
                    else
                    {
                        // No users in the business unit also means an empty result, even if the
                        // group step found members.
                        bNoqueryResultReturn = true;
                    }
                }

                // When no condition was built at all, the bare SELECT runs and returns every user.
                if (!bNoqueryResultReturn)
                {
                    string sCommand = _SqlSelect + sSQLQuery;
                    DataSet objDataSet = SqlHelper.ExecuteDataset(sCommand);
                    objUserEntity = (UserEntity) EntityDataMapping(objDataSet);
                }
                else
                {
                    objUserEntity = new UserEntity();
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return objUserEntity;
        }

        public override IInfoEntity FindInfoEntity(FindEntityData objFindEntityData)
        {
            return null;
        }

        /// <summary>
        /// Loads the short info records for the given IDs, restricted to active users.
        /// </summary>
        public override IInfoEntity FindInfoEntity(ArrayList objArrayEntityID)
        {
            // sql para traer todos cuyo id esta en el array
            UserInfoEntity objUserInfoEntity = null;
            try
            {
                // Uses AND because _SqlSelectInfoEntity already holds a WHERE clause on Active.
                string sSQLQuery = _SqlSelectInfoEntity + DataAccessUtility.GenerateWhereClause("UserID", enumWhereClauseConnectionKeyword.AND, objArrayEntityID);
                DataSet objDataSet = SqlHelper.ExecuteDataset(sSQLQuery);
                objUserInfoEntity = (UserInfoEntity) EntityDataMappingForInfoEntity(objDataSet);
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return objUserInfoEntity;
        }

        /// <summary>
        /// Returns a new UserEntity with no rows; FindEntity returns this for an empty ID list.
        /// </summary>
        public override IEntity CreateEmptyEntity()
        {
            return new UserEntity();
        }

        /// <summary>
        /// Inserts every user row of the entity and returns the new IDs; for each insert that
        /// yields a nonzero ID, it also writes that user's group, role and business-unit links.
        /// </summary>
        public override ArrayList CreateEntity(IEntity entity)
        {
            UserEntity objUser = (UserEntity) entity;
            ArrayList arrayID = new ArrayList();

            // The child ID lists are read once from the entity and applied to every inserted row,
            // so all rows in one call get the same memberships.
            ArrayList objListGroups = entity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
            ArrayList objListRoles = entity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            ArrayList objListBusinessUnits = entity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);

            try
            {
                int iCount = 0;
                // iCount holds the size of arrayID before the current insert, so a growth in size
                // shows that this row produced an ID.
                foreach (UserDataSet.UsersRow myRow in objUser.Users.Rows)
                {
                    try
                    {
                        // The parameters are built with the update text as cache key and then run
                        // with the insert text; an exception from this call is caught and dropped,
                        // so the row adds nothing to arrayID and the loop goes on with the next
                        // row.
                        arrayID.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(myRow, _SqlUpdate), _SqlInsert));
                    }
                    catch (Exception)
                    {
                    }

                    // Example: for rows A and B, if A returns 5, arrayID becomes [5], 1 > 0, and
                    // links are saved for 5; if B then throws, arrayID stays at count 1, 1 > 1 is
                    // false, and B gets no links. The returned list can thus be shorter than the
                    // row count, and its positions need not match the rows.
                    if (arrayID.Count > iCount)
                    {
                        // The value returned by the insert command is read as the new UserID; 0
                        // skips the links.
                        long lUserID = Convert.ToInt64(arrayID[iCount]);
                        if (lUserID != 0)
                        {
                            // save groups
                            UserGroupDataAccess objUserGroupDataAccess = new UserGroupDataAccess();
                            Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                            // User_Group rows take the group ID second and the new user ID third,
                            // with zeros in the other positions.
                            foreach (long RowID in objListGroups)
                            {
                                objUserGroup.User_Group.AddUser_GroupRow(0, RowID, lUserID, 0);
                            }

                            // Called even when the group list is empty, with an entity that then
                            // holds no rows; roles and business units below follow the same
                            // pattern.
                            objUserGroupDataAccess.CreateEntity(objUserGroup);

                            // save roles
                            UserRoleDataAccess objUserRoleDataAccess = new UserRoleDataAccess();
                            Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity objUserRole = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity();
                            foreach (long RowID in objListRoles)
                            {
                                objUserRole.User_Role.AddUser_RoleRow(0, RowID, lUserID);
                            }

                            objUserRoleDataAccess.CreateEntity(objUserRole);

                            // save Business Unit
                            UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();
                            Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                            foreach (long RowID in objListBusinessUnits)
                            {
                                objUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, RowID, lUserID);
                            }

                            objUserBusinessUnitDataAccess.CreateEntity(objUserBusinessUnit);
                        }
                    }
                    // Brings the baseline up to the current count for the next row's check.
                    iCount = arrayID.Count;
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            // Holds one entry per row whose insert succeeded, in row order.
            return arrayID;
        }

        /// <summary>
        /// Deletes the Users rows with the given IDs; it does not touch the User_Group, User_Role
        /// or User_BusinessUnit rows.
        /// </summary>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The UserID condition is the only WHERE clause of the delete.
            string sSQLQuery = _SqlDelete + DataAccessUtility.GenerateWhereClause("UserID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
            try
            {
                DataAccessUtility.ExecuteSqlUpdateCommnad(sSQLQuery);
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Writes each user row back and replaces that user's group, role and business-unit links
        /// with the entity's child ID lists.
        /// </summary>
        public override void UpdateEntity(IEntity entity)
        {
            UserEntity objUser = (UserEntity) entity;
            // The three lists are read once and applied to every row, so updating several users at
            // once gives them all the same memberships.
            ArrayList objListGroups = entity.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
            ArrayList objListRoles = entity.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
            ArrayList objListBusinessUnits = entity.GetChildEntity(ChildEntityEnum.UserEntity_BusinessUnitEntity_Member);

            // save groups
            UserGroupDataAccess objUserGroupDataAccess = new UserGroupDataAccess();
            // save Roles
            UserRoleDataAccess objUserRoleDataAccess = new UserRoleDataAccess();
            // save Business Unit
            UserBusinessUnitDataAccess objUserBusinessUnitDataAccess = new UserBusinessUnitDataAccess();

            try
            {
                // Each user is handled fully, update then links, before the next row begins.
                foreach (UserDataSet.UsersRow myRow in objUser.Users.Rows)
                {
                    // Parameters are built with the update text as cache key, and @UserID at index
                    // 0 selects the row to change.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate, GetParameters(myRow, _SqlUpdate));
                    // All three link tables are cleared for this user before any link is re-added,
                    // so afterwards each table holds exactly the IDs in the matching list; an
                    // empty list leaves that user with no links of that kind.
                    SqlHelper.ExecuteDataset("DELETE FROM User_Group WHERE UserID=" + myRow.UserID.ToString());
                    SqlHelper.ExecuteDataset("DELETE FROM User_Role WHERE UserID=" + myRow.UserID.ToString());
                    SqlHelper.ExecuteDataset("DELETE FROM User_BusinessUnit WHERE UserID=" + myRow.UserID.ToString());
                    // With a non-empty list, one User_Group row is added per group ID for this
                    // user and saved in a single CreateEntity call; the role and business-unit
                    // blocks below follow the same steps.
                    if (objListGroups.Count > 0)
                    {
                        Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity objUserGroup = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserGroupEntity();
                        foreach (long RowID in objListGroups)
                        {
                            objUserGroup.User_Group.AddUser_GroupRow(0, RowID, myRow.UserID, 0);
                        }

                        if (objUserGroup.User_Group.Rows.Count > 0)
                        {
                            objUserGroupDataAccess.CreateEntity(objUserGroup);
                        }
                        else
                        {
                            SqlHelper.ExecuteDataset("DELETE FROM User_Group WHERE UserID=" + myRow.UserID.ToString());
                        }
                    }
                    if (objListRoles.Count > 0)
                    {
                        Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity objUserRole = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserRoleEntity();
                        foreach (long RowID in objListRoles)
                        {
                            objUserRole.User_Role.AddUser_RoleRow(0, RowID, myRow.UserID);
                        }
                        if (objUserRole.User_Role.Rows.Count > 0)
                        {
                            objUserRoleDataAccess.CreateEntity(objUserRole);
                        }
                        else
                        {
                            SqlHelper.ExecuteDataset("DELETE FROM User_Role WHERE UserID=" + myRow.UserID.ToString());
                        }
                    }
                    if (objListBusinessUnits.Count > 0)
                    {
                        Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity objUserBusinessUnit = new Renridor.ServiceDesk.DataAccessLogic.Entities.UserBusinessUnitEntity();
                        foreach (long RowID in objListBusinessUnits)
                        {
                            objUserBusinessUnit.User_BusinessUnit.AddUser_BusinessUnitRow(0, RowID, myRow.UserID);
                        }
                        if (objUserBusinessUnit.User_BusinessUnit.Rows.Count > 0)
                        {
                            objUserBusinessUnitDataAccess.CreateEntity(objUserBusinessUnit);
                        }
                        else
                        {
                            SqlHelper.ExecuteDataset("DELETE FROM User_BusinessUnit WHERE UserID=" + myRow.UserID.ToString());
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Returns, without running it, the full SELECT text that the filter and mask in
        /// objFindEntityData describe; unlike FindEntity it covers the language, name and Active
        /// columns too, and ignores the group and business-unit filters.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            // Starts from the same SELECT that EntityDataMapping reads, so the text can be run and
            // mapped in the same way.
            string sSQLQuery = _SqlSelect;
            int iWhereKeyword = 0;

            // Field names of the filter entity, paired by position with the SQL expressions and
            // the types in the next two arrays.
            string[] objArrayString1 = { "UserID", "FirstName", "LastName", "Description", "TelephoneNumber", "Office", "Email", "WebPage", "Street", "POBox", "City", "StateProvince", "ZIPPostalCode", "CountryRegionID","CountryRegionName", "TelephoneHome",
										   "TelephonePage", "TelephoneMobile", "TelephoneFax", "Notes", "TelephoneIPPhone", "Title", "Department", "Password", "UserName", "GUID", "LanguageID", "LanguageName","Name", "ReceiveEmails", "Active"};
            string[] objArrayString2 = { "UserID", "FirstName", "LastName", "Description", "TelephoneNumber", "Office", "Email", "WebPage", "Street", "POBox", "City", "StateProvince", "ZIPPostalCode", "Users.CountryRegionID",
										   "CountryRegionName", "TelephoneHome", "TelephonePage", "TelephoneMobile", "TelephoneFax", "Notes", "TelephoneIPPhone", "Title", "Department", "Password", "UserName", "GUID"	,
										   "Languages.LanguageID", "Languages.LanguageName","Name", "ReceiveEmails", "Users.Active"};
            // Thirty-one types, one per field, in the same order as the name arrays.
            SqlDbType[] arraySqlDbType = {	SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar,
											SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar,
											SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.NVarChar,
											SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NVarChar, SqlDbType.Bit,
											SqlDbType.Bit};

            // The integer keyword value is cast to the enum and passed to the helper to open the
            // appended fragment.
            return sSQLQuery + DataAccessUtility.GenerateWhereClause((enumWhereClauseConnectionKeyword) iWhereKeyword, objArrayString1, objArrayString2, arraySqlDbType, objFindEntityData);
        }

        /// <summary>
        /// Returns, without running it, the SELECT text for the given IDs, the same text
        /// FindEntity(ArrayList) would run.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                // Unlike FindEntity(ArrayList), this does not check for an empty list first.
                string sSQLQuery = _SqlSelect + DataAccessUtility.GenerateWhereClause("UserID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
                return sSQLQuery;
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }
    }
}
