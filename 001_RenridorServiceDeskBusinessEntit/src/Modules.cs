// The configuration and report modules that IEntityManager.cs imports; no type of theirs is used.
namespace Renridor.ServiceDesk.BusinessEntities.ConfigurationModule
{
}

namespace Renridor.ServiceDesk.BusinessEntities.ReportModule
{
}
