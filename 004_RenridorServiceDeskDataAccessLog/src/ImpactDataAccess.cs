using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	/// <summary>
	/// Entity manager of the Impact lookup. No impact entity exists (the impact names are read
	/// through the joins of IncidentTemplateDataAccess), so it declares no members of its own.
	/// </summary>
	public class ImpactDataAccess : IEntityManagerImplementation
	{
	}
}
