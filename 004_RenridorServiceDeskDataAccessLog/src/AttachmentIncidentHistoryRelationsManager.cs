/*
 * Sets up a RelationsManager for the Attachment_IncidentHistory link table: an insert that stores
 * one AttachmentID and IncidentHistoryID pair, and a select that lists the AttachmentIDs for one
 * IncidentHistoryID keyed by parameterEntityID.
 */
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    internal class AttachmentIncidentHistoryRelationsManager : RelationsManager
    {
        public AttachmentIncidentHistoryRelationsManager()
        {
            sqlInsert = "Declare @ERR int; INSERT INTO Attachment_IncidentHistory (AttachmentID, IncidentHistoryID) " +
                            "VALUES (@AttachmentID, @IncidentHistoryID); " +
                            "SELECT @ERR=@@ERROR;";

            sqlSelect = "SELECT AttachmentID FROM Attachment_IncidentHistory WHERE IncidentHistoryID=@IncidentHistoryID";

            parameterEntityID = "@IncidentHistoryID";
        }
    }

}
