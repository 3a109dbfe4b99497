// Namespaces that files of this part import with a using directive but that hold no type the
// part uses (and exist in no part it references). They are declared here, empty, so those using
// directives resolve.

namespace Renridor.ServiceDesk.Utilities
{
}

namespace JaltaZo.ExceptionManger
{
}

namespace JaltaZo.ExceptionManagement
{
}
