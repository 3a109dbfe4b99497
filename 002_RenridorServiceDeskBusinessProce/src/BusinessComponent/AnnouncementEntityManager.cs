using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for AnnouncementEntityManager.
	/// </summary>
	public class AnnouncementEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AnnouncementEntityManager()
		{
		}

		#region IEntityManager Members

		/// <summary>
		/// Enumerates the corresponding entity manager.
		/// </summary>
		public override EntityManagerEnum EnumEntityManager
		{
			// This manager adds no rules of its own; everything else comes from the base manager.
			get { return EntityManagerEnum.AnnouncementEntityManager; }
		}

		#endregion
	}
}
