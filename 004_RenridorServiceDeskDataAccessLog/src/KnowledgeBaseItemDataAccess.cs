/*
 * Maps knowledge base items between SQL Server tables and KnowledgeBaseItemEntity objects, giving
 * the entity manager its find, create, update and delete operations. Reads go through
 * GenerateSelectClause, which appends a WHERE clause built by DataAccessUtility to one fixed join
 * query. EntityDataMapping then turns the result rows into entity rows and loads attachment and
 * image links through the two relation managers. Writes fill parameter arrays through
 * GetParameters, which reuses arrays kept in SqlHelperParameterCache, and then keep each parent
 * item's ChildrenCount column in step through UpdateChildrenCount. Update and delete read the
 * stored item through FindEntity before changing it, because that is how they learn the previous
 * parent and the previous relations.
 */
using System;
using System.Collections;
using System.Data;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.DataAccessHelper;
using Renridor.ServiceDesk.BusinessEntities;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// No method changes any field, so one instance can serve any number of calls; each operation
    /// runs its own commands through SqlHelper or DataAccessUtility.
    /// </summary>
    public class KnowledgeBaseItemDataAccess : IEntityManagerImplementation
    {
        #region private members and constants

        /// <summary>
        /// These names must match the placeholders written in _SqlInsert and _SqlUpdate, because
        /// parameters are bound by name.
        /// </summary>
        private const string _parameterKnowledgeBaseItemID = "@KnowledgeBaseItemID";
        private const string _parameterTitle = "@Title";
        private const string _parameterBody = "@Body";
        private const string _parameterKnowledgeBaseItemStatusID = "@KnowledgeBaseItemStatusID";
        private const string _parameterKnowledgeBaseItemTypeID = "@KnowledgeBaseItemTypeID";
        private const string _parameterKeyWords = "@KeyWords";
        private const string _parameterCreatedBy = "@CreatedBy";
        private const string _parameterParentKnowledgeBaseItemID = "@ParentKnowledgeBaseItemID";

        #endregion

        /// <summary>
        /// Chooses which parameter layout GetParameters builds and which indexes it fills.
        /// </summary>
        private enum SqlCommandEnum
        {
            SqlInsert = 0,
            SqlUpdate = 1
        }

        /// <summary>
        /// columnNames, realColumnNames and columnSqlDbType are parallel arrays. One index gives a
        /// column's name as callers search for it, the expression used in the generated WHERE
        /// clause, and its SQL type. For example, index 4 pairs KnowledgeBaseItemStatusName with
        /// KnowledgeBaseItemStatus.KnowledgeBaseItemStatusName and NVarChar. The order also follows
        /// the select list in _SqlSelect, so a new column must go in at the same position in all
        /// three arrays and in the query.
        /// </summary>
        private string[] columnNames = {"KnowledgeBaseItemID", "Title", "Body", "KnowledgeBaseItemStatusID",
                                           "KnowledgeBaseItemStatusName", "KnowledgeBaseItemTypeID",
                                           "KnowledgeBaseItemTypeName", "KeyWords", "CreatedBy", "CreatedByName",
                                           "CreatedOn", "ModifiedOn", "ParentKnowledgeBaseItemID",
                                           "ParentKnowledgeBaseItemTitle", "ChildrenCount"};
        /// <summary>
        /// Entries are qualified by table or by the ParentKnowledgeBaseItem alias of the self-join,
        /// so a name such as Title resolves to one table in the joined query.
        /// </summary>
        private string[] realColumnNames = {"KnowledgeBaseItem.KnowledgeBaseItemID", "KnowledgeBaseItem.Title",
                                               "KnowledgeBaseItem.Body", "KnowledgeBaseItem.KnowledgeBaseItemStatusID",
                                               "KnowledgeBaseItemStatus.KnowledgeBaseItemStatusName",
                                               "KnowledgeBaseItem.KnowledgeBaseItemTypeID",
                                               "KnowledgeBaseItemType.KnowledgeBaseItemTypeName",
                                               "KnowledgeBaseItem.KeyWords", "KnowledgeBaseItem.CreatedBy",
                                               "CreatedByName", "KnowledgeBaseItem.CreatedOn",
                                               "KnowledgeBaseItem.ModifiedOn",
                                               "KnowledgeBaseItem.ParentKnowledgeBaseItemID",
                                               "ParentKnowledgeBaseItem.Title", "KnowledgeBaseItem.ChildrenCount"};
        /// <summary>
        /// Ids are BigInt to match the long values the entity uses, while ChildrenCount is Int and
        /// is read with Convert.ToInt32.
        /// </summary>
        private SqlDbType[] columnSqlDbType = {SqlDbType.BigInt, SqlDbType.NVarChar, SqlDbType.NText, SqlDbType.BigInt,
                                                  SqlDbType.NVarChar, SqlDbType.BigInt, SqlDbType.NVarChar,
                                                  SqlDbType.NText, SqlDbType.BigInt, SqlDbType.NVarChar,
                                                  SqlDbType.DateTime, SqlDbType.DateTime, SqlDbType.BigInt,
                                                  SqlDbType.NVarChar, SqlDbType.Int};

        private const string _SqlInsert =
            "Declare @ID bigint; Declare @ERR int; " +
            "INSERT INTO KnowledgeBaseItem (Title, Body, KnowledgeBaseItemStatusID, KnowledgeBaseItemTypeID, " +
            "KeyWords, CreatedBy, ParentKnowledgeBaseItemID) " +
            "VALUES (@Title, @Body, @KnowledgeBaseItemStatusID, @KnowledgeBaseItemTypeID, " +
            "@KeyWords, @CreatedBy, @ParentKnowledgeBaseItemID); " +
            "SELECT @ID=@@IDENTITY;SELECT @ERR=@@ERROR;";

        /// <summary>
        /// EntityDataMapping reads this result by position, row[0] to row[14], so the select list
        /// must keep this exact order. The inner joins drop any item whose status, type or creator
        /// row is missing. The left join to the table's own alias keeps top-level items and gives
        /// them NULL parent columns. There is no WHERE here; every caller appends one.
        /// </summary>
        private const string _SqlSelect =
            "SELECT KnowledgeBaseItem.KnowledgeBaseItemID, KnowledgeBaseItem.Title, KnowledgeBaseItem.Body, " +
            "KnowledgeBaseItem.KnowledgeBaseItemStatusID, KnowledgeBaseItemStatus.KnowledgeBaseItemStatusName, " +
            "KnowledgeBaseItem.KnowledgeBaseItemTypeID, KnowledgeBaseItemType.KnowledgeBaseItemTypeName, " + 
            "KnowledgeBaseItem.KeyWords, KnowledgeBaseItem.CreatedBy, Users.FirstName + ' ' + Users.LastName AS CreatedByName, " +
            "KnowledgeBaseItem.CreatedOn, KnowledgeBaseItem.ModifiedOn, " +
            "KnowledgeBaseItem.ParentKnowledgeBaseItemID, ParentKnowledgeBaseItem.Title AS ParentKnowledgeBaseItemTitle, " +
            "KnowledgeBaseItem.ChildrenCount " +
            "FROM KnowledgeBaseItem INNER JOIN " +
            "KnowledgeBaseItemStatus ON KnowledgeBaseItem.KnowledgeBaseItemStatusID = " +
            "KnowledgeBaseItemStatus.KnowledgeBaseItemStatusID INNER JOIN " +
            "KnowledgeBaseItemType ON KnowledgeBaseItem.KnowledgeBaseItemTypeID = KnowledgeBaseItemType.KnowledgeBaseItemTypeID INNER JOIN " +
            "Users ON KnowledgeBaseItem.CreatedBy = Users.UserID LEFT OUTER JOIN KnowledgeBaseItem ParentKnowledgeBaseItem ON " +
            "KnowledgeBaseItem.ParentKnowledgeBaseItemID = ParentKnowledgeBaseItem.KnowledgeBaseItemID";

        /// <summary>
        /// CreatedBy, CreatedOn and ChildrenCount are left untouched, and ModifiedOn is stamped
        /// with the server clock. Child counts are changed only through UpdateChildrenCount.
        /// </summary>
        private const string _SqlUpdate =
            "UPDATE KnowledgeBaseItem SET " +
            "Title=@Title, Body=@Body, KnowledgeBaseItemStatusID=@KnowledgeBaseItemStatusID, " +
            "KnowledgeBaseItemTypeID=@KnowledgeBaseItemTypeID, KeyWords=@KeyWords, " +
            "ParentKnowledgeBaseItemID=@ParentKnowledgeBaseItemID, ModifiedOn=getdate() " +
            "WHERE KnowledgeBaseItemID=@KnowledgeBaseItemID;";

        /// <summary>
        /// Has no WHERE of its own; DeleteEntity always appends one built from the id list.
        /// </summary>
        private const string _SqlDelete = "DELETE FROM KnowledgeBaseItem";

        #region public methods

        #region EntityDataMapping

        /// <summary>
        /// returns an entity that was fetched from the DataAccessLayer Database
        /// </summary>
        /// <param name="objDataSet">the DataSet that holds data from the database</param>
        /// <returns>KnowledgeBaseItemEntity</returns>
        private IEntity EntityDataMapping(DataSet objDataSet)
        {
            // These defaults stand for no parent. The value 0 is the same marker that
            // GetParameters turns back into SQL NULL.
            long parentKnowledgeBaseItemID = 0;
            string parentKnowledgeBaseItemTitle = "";

            KnowledgeBaseItemEntity knowledgeBaseItemEntity = new KnowledgeBaseItemEntity();
            try
            {
                // Select() with no filter returns every row of the first table, in table order.
                DataRow[] rows = objDataSet.Tables[0].Select();
                long knowledgeBaseItemID = 0;
                // Only the first row's id is kept, and the attachment and image lists are loaded
                // for that id alone. If the result is empty, the id stays 0 and the relation
                // managers are still called with 0.
                bool firstTime = true;
                foreach (DataRow row in rows)
                {
                   
                    if (firstTime)
                    {
                        knowledgeBaseItemID = Convert.ToInt64(row["KnowledgeBaseItemID"]);
                        firstTime = false;
                    }
                    // Columns 12 and 13 come from the left join and are NULL for top-level items,
                    // so they alone are checked and replaced by 0 and an empty string. All other
                    // columns are converted directly and are expected to hold values.
                    if (Convert.IsDBNull(row[12]))
                    {
                        parentKnowledgeBaseItemID = 0;
                    }
                    else
                    {
                        parentKnowledgeBaseItemID = Convert.ToInt64(row[12]);
                    }

                    if (Convert.IsDBNull(row[13]))
                    {
                        parentKnowledgeBaseItemTitle = "";
                    }
                    else
                    {
                        parentKnowledgeBaseItemTitle = Convert.ToString(row[13]);
                    }

                    // The arguments are positional and follow both the select order and
                    // AddKnowledgeBaseItemRow's parameter order, so a change to either must be
                    // made in both places.
                    knowledgeBaseItemEntity.KnowledgeBaseItem.AddKnowledgeBaseItemRow(
                        Convert.ToInt64(row[0]), //knowledgeBaseItemID
                        Convert.ToString(row[1]), //Title
                        Convert.ToString(row[2]), //Body
                        Convert.ToInt64(row[3]), //KnowledgeBaseItemStatusID
                        Convert.ToString(row[4]), //KnowledgeBaseItemStatusName
                        Convert.ToInt64(row[5]), //KnowledgeBaseItemTypeID
                        Convert.ToString(row[6]), //KnowledgeBaseItemTypeName
                        Convert.ToString(row[7]), //KeyWords
                        Convert.ToInt64(row[8]), //CreatedBy
                        Convert.ToString(row[9]), //CreatedByName
                        Convert.ToDateTime(row[10]), //CreatedOn
                        Convert.ToDateTime(row[11]), //Modified
                        parentKnowledgeBaseItemID,
                        parentKnowledgeBaseItemTitle,
                        Convert.ToInt32(row[14]) //childrenCount
                        );
                }//end of foreach for having filled the knowledgebase row

                //filling the relationship children
                ArrayList attachmentArrayList = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
                // The manager fills the list it is handed. That list is the one the entity returns
                // for the attachment relation, so the loaded attachments end up on the entity
                // being returned.
                AttachmentKnowledgeBaseItemRelationsManager attachmentKnowledgeBaseItemRelationsManager
                    = new AttachmentKnowledgeBaseItemRelationsManager();
                attachmentKnowledgeBaseItemRelationsManager.FillChildEntityArrayList(knowledgeBaseItemID,
                                                                                     attachmentArrayList);

                // Images are loaded the same way and are keyed by the same first-row id.
                ArrayList imageArrayList = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_ImageEntity_Image);
                ImageKnowledgeBaseItemRelationsManager imageKnowledgeBaseItemRelationsManager
                    = new ImageKnowledgeBaseItemRelationsManager();
                imageKnowledgeBaseItemRelationsManager.FillChildEntityArrayList(knowledgeBaseItemID,
                                                                                imageArrayList);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }

            // An empty result still yields an entity, one with no item rows.
            return knowledgeBaseItemEntity;
        }

        #endregion

        #region GetParameters
        /// <summary>
        /// returns the SqlParameters for the Update and Insert statement
        /// </summary>
        /// <param name="knowledgeBaseItemRow">the data taken from the data row</param>
        private static SqlParameter[] GetParameters(KnowledgeBaseItemDataSet.KnowledgeBaseItemRow knowledgeBaseItemRow,
                                                    string sqlCommand, SqlCommandEnum sqlCommandEnum)
        {
            //used for optimization, reusing Cached parameters

            SqlParameter[] cachedParameters = SqlHelperParameterCache.GetCachedParameters(sqlCommand);

            // After the cache lookup, a null result means this command text has no parameter array
            // yet. Otherwise the cached array is reused and only its values are overwritten below.
            try
            {
                // The array is built and cached only on first use. Its index order is the contract
                // for the value assignments that follow.
                if (cachedParameters == null)
                {
                    if (sqlCommandEnum == SqlCommandEnum.SqlInsert)
                    {
                        // Insert layout by index: 0 Title (NVarChar up to 500), 1 Body, 2 status
                        // id, 3 type id, 4 KeyWords, 5 CreatedBy, 6 parent id.
                        cachedParameters = new SqlParameter[]
                                               {
                                                   new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 500),
                                                   new SqlParameter(_parameterBody, SqlDbType.NText),
                                                   new SqlParameter(_parameterKnowledgeBaseItemStatusID,
                                                       SqlDbType.BigInt),
                                                   new SqlParameter(_parameterKnowledgeBaseItemTypeID, SqlDbType.BigInt
                                                       ),
                                                   new SqlParameter(_parameterKeyWords, SqlDbType.NText),
                                                   new SqlParameter(_parameterCreatedBy, SqlDbType.BigInt),
                                                   new SqlParameter(_parameterParentKnowledgeBaseItemID, SqlDbType.BigInt)
                                               };
                        // The array is stored under _SqlInsert but was looked up under sqlCommand.
                        // Callers must therefore pass the command constant that matches
                        // sqlCommandEnum, or a later lookup would return the wrong layout.
                        SqlHelperParameterCache.CacheParameters(_SqlInsert, cachedParameters);
                    }
                    else //Update
                    {
                        // Update layout: the item id takes index 0 and the fields shift up by one.
                        // CreatedBy is absent, so the creator cannot change. The parent stays at
                        // index 6 in both layouts, so the assignment after this branch serves
                        // both.
                        cachedParameters = new SqlParameter[]
                                               {
                                                   new SqlParameter(_parameterKnowledgeBaseItemID, SqlDbType.BigInt),
                                                   new SqlParameter(_parameterTitle, SqlDbType.NVarChar, 500),
                                                   new SqlParameter(_parameterBody, SqlDbType.NText),
                                                   new SqlParameter(_parameterKnowledgeBaseItemStatusID,
                                                       SqlDbType.BigInt),
                                                   new SqlParameter(_parameterKnowledgeBaseItemTypeID, SqlDbType.BigInt
                                                       ),
                                                   new SqlParameter(_parameterKeyWords, SqlDbType.NText),
                                                   new SqlParameter(_parameterParentKnowledgeBaseItemID, SqlDbType.BigInt)
                                               };
                        SqlHelperParameterCache.CacheParameters(_SqlUpdate, cachedParameters);
                    }//end of if else for insert or update version of the command
                }

                // Indexes 0 to 5 are filled to match whichever layout was built or cached for this
                // command.
                if (sqlCommandEnum == SqlCommandEnum.SqlInsert)
                {
                    cachedParameters[0].Value = knowledgeBaseItemRow.Title;
                    cachedParameters[1].Value = knowledgeBaseItemRow.Body;
                    cachedParameters[2].Value = knowledgeBaseItemRow.KnowledgeBaseItemStatusID;
                    cachedParameters[3].Value = knowledgeBaseItemRow.KnowledgeBaseItemTypeID;
                    cachedParameters[4].Value = knowledgeBaseItemRow.KeyWords;
                    cachedParameters[5].Value = knowledgeBaseItemRow.CreatedBy;
                    
                }
                else
                {
                    cachedParameters[0].Value = knowledgeBaseItemRow.KnowledgeBaseItemID;
                    cachedParameters[1].Value = knowledgeBaseItemRow.Title;
                    cachedParameters[2].Value = knowledgeBaseItemRow.Body;
                    cachedParameters[3].Value = knowledgeBaseItemRow.KnowledgeBaseItemStatusID;
                    cachedParameters[4].Value = knowledgeBaseItemRow.KnowledgeBaseItemTypeID;
                    cachedParameters[5].Value = knowledgeBaseItemRow.KeyWords;
                   
                }
                // A parent id of 0 is sent as SQL NULL. For example, 0 stores NULL and 42 stores
                // 42; EntityDataMapping turns NULL back into 0 on read.
                if (knowledgeBaseItemRow.ParentKnowledgeBaseItemID == 0)
                {
                    cachedParameters[6].Value = SqlInt64.Null;
                }
                else
                {
                    cachedParameters[6].Value = knowledgeBaseItemRow.ParentKnowledgeBaseItemID;
                }
                
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch

            return cachedParameters;
        }
        #endregion

        #region FindEntity

        /// <summary>
        /// Builds the select for the id list, runs it and maps the first table. If no ids match,
        /// the result is an entity with no item rows.
        /// </summary>
        public override IEntity FindEntity(ArrayList entityIDs)
        {
            try
            {
                string commandText = GenerateSelectClause(entityIDs);
                DataSet ds = SqlHelper.ExecuteDataset(commandText);

                return EntityDataMapping(ds);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }

        /// <summary>
        /// Searches on the criteria in FindEntityData, which are mapped onto columns through the
        /// three parallel column arrays.
        /// </summary>
        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            try
            {
                string generateSelectClause = GenerateSelectClause(objFindEntityData);
                DataSet ds = SqlHelper.ExecuteDataset(generateSelectClause);

                return EntityDataMapping(ds);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of FindEntity by fields

        #endregion

        #region CreateEmptyEntity
        /// <summary>
        /// Returns an entity with no rows, for callers to fill before calling CreateEntity.
        /// </summary>
        public override IEntity CreateEmptyEntity()
        {
            return new KnowledgeBaseItemEntity();
        }

        /// <summary>
        /// Adds or subtracts 1 from ChildrenCount on the row whose id is given. The id is a long,
        /// so its text form is digits only. This runs as its own command after the statement it
        /// accompanies, and an id that matches no row changes nothing.
        /// </summary>
        private void UpdateChildrenCount(long KnowledgeBaseItemID, bool IncreaseValue)
        {
            // true counts a child gained, false a child lost.
            if (IncreaseValue)
            {
                Renridor.ServiceDesk.DataAccessHelper.SqlHelper.ExecuteDataset(
                 "UPDATE KnowledgeBaseItem SET ChildrenCount=ChildrenCount+1 " +
                "WHERE KnowledgeBaseItemID=" + KnowledgeBaseItemID.ToString());
            }
            else
            {
                Renridor.ServiceDesk.DataAccessHelper.SqlHelper.ExecuteDataset(
                 "UPDATE KnowledgeBaseItem SET ChildrenCount=ChildrenCount-1 " +
                "WHERE KnowledgeBaseItemID=" + KnowledgeBaseItemID.ToString());
            }


        }

        #endregion

        #region CreateEntity
        /// <summary>
        /// Each row is inserted through ExecuteSqlCommandOnEntity, and whatever that call returns
        /// is collected, one value per row, in row order. The first value is then used as the new
        /// item's id.
        /// </summary>
        public override ArrayList CreateEntity(IEntity objEntity)
        {
            KnowledgeBaseItemEntity knowledgeBaseItemEntity = (KnowledgeBaseItemEntity) objEntity;

            ArrayList returnValues = new ArrayList();

            ArrayList attachmentArrayList = new ArrayList();
            ArrayList imageArrayList = new ArrayList();

            try
            {
                foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in knowledgeBaseItemEntity.KnowledgeBaseItem.Rows)
                {
                    // The parent's count goes up by one for every inserted row. When the parent id
                    // is 0, the counter update targets id 0.
                    returnValues.Add(DataAccessUtility.ExecuteSqlCommandOnEntity(GetParameters(row, _SqlInsert,
                                           SqlCommandEnum.SqlInsert), _SqlInsert));
                    //update childrenCount
                    UpdateChildrenCount(row.ParentKnowledgeBaseItemID, true);
                }//end of foreach (KnowledgeBaseItemRow row) loop

                //always 1 knowledgeBaseItem at a time

                //saving in relationship tables

                if (returnValues.Count>0)
                {
                    // Only the first returned value is used, so attachment and image links are
                    // written for the first inserted item only.
                    long knowledgeBaseItemID = Convert.ToInt64(returnValues[0]);
                    attachmentArrayList = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
                    AttachmentKnowledgeBaseItemRelationsManager attachmentKnowledgeBaseItemRelationsManager
                        = new AttachmentKnowledgeBaseItemRelationsManager();
                    // Every attachment in the entity's list is linked to the new id; a new item
                    // has no existing links to compare against.
                    attachmentKnowledgeBaseItemRelationsManager.InsertRelation(knowledgeBaseItemID,
                                                                               attachmentArrayList);
                    // Image links are written the same way as the attachment links.
                    imageArrayList = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_ImageEntity_Image);
                    ImageKnowledgeBaseItemRelationsManager imageKnowledgeBaseItemRelationsManager = new
                        ImageKnowledgeBaseItemRelationsManager();
                    imageKnowledgeBaseItemRelationsManager.InsertRelation(knowledgeBaseItemID,
                                                                          imageArrayList);
                }

            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch

            // Returns the per-row insert results to the caller.
            return returnValues;
        }//end of create entity
        #endregion

        #region DeleteEntity

        /// <summary>
        /// Deletes the items with the given ids and lowers their parents' child counts. It does not
        /// touch attachment or image links.
        /// </summary>
        public override void DeleteEntity(ArrayList entityIDs)
        {
            // The column is unqualified here because DELETE names only the one table, unlike the
            // joined select.
            string deleteSql = _SqlDelete +
               DataAccessUtility.GenerateWhereClause("KnowledgeBaseItemID", enumWhereClauseConnectionKeyword.WHERE, entityIDs);
            try
            {
                // The items are read before the delete, because afterward their rows and parent
                // ids no longer exist to look up. This read must stay ahead of the delete.
                KnowledgeBaseItemEntity deletedEntity = (KnowledgeBaseItemEntity)FindEntity(entityIDs);
                DataAccessUtility.ExecuteSqlUpdateCommnad(deleteSql);
                //update childrenCount
                foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in deletedEntity.KnowledgeBaseItem.Rows)
                {
                    // Top-level items have no parent counter to lower.
                    if (0 != row.ParentKnowledgeBaseItemID)
                    {
                        UpdateChildrenCount(row.ParentKnowledgeBaseItemID, false);
                    }
                }
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of delete entity			
        #endregion

        #region UpdateEntity
        /// <summary>
        /// Each row goes through the same steps in order. First the stored version is read to get
        /// the old parent. Then the update runs, the parent counters are adjusted, and finally the
        /// attachment and image links are made to match the entity's lists.
        /// </summary>
        public override void UpdateEntity(IEntity objEntity)
        {
            KnowledgeBaseItemEntity knowledgeBaseItemEntity = (KnowledgeBaseItemEntity) objEntity;

            try
            {
                foreach (KnowledgeBaseItemDataSet.KnowledgeBaseItemRow row in knowledgeBaseItemEntity.KnowledgeBaseItem.Rows)
                {
                    // FindEntity takes a list, so the single id is wrapped in one.
                    ArrayList MyArrayList=new ArrayList();
                    MyArrayList.Add(row.KnowledgeBaseItemID);
                    // Must run before the update, otherwise it would return the new parent instead
                    // of the old one.
                    KnowledgeBaseItemEntity LastKnowledgeBaseItem = (KnowledgeBaseItemEntity)FindEntity(MyArrayList);

                    long oldParentKnowledgeBaseItemID;

                    // If the item is not found in the database, the old parent is taken as 0, so
                    // only the new parent's counter can change.
                    if (LastKnowledgeBaseItem.KnowledgeBaseItem.Rows.Count > 0)
                    {
                        oldParentKnowledgeBaseItemID = LastKnowledgeBaseItem.KnowledgeBaseItem[0].ParentKnowledgeBaseItemID;
                    }
                    else
                    {
                        oldParentKnowledgeBaseItemID = 0;
                    }

                    // Runs the UPDATE with the update layout of the parameters.
                    DataAccessUtility.ExecuteSqlUpdateCommand(_SqlUpdate,
                                                              GetParameters(row, _SqlUpdate, SqlCommandEnum.SqlUpdate));

                    //update childrenCount
                    if ((0!=oldParentKnowledgeBaseItemID)&&(oldParentKnowledgeBaseItemID!=row.ParentKnowledgeBaseItemID))
                    {
                        // Counters move only when the parent really changed. For example, moving
                        // from parent 5 to 9 lowers 5 and raises 9. Keeping 5 changes nothing.
                        // Going from 0 to 9 only raises 9, and going from 5 to 0 only lowers 5.
                        UpdateChildrenCount(oldParentKnowledgeBaseItemID, false);
                    }
                    if ((0 != row.ParentKnowledgeBaseItemID) && (oldParentKnowledgeBaseItemID != row.ParentKnowledgeBaseItemID))
                    {
                        // Counts the item under its new parent.
                        UpdateChildrenCount(row.ParentKnowledgeBaseItemID, true);
                    }

                    //Updated other data for relationships

                    long knowledgeBaseItemID = row.KnowledgeBaseItemID;

                    ArrayList knowledgeBaseItemIDArrayList=new ArrayList();
                    knowledgeBaseItemIDArrayList.Add(knowledgeBaseItemID);
                    // The stored version is read again to get the relation lists currently in the
                    // database, which the desired lists are compared against.
                    KnowledgeBaseItemEntity currentDatabaseEntity = 
                        (KnowledgeBaseItemEntity)FindEntity(knowledgeBaseItemIDArrayList);

                    //Attachments
                    ArrayList newAttachments = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);
                    // The child lists are taken from the whole entity, not from this row, so with
                    // several rows each row is synced to the same lists.
                    ArrayList oldAttachments = currentDatabaseEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_AttachmentEntity_Attachment);

                    ArrayList newDifferences = new ArrayList();
                    ArrayList removeDifferences = new ArrayList();
                    // As used here, the first output list receives the links to add and the second
                    // the links to remove.
                    DataAccessUtility.CompareArrayLists(newAttachments,oldAttachments, newDifferences,removeDifferences);

                    AttachmentKnowledgeBaseItemRelationsManager attachmentKnowledgeBaseItemRelationsManager
                        = new AttachmentKnowledgeBaseItemRelationsManager();
                    // Links are added before the stale ones are removed.
                    attachmentKnowledgeBaseItemRelationsManager.InsertRelation(row.KnowledgeBaseItemID, 
                        newDifferences);
                    // Removes the links that the database has but the entity's list lacks.
                    attachmentKnowledgeBaseItemRelationsManager.RemoveRelation(row.KnowledgeBaseItemID,
                        removeDifferences);

                    //Images
                    ArrayList newImages = knowledgeBaseItemEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_ImageEntity_Image);
                    // Images follow the same compare, add, then remove steps as attachments.
                    ArrayList oldImages = currentDatabaseEntity.GetChildEntity(ChildEntityEnum.KnowledgeBaseItemEntity_ImageEntity_Image);

                    ArrayList newImageDifferences = new ArrayList();
                    ArrayList removeImageDifferences = new ArrayList();
                    // The add and remove lists are filled the same way as for attachments.
                    DataAccessUtility.CompareArrayLists(newImages, oldImages, 
                        newImageDifferences, removeImageDifferences);

                    ImageKnowledgeBaseItemRelationsManager imageKnowledgeBaseItemRelationsManager
                        = new ImageKnowledgeBaseItemRelationsManager();
                    // Adds the image links found only in the entity's list.
                    imageKnowledgeBaseItemRelationsManager.InsertRelation(row.KnowledgeBaseItemID,
                        newImageDifferences);
                    // Removes the image links found only in the database.
                    imageKnowledgeBaseItemRelationsManager.RemoveRelation(row.KnowledgeBaseItemID,
                        removeImageDifferences);

                }//end of foreach (KnowledgeBaseItemRow row) loop
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }//end of update entity

        /// <summary>
        /// Returns the same SQL text that FindEntity would run for these criteria, without
        /// executing it.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
        {
            return GenerateSelectClause(objFindEntityData);
        }

        /// <summary>
        /// Returns the same SQL text that FindEntity would run for these ids, without executing it.
        /// </summary>
        public override string ConvertFindEntityDataToSQLQuery(ArrayList entityIDs)
        {
            try
            {
                return GenerateSelectClause(entityIDs);
            }//end of try
            catch (Exception e)
            {
                throw e;
            }//end of catch
        }
        #endregion

        #region SQL Functions
        /// <summary>
        /// The helper's text is appended straight onto _SqlSelect, which ends without a space, so
        /// the helper must supply its own leading separator.
        /// </summary>
        private string GenerateSelectClause(FindEntityData findEntityData)
        {
            string whereClause = "";

            whereClause = DataAccessUtility.GenerateWhereClause(enumWhereClauseConnectionKeyword.WHERE, columnNames,
                                                                realColumnNames,
                                                                columnSqlDbType, findEntityData);

            whereClause = _SqlSelect + whereClause;

            return whereClause;
        }

        /// <summary>
        /// The id column is qualified because the query joins KnowledgeBaseItem to itself under the
        /// ParentKnowledgeBaseItem alias, and a bare KnowledgeBaseItemID would be ambiguous.
        /// </summary>
        private string GenerateSelectClause(ArrayList entityIDArrayList)
        {
            string sqlStatement = _SqlSelect +
               DataAccessUtility.GenerateWhereClause("KnowledgeBaseItem.KnowledgeBaseItemID",
                enumWhereClauseConnectionKeyword.WHERE, entityIDArrayList);
            return sqlStatement;
        }
        #endregion

        #endregion
    }//end of class
}//end of namespace
