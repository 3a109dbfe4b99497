using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// IDs of the predefined rows that the managers protect.
	/// </summary>
	internal class DefaultItemsID
	{
		/// <summary>
		/// ID 1: the hidden group (kept out of every group list) and, among the members of a
		/// group, the hidden system user that every new group gets.
		/// </summary>
		public const long HiddenGroup = 1;
		public const long DefaultIncidentTemplate = (long)IncidentTemplateEnum.DefaultIncidentTemplate;
	}
}
