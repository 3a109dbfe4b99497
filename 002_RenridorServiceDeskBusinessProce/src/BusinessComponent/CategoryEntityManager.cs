using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for CategoryEntityManager.
	/// </summary>
	public class CategoryEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CategoryEntityManager()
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
			get { return EntityManagerEnum.CategoryEntityManager; }
		}

		#endregion
	}
}
