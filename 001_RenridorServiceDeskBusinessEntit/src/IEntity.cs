using System.Data;

using System.Collections;

namespace Renridor.ServiceDesk.BusinessEntities
{
	/// <summary>
	/// A generic interface each Entity must implement
	/// </summary>
	public interface IEntity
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
		/// Get the child entity list each entity has
		/// </summary>
		/// <param name="childEntityEnum">the object list to get</param>
		/// <returns>the object list</returns>
		ArrayList GetChildEntity(ChildEntityEnum childEntityEnum);

		/// <summary>
		/// Get fully child entity list (with incremental counts) each entity has
		/// </summary>
		/// <param name="childEntityEnum">the object list to get</param>
		/// <returns>the object list</returns>
		IEntity GetFullChildEntity(ChildEntityEnum childEntityEnum);

		/// <summary>
		/// Validates the entity
		/// </summary>
		/// <returns>ValidationInfo class</returns>
		JaltaZo.ValidationInfo Validate();
	}
}
