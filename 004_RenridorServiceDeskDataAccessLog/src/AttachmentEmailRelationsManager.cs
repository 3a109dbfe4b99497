/*
 * Points the shared link logic of RelationsManager at the Attachment_Email table by supplying its
 * insert, select and delete SQL.
 */
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    internal class AttachmentEmailRelationsManager : RelationsManager
    {
        public AttachmentEmailRelationsManager()
        {
            sqlInsert = "Declare @ERR int; INSERT INTO Attachment_Email (AttachmentID, EmailID) " +
                            "VALUES (@AttachmentID, @EmailID); " +
                            "SELECT @ERR=@@ERROR;";

            sqlSelect = "SELECT AttachmentID FROM Attachment_Email WHERE EmailID=@EmailID";
            sqlDelete = "DELETE FROM Attachment_Email WHERE AttachmentID=@AttachmentID AND EmailID=@EmailID";

            // Must match the @EmailID placeholder in each statement above, since the base class
            // binds the email id under this name.
            parameterEntityID = "@EmailID";

            parameterAttachmentIDArrayList = "@AttachmentIDArrayList";

        }
    }

}
