/*
 * Accepts a directory entry only when its name passes the b check against ".queued".
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class QueuedFileFilter : nsoftware.core.j2cs.ipw61l
    {
        public bool a(nsoftware.core.j2cs.ipw61x directory, j2cs.ipw61aa name)
        {
            bool accepted = name.b(".queued");
            return accepted;
        }
    }
}
