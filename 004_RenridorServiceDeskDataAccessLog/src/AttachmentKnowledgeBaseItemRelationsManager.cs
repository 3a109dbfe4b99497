/*
 * Sets up RelationsManager for the Attachment_KnowledgeBaseItem link table, which pairs attachment
 * ids with knowledge base item ids, one row per pair.
 */
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    internal class AttachmentKnowledgeBaseItemRelationsManager : RelationsManager
    {
        public AttachmentKnowledgeBaseItemRelationsManager()
        {
            sqlInsert = "Declare @ERR int; INSERT INTO Attachment_KnowledgeBaseItem (AttachmentID, KnowledgeBaseItemID) " +
                            "VALUES (@AttachmentID, @KnowledgeBaseItemID); " +
                            "SELECT @ERR=@@ERROR;";

            // Filtered by item id only, so FillChildEntityArrayList gets every attachment linked
            // to that item; the attachment id parameter it also passes is not referenced here.
            sqlSelect = "SELECT AttachmentID FROM Attachment_KnowledgeBaseItem WHERE KnowledgeBaseItemID=@KnowledgeBaseItemID";
            sqlDelete = "DELETE FROM Attachment_KnowledgeBaseItem WHERE AttachmentID=@AttachmentID AND KnowledgeBaseItemID=@KnowledgeBaseItemID";

            parameterEntityID = "@KnowledgeBaseItemID";

            parameterAttachmentIDArrayList = "@AttachmentIDArrayList";

        }
    }

}
