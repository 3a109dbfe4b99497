/*
 * Binds RelationsManager to the Attachment_IncidentTemplate table, so attachments can be listed,
 * linked and unlinked for one incident template by its id.
 */
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    internal class AttachmentIncidentTemplateRelationsManager : RelationsManager
    {
        public AttachmentIncidentTemplateRelationsManager()
        {
            // Inserts one row per call; the base class runs it once for each attachment id in the
            // list.
            sqlInsert = "Declare @ERR int; INSERT INTO Attachment_IncidentTemplate (AttachmentID, IncidentTemplateID) " +
                            "VALUES (@AttachmentID, @IncidentTemplateID); " +
                            "SELECT @ERR=@@ERROR;";

            sqlSelect = "SELECT AttachmentID FROM Attachment_IncidentTemplate WHERE IncidentTemplateID=@IncidentTemplateID";
            // Deletes only the matching pair, so the same attachment stays linked to any other
            // template.
            sqlDelete = "DELETE FROM Attachment_IncidentTemplate WHERE AttachmentID=@AttachmentID AND IncidentTemplateID=@IncidentTemplateID";

            parameterEntityID = "@IncidentTemplateID";

            parameterAttachmentIDArrayList = "@AttachmentIDArrayList";
        }
    }

}
