using System;
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities.ConfigurationModule;
using Renridor.ServiceDesk.BusinessEntities.ReportModule;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// A generic interface each Entity Manager must implement
	/// This documents the operations each entity manager has and allows us to handle objects in a generic way
	/// </summary>
	public interface IEntityManager
	{
		/// <summary>
		/// Create entity
		/// </summary>
		/// <param name="objEntity">The entity to create in the database</param>
		/// <returns>The primary key for the entity created</returns>
		ArrayList CreateEntity(IEntity objEntity);

		/// <summary>
		/// Create an empty entity
		/// </summary>
		/// <returns>An empty entity</returns>
		IEntity CreateEmptyEntity();

		/// <summary>
		/// Update entity
		/// </summary>
		/// <param name="objEntity">The entity to update in the data source</param>
		void UpdateEntity(IEntity objEntity);

		/// <summary>
		/// Delete entity
		/// </summary>
		/// <param name="objArrayEntityID">The entity to delete in the data source</param>
		void DeleteEntity(ArrayList objArrayEntityID);

		/// <summary>
		/// Find entity
		/// </summary>
		/// <param name="objFindEntityData">The find entity data</param>
		/// <returns>The find entity (returns the first match)</returns>
		IEntity FindEntity(FindEntityData objFindEntityData);

		/// <summary>
		/// Find entity
		/// </summary>
		/// <param name="objArrayEntityID">Return the List, thats exactly match as the object's List</param>
		/// <returns>The Entity object or NULL (never returns multiple List)</returns>
		IEntity FindEntity(ArrayList objArrayEntityID);

		/// <summary>
		/// Find info entity
		/// </summary>
		/// <param name="objFindEntityData">The find entity data</param>
		/// <returns>The find info entity</returns>
		IInfoEntity FindInfoEntity(FindEntityData objFindEntityData);

		/// <summary>
		/// Find info entity
		/// </summary>
		/// <param name="objArrayEntityID">Return the List, thats exactly match as the object's List</param>
		/// <returns>The Info Entity object or NULL (never returns multiple List)</returns>
		IInfoEntity FindInfoEntity(ArrayList objArrayEntityID);

		/// <summary>
		/// Export entity
		/// </summary>
		/// <param name="findEntity">The find entity data</param>
		/// <param name="exportRpt">Which report to use</param>
		/// <param name="formatType">The expected format</param>
		/// <returns>The document to export</returns>
		Byte[] ExportEntity(FindEntityData findEntity,ExportReportEnum exportRpt,string formatType);

		/// <summary>
		/// converts FindEntityData to SQL query (returns The SQL query to use)
		/// </summary>
		string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData);

		/// <summary>
		/// Export entity
		/// </summary>
		/// <param name="objArrayEntityID">Return the List, thats exactly match as the object's List</param>
		/// <param name="exportRpt">Which report to use</param>
		/// <param name="formatType">Which format to use</param>
		/// <returns>The document to export</returns>
		Byte[] ExportEntity(ArrayList objArrayEntityID,ExportReportEnum exportRpt,string formatType);

		/// <summary>
		/// converts Primary Key List to SQL query (returns The SQL query to use)
		/// </summary>
		string ConvertFindEntityDataToSQLQuery(ArrayList objArrayEntityID);
	
		/// <summary>
		/// Get the EntityManager Last Error
		/// </summary>
		/// <returns>Contain the last error data</returns>
		EntityErrorMessage GetLastError();

		/// <summary>
		/// Validates the entity
		/// </summary>
		/// <param name="entity">the entity to validate</param>
		JaltaZo.ValidationInfo Validate(IEntity entity);
	}
}
