using System.Data;

using System.Collections;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// A generic interface that documents what each Info Entity must implement
	/// </summary>
	public interface IInfoEntity
	{
		/// <summary>
		/// Get the the primary key or combined primary key in the correct order from its EntityID datamember
		/// </summary>
		/// <returns>primary key indexes</returns>
		ArrayList GetEntityID();

		/// <summary>
		/// Get the the entity type
		/// </summary>
		/// <returns>Entity type</returns>
		enumEntity GetEntityType();

		/// <summary>
		/// Get the datatable from its datamember
		/// </summary>
		/// <returns>entity in a datatable</returns>
		DataTable GetTable();

		/// <summary>
		/// Get the primary key column value
		/// </summary>
		/// <returns>primary key column value</returns>
		long GetPrimaryKeyColumn();
        
		/// <summary>
		/// Validates the entity
		/// </summary>
		/// <returns>ValidationInfo class</returns>
		JaltaZo.ValidationInfo Validate();
	}
}
