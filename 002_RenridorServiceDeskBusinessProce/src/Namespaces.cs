// Namespaces that files of this part import with a using directive but that hold no type the
// part uses (and exist in no other part). They are declared here, empty, so those using
// directives resolve.

namespace Renridor.ServiceDesk.Utilities
{
}

namespace Renridor.ServiceDesk.DataAccessors
{
}

namespace Renridor.ServiceDesk.BusinessProcesses.Utilities
{
}

namespace Renridor.ServiceDesk.BusinessEntities.UserDataSetTableAdapters
{
}

namespace Renridor.ServiceDesk.BusinessEntities.LanguageTableAdapters
{
}

namespace Renridor.ServiceDesk.BusinessEntities.IncidentDataSetTableAdapters
{
}

namespace nsoftware.MibeNo
{
}
