using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for DatabaseVersionEntityManager.
	/// </summary>
	public class DatabaseVersionEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DatabaseVersionEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			// This manager adds no rules of its own; all behaviour is inherited from the base
			// manager.
			get { return EntityManagerEnum.DatabaseVersionEntityManager; }
		}

		#endregion
	}
}
