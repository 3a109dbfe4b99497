using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for AttachmentEntityManager.
	/// </summary>
	public class AttachmentEntityManager : BusinessEntityManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AttachmentEntityManager()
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
			get { return EntityManagerEnum.AttachmentEntityManager; }
		}

		#endregion
	}
}
