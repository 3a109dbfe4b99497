/*
 * Looks up the file extension configured for an export format by asking the business layer for the
 * matching ExportFormat entity.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;

namespace Renridor.ServiceDesk.SimpleWebInterface
{
	public class ExportHelper
	{
		public ExportHelper()
		{
		}

		public static string GetExportFormatExtension( string formatType )
		{
			IBusinessService service = BusinessFactory.CreateService();
			IEntityManager itemEntityManager = service.CreateEntityManager( EntityManagerEnum.ExportFormatEntityManager );
			ExportFormatEntity exportFormatEntityToFind = ( ExportFormatEntity) itemEntityManager.CreateEmptyEntity();
			// Works as a query by example. The first entity holds formatType in its second column
			// and the second holds "True" in the same position; both go to FindEntity, and the
			// Extension of the first returned row is the result.
			exportFormatEntityToFind.ExportFormat.AddExportFormatRow( 0, formatType, "", "" );
			ExportFormatEntity exportFormatEntityFindWithProperties = ( ExportFormatEntity) itemEntityManager.CreateEmptyEntity();
			exportFormatEntityFindWithProperties.ExportFormat.AddExportFormatRow( 0, true.ToString(), "", "" );

			FindEntityData findEntityData = new FindEntityData( exportFormatEntityToFind, exportFormatEntityFindWithProperties );
			ExportFormatEntity exportFormatEntity = ( ExportFormatEntity) itemEntityManager.FindEntity( findEntityData );
			return exportFormatEntity.ExportFormat[0].Extension;
		}
	}
}
