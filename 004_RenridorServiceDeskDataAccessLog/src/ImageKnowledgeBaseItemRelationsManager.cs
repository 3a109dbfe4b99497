/*
 * Sets the inherited RelationsManager fields to the SQL texts and parameter names for links
 * between images and a knowledge base article. The article ID is the entity ID, and each image ID
 * is an attachment ID.
 */
using System.Data.SqlClient;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Links the images inserted into a knowledge base article (table Image_KnowledgeBaseItem)
	/// </summary>
	internal class ImageKnowledgeBaseItemRelationsManager : RelationsManager
	{
		public ImageKnowledgeBaseItemRelationsManager()
		{
			sqlInsert = "Declare @ERR int; INSERT INTO Image_KnowledgeBaseItem (ImageID, KnowledgeBaseItemID) " +
							"VALUES (@ImageID, @KnowledgeBaseItemID); " +
							"SELECT @ERR=@@ERROR;";

			// Lists the image IDs already linked to one article; the delete removes a single pair,
			// so it needs both IDs.
			sqlSelect = "SELECT ImageID FROM Image_KnowledgeBaseItem WHERE KnowledgeBaseItemID=@KnowledgeBaseItemID";
			sqlDelete = "DELETE FROM Image_KnowledgeBaseItem WHERE ImageID=@ImageID AND KnowledgeBaseItemID=@KnowledgeBaseItemID";

			parameterEntityID = "@KnowledgeBaseItemID";
			parameterAttachmentID = "@ImageID";

			parameterAttachmentIDArrayList = "@ImageIDArrayList";
		}
	}
}
