using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// An entity stored in the cache together with its entity type.
	/// </summary>
	public class CacheItem
	{
		/// <summary>
		/// An entity stored in the web cache together with its type, so that clearing on change can
		/// decide which entries to drop.
		/// </summary>
		private IEntity _objEntity;
		private EntityManagerEnum _entityType;

		public CacheItem(IEntity objEntity, EntityManagerEnum entityType)
		{
			_objEntity = objEntity;
			_entityType = entityType;
		}

		public IEntity Entity
		{
			get {return _objEntity;}
		}

		public EntityManagerEnum EntityType
		{
			get {return _entityType;}
		}
	}
}
